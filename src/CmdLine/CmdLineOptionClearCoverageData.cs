using System;
using Common;

namespace BELBERIA.CmdLine
{
    /// <summary>
    /// A class to manage cmd line option to clear the coverage data
    /// </summary>
    class CmdLineOptionClearCoverageData
         : CmdLineOption
    {
        public CmdLineOptionClearCoverageData()
        {
            _mainAttr.Add("-clearCoverageData");
        }
        /// <summary>
        /// Parses and runs the clear coverage data option
        /// </summary>
        /// <param name="sysargs">CMD line arguments</param>
        public override void ParseAndRun(string[] sysargs)
        {
            // No arguments are read; the status text comes straight from the coverage data call.
            Console.WriteLine("\nClearing of coverage data has started.");
            string resultStatus = CoverageData.ClearCoverageDataCmd();
            Console.WriteLine("\nClearing of coverage data has ended.");
            Console.WriteLine("\nStatus: " + resultStatus);
        }
    }
}
