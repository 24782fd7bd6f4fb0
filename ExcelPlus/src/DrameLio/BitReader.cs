/*
 * Reads values one after another from a byte array, moving a shared cursor past each one. The
 * constructor's offset is a base that only Seek from Begin measures from; Position and the other
 * origins use absolute array indices.
 */
using System;
using System.IO;
using System.Text;

namespace DrameLio
{
    public class BitReader
    {
        private byte[] array;
        private int position;
        private int offset;

        public byte[] Array
        {
            get { return array; }
            set { array = value; }
        }

        public int Position
        {
            get { return position; }
            // Takes an absolute array index, not one relative to the base offset.
            set { position = value; }
        }

        public BitReader(byte[] array, int offset)
        {
            this.array = array;
            this.offset = offset;
            position = offset;
        }

        public string ReadString()
        {
            // The length prefix is one byte, so strings span 0 to 255 bytes; a prefix of 3
            // followed by "abc" advances the cursor by 4.
            int len = array[position];
            position++;
            string result = Encoding.UTF8.GetString(array, position, len);
            position += len;
            return result;
        }

        public byte ReadByte()
        {
            byte result = array[position];
            position++;
            return result;
        }

        public int ReadInt32()
        {
            // BitConverter uses the machine's byte order.
            int result = BitConverter.ToInt32(array, position);
            position += 4;
            return result;
        }

        public ushort ReadUInt16()
        {
            ushort result = BitConverter.ToUInt16(array, position);
            position += 2;
            return result;
        }

        public void Seek(int offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin:
                    // With base offset 10, Seek(2, Begin) sets the cursor to 12.
                    position = this.offset + offset;
                    break;
                case SeekOrigin.Current:
                    position += offset;
                    break;
                case SeekOrigin.End:
                    // Because of Math.Abs, Seek(4, End) and Seek(-4, End) both land 4 bytes before
                    // the array's end.
                    position = array.Length - Math.Abs(offset);
                    break;
            }
        }
    }
}
