/*
 * Checks that an entity's UUID is written as the BSON _id and survives a round trip, and that
 * ObjectIdComparer lets Distinct fold ObjectIds of equal value.
 */
using System.Linq;

using MongoDB.Bson;
using MongoDB.Bson.Serialization;

using Xunit;

namespace IxbeFen.ILibrary.Tests
{
    public class Person : EntityBase
    {
        public string Name { get; set; }

        public int Age { get; set; }
    }

    public class EntityBaseTests
    {
        [Fact]
        public void UuidIsStoredAsIdAndReadBack()
        {
            var person = new Person { UUID = ObjectId.GenerateNewId(), Name = "a", Age = 20 };

            var document = person.ToBsonDocument();
            Assert.Equal(person.UUID, document["_id"].AsObjectId);

            var back = BsonSerializer.Deserialize<Person>(document);
            Assert.Equal(person.UUID, back.UUID);
            Assert.Equal("a", back.Name);
        }

        [Fact]
        public void ComparerFoldsEqualObjectIds()
        {
            var one = ObjectId.GenerateNewId();
            var two = ObjectId.GenerateNewId();
            // The third id is parsed from the first's hex string, so Distinct must drop it and
            // keep one, two in order.
            var ids = new[] { one, two, new ObjectId(one.ToString()) };

            Assert.Equal(new[] { one, two }, ids.Distinct(new ObjectIdComparer()));
        }
    }
}
