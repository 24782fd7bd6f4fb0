/*
 * Holds the signed-in account's identity and its per-menu permission records in static state, and
 * converts those records to and from a flat byte form. Each Authority pairs a menu index with a
 * bit mask, and the Can properties each test one bit of it. The static constructor fills a fixed
 * name-to-index table and its inverse before any member is used. The lookup methods map a menu
 * name to its index through that table, then binary-search an Authority array with
 * CompareAuthority, so the array must already be in that comparer's order.
 */
using System;
using System.Collections.Generic;

namespace ExcelPlus
{
    /// <summary>
    /// Pairs a menu index with a permission mask; the mask is a set of bit flags, so one value can
    /// grant several rights at once.
    /// </summary>
    [Serializable]
    public class Authority
    {
        //***********根据按位与属性进行权限设置
        int name;
        /// <summary>
        /// 菜单索引
        /// </summary>
        public int Name
        {
            get { return name; }
            set { name = value; }
        }

        AuthorityEnum value;

        public AuthorityEnum Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public Authority(int name, AuthorityEnum value)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Each Can property tests one bit of the mask: read 1, write 2, copy 4, audit 8, re-audit
        /// 16, execute 32 and layout 1024. For a mask of 5, CanRead and CanCopy are true and the
        /// rest false; bits 64 to 512 are tested by none of these properties.
        /// </summary>
        public bool CanRead
        {
            get { return (1 & (int)this.value) == 1; }
        }

        public bool CanWrite
        {
            get { return (2 & (int)value) == 2; }
        }

        public bool CanCopy
        {
            get { return (4 & (int)value) == 4; }
        }

        public bool CanAudit
        {
            get { return (8 & (int)value) == 8; }
        }

        public bool CanReAudit
        {
            get { return (16 & (int)value) == 16; }
        }

        public bool CanExe
        {
            get { return (32 & (int)value) == 32; }
        }

        public bool CanLayout
        {
            get { return (1024 & (int)value) == 1024; }
        }
    }

    /// <summary>
    /// All members are static, so the data of one signed-in user is shared by the whole process.
    /// </summary>
    public class CurrentUser
    {
        static int id;
        /// <summary>
        /// 账户标识  Accoint表的Id
        /// </summary>
        public static int Id
        {
            get { return CurrentUser.id; }
            set { CurrentUser.id = value; }
        }

        static string name;
        /// <summary>
        /// 名称
        /// </summary>
        public static string Name
        {
            get { return CurrentUser.name; }
            set { CurrentUser.name = value; }
        }

        /// <summary>
        /// Permission records for the current user. The lookups below binary-search this array, so
        /// whoever assigns it must supply it sorted in CompareAuthority's order; null makes every
        /// lookup fail.
        /// </summary>
        static Authority[] authorities;

        public static Authority[] Authorities
        {
            get { return CurrentUser.authorities; }
            set { CurrentUser.authorities = value; }
        }

        /// <summary>
        /// 菜单、索引
        /// </summary>
        public static Dictionary<string, int> dicNameValue;

        /// <summary>
        /// Exposes the same dictionary as the public field, so replacing it through either changes
        /// what every lookup uses.
        /// </summary>
        public static Dictionary<string, int> DicNameValue
        {
            get { return CurrentUser.dicNameValue; }
            set { CurrentUser.dicNameValue = value; }
        }

        /// <summary>
        /// 菜单、索引
        /// </summary>
        static Dictionary<int, string> dicValueName;

        public static Dictionary<int, string> DicValueName
        {
            get { return CurrentUser.dicValueName; }
            set { CurrentUser.dicValueName = value; }
        }

        /// <summary>
        /// Runs once before first use of the class and fills both tables. Dictionary.Add throws on
        /// a repeated key, so a duplicate menu name here, or a duplicate index in the inverse loop
        /// below, would make the type initializer fail and leave the class unusable.
        /// </summary>
        static CurrentUser()
        {
            dicNameValue = new Dictionary<string, int>();

            #region 采购
            // Index 0 is listed with the other menus and is found by the same lookups; the other
            // indexes are grouped by hundreds per menu area.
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
            dicNameValue.Add("畅销品排行榜", 404);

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
            #endregion

            // Builds the index-to-name inverse by walking every name, with capacity preset to the
            // size of the forward table.
            dicValueName = new Dictionary<int, string>(dicNameValue.Count);
            foreach (var item in dicNameValue.Keys)
            {
                dicValueName.Add(dicNameValue[item], item);
            }
        }

