/*
 * Contract for one command-line option: its main attribute names, the mandatory and optional
 * attributes, the supported flags, and a step that parses and runs.
 */
using System.Collections.Generic;

namespace BELBERIA.CmdLine
{
    interface ICmdLineOption
    {
        List<string> MainAttr { get; }

        string SelectedMainAttr { get; set; }

        bool MainAttrMandatoryParam { get; }

        bool MainAttrOptionalParam { get; }

        bool MainAttrOptionalParamFound { get; set; }

        List<string> MandatoryAttrs { get; }

        List<string> OptionalAttrs { get; }

        List<string> SupportedFlags { get; }

        /// <summary>
        /// Receives the raw process argument array.
        /// </summary>
        void ParseAndRun(string[] sysargs);
    }
}
