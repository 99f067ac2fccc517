/*
 * Equality comparer for MongoDB ObjectId values that hands both equality and hashing to ObjectId's
 * own Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;

using MongoDB.Bson;

namespace IxbeFen.ILibrary
{
    public class ObjectIdComparer : IEqualityComparer<ObjectId>
    {
        public bool Equals(ObjectId x, ObjectId y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(ObjectId objectid)
        {
            return objectid.GetHashCode();
        }
    }
}
