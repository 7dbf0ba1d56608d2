using System.Windows.Forms;
using System.Timers;
using Common;
using BELBERIA.Properties;

namespace BELBERIA
{
    public class MeDiagUtils
    {
        /// <summary>
        /// Paths start with a directory separator (a backslash on Windows), so they are meant to be
        /// appended to a base directory rather than used alone. Mono on Linux takes a backslash
        /// as part of a directory name, hence the platform's separator.
        /// </summary>
        static readonly char Sep = System.IO.Path.DirectorySeparatorChar;
        static string MAIN_LOGS_DIR = Sep + "Logs";
        public static string TRACE_LOGS_DIR = MAIN_LOGS_DIR + Sep + "Trace";
        public static string REPORTS_LOGS_DIR = MAIN_LOGS_DIR + Sep + "Information";
        public static string CMPTESTS_LOGS_DIR = MAIN_LOGS_DIR + Sep + "Compliance Tests";
        public static string CHARTS_LOGS_DIR = MAIN_LOGS_DIR + Sep + "Charts_Log";
    }

}
