using DapperQ.Mapping;

using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

using System.Runtime.Serialization;

namespace IxbeFen.ILibrary
{
    /// <summary>
    /// 所有实体类的公共基类
    /// </summary>
    [DataContract]
    public abstract class EntityBase
    {
        /// <summary>
        /// 数据标签
        /// </summary>
        [Exclude]
        [BsonElement("_id")]
        public ObjectId UUID { get; set; }
    }
}
