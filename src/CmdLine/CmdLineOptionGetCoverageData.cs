/*
 * Registers the -getCoverageData command-line option, which may take one parameter, and runs
 * coverage data retrieval with it between a start message and an end message.
 */
using System;

namespace BELBERIA.CmdLine
{
    class CmdLineOptionGetCoverageData : CmdLineOption
    {
        public CmdLineOptionGetCoverageData()
        {
            _mainAttr.Add("-getCoverageData");
            _mainAttrOptionalParam = true;
        }

        public override void ParseAndRun(string[] sysargs)
        {
            string mainAttrOptionalParam = "";
            int index = 0;
            if (MainAttrOptionalParamFound)
            {
                string No = FindArgument(sysargs, SelectedMainAttr, ref index);
                if (No != null)
                {
                    // FindArgument returns index by ref, and the parameter is read at the next
                    // position; if nothing is found the parameter stays the empty string.
                    mainAttrOptionalParam = sysargs[index + 1];
                }
            }

            Console.WriteLine("\nCoverage Data Retrieval has started.\n");
            CoverageData.GetCoverageDataCmd(mainAttrOptionalParam);
            Console.WriteLine("\nCoverage Data Retrieval has ended.\n");
        }


    }
}
