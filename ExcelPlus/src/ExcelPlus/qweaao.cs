/*
 * Converts a decimal money amount into its written Chinese uppercase form, for example 贰佰元零伍角伍分
 * for 200.55. The amount is made positive, rounded to two places and turned into a string of whole
 * fen. Each digit is then paired with its unit from the tail of UNIT, while a running count of
 * zeros decides where 零 is inserted and where units are dropped.
 */
using System;

namespace ExcelPlus
{
    internal class qweaao
    {
        public static string ToRMBString(decimal num)
        {
            // NUM holds the ten uppercase digits indexed by value. UNIT holds fifteen place units
            // from the highest down to 分, and only its last j are used.
            string NUM = "零壹贰叁肆伍陆柒捌玖";
            string UNIT = "万仟佰拾亿仟佰拾万仟佰拾元角分";
            string str = "";
            string str1 = "";
            string sToday = "";
            int i, j;
            string lstr;
            string rstr = "";
            int n = 0;     //starting "0""0"...
            //将被转换的金额四舍五入到分
            num = Math.Round(Math.Abs(num), 2);
            //将金额扩大100并且转换成为字符
            str1 = ((long)(num * 100)).ToString();
            //找出最高位
            j = str1.Length;
            // More than 15 fen digits, that is amounts of 10^13 yuan or more, do not fit the units
            // in UNIT.
            if (j > 15)
            {
                return "溢出";
            }
            //取出对应位数的STRIUNIT的值。如：200.55,j=5
            //那么UNIT=UNIT.Substring(10)="佰拾元角分"
            UNIT = UNIT.Substring(15 - j);

            //循环取出每一位需要转换的值

            for (i = 0; i < j; i++)
            {
                str = str1.Substring(i, 1);//取出需转换的某一位的值
                int index = Convert.ToInt32(str);
                // Positions j-3, j-7, j-11 and j-15 are the 元, 万, 亿 and top 万 places; every other
                // place is handled in this branch.
                if (i != (j - 3) && i != (j - 7) && i != (j - 11) && i != (j - 15))
                {
                    if (str == "0")
                    {
                        lstr = "";
                        rstr = "";
                        // n counts consecutive zeros, and a zero digit outside the key places
                        // writes nothing.
                        n = n + 1;
                    }
                    else
                    {
                        if (str != "0" && n != 0)
                        {
                            // The first nonzero digit after one or more zeros gets a single 零
                            // before it, so 200.55 writes 零伍角 after 元.
                            lstr = "零" + NUM.Substring(index, 1);
                            rstr = UNIT.Substring(i, 1);
                            n = 0;
                        }
                        else
                        {
                            lstr = NUM.Substring(index, 1);
                            rstr = UNIT.Substring(i, 1);
                            n = 0;
                        }
                    }
                }
                else  //该位是万亿，亿，万，元位等关键位
                {
                    if (str != "0" && n != 0)  //上一位为0，则
                    {
                        lstr = "零" + NUM.Substring(index, 1);
                        rstr = UNIT.Substring(i, 1);
                        n = 0;
                    }
                    else
                    {
                        if (str != "0" && n == 0)   //上一位不为0
                        {
                            lstr = NUM.Substring(index, 1);
                            rstr = UNIT.Substring(i, 1);
                            n = 0;
                        }
                        else
                        {
                            // From the third consecutive zero onward, a key place writes nothing.
                            if (str == "0" && n >= 3)  //连续有三个0
                            {
                                lstr = "";
                                rstr = "";
                                n = n + 1;
                            }
                            else
                            {
                                if (j >= 11)
                                {
                                    lstr = "";
                                    n = n + 1;
                                }
                                else
                                {
                                    lstr = "";
                                    rstr = UNIT.Substring(i, 1);
                                    n = n + 1;
                                }
                            }
                        }
                    }
                }
                // 元 and 亿 are always written, even when that digit and the ones before it are
                // zero. For 100 the digits "10000" give 壹佰, then 元 at the zero in the 元 place.
                if (i == (j - 11) || i == (j - 3))   //如果该位是亿位或元位，则必须写上
                {
                    rstr = UNIT.Substring(i, 1);
                }
                sToday = sToday + lstr + rstr;//该位转换后的汉字金额
                // A zero in the 分 place ends the text with 整, so 100 becomes 壹佰元整.
                if (i == (j - 1) && str == "0") //最后一位（分）为0时，加上“整”
                {
                    sToday = sToday + '整';
                }
            }
            // For zero, j is 1 and the single 分 digit would give just 整, so the result is replaced
            // with 零元整.
            if (num == 0)
            {
                sToday = "零元整";
            }
            return sToday;
        }
    }
}
