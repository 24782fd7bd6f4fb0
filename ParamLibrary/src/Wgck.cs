/*
 * A serializable row whose read-only properties derive totals from its stored fields, plus a list
 * type that holds such rows.
 */
using System;
using System.Collections.Generic;

namespace ExcelPlus
{
    [Serializable]
    public class Wgcks : List<Wgck>
    {

    }
    [Serializable]
    public class Wgck
    {
        public string pid;
        public int id;
        public string spmc;
        public string ggxh;
        public decimal sj;
        public decimal sl;
        public decimal fhsl;
        public decimal shsl;
        public decimal yhje;
        public decimal wcje;
        public long jysj;
        public string bz;
        public decimal bcfhs { get { return fhsl - shsl; } }
        /// <summary>
        /// These are chained from llje = sl*sj. For example, sl 2, sj 5, yhje 1 and wcje 3 give
        /// llje 10, sjje 9 and yk 6.
        /// </summary>
        public decimal sjje { get { return llje - yhje; } }
        public decimal llje { get { return sl * sj; } }
        public decimal yk { get { return sjje - wcje; } }
    }
}
