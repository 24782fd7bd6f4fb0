using System;

namespace ExcelPlus
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum TcpMessageType : byte
    {
        /// <summary>
        /// 指定的
        /// </summary>
        Specified = 0,
        /// <summary>
        /// 文字
        /// </summary>
        String = 1,
        /// <summary>
        /// 图片
        /// </summary>
        Picture = 2,
        /// <summary>
        /// 声音
        /// </summary>
        Sound = 3,
        /// <summary>
        /// 视频
        /// </summary>
        Video = 4,
        /// <summary>
        /// Fits in one byte; Unspecified uses the top value 0xFF so it cannot clash with the small
        /// codes.
        /// </summary>
        DataBase = 5,
        /// <summary>
        /// 文件
        /// </summary>
        File = 6,
        /// <summary>
        /// 指令
        /// </summary>
        Instruction = 7,
        /// <summary>
        /// 不明确
        /// </summary>
        Unspecified = 0xFF,
    }

    /// <summary>
    /// 表示SQL Server中的列的数据类型 
    /// </summary>
    public enum DataType
    {
        None,
        //整数
        Int32 = 1 << 5,
        //长整数
        Int64 = 1 << 6,

        Double = 1 << 7,
        String = 1 << 9,
        //二进制数据
        Blob = 1 << 10
    }

    /// <summary>
    /// 数据命令类型枚举
    /// </summary>
    public enum DBTypeEnum : byte
    {
        /// <summary>
        /// Values count up from 0 implicitly, so inserting a member renumbers every later one and
        /// breaks agreement with the other side of the link.
        /// </summary>
        None,
        InsertTrade,
        InsertTradeResult,

        /// <summary>
        /// 外购入库
        /// </summary>
        WGRK,
        WGRKResult,

        /// <summary>
        /// 外购出库
        /// </summary>
        WGCK,
        WGCKResult,

        /*服务器返回值*/
        Result = 201,
        /// <summary>
        /// Continue from Result: 202, 203, 204, 205, 206.
        /// </summary>
        ExecuteNonQuery, ExecuteScalar, ExecuteReader,
        BeginTransaction, CommitTransaction
    }

    /// <summary>
    /// 通信仪器类型类型
    /// </summary>
    public enum SystemMessageType : byte
    {
        /// <summary>
        /// Codes are grouped in tens (51, 61, 71), with each Result reply one above its request.
        /// </summary>
        None = 0,
        /// <summary>
        /// 保持联机
        /// </summary>
        KeepAlive = 1,

        /*回馈数据*/
        /// <summary>
        /// 验证数据
        /// </summary>
        Validate,

        /// <summary>
        /// 确认数据
        /// </summary>
        Confirm,

        /// <summary>
        /// 控制信号 
        /// </summary>
        Control,

        /// <summary>
        /// 会员登录
        /// </summary>
        MemberLogin = 51,

        /// <summary>
        /// 会员登录回馈
        /// </summary>
        MemberLoginResult,

        /// <summary>
        /// 修改会员信息 
        /// </summary>
        ModifyMember,

        /// <summary>
        /// 修改会员信息回馈
        /// </summary>
        ModifyMemberResult,

        /// <summary>
        /// ModifyGoodsResult follows implicitly as 62.
        /// </summary>
        ModifyGoods = 61,

        ModifyGoodsResult,

        /// <summary>
        /// 订单请求
        /// </summary>
        ModifyOrder = 71,

        /// <summary>
        /// 返回订单请求结果
        /// </summary>
        ModifyOrderResult,

        /// <summary>
        /// 查询订单
        /// </summary>
        QueryOrder,

        /// <summary>
        /// 查询订单回馈
        /// </summary>
        QueryOrderResult
    }
}
