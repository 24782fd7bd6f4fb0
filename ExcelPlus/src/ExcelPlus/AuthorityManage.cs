/*
 * Holds one operator's id, name and permission list in static state, plus two fixed lookup tables
 * mapping permission names to numeric codes and back. Permission lists travel as byte buffers and
 * are decoded as pairs of ints, name code then value. Name-based lookups turn the name into its
 * code and binary-search an Authority array with CompareAuthority. The searches only work if the
 * array is sorted ascending by code, and nothing here sorts it.
 */
using System;
using System.Collections.Generic;
namespace ExcelPlus
{
    public class AuthorityManage
    {
        static Int32 id;
        public static Int32 Id
        {
            get { return AuthorityManage.id; }
            set { AuthorityManage.id = value; }
        }
        static string name;
        public static string Name
        {
            get { return AuthorityManage.name; }
            set { AuthorityManage.name = value; }
        }
        /// <summary>
        /// Searched by GetOPAuthorityIndex and GetOPAuthority, so it must be assigned already
        /// sorted ascending by Name code; the setter stores the array as given.
        /// </summary>
        static Authority[] authorities;
        public static Authority[] Authorities
        {
            get { return AuthorityManage.authorities; }
            set { AuthorityManage.authorities = value; }
        }
        /// <summary>
        /// The same dictionary instance is exposed through this public field, DicNameValue and
        /// AuthoryityDictionry, so replacing it through any of them affects every lookup.
        /// </summary>
        public static Dictionary<string, Int32> dicNameValue;
        public static Dictionary<string, Int32> DicNameValue
        {
            get { return AuthorityManage.dicNameValue; }
            set { AuthorityManage.dicNameValue = value; }
        }
        static Dictionary<Int32, string> dicValueName;
        public static Dictionary<Int32, string> DicValueName
        {
            get { return AuthorityManage.dicValueName; }
            set { AuthorityManage.dicValueName = value; }
        }
        /// <summary>
        /// Shared comparer for the operator lookups; GetAuthorityIndex creates its own instance
        /// instead.
        /// </summary>
        static CompareAuthority ca = new CompareAuthority();
        public static Dictionary<string, Int32> AuthoryityDictionry
        {
            get { return AuthorityManage.dicNameValue; }
        }
        /// <summary>
        /// Runs once before the first use of any static member, so both dictionaries are filled
        /// before any lookup.
        /// </summary>
        static AuthorityManage()
        {
            dicNameValue = new Dictionary<string, Int32>();
            dicNameValue.Add("最高权限", 0);
            dicNameValue.Add("采购订货单", 1);
            dicNameValue.Add("采购入库单", 2);
            dicNameValue.Add("采购退货单", 3);
            dicNameValue.Add("采购付款单", 4);
            dicNameValue.Add("销售订货单", 101);
            dicNameValue.Add("销售出库单", 102);
            dicNameValue.Add("销售退货单", 103);
            dicNameValue.Add("销售收款单", 104);
            dicNameValue.Add("POS销售", 105);
            dicNameValue.Add("商品库存", 201);
            dicNameValue.Add("仓库调拨单", 202);
            dicNameValue.Add("库存盘点单", 203);
            dicNameValue.Add("库存调整", 204);
            dicNameValue.Add("智能采购", 205);
            dicNameValue.Add("银行存取款", 301);
            dicNameValue.Add("现金银行", 302);
            dicNameValue.Add("其他收入", 303);
            dicNameValue.Add("其他支出", 304);
            dicNameValue.Add("借款借出", 305);
            dicNameValue.Add("借款借入", 306);
            dicNameValue.Add("采购报表", 401);
            dicNameValue.Add("销售报表", 402);
            dicNameValue.Add("营业员报表", 403);
            dicNameValue.Add("利润报表", 404);
            dicNameValue.Add("应收款总账", 501);
            dicNameValue.Add("应付款总账", 502);
            dicNameValue.Add("其他收入总账", 503);
            dicNameValue.Add("其他支出总账", 504);
            dicNameValue.Add("借入款总账", 505);
            dicNameValue.Add("借出款总账", 506);
            dicNameValue.Add("经营业绩表", 507);
            dicNameValue.Add("资产负债表", 508);
            dicNameValue.Add("商品资料", 601);
            dicNameValue.Add("辅助资料", 602);
            dicNameValue.Add("供应商资料", 603);
            dicNameValue.Add("会员资料", 604);
            dicNameValue.Add("仓库资料", 605);
            dicNameValue.Add("员工资料", 606);
            dicNameValue.Add("支出项目", 607);
            dicNameValue.Add("收入项目", 608);
            dicNameValue.Add("公司设置", 701);
            dicNameValue.Add("期初设置", 702);
            dicNameValue.Add("网络设置", 703);
            dicNameValue.Add("硬件设置", 704);
            dicNameValue.Add("远程关机", 705);
            // Builds the reverse map from the forward one; Add throws if two names share a code,
            // so every code above must stay unique.
            dicValueName = new Dictionary<Int32, string>(dicNameValue.Count);
            foreach (string s in dicNameValue.Keys)
            {
                dicValueName.Add(dicNameValue[s], s);
            }
        }
        /// <summary>
        /// 将byte[]转换为Authority[]
        /// </summary>
        public static Authority[] TranslateToAuts(byte[] buffer)
        {
            if (buffer == null)
            {
                return null;
            }
            // The ints are read in pairs: even index is the name code, odd index the AuthorityEnum
            // value. Example: {1, 2, 101, 0} gives (1, (AuthorityEnum)2) and (101,
            // (AuthorityEnum)0). For a count like 5, integer division makes 2 entries and the
            // trailing int is dropped.
            int[] ints = Common.GetInt32Array(buffer);
            Authority[] cs = new Authority[ints.Length / 2];
            for (int i = 0; i < cs.Length; i++)
            {
                int j = 2 * i;
                cs[i] = new Authority(ints[j], (AuthorityEnum)ints[j + 1]);
            }
            return cs;
        }
        /// <summary>
        /// 将List<Authority>转换为byte[]
        /// </summary>
        public static byte[] GetAutsBytes(List<Authority> authors)
        {
            if (authors == null)
            {
                return null;
            }
            // Writes the same pair layout TranslateToAuts reads, in list order; it does not sort,
            // so a sorted list must be passed if the result will be binary-searched.
            int[] ints = new int[authors.Count * 2];
            for (int i = 0; i < authors.Count; i++)
            {
                ints[2 * i] = authors[i].Name;
                ints[2 * i + 1] = (int)authors[i].Value;
            }
            return Common.GetByteArray(ints);
        }
        /// <summary>
        /// 根据权限的名字在数组中查找其下标
        /// </summary>
        public static bool GetAuthorityIndex(Authority[] auts, string name, out int index)
        {
            // Stays -1 when the method returns false early; after the search, a miss leaves the
            // negative complement of the insertion point here.
            index = -1;
            if (auts == null)
            {
                return false;
            }
            // Names missing from the table fail without searching; a null name makes ContainsKey
            // throw.
            if (!dicNameValue.ContainsKey(name))
            {
                return false;
            }
            CompareAuthority ca = new CompareAuthority();
            // The probe's value is irrelevant because the comparer looks only at Name. If several
            // entries share the code, any one of them may be found.
            index = Array.BinarySearch<Authority>(auts, new Authority(dicNameValue[name], AuthorityEnum.None), ca);
            if (index < 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 根据权限的名字在操作员权限中查找其下标
        /// </summary>
        public static bool GetOPAuthorityIndex(string name, out int index)
        {
            // Same search as GetAuthorityIndex, but over the stored operator authorities.
            index = -1;
            if (authorities == null)
            {
                return false;
            }
            if (!dicNameValue.ContainsKey(name))
            {
                return false;
            }
            index = Array.BinarySearch<Authority>(authorities, new Authority(dicNameValue[name], AuthorityEnum.None), ca);
            if (index < 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取操作员此权限项对应的数据类
        /// </summary>
        public static Authority GetOPAuthority(string name)
        {
            // Null means there is no operator list, the name is unknown, or the code is not in the
            // list.
            if (authorities == null)
            {
                return null;
            }
            if (!dicNameValue.ContainsKey(name))
            {
                return null;
            }
            int index = Array.BinarySearch<Authority>(authorities, new Authority(dicNameValue[name], AuthorityEnum.None), ca);
            if (index < 0)
            {
                return null;
            }
            return authorities[index];
        }
    }
    class CompareAuthority:IComparer<Authority>
    {
        #region IComparer<Authority> 成员
        /// <summary>
        /// Orders by Name code alone, ignoring Value, which is what lets a probe with
        /// AuthorityEnum.None match any entry with the same code.
        /// </summary>
        public int Compare(Authority x, Authority y)
        {
            if (x.Name < y.Name)
            {
                return -1;
            }
            else if (x.Name > y.Name)
            {
                return 1;
            }
            return 0;
        }
        #endregion
    }
}
