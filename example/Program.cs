/*
 * Runs the library against three in-memory books. It joins two predicates with And and Or, and
 * sorts through OrderWith and ThenWith with Desc and Asc markers. It also serializes one entity to
 * BSON, removes duplicate ObjectIds with ObjectIdComparer and reads the name from Book's Interface
 * attribute.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

using MongoDB.Bson;

namespace IxbeFen.ILibrary.Example
{
    /// <summary>
    /// 示例实体
    /// </summary>
    [Interface("book")]
    public class Book : EntityBase
    {
        public string Title { get; set; }

        public int Price { get; set; }
    }

    public static class Program
    {
        public static void Main()
        {
            var source = new DataSource { DbMode = DbMode.NoSql };
            Console.WriteLine("DataSource.DbMode: " + source.DbMode);

            var first = new Book { UUID = ObjectId.GenerateNewId(), Title = "C#", Price = 30 };
            var books = new[]
            {
                first,
                new Book { UUID = ObjectId.GenerateNewId(), Title = "Bson", Price = 20 },
                new Book { UUID = ObjectId.GenerateNewId(), Title = "Add", Price = 30 },
            }.AsQueryable();

            Expression<Func<Book, bool>> cheap = b => b.Price < 30;
            Expression<Func<Book, bool>> longTitle = b => b.Title.Length > 2;
            // Only Bson (price 20, four letters) passes both tests, since C# has just two
            // characters; Or yields Bson and Add.
            Console.WriteLine("And: " + Titles(books.Where(cheap.And(longTitle))));
            Console.WriteLine("Or: " + Titles(books.Where(cheap.Or(longTitle))));
            // The two 30-priced books come first and tie, so title order gives Add, C#, then Bson.
            Console.WriteLine("Price desc, Title asc: " + Titles(books.OrderWith(b => b.Price.Desc()).ThenWith(b => b.Title.Asc())));

            Console.WriteLine("Bson: " + first.ToJson());
            // Appending first's id again gives four ids, which the comparer folds back to three.
            var ids = books.Select(b => b.UUID).Append(first.UUID).ToList();
            Console.WriteLine("Distinct UUIDs: " + ids.Count + " -> " + String.Join(", ", ids.Distinct(new ObjectIdComparer())));

            Console.WriteLine("Interface: " + typeof(Book).GetCustomAttribute<Interface>().Name);
        }

        private static string Titles(IQueryable<Book> books)
        {
            return String.Join(", ", books.Select(b => b.Title));
        }
    }
}
