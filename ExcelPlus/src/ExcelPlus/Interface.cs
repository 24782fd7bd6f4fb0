/*
 * Shared contracts for the forms: an enum that identifies navigation and picture controls by name,
 * and several single-method interfaces for theming, loading data by an int id, key handling, field
 * layout and authority.
 */
using System.Windows.Forms;
using StriveEngine;
using FlexCell;

namespace ExcelPlus
{
    /// <summary>
    /// Members are numbered implicitly from zero in declaration order, so inserting one shifts
    /// every later value.
    /// </summary>
    public enum ControlType 
    {
        nav采购, nav销售, nav库存, nav财务, nav报表, nav总账, nav资料, nav设置, 
        pic商品资料, pic供应商资料, pic仓库资料, pic员工资料, pic辅助资料, pic会员资料, pic支出项目, 
        pic收入项目, pic采购订货单, pic采购入库单, pic商品库存, pic采购退货单, pic采购付款单, 
        pic销售订单, pic销售出库单, pic收银, pic销售退货单, pic销售收款单, pic仓库调拨单, 
        pic库存盘点单, pic银行存取单, pic库存调整, pic现金银行, pic其他支出单, pic其他收入单, 
        pic借款借出, pic借款借入, pic采购报表, pic销售报表, pic营业员报表, pic畅销品排行榜, 
        pic应收款总账, pic应付款总账, pic借出款总账, pic借入款总账, pic其他收入总账, 
        pic其他支出总账, pic债权总账, pic债务总账, pic经营业绩表, pic资产负债表, pic智能采购
    }
    interface IStartSetTheme 
    {
        void SetTheme(); 
    }
    interface iLoadStartData 
    {
        void LoadDataTable(int id); 
    }
    public interface IInputArgs 
    {
        void InputHelper(KeyEventArgs args); 
    }
    public interface ILayoutField 
    {
        void RelayoutField(); 
    }
    public interface ISetAuthority
    {
        void SetAuthority(); 
    }
}
