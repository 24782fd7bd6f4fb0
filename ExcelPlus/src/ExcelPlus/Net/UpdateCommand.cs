/*
 * Turns an update request into bytes on a binary stream and rebuilds it from those bytes. The
 * request is a clause plus parallel arrays of column type, column name and value. WriteToStream
 * and ReadFromStream must mirror each other field for field. The order is the base header, then
 * the clause, then the column count, then for each column its type as Int32, its name, and a value
 * whose encoding depends on that type. The three arrays are indexed together.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.IO;

namespace ExcelPlus.Net
{
    public class UpdateCommand : CommandBase
    {
        /// <summary>
        /// 字段类型
        /// </summary>
        public DataType[] ColumnTpye { set; get; }
        /// <summary>
        /// 字段名
        /// </summary>
        public string[] FiledName { set; get; }
        /// <summary>
        /// 字段值
        /// </summary>
        public object[] Values { set; get; }
        /// <summary>
        /// 条件
        /// </summary>
        public string Clause { set; get; }
        /// <summary>
        /// 构造函数
        /// </summary>
        public UpdateCommand()
        {
            CommandType = DBCommandType.Update;
        }

        /// <summary>
        /// 将数据库更新内容写入流
        /// </summary>
        /// <param name="br"></param>
        public override void WriteToStream(BinaryWriter br)
        {
            base.WriteToStream(br);
            WriteString(Clause, br);
            // The count comes from FiledName alone, so ColumnTpye and Values must be at least this
            // long or indexing throws.
            br.Write(FiledName.Length);
            for (int i = 0; i < FiledName.Length; ++i)
            {
                br.Write((Int32)ColumnTpye[i]);
                WriteString(FiledName[i], br);
                // A type not listed here writes no value bytes, and ReadFromStream likewise reads
                // none, so the two sides stay aligned.
                switch (ColumnTpye[i])
                {
                    case DataType.Int32:
                        br.Write(Ins.ToInt32(Values[i]));
                        break;
                    case DataType.Int64:
                        br.Write(Ins.ToInt64(Values[i]));
                        break;
                    case DataType.Double:
                        br.Write(Ins.ToDouble(Values[i]));
                        break;
                    case DataType.String:
                        WriteString(Values[i] as string, br);
                        break;
                    case DataType.Blob:
                        {
                            byte[] rPtr = Values[i] as byte[];
                            if (null != rPtr)
                            {
                                br.Write(rPtr.Length);
                                br.Write(rPtr);
                            }
                            else
                            {
                                // A null value, or one that is not a byte array, is written as
                                // length 0, so it reads back as an empty array rather than null.
                                br.Write((Int32)0);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 从流中读取数据库更新内容
        /// </summary>
        /// <param name="br"></param>
        public override void ReadFromStream(BinaryReader br)
        {
            // Base fields are read first, in the same order WriteToStream wrote them.
            base.ReadFromStream(br);
            Clause = ReadString(br);
            // All three arrays are sized from this count, and a negative count makes the
            // allocation throw.
            int iSize = br.ReadInt32();
            FiledName = new string[iSize];
            Values = new object[iSize];
            ColumnTpye = new DataType[iSize];
            int iLen = 0;
            for (int i = 0; i < iSize; ++i)
            {
                ColumnTpye[i] = (DataType)(br.ReadInt32());
                FiledName[i] = ReadString(br);
                switch (ColumnTpye[i])
                {
                    case DataType.Int32:
                        Values[i] = br.ReadInt32();
                        break;
                    case DataType.Int64:
                        Values[i] = br.ReadInt64();
                        break;
                    case DataType.Double:
                        Values[i] = br.ReadDouble();
                        break;
                    case DataType.String:
                        Values[i] = ReadString(br);
                        break;
                    case DataType.Blob:
                        {
                            iLen = br.ReadInt32();
                            // BinaryReader.ReadBytes can return fewer than iLen bytes if the
                            // stream ends first.
                            Values[i] = br.ReadBytes(iLen);
                        }
                        break;
                }
            }
        }
    }
}
