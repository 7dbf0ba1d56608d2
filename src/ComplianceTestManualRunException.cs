using System;

namespace BELBERIA
{
    /// <summary>
    /// Raised when an external application is not configured; the message is its label, and the
    /// test asks the operator to run it by hand.
    /// </summary>
    public class ComplianceTestManualRunException : Exception
    {
        public ComplianceTestManualRunException(string label)
            : base(label)
        {
        }
    }
}
