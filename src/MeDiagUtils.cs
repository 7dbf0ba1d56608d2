using System.Windows.Forms;
using System.Timers;
using Common;
using BELBERIA.Properties;

namespace BELBERIA
{
    public class MeDiagUtils
    {
        /// <summary>
        /// Paths start with a backslash, so they are meant to be appended to a base directory
        /// rather than used alone.
        /// </summary>
        static string MAIN_LOGS_DIR = "\\Logs";
        public static string TRACE_LOGS_DIR = MAIN_LOGS_DIR + "\\Trace";
        public static string REPORTS_LOGS_DIR = MAIN_LOGS_DIR + "\\Information";
        public static string CMPTESTS_LOGS_DIR = MAIN_LOGS_DIR + "\\Compliance Tests";
        public static string CHARTS_LOGS_DIR = MAIN_LOGS_DIR + "\\Charts_Log";
    }

}
