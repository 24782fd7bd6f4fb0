/*
 * Byte- and int-backed enums that label the parts of a datagram: value types, datagram kinds,
 * execution and result codes, broadcast targets and response stages.
 */
using System;
using System.IO;

namespace ExcelPlus.Net
{
    public enum DataType : int
    {
        None = 0x00,
        Int32 = 0x20,
        Int64 = 0x40,
        Double = 0x80,
        String = 0x200,
        Blob = 0x400
    }

    public enum DatagramTypeEnum : byte
    {
        None,

        KeepAlive,

        Connection,

        Confirm,

        /// <summary>
        /// KeepAlive, Connection and Confirm take 1, 2 and 3 implicitly; from Message onward, each
        /// value is a single bit.
        /// </summary>
        Message = 0x08,

        Instruction = 0x10,

        Packet = 0x20,

        File = 0x40,

        RawDBCommand = 0x80
    }

    public enum UnknownTypeEnum : byte
    {
        None,

        Result = 201,

        /// <summary>
        /// Values continue on from Result, so ExecuteNonQuery through CommitTransaction are 202 to
        /// 206.
        /// </summary>
        ExecuteNonQuery,

        ExecuteScalar,

        ExecuteReader,

        BeginTransaction,

        CommitTransaction

    }

    public enum BroadcastTypeEnum : byte
    {
        None,

        One = 0x01,

        HT = 0x02,

        QT = 0x04,

        Server = 0x08,

        All = 0x10
    }

    public enum RespondTypeEnum : byte
    {
        None,

        Begin,

        Ready,

        Received
    }
}
