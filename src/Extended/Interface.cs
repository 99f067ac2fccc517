/*
 * Class attribute implementing InterfaceBase, with an optional Name set only by its constructor.
 */
using System;

namespace IxbeFen.ILibrary
{
    [AttributeUsage(AttributeTargets.Class)]
    public class Interface : Attribute, InterfaceBase
    {
        public readonly string Name;

        public Interface()
        {
        }

        public Interface(string name)
        {
            Name = name;
        }
    }
}
