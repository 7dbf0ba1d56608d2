/*
 * Registers the -h, -? and -help switches, and on any of them prints the program's help text,
 * whatever the other arguments are.
 */
using System.Collections.Generic;

namespace BELBERIA.CmdLine
{
    class CmdLineOptionHelp : CmdLineOption
    {


        public CmdLineOptionHelp()
        {
            _mainAttr.AddRange(new List<string>() { "-h", "-?", "-help"});
        }

        public override void ParseAndRun(string[] sysargs)
        {
            Program.displayHelp();

        }


  
    }
}
