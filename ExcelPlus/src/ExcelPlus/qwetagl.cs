/*
 * Holds five public double fields and has no methods or behaviour.
 */
using StriveEngine;
using System.Windows.Forms;

namespace ExcelPlus
{
    class qwetagl
    {
        public double qcyfk;
        public double qcysk;
        public double qcwshjk;
        public double qcwhjk;
        public double jyk;
    }
}
