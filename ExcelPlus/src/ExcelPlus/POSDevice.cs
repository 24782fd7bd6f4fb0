/*
 * Maps the POS printer settings to either a port label or the name of the device to print to. Port
 * type 0 means a fixed local port chosen by index 0–7: indexes 0–2 are parallel ports LPT1–LPT3
 * and 3–7 are serial ports COM1–COM5. Port type 1 returns the stored printer name unchanged. The
 * two properties read every setting from Ins, while the two Get methods take the type and name as
 * parameters; any other type or index yields an empty string.
 */
using Ins = ExcelPlus.Fun;
namespace ExcelPlus
{
    class POSDevice
    {
        /// <summary>
        /// Gives a connection category rather than a device: 并口 (parallel) for indexes 0–2 and 串口
        /// (serial) for 3–7. When the type is 1, the printer name itself is returned.
        /// </summary>
        public static string PrintPortType
        {
            get
            {
                if (Ins.PosPrinterPortType == 0)
                {
                    switch (Ins.PosPrinterPortIndex)
                    {
                        case (0): return "并口"; break;
                        case (1): return "并口"; break;
                        case (2): return "并口"; break;
                        case (3): return "串口"; break;
                        case (4): return "串口"; break;
                        case (5): return "串口"; break;
                        case (6): return "串口"; break;
                        case (7): return "串口"; break;
                        default: return string.Empty; break;
                    }
                }
                else if (Ins.PosPrinterPortType == 1)
                {
                    return Ins.PosPrinterName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Same labels as PrintPortType. For example, (1, "X") returns "X" and (2, anything)
        /// returns an empty string.
        /// </summary>
        public static string GetPrintPortType(int posPrinterPortType, string posPrinterName)
        {
            if (posPrinterPortType == 0)
            {
                switch (Ins.PosPrinterPortIndex)
                {
                    case (0): return "并口"; break;
                    case (1): return "并口"; break;
                    case (2): return "并口"; break;
                    case (3): return "串口"; break;
                    case (4): return "串口"; break;
                    case (5): return "串口"; break;
                    case (6): return "串口"; break;
                    case (7): return "串口"; break;
                    default: return string.Empty; break;
                }
            }
            else if (posPrinterPortType == 1)
            {
                return posPrinterName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the device string used to reach the printer. For example, type 0 with index 4
        /// gives COM2, while index 8 falls to the default and gives an empty string.
        /// </summary>
        public static string GetPrinter(int posPrinterPortType, int posPrinterPortIndex, string posPrinterName)
        {
            if (posPrinterPortType == 0)
            {
                switch (posPrinterPortIndex)
                {
                    case (0): return "LPT1"; break;
                    case (1): return "LPT2"; break;
                    case (2): return "LPT3"; break;
                    case (3): return "COM1"; break;
                    case (4): return "COM2"; break;
                    case (5): return "COM3"; break;
                    case (6): return "COM4"; break;
                    case (7): return "COM5"; break;
                    default: return string.Empty; break;
                }
            }
            else if (posPrinterPortType == 1)
            {
                return posPrinterName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Gives the same result as GetPrinter called with the current Ins settings. An empty
        /// result means the type is neither 0 nor 1, or the index is outside 0–7.
        /// </summary>
        public static string Printer
        {
            get
            {
                if (Ins.PosPrinterPortType == 0)
                {
                    switch (Ins.PosPrinterPortIndex)
                    {
                        case (0): return "LPT1"; break;
                        case (1): return "LPT2"; break;
                        case (2): return "LPT3"; break;
                        case (3): return "COM1"; break;
                        case (4): return "COM2"; break;
                        case (5): return "COM3"; break;
                        case (6): return "COM4"; break;
                        case (7): return "COM5"; break;
                        default: return string.Empty; break;
                    }
                }
                else if (Ins.PosPrinterPortType == 1)
                {
                    return Ins.PosPrinterName;
                }
                return string.Empty;
            }
        }
    }
}
