/*
 * Holds seven contact strings for a company and serialises them to and from a byte array. Write
 * emits an Int32 count of 7, then each field as an Int32 character count followed by its
 * characters. Read parses the same layout in the same field order, so the two methods must be kept
 * in step.
 */
using System.IO;

namespace ExcelPlus
{
	internal class Company
	{
        string name;
        string president;
        string address;
        string telephone;
        string fax;
        string email;
        string postcode;

        public Company() { }
        public string Name { get { return name; } set { name = value; } }
        public string President { get { return president; } set { president = value; } }
        public string Address { get { return address; } set { address = value; } }
        public string Telephone { get { return telephone; } set { telephone = value; } }
        public string Fax { get { return fax; } set { fax = value; } }
        public string Email { get { return email; } set { email = value; } }
        public string Postcode { get { return postcode; } set { postcode = value; } }

        #region 读写
        /// <summary>
        /// Reads the count, then that many length-prefixed strings; fields are taken from the first
        /// seven, so the buffer must hold at least seven strings, and any further strings are read
        /// but dropped.
        /// </summary>
        public void Read(byte[] buffer)
        {
            MemoryStream m = new MemoryStream(buffer);
            BinaryReader br = new BinaryReader(m);
            int i = br.ReadInt32();

            string[] ss = new string[i];
            
            for (int s = 0; s < i; s++)
            {
                ss[s] = new string(br.ReadChars(br.ReadInt32()));                
            }

            name = ss[0];
            president = ss[1];
            address = ss[2];
            telephone = ss[3];
            fax = ss[4];
            email = ss[5];
            postcode = ss[6];
        }

        public byte[] Write()
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter br = new BinaryWriter(m);
            br.Write(7);//集合数量
            WriteString(br, name);
            WriteString(br, president);
            WriteString(br, address);
            WriteString(br, telephone);
            WriteString(br, fax);
            WriteString(br,email);
            WriteString(br, postcode);
            // GetBuffer returns the stream's whole internal array, which can be longer than the
            // bytes written; Read stops after the counted strings, so the trailing bytes are never
            // parsed.
            return m.GetBuffer();
        }
        protected internal void WriteString(BinaryWriter br, string str)
        {
            // Both branches write the character count; an empty string writes only a zero, which
            // Read turns back into an empty string through ReadChars(0).
            if (str.Length > 0)
            {
                br.Write(str.Length);
                br.Write(str.ToCharArray());
            }
            else
            {
                br.Write(str.Length);
            }
        }
        #endregion

    }
}
