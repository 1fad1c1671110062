// Stand-in for UnityEngine.Serialization, which AAMode.cs names; it holds the attribute that
// keeps a renamed field's saved value.
using System;

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}
