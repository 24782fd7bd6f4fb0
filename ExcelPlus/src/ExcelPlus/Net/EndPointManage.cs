/*
 * Keeps a static, process-wide registry of peers: one htUser with id -1 and a list of qtUsers,
 * each bound to an IPEndPoint once its connection is accepted. An endpoint first registers as
 * pending through EnqueueConnection. DequeueConnection then checks the credentials against
 * Ins.IPAccount and Ins.IPPassword, binds the endpoint to a user and removes it from the pending
 * set. Helper methods pack user ids as 2 bytes each, low byte first, and unpack or edit such byte
 * lists.
 */
using Ins = ExcelPlus.Fun;
namespace ExcelPlus.Net
{
    using System;
    using System.Collections.Generic;
    using System.Net;

    internal class EndPointManage
    {
        public static void AddQT(short id, string name)
        {
            qtUsers.Add(new User(id, name));
        }

        public static void Clear()
        {
            // Empties the qtUsers list and clears htUser's endpoint; htUser keeps its id and
            // Online flag.
            qtUsers.Clear();
            htUser.IP = null;
        }

        /// <summary>
        /// Returns true only when the credentials match, the endpoint is pending, and userId is -1
        /// or the id of a listed qtUser. userId 0, userId below -1 or an unknown id returns false
        /// and leaves the request pending.
        /// </summary>
        public static bool DequeueConnection(IPEndPoint ipe, string ipAccount, string ipPassword, short userId)
        {
            if ((ipAccount == Ins.IPAccount) && (ipPassword == Ins.IPPassword))
            {
                bool accepted = false;
                lock (ConnectionRequest)
                {
                    // Checked under the lock, so a request is accepted once.
                    if (!ConnectionRequest.ContainsKey(ipe))
                    {
                        return false;
                    }
                    if (userId == -1)
                    {
                        htUser.IP = ipe;
                        htUser.Online = true;
                        ConnectionRequest.Remove(ipe);
                        accepted = true;
                    }
                    else if (userId > 0)
                    {
                        int index = qtUsers.IndexOf(userId);
                        if (index < 0)
                        {
                            return false;
                        }
                        qtUsers[index].IP = ipe;
                        qtUsers[index].Online = true;
                        ConnectionRequest.Remove(ipe);
                        accepted = true;
                    }
                }
                return accepted;
            }
            return false;
        }

        public static void EnqueueConnection(IPEndPoint ipe)
        {
            lock (ConnectionRequest)
            {
                if (!ConnectionRequest.ContainsKey(ipe))
                {
                    // The tick value records the first arrival; repeated requests from the same
                    // endpoint keep it.
                    ConnectionRequest.Add(ipe, DateTime.Now.Ticks);
                }
            }
        }

        /// <summary>
        /// Encodes htUser.Id low byte first; the initial id -1 gives FF FF.
        /// </summary>
        public static byte[] GetHTEndPointBytes()
        {
            byte[] buffer = new byte[2];
            buffer[0] = (byte) htUser.Id;
            buffer[1] = (byte) (htUser.Id >> 8);
            return buffer;
        }

        /// <summary>
        /// Ids follow list order, so ids 5 and 258 give 05 00 02 01.
        /// </summary>
        public static byte[] GetQTEndPointBytes()
        {
            byte[] buffer = new byte[qtUsers.Count * 2];
            for (int i = 0; i < qtUsers.Count; i++)
            {
                buffer[2 * i] = (byte) qtUsers[i].Id;
                buffer[(2 * i) + 1] = (byte) (qtUsers[i].Id >> 8);
            }
            return buffer;
        }

        /// <summary>
        /// htUser is checked first, so id -1 reaches it while its id is unchanged; false means
        /// either no such user or no endpoint yet.
        /// </summary>
        public static bool TryGetUserIP(short id, out IPEndPoint ip)
        {
            ip = null;
            if (htUser.Id == id)
            {
                if (htUser.IP == null)
                {
                    return false;
                }
                ip = htUser.IP;
                return true;
            }
            int index = qtUsers.IndexOf(id);
            if (index >= 0)
            {
                ip = qtUsers[index].IP;
                if (ip == null)
                {
                    return false;
                }
                return true;
            }
            ip = null;
            return false;
        }

        /// <summary>
        /// Requires an even length, ids sorted ascending for the binary search, and id present.
        /// E.g. 01 00 03 00 05 00 with id 3: index 1, keeping bytes 0-1 and 4-5 gives 01 00 05 00.
        /// BitConverter reads in machine byte order, which matches the low-byte-first layout on
        /// little-endian machines.
        /// </summary>
        public static byte[] RemoveEndPoint(byte[] OldEndPoint, short id)
        {
            short[] ids = new short[OldEndPoint.Length / 2];
            for (int i = 0; i < OldEndPoint.Length; i += 2)
            {
                ids[i / 2] = BitConverter.ToInt16(OldEndPoint, i);
            }
            int index = Array.BinarySearch<short>(ids, id);
            byte[] buffer = new byte[OldEndPoint.Length - 2];
            Buffer.BlockCopy(OldEndPoint, 0, buffer, 0, 2 * index);
            Buffer.BlockCopy(OldEndPoint, (2 * index) + 2, buffer, 2 * index, (OldEndPoint.Length - (2 * index)) - 2);
            return buffer;
        }

        public static List<short> ConvertToShort(byte[] endPoint)
        {
            List<short> list = new List<short>();
            // A trailing odd byte is ignored.
            short[] ids = new short[endPoint.Length / 2];
            for (int i = 0; i < ids.Length; i++)
            {
                ids[i] = (short) (endPoint[2 * i] + (endPoint[(2 * i) + 1] << 8));
            }
            list.AddRange(ids);
            return list;
        }

        public static byte[] ConvertToBytes(List<short> endPoints)
        {
            byte[] buffer = new byte[endPoints.Count * 2];
            for (int i = 0; i < endPoints.Count; i++)
            {
                buffer[2 * i] = (byte) endPoints[i];
                buffer[(2 * i) + 1] = (byte) (endPoints[i] >> 8);
            }
            return buffer;
        }

        /// <summary>
        /// Pending endpoints keyed by address and port, with arrival ticks as values; every access
        /// here is made under a lock on this dictionary.
        /// </summary>
        private static Dictionary<IPEndPoint, long> ConnectionRequest = new Dictionary<IPEndPoint, long>();
        public static IPEndPoint ServerIP { get; set; }

        public static short ServerID = 0;
        public static User htUser = new User(-1, null);
        public static Users qtUsers = new Users();
    }
}
