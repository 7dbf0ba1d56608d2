using System;
using System.Collections.Generic;
using System.Linq;

namespace BELBERIA.CmdLine
{
    class CmdLineManager
    {
        private List<string> _args;
        private List<ICmdLineOption> _options;
        private ICmdLineOption _selectedOption;

        /// <summary>
        /// Constructor
        /// </summary>
        public CmdLineManager(string[] args)
        {
            // The first argument is taken to be the executable name and is skipped during
            // matching.
            _args = args.ToList();
            _options = new List<ICmdLineOption>() { new CmdLineOptionTests(), new CmdLineOptionHelp(), 
                                                    new CmdLineOptionVersion(), 
                                                    new CmdLineOptionReports(),
                                                    new CmdLineOptionGetCoverageData(), new CmdLineOptionClearCoverageData()};
        }

        /// <summary>
        /// Tries to find selected option
        /// </summary>
        /// <returns>False if there are wrong args in the input</returns>
        public bool TryFindOption()
        {
            
            int index;

            try
            {
                //check if there are some args
                if (_args.Count >= 2)
                {
                    List<string> tempArgs = _args.ToList();
                    tempArgs.Remove(tempArgs.First()); //remove 1st arg -> mescd.exe
                    
                    //check if selected option is supported
                    _selectedOption = _options.FirstOrDefault(o => ContainsArgument(tempArgs.First(), o.MainAttr) == true);
                    if (_selectedOption == null)
                    { 
                        throw new Exception(String.Format("Unsupported option: {0}", tempArgs.First()));
                    }
                    //store selected main option
                    _selectedOption.SelectedMainAttr = tempArgs.First();

                    tempArgs.Remove(tempArgs.First()); //remove 2nd arg -> selected main option
                    
                    //get selected option params
                    List<string> selectedOption = tempArgs.ToList();

                    //check mandatory params for selected option
                    foreach(string attr in _selectedOption.MandatoryAttrs)
                    {
                        if (ContainsArgument(attr, tempArgs) == true)
                        {
                            index = GetIndex(attr, tempArgs);

                            if (tempArgs.Count <= index + 1)
                            {
                                throw new Exception(String.Format("Missing argument for {0} switch.", attr));
                            }

                            // A switch's value may not itself be a known switch or flag, so "-a
                            // -b" is rejected instead of taking "-b" as the value.
                            if (ContainsArgument(tempArgs[index + 1], _selectedOption.MandatoryAttrs) == true ||
                                ContainsArgument(tempArgs[index + 1], _selectedOption.OptionalAttrs) == true ||
                                ContainsArgument(tempArgs[index + 1], _selectedOption.MainAttr) == true ||
                                ContainsArgument(tempArgs[index + 1], _selectedOption.SupportedFlags) == true)
                            {
                                throw new Exception(String.Format("Invalid value specified for {0} switch.", attr));
                            }
                            // The value is removed before the switch so that the switch's index
                            // still points at the switch.
                            tempArgs.RemoveAt(index + 1);
                            tempArgs.RemoveAt(index);
                        }
                        else
                        {
                            throw new Exception(String.Format("Cannot find mandatory switch {0}.", attr));
                        }
                    }

                    //check optional params for selected option
                    foreach (string attr in _selectedOption.OptionalAttrs)
                    {
                        if (ContainsArgument(attr, tempArgs) == true)
                        {
                            index = GetIndex(attr, tempArgs);
                            
                            if (tempArgs.Count <= index + 1)
                            {
                                throw new Exception(String.Format("Missing argument for {0} switch.", attr));
                            }
                            if (ContainsArgument(tempArgs[index + 1], _selectedOption.MandatoryAttrs) == true ||
                                ContainsArgument(tempArgs[index + 1], _selectedOption.OptionalAttrs) == true ||
                                ContainsArgument(tempArgs[index + 1], _selectedOption.MainAttr) == true ||
                                ContainsArgument(tempArgs[index + 1], _selectedOption.SupportedFlags) == true)
                            {
                                throw new Exception(String.Format("Invalid value specified for {0} switch.", attr));
                            }
                            tempArgs.RemoveAt(index + 1);
                            tempArgs.RemoveAt(index);
                            
                        }
                    }

                    //check supported flags for selected option
                    foreach (string attr in _selectedOption.SupportedFlags)
                    {
                        if (ContainsArgument(attr, tempArgs) == true)
                        {
                            // Only the first occurrence of each flag is removed; a repeated flag
                            // is left over and rejected as unsupported.
                            tempArgs.RemoveAt(GetIndex(attr, tempArgs));
                        }
                    }

                    //check mandatory param for selected option if exists
                    if (_selectedOption.MainAttrMandatoryParam == true)
                    {
                        //remove it only in case if selected option does not contain such argument
                        if (tempArgs.FirstOrDefault() != null && selectedOption.FirstOrDefault() != null &&
                            tempArgs.First() == selectedOption.First())
                        {
                            tempArgs.Remove(tempArgs.First()); //remove next argument
                        }
                        else
                        {
                            throw new Exception(String.Format("Cannot find mandatory argument for main switch."));
                        }
                    }

                    //check optional param for selected option if exists
                    if (tempArgs.Count != 0 && _selectedOption.MainAttrOptionalParam == true)
                    {
                        //remove it only in case if selected option does not contain such argument
                        if (tempArgs.FirstOrDefault() != null && selectedOption.FirstOrDefault() != null &&
                            tempArgs.First() == selectedOption.First())
                        {
                            tempArgs.Remove(tempArgs.First()); //remove next argument
                            _selectedOption.MainAttrOptionalParamFound = true;
                        }
                    }

                    // Any argument not consumed by the steps above fails the whole command line.
                    if (tempArgs.Count != 0)
                    {
                        //check not known options
                        throw new Exception(String.Format("Unsupported option in this context: {0}", tempArgs.First()));
                    }
                    return true; //all ok -> wchich means that selected option is found and is valid
                }
                return false;
            }
            catch(Exception ex)
            {             
                Console.WriteLine("Arguments error. " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Tries to parse and run the selected option
        /// </summary>
        /// <returns>Result of parsing and running</returns>
        public bool TryParseAndRun()
        {
            // Returns false without running anything unless TryFindOption has selected an option.
            if (_selectedOption != null)
            {
                //parse and run with specified args
                try
                {
                    // The option gets the full original argument list, including the executable
                    // name, rather than the trimmed list.
                    _selectedOption.ParseAndRun(_args.ToArray());
                    return true;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: " + ex.Message + Environment.NewLine);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// It checks if specified argument is in the list with arguments
        /// </summary>
        /// <param name="attr">Argument to find</param>
        /// <param name="list">List with arguments</param>
        /// <returns>True if argument is in the list</returns>
        private bool ContainsArgument(string attr, IEnumerable<string> list)
        {
            // Only list entries have CR, LF and tab stripped; attr is only lowercased, so a stray
            // newline in attr prevents a match.
            attr = attr.ToLower();
            List<string> tempList = new List<string>();

            foreach (string listAttr in list)
            {
                string tempAttr = listAttr.ToLower().Replace("\r","");
                tempAttr = tempAttr.Replace("\n","");
                tempAttr = tempAttr.Replace("\t", "");
                tempList.Add(tempAttr);
            }
            if(tempList.Contains(attr) == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds an index of argument in specified list
        /// </summary>
        /// <param name="attr">Argument</param>
        /// <param name="list">List for search</param>
        /// <returns>Index of the argument or -1 if it wasn't find</returns>
        private int GetIndex(string attr, IEnumerable<string> list)
        {
            attr = attr.ToLower();
            List<string> tempList = new List<string>();

            foreach (string listAttr in list)
            {
                string tempAttr = listAttr.ToLower().Replace("\r", "");
                tempAttr = tempAttr.Replace("\n", "");
                tempAttr = tempAttr.Replace("\t", "");
                tempList.Add(tempAttr);
            }
            // Uses the same normalisation as ContainsArgument, so a true result from
            // ContainsArgument always gives a valid index here.
            return tempList.IndexOf(attr);
        }
    }
}