        /// <summary>
        /// 转换成数据权限组
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static Authority[] TranslateToAuts(byte[] buffer)
        {
            // Null input gives null rather than an empty array.
            if (buffer == null)
            {
                return null;
            }
            else
            {
                Authority[] auts;

                int[] buf = Common.GetInt32Array(buffer);   //将byte数组转换成int数组

                //将数据权限分解为数据权限组
                int count = buf.Length / 2;
                // Ints are read as consecutive pairs of menu index then mask. Integer division
                // drops an odd trailing int, so 5 ints yield 2 records.
                auts = new Authority[count];
                int v;
                for (int i = 0; i < auts.Length; i++)
                {
                    v = i * 2;
                    // For i = 1 the pair is buf[2] and buf[3].
                    auts[i] = new Authority(buf[v], (AuthorityEnum)buf[v + 1]);
                }

                return auts;
            }
        }

        /// <summary>
        /// 得到权限集合的byte数组数据
        /// </summary>
        /// <param name="authors"></param>
        /// <returns></returns>
        public static byte[] GetAutsBytes(List<Authority> authors)
        {
            // Null gives null; an empty list goes on to produce the byte form of an empty int
            // array.
            if (authors == null)
            {
                return null;
            }

            // Flattens each record to two ints, in the same index-then-mask order that
            // TranslateToAuts reads back.
            int[] result = new int[authors.Count * 2];
            for (int i = 0; i < authors.Count; i++)
            {
                result[2 * i] = authors[i].Name;
                result[2 * i + 1] = (int)authors[i].Value;
            }

            return Common.GetByteArray(result);
        }

        /// <summary>
        /// 获取权限所在索引
        /// </summary>
        /// <param name="auts"></param>
        /// <param name="name"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static bool GetAuthorityIndex(Authority[] auts, string name, out int index)
        {
            // Index is -1 when the array is null or the name is unknown; after a failed search it
            // instead holds the negative value Array.BinarySearch returns.
            index = -1;

            if (auts == null)
            {
                return false;
            }

            // ContainsKey throws ArgumentNullException for a null name, so callers must pass a
            // non-null string.
            if (!dicNameValue.ContainsKey(name))
            {
                return false;
            }
            else
            {
                CompareAuthority _ca = new CompareAuthority();
                // The probe carries the menu index for the name and a None mask. Whether it
                // matches an entry depends only on what CompareAuthority compares, and the result
                // is meaningful only if auts is sorted in that order.
                index = Array.BinarySearch(auts, new Authority(dicNameValue[name], AuthorityEnum.None), _ca);
                if (index < 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// One comparer instance, shared by the two lookups over Authorities below.
        /// </summary>
        static CompareAuthority ca = new CompareAuthority();

        /// <summary>
        /// 获取权限所在索引
        /// </summary>
        /// <param name="name"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static bool GetOPAuthorityIndex(string name, out int index)
        {
            // Same search as GetAuthorityIndex, but over the stored Authorities array.
            index = -1;

            if (authorities == null)
            {
                return false;
            }

            if (!dicNameValue.ContainsKey(name))
            {
                return false;
            }
            else
            {
                index = Array.BinarySearch(authorities, new Authority(dicNameValue[name], AuthorityEnum.None), ca);
                if (index < 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the record itself instead of its index. Null covers three cases: no stored
        /// array, an unknown name, and a name with no record.
        /// </summary>
        public static Authority GetOPAuthority(string name)
        {
            if (authorities == null)
            {
                return null;
            }

            if (!dicNameValue.ContainsKey(name))
            {
                return null;
            }
            else
            {
                int index = Array.BinarySearch(authorities, new Authority(dicNameValue[name], AuthorityEnum.None), ca);
                if (index < 0)
                {
                    return null;
                }

                return authorities[index];
            }
        }

        /// <summary>
        /// 菜单查看、菜单、索引
        /// </summary>
        public static Dictionary<string, int> AuthoryityDictionry
        {
            // Returns the live forward table, not a copy, so changes made through it affect all
            // lookups.
            get { return dicNameValue; }
        }
    }
}
