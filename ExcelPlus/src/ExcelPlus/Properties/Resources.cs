/*
 * Gives typed access to the program's embedded images through one shared ResourceManager. Each
 * property asks the manager, on every read, for the resource whose key is the same text as the
 * property name, and casts the result to Bitmap. The ledger form's close and back buttons, for
 * example, take their icons from here.
 */
using System.Drawing;
using System.Resources;

namespace ExcelPlus.Properties
{
    /// <summary>
    /// 程序图片资源(Resources/ExcelPlus.Properties.Resources.resx)
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The base name must match the embedded resources in this assembly; otherwise the first
        /// lookup throws MissingManifestResourceException. The manager is created once and used by
        /// every property below.
        /// </summary>
        internal static readonly ResourceManager ResourceManager = new ResourceManager("ExcelPlus.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// GetObject returns null for an unknown key, so a misspelt key yields a null image rather
        /// than an error. A resource that is not a bitmap makes the cast throw
        /// InvalidCastException.
        /// </summary>
        internal static Bitmap _47_ico => (Bitmap)ResourceManager.GetObject("_47_ico");
        internal static Bitmap _48 => (Bitmap)ResourceManager.GetObject("_48");
        internal static Bitmap bookmark_add_ico => (Bitmap)ResourceManager.GetObject("bookmark_add_ico");
        internal static Bitmap cal128_利润 => (Bitmap)ResourceManager.GetObject("cal128_利润");
        internal static Bitmap cal128_营业员 => (Bitmap)ResourceManager.GetObject("cal128_营业员");
        internal static Bitmap cal128_采购 => (Bitmap)ResourceManager.GetObject("cal128_采购");
        internal static Bitmap cal128_销售 => (Bitmap)ResourceManager.GetObject("cal128_销售");
        internal static Bitmap chart48 => (Bitmap)ResourceManager.GetObject("chart48");
        internal static Bitmap config32 => (Bitmap)ResourceManager.GetObject("config32");
        internal static Bitmap delete => (Bitmap)ResourceManager.GetObject("delete");
        internal static Bitmap editdelete => (Bitmap)ResourceManager.GetObject("editdelete");
        internal static Bitmap euro32 => (Bitmap)ResourceManager.GetObject("euro32");
        internal static Bitmap exit => (Bitmap)ResourceManager.GetObject("exit");
        internal static Bitmap filesaveas => (Bitmap)ResourceManager.GetObject("filesaveas");
        internal static Bitmap gdj => (Bitmap)ResourceManager.GetObject("gdj");
        internal static Bitmap liping => (Bitmap)ResourceManager.GetObject("liping");
        internal static Bitmap price1 => (Bitmap)ResourceManager.GetObject("price1");
        internal static Bitmap print32 => (Bitmap)ResourceManager.GetObject("print32");
        internal static Bitmap undo24 => (Bitmap)ResourceManager.GetObject("undo24");
        internal static Bitmap unlock321 => (Bitmap)ResourceManager.GetObject("unlock321");
        internal static Bitmap visa2 => (Bitmap)ResourceManager.GetObject("visa2");
        internal static Bitmap visa21 => (Bitmap)ResourceManager.GetObject("visa21");
        internal static Bitmap visa32 => (Bitmap)ResourceManager.GetObject("visa32");
        internal static Bitmap visa32_32 => (Bitmap)ResourceManager.GetObject("visa32_32");
        /// <summary>
        /// The Chinese-named icons follow the same pattern. A property and its key string must be
        /// renamed together, since nothing checks one against the other at compile time.
        /// </summary>
        internal static Bitmap 保存 => (Bitmap)ResourceManager.GetObject("保存");
        internal static Bitmap 关闭 => (Bitmap)ResourceManager.GetObject("关闭");
        internal static Bitmap 删除单据 => (Bitmap)ResourceManager.GetObject("删除单据");
        internal static Bitmap 删除行 => (Bitmap)ResourceManager.GetObject("删除行");
        internal static Bitmap 前单 => (Bitmap)ResourceManager.GetObject("前单");
        internal static Bitmap 反向审核 => (Bitmap)ResourceManager.GetObject("反向审核");
        internal static Bitmap 后单 => (Bitmap)ResourceManager.GetObject("后单");
        internal static Bitmap 审核 => (Bitmap)ResourceManager.GetObject("审核");
        internal static Bitmap 导入 => (Bitmap)ResourceManager.GetObject("导入");
        internal static Bitmap 导出 => (Bitmap)ResourceManager.GetObject("导出");
        internal static Bitmap 小箭头 => (Bitmap)ResourceManager.GetObject("小箭头");
        internal static Bitmap 布局 => (Bitmap)ResourceManager.GetObject("布局");
        internal static Bitmap 帮助 => (Bitmap)ResourceManager.GetObject("帮助");
        internal static Bitmap 常规 => (Bitmap)ResourceManager.GetObject("常规");
        internal static Bitmap 打印 => (Bitmap)ResourceManager.GetObject("打印");
        internal static Bitmap 执行 => (Bitmap)ResourceManager.GetObject("执行");
        internal static Bitmap 更多 => (Bitmap)ResourceManager.GetObject("更多");
        internal static Bitmap 未标题_1_拷贝 => (Bitmap)ResourceManager.GetObject("未标题_1_拷贝");
        internal static Bitmap 查看单据 => (Bitmap)ResourceManager.GetObject("查看单据");
        internal static Bitmap 添加行 => (Bitmap)ResourceManager.GetObject("添加行");
        internal static Bitmap 计算 => (Bitmap)ResourceManager.GetObject("计算");
        internal static Bitmap 返回 => (Bitmap)ResourceManager.GetObject("返回");
    }
}
