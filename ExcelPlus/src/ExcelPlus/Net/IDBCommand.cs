/*
 * Contract for a database command that reports its DBCommandType and reads or writes itself
 * through binary streams.
 */
using System.IO;

namespace ExcelPlus.Net
{
    interface IDBCommand
    {
        DBCommandType CommandType { get; }

        void ReadFromStream(BinaryReader br);

        void WriteToStream(BinaryWriter br);
    }
}
