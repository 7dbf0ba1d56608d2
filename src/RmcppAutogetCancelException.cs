using System;
using System.Collections.Generic;

namespace BELBERIA
{
    /// <summary>
    /// Ends an RMCP+ autoget: without arguments it is a silent cancel; with arguments it carries the
    /// message to show and the controls to mark.
    /// </summary>
    public class RmcppAutogetCancelException : Exception
    {
        public List<RmcppAutoget.ControlType> ControlTypes { get; private set; }

        public bool ShowMessageBox { get; private set; }

        public RmcppAutogetCancelException()
        {
        }

        public RmcppAutogetCancelException(string message, List<RmcppAutoget.ControlType> controlTypes, bool showMessageBox)
            : base(message)
        {
            ControlTypes = controlTypes;
            ShowMessageBox = showMessageBox;
        }
    }
}
