/*
 * Runs an interactive compliance check of boot-time firmware policy: it asks the operator to boot
 * the platform to the OS, reads firmware status data over the diagnostics channel, and compares
 * five boot policy fields with fixed expected values. Each mismatch throws a
 * ComplianceTestException whose message shows the failing value as two hex digits. Run catches
 * that exception and copies its result and message into the test output. Any other exception
 * becomes a Failed result with a generic message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BELBERIA;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;

namespace BELBERIA.ComplianceTests.Tests.BtG
{
    public class BtgProfileTest : ComplianceTest
    {
        /// <summary>
        /// Sets the metadata used to select the test: the four listed segments, the TXT feature and
        /// any channel type; it is interactive because Run opens a dialog.
        /// </summary>
        public BtgProfileTest()
        {
            Name = "Boot Profile Verification";
            TestNrName = "BTG_002";
            Descripiton = "To verify if the Profile selected matches with the profile selected during build";
            RequiredPlatformType = new List<ServerSegment>()
            {
                ServerSegment.Server, ServerSegment.Desktop, ServerSegment.Mobile, ServerSegment.Tablet
            };
            RequiredFeatures = FWFeatures.TXT;
            Enable = true;
            Interactive = true;
            RequiredChannel = ChannelType.Any;
            Mandatory = true;
            TestGroup = TestsGroup.BOOT_GUARD;
        }

        protected override void Run()
        {
            try
            {
                // Any answer other than OK stops the test before the channel is queried, and the
                // thrown exception supplies the result through the first catch.
                if (ShowMessage(string.Format("Boot platform to OS"), Name, true, true) != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }
                var txtRequest = new GetFwstsData();
                // The cast expects this response type; any other type raises InvalidCastException,
                // which the general catch reports as an internal error.
                var fwstsResponse = (GetFwstsDataResponse)Channel.SendRequest(txtRequest);
                if (fwstsResponse.Status != DiagnosticResponseStatus.OK)
                {
                    // Enum.GetName returns null for a status with no named member, so the ?? falls
                    // back to the raw value formatted in hex.
                    throw new ComplianceTestException(
                        $"Unable to read FWSTS 4, 5, 6 using diagnostics, command response status: {Enum.GetName(typeof(DiagnosticResponseStatus), fwstsResponse.Status) ?? fwstsResponse.Status.ToString("X")}");
                }
                if (!fwstsResponse.BtGAcmBootPolicy)
                {
                    // Convert.ToByte on a bool gives 0 or 1, so a failed required flag prints as
                    // 00.
                    throw new ComplianceTestException(
                        $"Force BtG ACM Boot Policy: {Convert.ToByte(fwstsResponse.BtGAcmBootPolicy):X2}");
                }

                if (!fwstsResponse.ProtectBiosEnvironmentPolicy)
                {
                    throw new ComplianceTestException(
                        $"Protect BIOS Environment Policy: {Convert.ToByte(fwstsResponse.ProtectBiosEnvironmentPolicy):X2}");
                }

                // Only an exact value of 0x3 passes; any other value fails.
                if (fwstsResponse.ErrorEnforcementPolicy != 0x3)
                {
                    throw new ComplianceTestException(
                        $"Error Enforcement Policy: {Convert.ToByte(fwstsResponse.ErrorEnforcementPolicy):X2}");
                }

                // This check is inverted: the flag must be clear, and a failure prints 01.
                if (fwstsResponse.MeasuredBootPolicy)
                {
                    throw new ComplianceTestException(
                        $"Measured Boot Policy: {Convert.ToByte(fwstsResponse.MeasuredBootPolicy):X2}");
                }

                if (!fwstsResponse.VerifiedBootPolicy)
                {
                    throw new ComplianceTestException(
                        $"Verified Boot Policy: {Convert.ToByte(fwstsResponse.VerifiedBootPolicy):X2}");
                }
                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException e)
            {
                // The result comes from the exception, so it is not always Failed.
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
