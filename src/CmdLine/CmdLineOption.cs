using System;
using System.Collections.Generic;

namespace BELBERIA.CmdLine
{
    /// <summary>
    /// Base class for cmd line options
    /// </summary>
    abstract class CmdLineOption
         : ICmdLineOption
    {
        /// <summary>
        /// Switch names that select this option; CmdLineManager compares the second command-line
        /// argument against them, ignoring case.
        /// </summary>
        protected List<string> _mainAttr;
        /// <summary>
        /// When true, the argument right after the main switch is required; when optional,
        /// MainAttrOptionalParamFound records whether it was present.
        /// </summary>
        protected bool _mainAttrMandatoryParam;
        protected bool _mainAttrOptionalParam;
        protected List<string> _mandatoryAttrs;
        protected List<string> _optionalAttrs;
        /// <summary>
        /// Flags take no value, unlike mandatory and optional attributes, which are each followed
        /// by one value.
        /// </summary>
        protected List<string> _supportedFlags;

        /// <summary>
        /// Parses and runs the option
        /// </summary>
        /// <param name="sysargs">CMD line arguments</param>
        public abstract void ParseAndRun(string[] sysargs);

        public List<string> MainAttr
        {
            get { return _mainAttr; }
        }

        public string SelectedMainAttr { get; set; }

        public bool MainAttrMandatoryParam
        {
            get { return _mainAttrMandatoryParam; }
        }

        public bool MainAttrOptionalParam
        {
            get { return _mainAttrOptionalParam; }
        }

        public bool MainAttrOptionalParamFound { get; set; }

        public List<string> MandatoryAttrs
        {
            get { return _mandatoryAttrs; }
        }

        public List<string> OptionalAttrs
        {
            get { return _optionalAttrs; }
        }

        public List<string> SupportedFlags
        {
            get { return _supportedFlags; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CmdLineOption()
        {
            _mainAttr = new List<string>();
            SelectedMainAttr = null;
            _mainAttrMandatoryParam = false;
            _mainAttrOptionalParam = false;
            MainAttrOptionalParamFound = false;
            _mandatoryAttrs = new List<string>();
            _optionalAttrs = new List<string>();
            _supportedFlags = new List<string>();
        }

        /// <summary>
        /// Finds an argument in the args array, case insensitive
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <param name="arg">Argument to find</param>
        /// <param name="index">Index of the found argument</param>
        /// <returns>Found argument or null</returns>
        protected string FindArgument(string[] args, string arg, ref int index)
        {
            // The first match wins; index is left unchanged when nothing matches.
            for (int i = 0; i < args.Length; i++)
            {
                if (String.Compare(args[i].ToLower(), arg.ToLower()) == 0)
                {
                    index = i;
                    return args[i];
                }
            }
            return null;
        }
    }
}
