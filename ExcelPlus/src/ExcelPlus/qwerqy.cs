/*
 * Plain data holder: one string field and five double fields, with no behaviour.
 */
namespace ExcelPlus {
    class qwerqy {
        public string mc;
        public double qcje;
        public double zjje;
        public double qcwcje;
        public double zjwcje;
        public double qmje;
    }
}
