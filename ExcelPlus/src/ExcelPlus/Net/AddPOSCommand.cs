/*
 * Writes six integers, four doubles and a string after the base AddCommand fields, and rebuilds
 * them from a stream in the same order. After the base part, the layout is 24 bytes of ints, then
 * 32 bytes of doubles, then the string as WriteString encodes it.
 */
using System.IO;
using System.Data;
using System.Windows.Forms;
using StriveEngine;

namespace ExcelPlus.Net
{
    public class AddPOSCommand : AddCommand
    {
        public AddPOSCommand()
        {
            // Each new instance carries InsertPOS as its command type.
            CommandType = DBCommandType.InsertPOS; ;
        }
        public int jbrid { get; set; }
        public int hyid { get; set; }
        public int hyjf { get; set; }
        public int ckid { get; set; }
        public int yhzhid { get; set; }
        public int xjzhid { get; set; }
        public double ywje { get; set; }
        public double yhje { get; set; }
        public double xjskje { get; set; }
        public double yhskje { get; set; }
        public string bz {get;set;}

        public override void WriteToStream(System.IO.BinaryWriter br)
        {
            base.WriteToStream(br);

            br.Write(jbrid);
            br.Write(hyid);
            br.Write(hyjf);
            br.Write(ckid);
            br.Write(yhzhid);
            br.Write(xjzhid);
            // ywje comes before yhje here, the reverse of AddCKCommand, so each class's reader
            // must follow its own writer.
            br.Write(ywje);
            br.Write(yhje);
            br.Write(xjskje);
            br.Write(yhskje);
            WriteString(bz, br);

        }

        public override void ReadFromStream(System.IO.BinaryReader br)
        {
            // The base fields are read first because WriteToStream wrote them first, and any shift
            // would misalign every later value.
            base.ReadFromStream(br);       
            jbrid = br.ReadInt32();
            hyid = br.ReadInt32();
            hyjf = br.ReadInt32();
            ckid = br.ReadInt32();
            yhzhid = br.ReadInt32();
            xjzhid = br.ReadInt32();
            ywje = br.ReadDouble();
            yhje = br.ReadDouble();
            xjskje = br.ReadDouble();
            yhskje = br.ReadDouble();
            bz = ReadString(br);
        }
    }
}
