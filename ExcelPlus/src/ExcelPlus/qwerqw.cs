/*
 * Holds seven text fields and converts them to and from a byte array. Write emits an Int32 count
 * of 7, then each field as an Int32 character count followed by its characters. Read parses the
 * same layout and assigns the first seven strings in a fixed order. Both methods must therefore
 * keep the order name, president, address, telephone, fax, email, postcode.
 */
using System.IO;

namespace ExcelPlus
{
    internal class qwerqw
    {
        public qwerqw()
        {
        }

        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string president;

        public string President
        {
            get { return president; }
            set { president = value; }
        }
        private string address;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        private string telephone;

        public string Telephone
        {
            get { return telephone; }
            set { telephone = value; }
        }
        private string fax;

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }
        private string email;

        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        private string postcode;

        public string Postcode
        {
            get { return postcode; }
            set { postcode = value; }
        }

        public void Read(byte[] buffer)
        {
            MemoryStream ms;
            BinaryReader br;
            int count;
            string[] strs;

            ms = new MemoryStream(buffer);
            br = new BinaryReader(ms);

            // The count comes from the data. The seven assignments below need it to be at least 7,
            // and any strings past the seventh are read but not kept.
            count = br.ReadInt32();
            strs = new string[count];
            for (int i = 0; i < count; i++)
            {
                // Each length is a character count, not a byte count, matching WriteString.
                // BinaryReader and BinaryWriter both default to UTF-8 here, so the two sides
                // agree.
                strs[i] = new string(br.ReadChars(br.ReadInt32()));
            }

            name = strs[0];
            president = strs[1];
            address = strs[2];
            telephone = strs[3];
            fax = strs[4];
            email = strs[5];
            postcode = strs[6];
        }

        public byte[] Write()
        {
            #region   缓冲基础代码
            MemoryStream ms = new MemoryStream();
            BinaryWriter br = new BinaryWriter(ms);

            br.Write(7);
            WriteString(br, name);
            WriteString(br, president);
            WriteString(br, address);
            WriteString(br, telephone);
            WriteString(br, fax);
            WriteString(br, email);
            WriteString(br, postcode); 
            #endregion

            // GetBuffer returns the stream's whole internal array, which can be longer than the
            // written data. Read stops after the counted strings, so trailing bytes are never
            // read.
            return ms.GetBuffer();
        }
        /// <summary>
        /// An empty string is written as length 0 with no characters, which Read turns back into an
        /// empty string.
        /// </summary>
        protected internal void WriteString(BinaryWriter br, string str)
        {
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
    }
}
