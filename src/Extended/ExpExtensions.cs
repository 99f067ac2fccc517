/*
 * Joins boolean lambda predicates with AndAlso or OrElse, and turns marker-based sort lambdas into
 * LINQ ordering calls. And and Or rewrite the right lambda's parameters into the left lambda's
 * through the nested visitor, so the joined body uses one parameter list. OrderWith and ThenWith
 * expect a body such as q.Age.Desc() or q.Name.Asc(). The argument wrapped by the marker becomes
 * the sort key, and the marker's name sets the direction. OrderWith starts an ordering, and
 * ThenWith chains onto the ordered result it returns.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace IxbeFen.ILibrary
{
    public static class ExpExtensions
    {
        /// <summary>
        /// Sort markers whose return value is never used: OrderWith and ThenWith read only the
        /// method name, and any name other than Desc sorts ascending.
        /// </summary>
        public static bool Desc(this object o) { return true; }
        public static bool Asc(this object o) { return false; }

        #region And & Or

        public static Expression<T> And<T>(this Expression<T> leftExpression, Expression<T> rightExpression)
        {
            // Both lambdas share delegate type T, so checking the left one's Invoke return type
            // also covers the right one.
            if (leftExpression.Type.GetMethod("Invoke").ReturnType != typeof(Boolean))
            {
                throw new ArgumentException("lambda expressions must return boolean type");
            }

            var param = leftExpression.Parameters.ToArray();
            // Example: x => x.A > 1 and y => y.B < 5 become x => x.A > 1 && x.B < 5; without the
            // swap the body would still refer to y, which the new lambda does not declare, and it
            // could not be compiled.
            var exp = new ExpressionVisitor<T>().Replace(rightExpression.Body, rightExpression.Parameters.ToArray(), param);
            // AndAlso short-circuits, so the right predicate is evaluated only when the left one
            // is true.
            var body = Expression.AndAlso(leftExpression.Body, exp);

            return Expression.Lambda<T>(body, param);
        }

        public static Expression<T> Or<T>(this Expression<T> leftExpression, Expression<T> rightExpression)
        {
            if (leftExpression.Type.GetMethod("Invoke").ReturnType != typeof(Boolean))
            {
                throw new ArgumentException("lambda expressions must return boolean type");
            }

            var param = leftExpression.Parameters.ToArray();
            var exp = new ExpressionVisitor<T>().Replace(rightExpression.Body, rightExpression.Parameters.ToArray(), param);
            // OrElse evaluates the right predicate only when the left one is false; the parameter
            // swap works as in And.
            var body = Expression.OrElse(leftExpression.Body, exp);

            return Expression.Lambda<T>(body, param);
        }

        #endregion And & Or

        /// <summary>
        /// 排序从匿名委托中读出，并进入OrderBy的线性表达式传递
        /// 例如表达式：q => q.Age.Desc()，则对q的Age列进行降序排序
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="q"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public static IOrderedQueryable<T> OrderWith<T>(this IQueryable<T> q, Expression<Func<T, bool>> orderby)
        {
            LambdaExpression lambda = orderby;

            // A conditional body such as q => asc ? q.Age.Asc() : q.Age.Desc() is settled here.
            // Its test is compiled as a parameterless lambda and run, so it may use only captured
            // values; a test that reads q fails when compiled.
            if (orderby.Body.NodeType == ExpressionType.Conditional)
            {
                if ((bool)Expression.Lambda(((ConditionalExpression)orderby.Body).Test).Compile().DynamicInvoke())
                    lambda = Expression.Lambda(((ConditionalExpression)orderby.Body).IfTrue, orderby.Parameters);
                else
                    lambda = Expression.Lambda(((ConditionalExpression)orderby.Body).IfFalse, orderby.Parameters);
            }

            // Once any conditional is settled, the body must be a method call, so a plain
            // comparison such as q.Age > 3 throws here.
            if (lambda.Body.NodeType != ExpressionType.Call)
                throw new NotSupportedException(String.Format("{0} is not supported!", lambda.NodeType.ToString()));

            // For an extension call such as q.Age.Desc(), Arguments[0] is the receiver q.Age, and
            // it becomes the sort key.
            var keySelector = ((MethodCallExpression)lambda.Body).Arguments[0];
            // Desc and Asc take object, so the compiler already wraps a value-typed key in a
            // Convert to object, which lets this Func<T, object> lambda be built.
            var keyLambda = Expression.Lambda<Func<T, object>>(keySelector, lambda.Parameters);

            // Only the method name is compared, so any method named Desc sorts descending.
            if (((MethodCallExpression)lambda.Body).Method.Name == "Desc")
                return q.OrderByDescending(keyLambda);
            return q.OrderBy(keyLambda);
        }

        /// <summary>
        /// Settles the lambda exactly as OrderWith does, but appends a secondary key through ThenBy
        /// or ThenByDescending.
        /// </summary>
        public static IOrderedQueryable<T> ThenWith<T>(this IOrderedQueryable<T> q, Expression<Func<T, bool>> orderby)
        {
            LambdaExpression lambda = orderby;

            if (orderby.Body.NodeType == ExpressionType.Conditional)
            {
                if ((bool)Expression.Lambda(((ConditionalExpression)orderby.Body).Test).Compile().DynamicInvoke())
                    lambda = Expression.Lambda(((ConditionalExpression)orderby.Body).IfTrue, orderby.Parameters);
                else
                    lambda = Expression.Lambda(((ConditionalExpression)orderby.Body).IfFalse, orderby.Parameters);
            }

            if (lambda.Body.NodeType != ExpressionType.Call)
                throw new NotSupportedException(String.Format("{0} is not supported!", lambda.NodeType.ToString()));

            var keySelector = ((MethodCallExpression)lambda.Body).Arguments[0];
            var keyLambda = Expression.Lambda<Func<T, object>>(keySelector, lambda.Parameters);

            if (((MethodCallExpression)lambda.Body).Method.Name == "Desc")
                return q.ThenByDescending(keyLambda);
            return q.ThenBy(keyLambda);
        }

        /// <summary>
        /// Replaces nodes found by reference in _oldNodes with the node at the same index in
        /// _newNodes, without visiting inside the replacement. With no mapping set, it acts like
        /// the base visitor. And and Or pass two parameter arrays of the same delegate type, so the
        /// indexes line up.
        /// </summary>
        internal class ExpressionVisitor<T> : ExpressionVisitor
        {
            private Expression[] _oldNodes;

            private Expression[] _newNodes;

            public override Expression Visit(Expression node)
            {
                if (_oldNodes == null)
                {
                    return base.Visit(node);
                }

                int idx = Array.IndexOf(_oldNodes, node);
                return idx >= 0 ? _newNodes[idx] : base.Visit(node);
            }

            /// <summary>
            /// The mapping is stored on the instance, so each Replace call overwrites the previous
            /// one; And and Or create a fresh visitor for every call.
            /// </summary>
            public Expression Replace(Expression expr, Expression[] oldNodes, Expression[] newNodes)
            {
                _oldNodes = oldNodes;
                _newNodes = newNodes;

                return this.Visit(expr);
            }
        }
    }
}
