/*
 * Int-backed database command codes: the insert variants take small consecutive values, while the
 * other kinds each take a single higher bit.
 */
using System.Data.SQLite;

namespace ExcelPlus.Net
{
    public enum DBCommandType : int
    {
        None = 0x00,
        //插入
        Insert = 0x01,
        InsertZK = 0x02,
        InsertCK = 0x03,
        InsertFK = 0x04,
        InsertSK = 0x05,
        InsertPOS = 0x200, //收银系统操作

        //删除
        Delete = 0x400,
        //查询
        Query = 0x800,
        //更新
        Update = 0x1000,
        //其他
        Other = 0x2000
    }
}
