using System;
using System.Collections.Generic;

namespace ExcelPlus
{
    [Serializable]
    public class Trades : List<Trade>
    {

    }
    /// <summary>
    /// Unlike Wgck, no amount here is derived: llje, sjje and wcje are plain settable values, so
    /// nothing recalculates them when dj, sl or yhje change.
    /// </summary>
    [Serializable]
    public class Trade
    {
        public int id { get; set; }
        public int shyid { get; set; }
        public int dhyid { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public int pid { get; set; }

        /// <summary>
        /// 产地
        /// </summary>
        public string sply { get; set; }

        /// <summary>
        /// 交易地点
        /// </summary>
        public string spdd { get; set; }

        /// <summary>
        /// 购货渠道
        /// </summary>
        public string ghqd { get; set; }

        /// <summary>
        /// 商品简码
        /// </summary>
        public int spid { get; set; }

        /// <summary>
        /// 成交单价
        /// </summary>
        public decimal dj { get; set; }

        /// <summary>
        /// 成交数量
        /// </summary>
        public decimal sl { get; set; }

        /// <summary>
        /// 成交金额
        /// </summary>
        public decimal llje { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal yhje { get; set; }

        /// <summary>
        /// 实际金额=llje-yhje
        /// </summary>
        public decimal sjje { get; set; }

        /// <summary>
        /// 物成金额
        /// </summary>
        public decimal wcje { get; set; }

        /// <summary>
        /// 发货数量
        /// </summary>
        public decimal fhsl { get; set; }

        /// <summary>
        /// Plain string with no length or format rule applied here.
        /// </summary>
        public string gysxx { get; set; }

        /// <summary>
        /// 损坏数
        /// </summary>
        public decimal shsl { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        public byte jyzt { get; set; }

        /// <summary>
        /// May be null; nothing here defaults it.
        /// </summary>
        public string bz { get; set; }
    }
}
