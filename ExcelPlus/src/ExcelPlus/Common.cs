/*
 * Declares shared contracts and enumerations for the ExcelPlus application. It has small
 * single-method interfaces (input helper, authority, bill loading, field relayout, theme), and
 * byte- or int-backed enums for client devices, database operations, TCP and system message kinds,
 * forms, exit codes and grid edit operations. None of these types holds state. Several enums mix
 * explicit values with implicit ones, so a member's number depends on its position after the last
 * explicit value.
 */
namespace ExcelPlus
{
    public interface IInputHelper
    {
        void InputHelper(CallBackArgs args);
    }

    public interface IAuthority
    {
        void SetAuthority();
    }

    internal enum qweaaw
    {
        None,
        /// <summary>
        /// 连锁管理
        /// </summary>
        On,
    }

    /// <summary>
    /// 枚舉客戶端的設備類型
    /// </summary>
    public enum ClientDevice : byte
    {
        /// <summary>
        /// PC
        /// </summary>
        PC,
        /// <summary>
        /// PAD
        /// </summary>
        Pad,
        /// <summary>
        /// PHONE
        /// </summary>
        Phone,
    }

    /// <summary>
    /// None is 0, and the database operations start at 201 and count up implicitly. ExecuteNonQuery
    /// is therefore 202, ExecuteScalar 203, ExecuteReader 204, BeginTransaction 205 and
    /// CommitTransaction 206. Inserting a member in the middle shifts every later value.
    /// </summary>
    public enum UnknownTypeEnum : byte
    {
        None,
        /// <summary>
        /// 數據集結果
        /// </summary>
        Result = 201,
        /// <summary>
        /// 執行一條SQL語句，並返回它所影響的行數。
        /// </summary>
        ExecuteNonQuery,
        /// <summary>
        /// 執行一條SQL語句，並返回結果集中的第一行的第一列。
        /// </summary>
        ExecuteScalar,
        /// <summary>
        /// 執行一條SQL語句，並返回一個包含查詢結果的只進結果集。
        /// </summary>
        ExecuteReader,
        /// <summary>
        /// 開始事務
        /// </summary>
        BeginTransaction,
        /// <summary>
        /// 提交事務
        /// </summary>
        CommitTransaction,
    }

    /// <summary>
    /// Every member has an explicit value. Unspecified takes 255, the largest value the byte
    /// backing type can hold, so no implicitly numbered member can follow it.
    /// </summary>
    public enum TcpMessageType : byte
    {
        Specified = 0,
        String = 1,
        Picture = 2,
        Sound = 3,
        Video = 4,
        DataBase = 5,
        File = 6,
        Instruction = 7,
        Unspecified = 255,
    }

    internal interface ISelectBill
    {
        void LoadDataTable(int id);
    }

    /// <summary>
    /// Every member has an explicit value, running contiguously from 0 to 49, so reordering the
    /// declarations leaves every number unchanged.
    /// </summary>
    public enum FormEnum
    {
        nav采购 = 0,
        nav销售 = 1,
        nav库存 = 2,
        nav财务 = 3,
        nav报表 = 4,
        nav总账 = 5,
        nav资料 = 6,
        nav设置 = 7,
        pic商品资料 = 8,
        pic供应商资料 = 9,
        pic仓库资料 = 10,
        pic员工资料 = 11,
        pic辅助资料 = 12,
        pic会员资料 = 13,
        pic支出项目 = 14,
        pic收入项目 = 15,
        pic采购订货单 = 16,
        pic采购入库单 = 17,
        pic商品库存 = 18,
        pic采购退货单 = 19,
        pic采购付款单 = 20,
        pic销售订单 = 21,
        pic销售出库单 = 22,
        pic收银 = 23,
        pic销售退货单 = 24,
        pic销售收款单 = 25,
        pic仓库调拨单 = 26,
        pic库存盘点单 = 27,
        pic银行存取单 = 28,
        pic库存调整 = 29,
        pic现金银行 = 30,
        pic其他支出单 = 31,
        pic其他收入单 = 32,
        pic借款借出 = 33,
        pic借款借入 = 34,
        pic采购报表 = 35,
        pic销售报表 = 36,
        pic营业员报表 = 37,
        pic利润报表 = 38,
        pic应收款总账 = 39,
        pic应付款总账 = 40,
        pic借出款总账 = 41,
        pic借入款总账 = 42,
        pic其他收入总账 = 43,
        pic其他支出总账 = 44,
        pic债权总账 = 45,
        pic债务总账 = 46,
        pic经营业绩表 = 47,
        pic资产负债表 = 48,
        pic智能采购 = 49,
    }

    /// <summary>
    /// Run is the default value 0, Normal is 1 and Update is 2.
    /// </summary>
    internal enum ExitCodeEnum : byte
    {
        Run,
        /// <summary>
        /// 正常退出
        /// </summary>
        Normal,
        /// <summary>
        /// 升级退出
        /// </summary>
        Update,
    }

    public interface IRelayoutField
    {
        /// <summary>
        /// 变更字段显示
        /// </summary>
        void RelayoutField();
    }

    internal interface ITheme
    {
        void SetTheme();
    }

    /// <summary>
    /// Members take implicit values in declaration order, from Input = 0 to Sort = 12. Inserting
    /// one anywhere but the end renumbers all that follow.
    /// </summary>
    internal enum OpName : byte
    {
        Input,
        Cut,
        Clear,
        Paster,
        InsertRow,
        InsertCol,
        DeleteRow,
        DeleteCol,
        Replace,
        ReplaceAll,
        AutoInput,
        RangeDrag,
        Sort,
    }

    /// <summary>
    /// Values fall into blocks: 0 to 4 for the basic kinds, then 51 to 54, 101 to 108, 201 to 205
    /// and 251 to 254. Each block starts at an explicit value and counts up. A block can grow only
    /// until it reaches the next explicit start; for example, a ninth Client member would get 109,
    /// leaving room up to 200.
    /// </summary>
    internal enum SystemMessageType : byte
    {
        None,
        KeepAlive,
        Validate,
        Confirm,
        Control,
        ServerApplyAccount = 51,
        ServerApplyAccountResult,
        ServerRegister,
        ServerRegisterResult,
        ClientApplyAccount = 101,
        ClientApplyAccountResult,
        ClientRegister,
        ClientRegisterResult,
        ClientLogin,
        ClientLoginResult,
        ClientChangePassword,
        ClientChangePasswordResult,
        AuthorityLogin = 201,
        RegSum,
        RegSumResult,
        RegCard,
        RegCardResult,
        RegPurchase = 251,
        RegPurchaseResult,
        RegPay,
        RegPayResult,
    }

}
