/*
 * Serializes insert commands to and from a binary stream as a column-major table. After the
 * CommandBase header it writes the row and column counts, then each column's type code followed by
 * that column's cell in every row. ReadFromStream mirrors WriteToStream field for field and checks
 * claimed sizes against a seekable stream before allocating. AddZKCommand and AddFKCommand append
 * fixed trailers after the table, so each of their reads must follow the order of their writes.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.IO;
using ExcelPlus.Net;

namespace ExcelPlus.Net {
    public class AddCommand : CommandBase, IDBCommand {
        /// <summary>
        /// Number of columns written, so only columns 0 to ValidLength-1 of Values are sent and
        /// ColumnTpye needs at least that many entries. Reading never sets it.
        /// </summary>
        public int ValidLength { get; set; }
        public AddCommand() {
            this.CommandType = DBCommandType.Insert;
        }
        public object[,] Values { get; set; }
        public DataType[] ColumnTpye { get; set; }
        public override void WriteToStream(BinaryWriter br) {
            base.WriteToStream(br);
            // Rows come from Values but columns come from ValidLength, so a 5 by 8 Values with
            // ValidLength 3 writes 5 rows of 3 columns.
            int rowLength = Values.GetLength(0);
            int columnLength = this.ValidLength;
            br.Write(rowLength);
            br.Write(columnLength);
            for (int j = 0; j < columnLength; j++) {
                br.Write((int)ColumnTpye[j]);
                for (int i = 0; i < rowLength; i++) {
                    // Each case writes what the matching case in ReadFromStream reads. An unknown
                    // type code writes nothing for the cell, and the reader likewise consumes
                    // nothing and leaves the cell null.
                    switch (ColumnTpye[j]) {
                    case DataType.Int32:
                        br.Write(Ins.ToInt32(Values[i, j]));
                        break;
                    case DataType.Int64:
                        br.Write(Ins.ToInt64(Values[i, j]));
                        break;
                    case DataType.Double:
                        br.Write(Ins.ToDouble(Values[i, j]));
                        break;
                    case DataType.String:
                        WriteString(Values[i, j] as string, br);
                        break;
                    case DataType.Blob:
                        // A null or non-byte[] value is written as length 0, so it reads back as
                        // an empty array rather than null.
                        byte[] bts = Values[i, j] as byte[];
                        if (bts != null) {
                            br.Write(bts.Length);
                            br.Write(bts);
                        } else
                            br.Write(0);
                        break;
                    default:
                        break;
                    }
                }
            }
        }

        public override void ReadFromStream(BinaryReader br) {
            // The base read starts at the database name, so the caller must already have consumed
            // the leading command-type int that WriteToStream writes.
            base.ReadFromStream(br);
            int rowLength = br.ReadInt32();
            int columnLength = br.ReadInt32();
            if (rowLength < 0 || columnLength < 0)
                throw new InvalidDataException();
            // Before allocating, requires 4 bytes per column type code and at least one byte per
            // cell. The long casts keep the product from overflowing: 100000 rows by 100000
            // columns is 10^10, well past int range.
            EnsureAvailable(br, (long)columnLength * 4);
            EnsureAvailable(br, (long)rowLength * columnLength);
            Values = new object[rowLength, columnLength];
            ColumnTpye = new DataType[columnLength];
            int btsLength = 0;
            for (int j = 0; j < columnLength; j++) {
                ColumnTpye[j] = (DataType)br.ReadInt32();
                for (int i = 0; i < rowLength; i++) {
                    switch (ColumnTpye[j]) {
                    case DataType.Int32:
                        Values[i, j] = br.ReadInt32();
                        break;
                    case DataType.Int64:
                        Values[i, j] = br.ReadInt64();
                        break;
                    case DataType.Double:
                        Values[i, j] = br.ReadDouble();
                        break;
                    case DataType.String:
                        Values[i, j] = ReadString(br); ;
                        break;
                    case DataType.Blob:
                        btsLength = br.ReadInt32();
                        // A negative blob length is rejected, and a length larger than the
                        // remaining bytes throws before ReadBytes.
                        if (btsLength < 0)
                            throw new InvalidDataException();
                        EnsureAvailable(br, btsLength);
                        Values[i, j] = br.ReadBytes(btsLength);
                        break;
                    default:
                        break;
                    }

                }
            }
        }
        /// <summary>
        /// Throws EndOfStreamException when count exceeds the bytes left in a seekable stream; a
        /// non-seekable stream is not checked.
        /// </summary>
        private static void EnsureAvailable(BinaryReader br, long count) {
            Stream s = br.BaseStream;
            if (s.CanSeek && count > s.Length - s.Position)
                throw new EndOfStreamException();
        }
    }

    class AddZKCommand : AddCommand, IDBCommand {
        public int jbrid { get; set; }
        public int dwid { get; set; }
        public int ckid { get; set; }
        public double yhje { get; set; }
        public double ywje { get; set; }
        public string bz { get; set; }
        /// <summary>
        /// Marks the command as InsertZK, the first value the base header writes.
        /// </summary>
        public AddZKCommand() {
            CommandType = DBCommandType.InsertZK;
        }
        /// <summary>
        /// Appends three ints, two doubles and a string after the table, in the same order that
        /// ReadFromStream reads them.
        /// </summary>
        public override void WriteToStream(BinaryWriter br) {
            base.WriteToStream(br);
            br.Write(this.jbrid);
            br.Write(this.dwid);
            br.Write(this.ckid);
            br.Write(this.yhje);
            br.Write(this.ywje);
            WriteString(this.bz, br);
        }
        public override void ReadFromStream(BinaryReader br) {
            base.ReadFromStream(br);
            this.jbrid = br.ReadInt32();
            this.dwid = br.ReadInt32();
            this.ckid = br.ReadInt32();
            this.yhje = br.ReadDouble();
            this.ywje = br.ReadDouble();
            this.bz = ReadString(br);
        }
    }
    class AddFKCommand : AddCommand {
        int jbrid;
        int dwid;
        int zhid;
        int ywlx;
        int xt;
        double je;
        double syjyk;
        string bz;
        /// <summary>
        /// The trailer writes dwid before jbrid, and ReadFromStream uses the same order, so the two
        /// must change together.
        /// </summary>
        public override void WriteToStream(BinaryWriter br) {
            base.WriteToStream(br);
            br.Write(this.dwid);
            br.Write(this.jbrid);
            br.Write(this.zhid);
            br.Write(this.ywlx);
            br.Write(this.xt);
            br.Write(this.je);
            br.Write(this.syjyk);
            WriteString(this.bz, br);
        }
        public override void ReadFromStream(BinaryReader br) {
            base.ReadFromStream(br);
            this.dwid = br.ReadInt32();
            this.jbrid = br.ReadInt32();
            this.zhid = br.ReadInt32();
            this.ywlx = br.ReadInt32();
            this.xt = br.ReadInt32();
            this.je = br.ReadDouble();
            this.syjyk = br.ReadDouble();
            this.bz = ReadString(br);
        }
    }
}
