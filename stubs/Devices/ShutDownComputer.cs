// Stand-in for the host's shutdown command: the request is only recorded, as a line in
// shutdown.log in the program's folder; the computer is never shut down.
using System;
using System.IO;

namespace ExcelPlus
{
    public static class ShutDownComputer
    {
        static void Record(string what)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "shutdown.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + what + Environment.NewLine);
        }

        public static void ShutDown()
        {
            Record("shutdown in 30 s requested");
        }

        public static void CancelShutDown()
        {
            Record("shutdown cancelled");
        }
    }
}
