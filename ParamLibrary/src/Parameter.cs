/*
 * Pairs names with values and collects them, together with a command text string, in a
 * serializable List<Parameter>. AddWithValue wraps each pair in a new Parameter and appends it.
 */
using System;
using System.Collections.Generic;

namespace ExcelPlus
{
    /// <summary>
    ///  Parameter信息的描述类
    /// </summary>
    [Serializable]
    public class Parameter
    {
        /*用于返回 Parameter名称*/
        string name;
        /*用于返回 value属性值*/
        object value;
        /// <summary>
        /// 构造Parameter信息
        /// </summary>
        public Parameter(string name, object value)
        {
            this.name = name;
            this.value = value;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// 值
        /// </summary>
        public object Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
    }
    /// <summary>
    /// Marked Serializable like Parameter, so the list and its command text serialize together.
    /// With the binary formatter, each Value must itself be serializable, or serialization throws.
    /// </summary>
    [Serializable]
    public class ListParameters : List<Parameter>
    {
        string commandText;
        public string CommandText
        {
            get { return commandText; }
            set { commandText = value; }
        }

        /// <summary>
        /// No check for an existing name is made, so duplicate names both stay in the list, in
        /// insertion order.
        /// </summary>
        public void AddWithValue(string param, object value)
        {
            this.Add(new Parameter(param, value));
        }
    }
}
