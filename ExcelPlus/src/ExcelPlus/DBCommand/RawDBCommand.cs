/*
 * Pairs a command text with a RawDBType value in two settable properties.
 */
using System.Data.SQLite;

namespace ExcelPlus.DBCommand
{
    class RawDBCommand
    {
        public RawDBType RawCommandType
        { get; set; }

        public string CommandText
        { get; set; }
    }
}
