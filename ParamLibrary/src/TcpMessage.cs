/*
 * Carries one message as a type byte plus a payload array. StartIndex and Count are separate
 * settable properties that the constructor never fills.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 消息信息
    /// </summary>
    public class TcpMessage
    {
        private int startIndex;

        private int count;

        /// <summary>
        /// Kept as a raw byte rather than an enum, so any value from 0 to 255 is accepted.
        /// </summary>
        private byte messageType;

        private byte[] message;

        public int StartIndex
        {
            get
            {
                return this.startIndex;
            }
            set
            {
                this.startIndex = value;
            }
        }

        public int Count
        {
            get
            {
                return this.count;
            }
            set
            {
                this.count = value;
            }
        }

        public byte MessageType
        {
            get
            {
                return this.messageType;
            }
            set
            {
                this.messageType = value;
            }
        }

        public byte[] Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }

        /// <summary>
        /// StartIndex and Count stay 0 until they are assigned. The array is stored by reference,
        /// so later changes made through the caller's array show up through Message.
        /// </summary>
        public TcpMessage(byte messageType, byte[] message)
        {
            this.messageType = messageType;
            this.message = message;
        }
    }
}
