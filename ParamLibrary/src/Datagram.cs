/*
 * Frames an outgoing payload by putting one DBTypeEnum command byte in front of it.
 */
using System;
using System.Net.Sockets;

namespace ExcelPlus
{  
    /// <summary>
    /// 传输数据
    /// </summary>
    public class Datagram
    {
        /// <summary>
        /// 使用数据类型
        /// </summary>
        public static byte[] SetData(DBTypeEnum type, byte[] data)
        {
            // The payload moves to index 1, so a 3-byte payload comes back as 4 bytes.
            byte[] send = new byte[data.Length + 1];
            send[0] = (byte)type;
            Array.Copy(data, 0, send, 1, data.Length);
            data = null; return send;
        }  
     
    }
}
