/*
 * Defines a message frame with a fixed 32-byte header followed by a body, and converts it between
 * properties and bytes. GetBytes and FromBytes write and read the header in the same order: size
 * at 0, version at 4, four type bytes at 6 to 9, source at 10, destination at 12, ticks at 14, ten
 * reserved bytes, then the body from offset 32. The static getters read single fields straight
 * from a raw buffer at those offsets. StreamContractHelper exposes the header and body lengths to
 * the StriveEngine stream contract, and the body holds either UTF-8 text or a serialized Packet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace ExcelPlus.Net
{
    public class Datagram
    {
        /// <summary>
        /// Header length. Size includes it, so the body length is Size minus this value.
        /// </summary>
        public const int DataOffset = 32;

        public int Size { get; set; }
        public ushort Version
        {
            get; set;
        }
        public RespondTypeEnum RespondType
        {
            get;
            set;
        }
        public DatagramTypeEnum DatagramType
        {
            get;
            set;
        }
        public BroadcastTypeEnum BroadcastType
        {
            get;
            set;
        }
        public UnknownTypeEnum UnknownType
        {
            get;
            set;
        }
        public short SrcPoint
        {
            set;
            get;
        }
        public short DestPoint
        {
            set;
            get;
        }

        public long Ticks { set; get; }
        public byte[] Data
        {
            get;
            set;
        }
        /// <summary>
        /// The static getters read one header field from a raw frame at the offsets GetBytes
        /// writes; BitConverter throws if the buffer is too short for the field.
        /// </summary>
        public static int GetSize(byte[] datagram)
        {
            return BitConverter.ToInt32(datagram, 0);
        }
        public static ushort GetVersion(byte[] datagram)
        {
            return BitConverter.ToUInt16(datagram, 4);
        }
        public static RespondTypeEnum GetRepondType(IList<byte> datagram)
        {
            return (RespondTypeEnum)datagram[6];
        }
        public static DatagramTypeEnum GetDatagramType(IList<byte> datagram)
        {
            return (DatagramTypeEnum)datagram[7];
        }
        public static BroadcastTypeEnum GetBroadcastType(IList<byte> datagram)
        {
            return (BroadcastTypeEnum)datagram[8];
        }
        public static UnknownTypeEnum GetUnknownType(IList<byte> datagram)
        {
            return (UnknownTypeEnum)datagram[9];
        }
        public static short GetSrcPoint(byte[] datagram)
        {
            return BitConverter.ToInt16(datagram, 10);
        }
        public static short GetDestPoint(byte[] datagram)
        {
            return BitConverter.ToInt16(datagram, 12);
        }
        public static long GetTicks(byte[] datagram)
        {
            return BitConverter.ToInt64(datagram, 14);
        }
        /// <summary>
        /// Body length taken from the actual buffer length, not from the Size field.
        /// </summary>
        public static int GetDataCount(byte[] datagram)
        {
            return datagram.Length - DataOffset;
        }
        /// <summary>
        /// Overwrites bytes 14 to 21 in place with the current local time in ticks, leaving the
        /// rest of the frame unchanged.
        /// </summary>
        public static void SetTicks(byte[] datagram)
        {
            byte[] timebytes = BitConverter.GetBytes(DateTime.Now.Ticks);
            Buffer.BlockCopy(timebytes, 0, datagram, 14, 8);
        }

        /// <summary>
        /// 获取消息体
        /// </summary>
        /// <returns></returns>
        public string GetMessage()
        {
            // Encoding.GetString throws on a null Data, so a body must have been set first.
            return System.Text.Encoding.UTF8.GetString(Data);
        }


        /// <summary>
        /// 获取消息体字节码
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    // Skips the four size bytes, which are filled once the total length is known.
                    ms.Seek(4, SeekOrigin.Begin);
                    // The version written is always 335, whatever the Version property holds.
                    bw.Write((ushort)335);
                    bw.Write((byte)RespondType);
                    bw.Write((byte)DatagramType);
                    bw.Write((byte)BroadcastType);
                    bw.Write((byte)UnknownType);
                    bw.Write(SrcPoint);
                    bw.Write(DestPoint);
                    bw.Write(Ticks);
                    // Seeking past the end leaves the ten reserved bytes zero-filled once Data is
                    // written after them; BinaryWriter.Write throws if Data is null.
                    bw.Seek(10, SeekOrigin.Current);
                    bw.Write(Data);
                    // Goes back to offset 0 to write the total length, header included, so a
                    // 5-byte body gives 37. ToArray returns the whole stream regardless of
                    // position.
                    ms.Seek(0, SeekOrigin.Begin);
                    bw.Write((int)ms.Length);
                    return ms.ToArray();
                }
            }
        }

        public Datagram()
        {
        }

        /// <summary>
        /// 获取网包
        /// </summary>
        /// <returns></returns>
        public Packet GetPacket()
        {
            // Deserializes the body as a Packet through Packet's own reader, so Data must hold
            // bytes that a Packet wrote, as FromPacket produces.
            using (MemoryStream ms = new MemoryStream(Data))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    Packet packet = new Packet();
                    packet.ReadFromStream(br);
                    return packet;
                }
            }
        }
        /// <summary>
        /// 构造一个数据报
        /// </summary>
        /// <param name="packet"></param>
        public Datagram(Packet packet)
        {
            this.FromPacket(packet);
        }
        /// <summary>
        /// 构造一个简易消息数据报
        /// </summary>
        /// <param name="message"></param>
        public Datagram(string message)
        {
            this.FromMessage(message);
        }
        /// <summary>
        /// 采用格式化字符流构造一个数据报
        /// </summary>
        /// <param name="datagram"></param>
        public Datagram(byte[] datagram)
        {
            this.FromBytes(datagram);
        }

        /// <summary>
        /// 采用报包构造一个数据报
        /// </summary>
        /// <param name="packet"></param>
        public void FromPacket(Packet packet)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    // Marks the frame as a received packet; the other header properties keep their
                    // prior values.
                    RespondType = RespondTypeEnum.Received;
                    DatagramType = DatagramTypeEnum.Packet;
                    packet.WriteToStream(bw);
                    Data = ms.ToArray();
                }
            }
        }
        /// <summary>
        /// 采用字符串构造一个数据报
        /// </summary>
        /// <param name="message"></param>
        public void FromMessage(string message)
        {
            // A null message becomes an empty body; header properties are left unchanged.
            if (message == null)
            {
                message = String.Empty;
            }
            Data = System.Text.Encoding.UTF8.GetBytes(message);
        }
        /// <summary>
        /// 采用格式化字符流构造一个数据报
        /// </summary>
        /// <param name="datagram"></param>
        public void FromBytes(byte[] datagram)
        {
            // Null input leaves every property at its current value.
            if (datagram == null)
            {
                return;
            }
            using (MemoryStream ms = new MemoryStream(datagram))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    // Reads fields in the order GetBytes writes them. Version is read as stored,
                    // so it reflects the sender's bytes rather than a fixed value.
                    Size = br.ReadInt32();
                    Version = br.ReadUInt16();
                    RespondType = (RespondTypeEnum)br.ReadByte();
                    DatagramType = (DatagramTypeEnum)br.ReadByte();
                    BroadcastType = (BroadcastTypeEnum)br.ReadByte();
                    UnknownType = (UnknownTypeEnum)br.ReadByte();
                    SrcPoint = br.ReadInt16();
                    DestPoint = br.ReadInt16();
                    Ticks = br.ReadInt64();
                    //跳过保留的字节
                    br.BaseStream.Seek(10, SeekOrigin.Current);
                    // The body length comes from the Size field. BinaryReader.ReadBytes returns
                    // fewer bytes if the buffer is shorter, and a Size below 32 gives a negative
                    // count, which throws.
                    Data = br.ReadBytes(Size - Datagram.DataOffset);
                }
            }
        }
    }

    /// <summary>
    /// 消息头协议解析
    /// </summary>
    public class StreamContractHelper : StriveEngine.Core.IStreamContractHelper
    {
        /// <summary>
        /// Header length reported through the StriveEngine stream contract, equal to DataOffset.
        /// </summary>
        public int MessageHeaderLength
        {
            get { return Datagram.DataOffset; }
        }

        public int ParseMessageBodyLength(byte[] datagram)
        {
            // Body length is the Size field at offset 0 minus the header, so a Size of 37 means a
            // 5-byte body.
            return BitConverter.ToInt32(datagram, 0) - Datagram.DataOffset;
        }
    }
}
