/*
 * Byte-backed codes for the kinds of raw database operation, with None as zero.
 */
namespace ExcelPlus.DBCommand
{
    public enum RawDBType : byte
    {
        None,

        Insert,

        Delete,

        Query,

        Update
    }
}
