/*
 * Generic repository contract for EntityBase entities. It covers querying, counting, top-n, paging
 * and writes, mostly filtered by lambda predicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace IxbeFen.ILibrary
{
    /// <summary>
    /// 统一数据对象仓储接口，不论是sql数据库还是nosql数据库，均可以通过该接口进行查询
    /// </summary>
    /// <typeparam name="T">强制类型的实体</typeparam>
    public interface IRepository<T> : InterfaceBase where T : EntityBase, new()
    {
        IQueryable<T> AsQueryable();

        long Count(Expression<Func<T, bool>> expression);

        bool Exists(Expression<Func<T, bool>> expression);

        IList<T> Top(Expression<Func<T, bool>> expression, int n);

        /// <summary>
        /// The orderby lambdas have the Func&lt;T, bool&gt; shape that OrderWith and ThenWith
        /// accept, such as q =&gt; q.Age.Desc().
        /// </summary>
        IList<T> Top(Expression<Func<T, bool>> expression, int n, params Expression<Func<T, bool>>[] orderby);

        /// <summary>
        /// These overloads differ only in the params element type. A lambda returning bool binds to
        /// the orderby overload, because bool to bool is the better conversion. A lambda returning
        /// another type, such as q =&gt; q.Name, converts only to Func&lt;T, object&gt;.
        /// </summary>
        IList<T> Top(Expression<Func<T, bool>> expression, int n, params Expression<Func<T, object>>[] groupby);

        T FindOne(Expression<Func<T, bool>> expression);

        IList<T> Find(Expression<Func<T, bool>> expression);

        IList<T> Find(Expression<Func<T, bool>> expression, params Expression<Func<T, bool>>[] orderby);

        IList<T> Find(Expression<Func<T, bool>> expression, params Expression<Func<T, object>>[] groupby);

        /// <summary>
        /// IPage counts PageIndex from the first page, so pageIndex 1 asks for the first page.
        /// </summary>
        IPageList<T> FindPage(int pageIndex, int pageSize);

        IPageList<T> FindPage(int pageIndex, int pageSize, Expression<Func<T, bool>> expression);

        IPageList<T> FindPage(int pageIndex, int pageSize, Expression<Func<T, bool>> expression, params Expression<Func<T, bool>>[] orderby);

        IPageList<T> FindPage(int pageIndex, int pageSize, Expression<Func<T, bool>> expression, params Expression<Func<T, object>>[] groupby);

        T Insert(T item);

        void Update(T item, Expression<Func<T, bool>> exp);

        void Save(T item, Expression<Func<T, bool>> exp);

        void Remove(Expression<Func<T, bool>> exp);
    }
}
