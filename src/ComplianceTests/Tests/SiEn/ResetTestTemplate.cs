/*
 * Shared helpers for the reset tests. Each helper either returns normally or throws
 * ComplianceTestException for the caller's Run catch to turn into a result. Two helpers show
 * operator prompts and abort unless OK is clicked. CheckOperationalState and SendColdReset talk
 * over MeDiag.Channel with IPMI status codes. SendGetVersion uses the base Channel with diagnostic
 * status codes and feeds CheckFwCondition, which compares firmware status bits and names each
 * differing field.
 */
using System;
using System.Windows.Forms;
using BELBERIA.FwStatusParsing;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.SiEn
{
    public abstract class ResetTestTemplate : ComplianceTest
    {
        protected void CheckOperationalState()
        {
            var cmd = new GetDeviceIdRequest();
            var response = (GetDeviceIdResponse)MeDiag.Channel.SendRequest(cmd);
            if (response.Status != IPMIResponseStatus.CompletedNormally)
            {
                throw new ComplianceTestException("FW is not responding");
            }
            // Only the two operational image flag values pass; any other value counts as not
            // operational.
            if (response.ImageFlags != (byte)ImageFlags.OperationalPrimaryFW && 
                response.ImageFlags != (byte)ImageFlags.OperationalBackupFW)
            {
                throw new ComplianceTestException("FW is not in operational mode");
            }
        }

        protected void ShowBootToUefiMessage()
        {
            if (ShowMessage(string.Format("Boot platform to UEFI Shell"), Name) != DialogResult.OK)
            {
                ComplianceTestLogger.Logger.LogError("Test interrupted");
                throw new ComplianceTestException("Test interrupted");
            }
        }

        protected void ShowPerformResetMessage(string typeOfReset, string cmdName)
        {
            // {1} is the shell command and {0} the reset name, so ("Cold Reset", "reset") asks the
            // operator to type "reset" to perform Cold Reset.
            if (ShowMessage(string.Format("Type \"{1}\" into UEFI Shell to perform {0} and wait for complete boot to UEFI, then click OK button", typeOfReset, cmdName), Name) != DialogResult.OK)
            {
                ComplianceTestLogger.Logger.LogError("Test interrupted");
                throw new ComplianceTestException("Test interrupted");
            }
        }

        protected void SendColdReset()
        {
            var cmd = new ColdResetRequest();
            var response = (ColdResetResponse)MeDiag.Channel.SendRequest(cmd);
            if (response.Status != IPMIResponseStatus.CompletedNormally)
            {
                // For a status not defined in the enum, GetName returns null and string.Format
                // prints it as empty.
                throw new ComplianceTestException(string.Format("Failed to send Cold Reset command, response status: {0}", Enum.GetName(typeof(IPMIResponseStatus), response.Status)));
            }
        }

        protected void CheckFwCondition(ushort expectedVal)
        {
            var getResponse = SendGetVersion();
            // Only bits 0–9 of the status are kept, and the expected value is masked the same way
            // below. So 0x0405 and 0x0005 compare equal.
            ushort currentVal = Convert.ToUInt16(getResponse.FWStatus & 0x03FF);

            if (currentVal != (expectedVal & 0x03FF))
            {
                // The expected value is decoded unmasked while the current one is masked. Each of
                // the six fields below that differs adds one segment to the message.
                FwStatus expected = new FwStatus(expectedVal);
                FwStatus current = new FwStatus(currentVal);

                string errMsg = "FW Status value mismatch. ";
                if (expected.State != current.State)
                {
                    errMsg += string.Format("\"Current State\": expected {0:X}h, actual {1:X}h; ", expected.State, current.State);
                }
                if (expected.ManufacturingMode != current.ManufacturingMode)
                {
                    errMsg += string.Format("\"Manufacturing Mode\": expected {0}, actual {1}; ", expected.ManufacturingMode, current.ManufacturingMode);
                }
                if (expected.FactoryDefaulstBad != current.FactoryDefaulstBad)
                {
                    errMsg += string.Format("\"FPT or Factory Defaults Bad\": expected {0}, actual {1}; ", expected.FactoryDefaulstBad, current.FactoryDefaulstBad);
                }
                if (expected.OperatingState != current.OperatingState)
                {
                    errMsg += string.Format("\"Operating State\" (UMA): expected {0:X}h, actual {1:X}h; ", expected.OperatingState, current.OperatingState);
                }
                if (expected.InitComplete != current.InitComplete)
                {
                    errMsg += string.Format("\"Init Complete\": expected {0}, actual {1}; ", expected.InitComplete, current.InitComplete);
                }
                if (expected.RecoveryBUPLoadFailure != current.RecoveryBUPLoadFailure)
                {
                    errMsg += string.Format("\"Recovery BUP Load Fault\": expected {0}, actual {1}; ", expected.RecoveryBUPLoadFailure, current.RecoveryBUPLoadFailure);
                }

                // If the masked values differ but none of the six fields do, the message is only
                // the "FW Status value mismatch." prefix.
                throw new ComplianceTestException(errMsg);
            }
        }

        protected GetVersionResponse SendGetVersion()
        {
            var request = new GetVersionRequest();
            request.Major = 1;
            request.Minor = 1;

            var response = (GetVersionResponse)Channel.SendRequest(request);

            // This checks a diagnostic status, not an IPMI one, because the request goes through
            // the base Channel.
            if (response.Status != DiagnosticResponseStatus.CompletedNormally)
            {
                throw new ComplianceTestException(string.Format("Failed to send Get Version command, response status: {0}", Enum.GetName(typeof(DiagnosticResponseStatus), response.Status)));
            }

            return response;
        }
    }
}
