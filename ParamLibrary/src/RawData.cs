using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ExcelPlus
{
    /// <summary>
    /// 行对象用于存储数据库数据
    /// </summary>
    [Serializable]
    public class RawData
    {
        /// <summary>
        /// One inner list per row, cells as boxed objects; starts empty, never null.
        /// </summary>
        public List<List<object>> Values = new List<List<object>>();
    }
    [Serializable]
    public class ObjectValue
    {
        public object Value;
    }
    /// <summary>
    /// Only the types of a server reply may be created while the client reads one: RawData, ObjectValue, their lists and
    /// the holder that carries DBNull (numbers, strings and blobs are not bound by type). Any other type stops
    /// deserialization with SerializationException.
    /// </summary>
    public sealed class ReplyBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type != null && (type == typeof(RawData) || type == typeof(ObjectValue) || type == typeof(List<object>)
                || type == typeof(List<List<object>>) || type.FullName == "System.UnitySerializationHolder"))
            {
                return type;
            }
            throw new SerializationException("Unexpected type: " + typeName);
        }
    }
}
