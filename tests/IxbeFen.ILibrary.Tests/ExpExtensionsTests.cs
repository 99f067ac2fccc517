/*
 * Tests predicate joining and marker-based ordering on three people; Names concatenates names in
 * query order, so each expected string checks both membership and order.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

using Xunit;

namespace IxbeFen.ILibrary.Tests
{
    public class ExpExtensionsTests
    {
        private static readonly Person[] People =
        {
            new Person { Name = "c", Age = 30 },
            new Person { Name = "a", Age = 20 },
            new Person { Name = "b", Age = 30 },
        };

        private static string Names(IQueryable<Person> q)
        {
            return String.Concat(q.Select(p => p.Name));
        }

        [Fact]
        public void AndOrJoinPredicatesOverTheFirstParameter()
        {
            Expression<Func<Person, bool>> old = p => p.Age >= 30;
            // The lambdas use different parameter names; old picks c and b, named picks a and b,
            // so And leaves b and Or keeps all three.
            Expression<Func<Person, bool>> named = q => q.Name == "a" || q.Name == "b";

            Assert.Equal("b", Names(People.AsQueryable().Where(old.And(named))));
            Assert.Equal("cab", Names(People.AsQueryable().Where(old.Or(named))));

            Expression<Func<Person, int>> age = p => p.Age;
            // Selectors with non-boolean bodies are rejected.
            Assert.Throws<ArgumentException>(() => age.And(age));
            Assert.Throws<ArgumentException>(() => age.Or(age));
        }

        [Fact]
        public void OrderWithThenWithReadDescAndAsc()
        {
            // Age descending puts c and b (30) before a, and the name tie-break orders them b, c.
            var sorted = People.AsQueryable().OrderWith(p => p.Age.Desc()).ThenWith(p => p.Name.Asc());
            Assert.Equal("bca", Names(sorted));

            var byName = true;
            Assert.Equal("cba", Names(People.AsQueryable().OrderWith(p => byName ? p.Name.Desc() : p.Age.Asc())));
            byName = false;
            // With the flag false, age ascending puts a first and the name tie-break gives b, c.
            Assert.Equal("abc", Names(People.AsQueryable().OrderWith(p => byName ? p.Name.Desc() : p.Age.Asc()).ThenWith(p => byName ? p.Age.Asc() : p.Name.Asc())));

            // A key not wrapped in Asc or Desc is rejected by both methods.
            Assert.Throws<NotSupportedException>(() => People.AsQueryable().OrderWith(p => p.Age > 20));
            Assert.Throws<NotSupportedException>(() => People.AsQueryable().OrderWith(p => p.Name.Asc()).ThenWith(p => p.Age > 20));
        }
    }
}
