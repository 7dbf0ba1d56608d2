/*
 * Template for tests that change one parameter and verify the change. Run reads the value, calls
 * the subclass's setter, reads again and passes only when the second read equals NewValue. A null
 * read from GetParameterValue ends Run at once, without setting Result or TestParamOut here and
 * without cleanup. After a comparison, CleanUp sends a ForceMERecoveryRequest with command 0x2 and
 * throws when the status is not CompletedNormally.
 */
using Common;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.PTAS
{
    public abstract class PtasGetSetParameterTestTemplate : ComplianceTest
    {
        /// <summary>
        /// Value that SetParameterValue is expected to write; it is compared with the second read.
        /// </summary>
        protected abstract uint NewValue { get; }
        protected abstract uint? GetParameterValue();
        protected abstract void SetParameterValue();


        protected override void Run()
        {
            try
            {
                uint? value = GetParameterValue();
                if (!value.HasValue)
                {
                    return;
                }

                SetParameterValue();
                value = GetParameterValue();
                if (!value.HasValue)
                {
                    return;
                }

                // Lifted comparison of uint? with uint; the value is non-null at this point, so
                // the numbers themselves are compared.
                if (value == NewValue)
                {
                    Result = TestResultType.Passed;
                    TestParamOut = "Parameter change was successful.";
                }
                else
                {
                    Result = TestResultType.Failed;
                    TestParamOut = "Parameter change failed.";
                }

                // Cleanup runs after either outcome. A cleanup failure replaces the message but
                // keeps Result, so a passed test stays Passed.
                try
                {
                    CleanUp();
                }
                catch (System.Exception)
                {
                    TestParamOut = "Couldn't reset ME default values";
                }
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (System.Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }

        private void CleanUp()
        {
            ForceMERecoveryRequest request = new ForceMERecoveryRequest()
            {
                Command = 0x2
            };

            ForceMERecoveryResponse response = (ForceMERecoveryResponse)Channel.SendRequest(request);

            if (response.Status != IPMIResponseStatus.CompletedNormally)
            {
                // Caught by Run's inner catch, which replaces TestParamOut.
                throw new ComplianceTestException();
            }
        }
    }
}
