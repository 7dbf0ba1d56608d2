/*
 * Checks that a PSU address configuration set on the platform domain does not survive an AC power
 * cycle. The test reads the current configuration as the default and writes a changed copy. It
 * reads that copy back to confirm it took effect, then walks the operator through power removal,
 * power-on and OS boot. Finally it expects the configuration read after boot to equal the saved
 * default. defaultPsuConfig also works as a restore flag: it is cleared once the default is
 * confirmed, and otherwise the finally block writes it back.
 */
using Common.Communication;
using Common.Communication.IPMI;
using System;
using BELBERIA.ComplianceTests;
using System.Linq;
using Common;
using System.Windows.Forms;
using Message = Common.Communication.ActivityLogger.Message;
using System.Collections.Generic;
using BELBERIA;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    /// <summary>
    /// Set PSU Configuration with power cycle test
    /// </summary>
    public class SetPSUConfigurationPowerCycleTest : NmTestTemplate
    {

        public SetPSUConfigurationPowerCycleTest()
        {
            Name = "Set PSU Configuration w/Power Cycle"; 
            TestNrName = "NM_PSU_003";
            Descripiton = "This command may override the supported set of PSU’s address. It will be changed back to the default value that stores in the persistant storage";
            RequiredPlatformType = new List<ServerSegment>() { ServerSegment.ME95Xe_EP, ServerSegment.Intel_ME10, ServerSegment.Rackspace_ME6, ServerSegment.ME95Sp_EP, ServerSegment.MerlinFalls };
            RequiredFeatures = FWFeatures.NM;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.IPMB;
            TestGroup = TestsGroup.NM;
        }

        protected override void Run()
        {
            List<byte> defaultPsuConfig = null;
            try
            {
                // Indexes 0 and 1 are read next, so a reply shorter than two bytes throws there
                // and ends as an internal error. The finally block still writes the read value
                // back.
                defaultPsuConfig = GetPSUConfiguration(NodeManagerDomain.PLATFORM_NODE_MANAGER_DOMAIN_ID).ToList();

                // Worked example: a default of 0xB0, 0xB2 becomes 0xB1, 0xB3 followed by six
                // zeros. A byte of 0xFF wraps to 0x00 through the byte cast. The new list is
                // always eight bytes long, so the read-back must also be eight bytes to compare
                // equal.
                IEnumerable<byte> setNewConfig = new List<byte>() { (byte)(defaultPsuConfig[0] + 1), (byte)(defaultPsuConfig[1] + 1), 
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00  }; //zero the rest of addresses if any

                SetPSUConfiguration(NodeManagerDomain.PLATFORM_NODE_MANAGER_DOMAIN_ID, setNewConfig);


                List<byte> getNewConfig = GetPSUConfiguration(NodeManagerDomain.PLATFORM_NODE_MANAGER_DOMAIN_ID).ToList();

                if (!CompareAddresses(setNewConfig.ToList(), getNewConfig))
                {
                    throw new ComplianceTestException("Failed to set PSU address");
                }

                // Any dialog result other than OK stops the test as interrupted, and the finally
                // block then puts the default addresses back.
                if (ShowMessage("Shutdown down system and remove AC power cord on DUT (device under test).", Name, true, true) != DialogResult.OK)
                {
                    throw new ComplianceTestException("Test interrupted");
                }

                if (ShowMessage("Plug back the AC and power on DUT (device under test).", Name, true, true) != DialogResult.OK)
                {
                    throw new ComplianceTestException("Test interrupted");
                }

                if (ShowMessage("Please wait until OS is fully booted and then click OK button.", Name, true, true) != DialogResult.OK)
                {
                    throw new ComplianceTestException("Test interrupted");
                }

                List<byte> afterResetConfig = GetPSUConfiguration(NodeManagerDomain.PLATFORM_NODE_MANAGER_DOMAIN_ID).ToList();

                // The comparison is exact, so a different length or any changed byte counts as not
                // restored.
                if (!CompareAddresses(defaultPsuConfig, afterResetConfig))
                {
                    throw new ComplianceTestException("Values are not changed back after reset.");
                }
                // Clearing the list marks the default as already in place, so the finally block
                // skips writing it again.
                defaultPsuConfig = null;


                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
            finally
            {
                // The default addresses are put back whenever the test ends before the power
                // cycle has restored them.
                if (defaultPsuConfig != null)
                {
                    try
                    {
                        SetPSUConfiguration(NodeManagerDomain.PLATFORM_NODE_MANAGER_DOMAIN_ID, defaultPsuConfig);
                    }
                    catch
                    {
                        // The note is appended to whatever message the catch blocks left, or to an
                        // unset value when the test otherwise passed.
                        TestParamOut += " Problem with restoring PSU configuration";
                    }
                }
            }

        }

        /// <summary>
        /// Compares element by element in order; for example, {1, 2} and {2, 1} are not equal, and
        /// lists of different lengths return false at once.
        /// </summary>
        private bool CompareAddresses(List<byte> addr1, List<byte> addr2)
        {
            if (addr1.Count != addr2.Count)
            {
                return false;
            }

            for (int i = 0; i < addr1.Count; i++)
            {
                if (addr1[i] != addr2[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
