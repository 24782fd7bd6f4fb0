/*
 * Holds the header shared by every command and the length-prefixed UTF-8 string helpers that
 * subclasses also use for their own fields.
 */
using System.IO;
using System.Text;
using ExcelPlus.Net;

namespace ExcelPlus.Net {
    public abstract class CommandBase : IDBCommand {
        protected CommandBase() {
        }
        DBCommandType commandType;
        string dataBaseName;
        string tableName;
        string tag;
        public DBCommandType CommandType {
            get { return commandType; }
            set { commandType = value; }
        }
        public string DataBaseName {
            get { return dataBaseName; }
            set { dataBaseName = value; }
        }
        public string TableName {
            get { return tableName; }
            set { tableName = value; }
        }
        public string Tag {
            get { return tag; }
            set { tag = value; }
        }
        /// <summary>
        /// Header order is command type, then database name, table name and tag; ReadFromStream
        /// reads only the three strings.
        /// </summary>
        public virtual void WriteToStream(BinaryWriter br) {
            br.Write((int)commandType);
            WriteString(this.dataBaseName, br);
            WriteString(this.tableName, br);
            WriteString(this.tag, br);
        }
        public virtual void ReadFromStream(BinaryReader br) {
            dataBaseName = ReadString(br);
            tableName = ReadString(br);
            tag = ReadString(br);
        }
        /// <summary>
        /// Null and empty both write a length of 0. Otherwise the prefix is the UTF-8 byte count,
        /// so the two-character string 资料 writes a prefix of 6.
        /// </summary>
        public static void WriteString(string str, BinaryWriter br) {
            if (str == null) str = "";
            if (str.Length == 0) {
                br.Write(0);
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            br.Write(bytes.Length);
            br.Write(bytes);
        }
        /// <summary>
        /// Any length of 0 or below returns null, so an empty string written by WriteString reads
        /// back as null.
        /// </summary>
        public static string ReadString(BinaryReader br) {
            int length = br.ReadInt32();
            if (length > 0) {
                EnsureAvailable(br, length);
                return Encoding.UTF8.GetString(br.ReadBytes(length));
            }
            return null;
        }
        /// <summary>
        /// Same seekable-stream check as AddCommand's, so a corrupt length throws before ReadBytes
        /// is called.
        /// </summary>
        private static void EnsureAvailable(BinaryReader br, long count) {
            Stream s = br.BaseStream;
            if (s.CanSeek && count > s.Length - s.Position)
                throw new EndOfStreamException();
        }
    }
}
