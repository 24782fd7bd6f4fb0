using System;
using System.Collections.Generic;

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
}
