/*
 * A serializable row of public fields with no logic, and a List<Wgdh> subclass so that rows
 * serialize as a batch.
 */
using System;
using System.Collections.Generic;

namespace ExcelPlus
{
    [Serializable]
    public class Wgdhs : List<Wgdh>
    {

    }
    [Serializable]
    public class Wgdh
    {
        public int hyid;
        public string nc;
        public long sjhm;
        public long qq;
        public string dz;
        public string ghqd;
        public int pid;
        public string sply;
        public string spdd;
        public int spid;
        public string spmc;
        /// <summary>
        /// Both jj and sj are stored as given. Unlike in Wgck, no amount here is derived from
        /// another.
        /// </summary>
        public decimal jj;
        public decimal sj;
        public decimal sl;
        public decimal yhje;
        public decimal wcje;
        public string bz;

        public int id;
    }
}
