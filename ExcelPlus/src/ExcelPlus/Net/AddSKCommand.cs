/*
 * Writes five integers, two doubles and a string after the base AddCommand data, and reads them
 * back in that order into private fields.
 */
using System.IO;
using System.Windows.Forms;
using StriveEngine;

namespace ExcelPlus.Net
{
    public class AddSKCommand : AddCommand
    {
        private int jbrid;
        private int dwid;
        private int zhid;
        private int ywlx;
        private int xt;
        private double je;
        private double syjyk;
        private string bz;

        public override void WriteToStream(BinaryWriter br)
        {
            base.WriteToStream(br);
            br.Write(jbrid);
            br.Write(dwid);
            br.Write(zhid);
            br.Write(ywlx);
            br.Write(xt);
            br.Write(je);
            br.Write(syjyk);
            WriteString(bz, br);
        }

        public override void ReadFromStream(System.IO.BinaryReader br)
        {
            // The base part is read first to mirror WriteToStream. After it, the ints take 20
            // bytes and the two doubles take 16 bytes, before the string.
            base.ReadFromStream(br);
            jbrid = br.ReadInt32();
            dwid = br.ReadInt32();
            zhid = br.ReadInt32();
            ywlx = br.ReadInt32();
            xt = br.ReadInt32();
            je = br.ReadDouble();
            syjyk = br.ReadDouble();
            bz = ReadString(br);
        }
    }
}
