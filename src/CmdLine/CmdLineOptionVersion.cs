/*
 * Prints a two-line version banner to the console when the "-ver" option is given, taking the
 * version number from the running assembly.
 */
using System;

namespace BELBERIA.CmdLine
{
    internal class CmdLineOptionVersion : CmdLineOption
    {
        public CmdLineOptionVersion()
        {
            _mainAttr.Add("-ver");
        }

        /// <summary>
        /// The arguments are ignored; the output is always the same two lines.
        /// </summary>
        public override void ParseAndRun(string[] sysargs)
        {
            Console.WriteLine("\nIntel(R) Server Platform Services - MES Diagnostic Console Version: {0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            Console.WriteLine("Copyright (C) 2008 - 2020 Intel Corporation. All rights reserved.\n");
        }

    }
}
