/*
 * Exception whose constructors all chain into the two-argument one, so every instance starts with
 * no message box and a Failed test result.
 */
using System;

namespace BELBERIA.ComplianceTests
{
    public class CpuNotFoundException : ComplianceTestException
    {
        public TestResultType TestResult { get; set; }

        public CpuNotFoundException()
            : this(null)
        {
        }

        public CpuNotFoundException(string message)
            : this(message, null)
        {
        }

        public CpuNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
            // These assignments run after the base constructor, so they override any defaults it
            // sets.
            ShowMessageBox = false;
            TestResult = TestResultType.Failed;
        }
    }
}
