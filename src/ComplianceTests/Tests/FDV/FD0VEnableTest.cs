/*
 * Compliance test for FD0V. It sends Get Version over the local channel and checks four things:
 * the status is Ok, the firmware is operational, the operational state is 1, and FDV has passed.
 * After that it can read one GPIO pad that the user names by group and pad number. Failures are
 * raised as ComplianceTestException and turned into Result and TestParamOut in one catch. Any
 * other exception becomes a failure with a fixed internal-error text.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Drawing;
using IgnitionDiagnostics;
using BELBERIA;

namespace BELBERIA.ComplianceTests.Tests.FDV
{
    /// <summary>
    /// Plain copy of the fields of a Get GPIO Data response.
    /// </summary>
    public class GpioData
    {
        public byte Group { get; set; }
        public byte PadNum { get; set; }
        public byte PadMode { get; set; }
        public byte PadResetConfig { get; set; }
        public byte Direction { get; set; }
        public byte PadValue { get; set; }
        public byte Ownership { get; set; }
    }

    public class FD0VEnableTest : ComplianceTest
    {
        /// <summary>
        /// Needs the FDV feature and the local channel, and applies to four server segments.
        /// </summary>
        public FD0VEnableTest()
            : base()
        {
            Name = "FD0V Enable Test";
            TestNrName = "FD0V_001";
            Descripiton = "To verify FD0V can be enabled on the platform and verify if FD0V passed and platform boots";
            RequiredPlatformType = new List<ServerSegment>()
            {
                ServerSegment.EP,
                ServerSegment.eP,
                ServerSegment.ePSD,
                ServerSegment.e2Plus
            };
            RequiredFeatures = FWFeatures.FDV;
            Enable = true;
            Interactive = false;
            RequiredChannel = ChannelType.LOCAL_BELBERIA;
            Mandatory = true;
            TestGroup = TestsGroup.FDV;
        }

        protected override void Run()
        {
            try
            {
                GetVersionRequest request = new GetVersionRequest() { Major = 1, Minor = 1 };
                GetVersionResponse response = (GetVersionResponse)Channel.SendRequest(request);
                if (response.Status != DiagnosticResponseStatus.Ok)
                {
                    // Uses the enum name of the status when one exists; otherwise it prints the
                    // raw value in hex.
                    throw new ComplianceTestException(string.Format("Sending Get Version failed, command response status: {0}", (Enum.GetName(typeof(DiagnosticResponseStatus), response.Status) ?? response.Status.ToString("X"))));
                }
                if (response.FWState != Fwsts1CurrentStateType.Operational)
                    throw new ComplianceTestException("FW is not in operational state");
                if (response.OprState != 0x1)
                    throw new ComplianceTestException(string.Format("Invalid operational state: {0:X2}", response.OprState));
                if (response.FdvStatus != true)
                    throw new ComplianceTestException(string.Format("Flash Descriptor Verification Status: Failed"));
                else
                {
                    byte group, pad;
                    // Cancel skips the GPIO check, and the test still passes on the Get Version
                    // checks alone.
                    if (ShowMessage("You may test specific GPIO or skip it\n\nPress OK to test or Cancel to skip", Name) == DialogResult.OK)
                    {
                        String tmp;
                        // Loops until parsing succeeds; a non-OK dialog result ends the test as
                        // interrupted.
                        while (true)
                        {
                            if (ShowInputDialog("Please enter GPIO group value", Name, true, false, default(Point), out tmp) == DialogResult.OK)
                            {
                                try
                                {
                                    // Both forms are read as a byte. For example, "0x1F" parsed
                                    // with base 16 gives 31, and "12" gives 12. A value above 255
                                    // throws OverflowException, which this catch does not handle,
                                    // so the outer catch reports "Test internal error."
                                    if (tmp.ToLower().StartsWith("0x"))
                                        group = Convert.ToByte(tmp, 16);
                                    else
                                        group = Convert.ToByte(tmp);
                                    break;
                                }
                                catch (FormatException)
                                {
                                    ShowMessage("You must enter number in correct format", Name, true, false);
                                    continue;
                                }
                            }
                            else
                            {
                                throw new ComplianceTestException("Test interrupted");
                            }
                        }
                        // Same loop as the group prompt, applied to the pad number.
                        while (true)
                        {
                            if (ShowInputDialog("Please enter Pad number value", Name, true, false, default(Point), out tmp) == DialogResult.OK)
                            {
                                try
                                {
                                    if (tmp.ToLower().StartsWith("0x"))
                                        pad = Convert.ToByte(tmp, 16);
                                    else
                                        pad = Convert.ToByte(tmp);
                                    break;
                                }
                                catch (FormatException)
                                {
                                    ShowMessage("You must enter number in correct format", Name, true, false);
                                    continue;
                                }
                            }
                            else
                            {
                                throw new ComplianceTestException("Test interrupted");
                            }
                        }
                        GpioData gpioData = GetGpio(group, pad);
                        // Any nonzero pad value fails the test and shows the value as two hex
                        // digits.
                        if (gpioData.PadValue != 0)
                            throw new ComplianceTestException(string.Format("Allocated GPIO indicates failure, set to: {0:X2}", gpioData.PadValue));
                    }
                }
                // Reached when every check passed or the GPIO step was skipped.
                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException ex)
            {
                // The exception carries its own result, so the test is not always marked failed.
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }

        /// <summary>
        /// Reports a non-Ok status through the completion code, as a ComplianceTestException that
        /// Run catches.
        /// </summary>
        private GpioData GetGpio(byte group, byte pad)
        {
            GetGpioDataRequest request = new GetGpioDataRequest() { Group = group, PadNum = pad };
            GetGpioDataResponse response = (GetGpioDataResponse)Channel.SendRequest(request);
            if (response.Status != DiagnosticResponseStatus.Ok)
                throw new ComplianceTestException(string.Format("Failed to Get GPIO, CompCode = 0x{0:X2}", response.CompCode));

            return new GpioData
            {
                Group = response.Group,
                PadNum = response.PadNum,
                PadMode = response.PadMode,
                PadResetConfig = response.PadResetConfig,
                Direction = response.Direction,
                PadValue = response.PadValue,
                Ownership = response.Ownership
            };
        }
    }
}
