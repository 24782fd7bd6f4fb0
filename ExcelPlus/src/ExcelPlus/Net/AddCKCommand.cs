/*
 * Holds three integers, two doubles and a string, and writes them with BinaryWriter after the base
 * AddCommand data. ReadFromStream reads them back in the same order, so the two methods must
 * change together.
 */
using System.IO;
using System.Data;
using System.Windows.Forms;
using StriveEngine;

namespace ExcelPlus.Net
{
    public class AddCKCommand : AddCommand
    {
        public AddCKCommand()
        {
            // Each new instance carries InsertCK as its command type.
            CommandType = DBCommandType.InsertCK; ;

        }
        public int jbrid { get; set; }
        public int dwid { get; set; }
        public int ckid { get; set; }
        public double yhje { get; set; }
        public double ywje { get; set; }
        public string bz { get; set; }

        public override void WriteToStream(System.IO.BinaryWriter br)
        {
            base.WriteToStream(br);
            br.Write(jbrid);
            br.Write(dwid);
            br.Write(ckid);
            // The three ints take 12 bytes, and yhje and ywje follow at 8 bytes each, before the
            // string.
            br.Write(yhje);
            br.Write(ywje);
            WriteString(bz, br);
        }

        public override void ReadFromStream(System.IO.BinaryReader br)
        {
            base.ReadFromStream(br);
            jbrid = br.ReadInt32();
            dwid = br.ReadInt32();
            ckid = br.ReadInt32();
            yhje = br.ReadDouble();
            ywje = br.ReadDouble();
            bz = ReadString(br);
        }
    }
}
