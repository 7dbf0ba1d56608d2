using System;
using Common;

namespace BELBERIA
{
    /// <summary>
    /// Raised by a compliance test to end it; the catching test copies TestResult into its Result.
    /// </summary>
    public class ComplianceTestException : MeDiagException
    {
        public TestResultType TestResult { get; set; }

        public ComplianceTestException()
            : this(null)
        {
        }

        public ComplianceTestException(string message)
            : this(message, null)
        {
        }

        public ComplianceTestException(string message, Exception innerException)
            : base(message, innerException)
        {
            TestResult = TestResultType.Failed;
        }
    }
}
