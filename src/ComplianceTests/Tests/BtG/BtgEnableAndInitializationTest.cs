/*
 * Runs a boot-guard compliance check. The operator is asked to boot the platform to the OS, and
 * then a single diagnostic request reads the firmware status registers. The test passes only if
 * boot guard is reported enabled, enforcement logic has not started, the error field is zero and
 * both ACM flags are set. The first condition that fails ends the run, and its message becomes the
 * test output.
 */
using Common.Communication;
using System;
using System.Collections.Generic;
using Common.Communication.Diagnostic;

namespace BELBERIA.ComplianceTests.Tests.BtG
{
    public class BtgEnableAndInitializationTest : ComplianceTest
    {
        public BtgEnableAndInitializationTest()
        {
            Name = "BTG Enable and Initialization Test";
            TestNrName = "BTG_001";
            Descripiton = "To verify that BTG is successfully enabled on the platform";
            // The test is limited to these four server segments and needs the BTG firmware
            // feature.
            RequiredPlatformType = new List<Common.ServerSegment> { Common.ServerSegment.Brickland, Common.ServerSegment.Barlow, Common.ServerSegment.GreatLakesPlus, Common.ServerSegment.GreatLakes };
            RequiredFeatures = Common.Communication.FWFeatures.BTG;
            Enable = true;
            Interactive = true;
            RequiredChannel = ChannelType.All;
            Mandatory = true;
            TestGroup = TestsGroup.BOOT_GUARD;
        }
        protected override void Run()
        {
            try
            {
                // Any dialog answer other than OK aborts the run as an interruption, before any
                // request is sent.
                if (ShowMessage(String.Format("Boot platform to OS"), Name, true, true) != System.Windows.Forms.DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }

                GetFwstsData request = new GetFwstsData();
                GetFwstsDataResponse response = (GetFwstsDataResponse)Channel.SendRequest(request);

                // A status of zero means the read succeeded. Any other value stops the test before
                // the flag fields are read.
                if ((byte)response.Status != 0)
                {
                    // Enum.GetName returns null for a status value that is not defined in
                    // DiagnosticResponseStatus, so the raw value is shown in hex instead.
                    string statusMsg = Enum.GetName(typeof(DiagnosticResponseStatus), response.Status) ?? response.Status.ToString("X");
                    throw new ComplianceTestException(String.Format("Unable to read FWSTS 4, 5, 6 using diagnostics, command response status: {0}", statusMsg));
                }

                // The checks run in a fixed order, so only the first failing condition is
                // reported, even if several fail at once.
                if (response.BtGDisabled)
                {
                    throw new ComplianceTestException("Boot Guard is not enabled.");
                }

                if (response.EnforcementLogicStarted)
                {
                    throw new ComplianceTestException("Enforcement logic started.");
                }

                // Any nonzero error code fails the test, and the code is written in hex.
                if (response.BtGError != 0)
                {
                    throw new ComplianceTestException(String.Format("Error encountered during BtG initialization: {0:X}", response.BtGError));
                }

                if (!response.AcmActive)
                {
                    throw new ComplianceTestException("ACM Active is not set.");
                }

                if (!response.AcmDone)
                {
                    throw new ComplianceTestException("ACM Done is not set.");
                }

                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException e)
            {
                // The exception carries its own result, so the thrown site decides the outcome as
                // well as the message.
                Result = e.TestResult;
                TestParamOut = e.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }
    }
}
