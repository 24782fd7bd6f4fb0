/*
 * Mutable container that pairs a one-byte message type with a byte array payload, plus a start
 * index and count that callers set separately through their properties.
 */
namespace ExcelPlus
{
    public class TcpMessage
    {
     public TcpMessage(byte messageType,byte[] message)
        {
            this.messageType = messageType;
            this.message = message;
        }

        /// <summary>
        /// The constructor does not set this or count, so both stay 0 until a caller assigns them.
        /// </summary>
        int startIndex;

        public int StartIndex
        {
            get { return startIndex; }
            set { startIndex = value; }
        }

        int count;

        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        byte messageType;

        public byte MessageType
        {
            get { return messageType; }
            set { messageType = value; }
        }

        byte[] message;

        public byte[] Message
        {
            get { return message; }
            set { message = value; }
        }
    }
}
