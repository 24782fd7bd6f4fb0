/*
 * Hands out sub-ranges of one fixed byte array and records them as Address offset and length pairs
 * in a free list and a used list. The free list starts as a single block spanning the whole array,
 * and Alloc takes ranges from it first-fit.
 */
using TcpServer;
using System.Threading;

namespace TcpServer
{
    class MemoryManager
    {
        byte[] memory;
        /// <summary>
        /// Free entries are packed at the front, so the scan in Alloc ends at the first null slot
        /// or once it has passed free entries.
        /// </summary>
        Address[] freeAddress;
        Address[] usedAddress;
        int used;
        int free;

        /// <summary>
        /// count caps how many entries each list can hold, and Alloc indexes usedAddress by used
        /// without growing it.
        /// </summary>
        public MemoryManager(int size,int count)
        {
            memory = new byte[size];
            freeAddress = new Address[count];
            usedAddress = new Address[count];
            freeAddress[0] = new Address { Offset = 0, Length = size };
            free = 1;
        }

        public int Alloc(int size)
        {
            int i = 0;
            foreach (Address addr in freeAddress)
            {
                if (addr == null)
                {
                    break;
                }
                // For a larger block, the front size bytes are given out and the block shrinks.
                // For example, {0,100} with size 30 becomes {30,70}, and the call returns 30-30 =
                // 0.
                if (addr.Length > size)
                {
                    usedAddress[used] = new Address { Offset = addr.Offset, Length = size };
                    addr.Offset = addr.Offset + size;
                    addr.Length = addr.Length - size;
                    Interlocked.Increment(ref used);
                    return addr.Offset - size;
                }
                else if (addr.Length == size)
                {
                    usedAddress[used] = addr;
                    // For an exact fit, the last free entry moves into this slot so the list stays
                    // packed.
                    freeAddress[i] = freeAddress[free - 1];
                    freeAddress[free - 1] = null;
                    Interlocked.Increment(ref used);
                    Interlocked.Decrement(ref free);
                    return addr.Offset;
                }
                else
                {
                    i++;
                    if (i >= free)
                    {
                        break;
                    }
                }
            }
            // -1 means no free block can hold size bytes.
            return -1;
        }

        public void Free(Address address)
        {
            for (int i = 0; i < freeAddress.Length; i++)
            {
                
            }
        }
    }

    /// <summary>
    /// Offset and Length index into the manager's byte array.
    /// </summary>
    class Address
    {
        public int Offset { get; set; }
        public int Length { get; set; }
    }
}
