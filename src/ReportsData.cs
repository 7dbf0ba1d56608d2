/*
 * Holds fixed lookup data for reports and builds nothing but lists and dictionaries from
 * constants. The Components property rebuilds seven NmComponent objects on every read. Each of its
 * NmComponentData entries pairs a label and a per-component id with the index values to query.
 * Range lengths come from the private count fields, and two-dimensional index sets come from
 * moveAndSum. The FpfFile tables map shared label constants to path constants with offset, size,
 * base and report values, one table per variant, and each enum has a dictionary holding one
 * message per member.
 */
using Common.Communication.HECI;
using BELBERIA.Reports;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELBERIA
{
    /// <summary>
    /// Static holder whose public tables and enums are read directly by callers; no member of the
    /// class reassigns its fields after initialization.
    /// </summary>
    static class ReportsData
    {
        /// <summary>
        /// Count fields: each sets how many index values an entry gets, so psuIdx = 8 feeds
        /// Enumerable.Range(0, 8), the indices 0 through 7. They are read each time Components is
        /// evaluated. Any count passed to moveAndSum must stay at 16 or less so each index fits its
        /// four-bit nibble.
        /// </summary>
        private static byte psuIdx = 8;
        /// <summary>
        /// cpuIdx = 4 gives indices 0 through 3 to every entry built from it, in both the PECI and
        /// PSC components.
        /// </summary>
        private static byte cpuIdx = 4;
        /// <summary>
        /// domainId (5) and domainIdx (3) are separate counts; an entry draws on one or the other,
        /// so changing one leaves entries built from the other as they are.
        /// </summary>
        private static byte domainId = 5;
        private static byte domainIdx = 3;
        /// <summary>
        /// actionTypeIdx and actionTypeId both hold 3 but are separate fields: the PBC entries read
        /// actionTypeIdx, while the two PTAM StatusMask entries read actionTypeId.
        /// </summary>
        private static byte actionTypeIdx = 3;
        private static byte prochotDomainIdx = 2;
        private static byte typeId = 2;
        /// <summary>
        /// pstateIdx = 16 gives the PStateRatio entry sixteen indices, 0 through 15; it is not
        /// passed to moveAndSum, where 16 would still be the largest count that fits.
        /// </summary>
        private static byte pstateIdx = 16;
        /// <summary>
        /// index = 9 gives the HostCommunication entry indices 0 through 8; no other entry uses it.
        /// </summary>
        private static byte index = 9;
        private static byte phaseIdx = 2;
        private static byte readingTypeIdx = 5;
        /// <summary>
        /// requesterId = 2 is the second count in moveAndSum(domainId, requesterId), so it sets the
        /// high nibble to 0 or 1.
        /// </summary>
        private static byte requesterId = 2;
        /// <summary>
        /// statusIdx = 3 is the second count for the two StatusState entries, giving high nibbles 0
        /// through 2 for each of the eight PSU indices.
        /// </summary>
        private static byte statusIdx = 3;
        private static byte actionTypeId = 3;
        /// <summary>
        /// triggerTypeIdx = 7 is the largest second count passed to moveAndSum, giving high nibbles
        /// 0 through 6.
        /// </summary>
        private static byte triggerTypeIdx = 7;

        /// <summary>
        /// Public component names; Components uses each constant exactly once as the name of one
        /// NmComponent.
        /// </summary>
        public const string STATUS_MONITOR_COMPONENT = "NM Status Monitor Component";
        public const string MS_PMBUS_EXT_PLUGIN_COMPONENT = "MsPmbusExtPlugin Component";
        public const string MS_PECI_PLUGIN_COMPONENT = "MsPeciPlugin Component";
        public const string PBC_COMPONENT = "PBC Component";
        public const string PSU_OPTIM_COMPONENT = "PSU Optim Component";
        public const string PTAM_COMPONENT = "PTAM Component";
        public const string PSC_COMPONENT = "PSC Component";

        /// <summary>
        /// Row labels for the FpfFile tables. The same constant is reused across tables, so one
        /// label can be matched from table to table even when the path, offset or base behind it
        /// differs.
        /// </summary>
        private const string FitcParamCpuDebug = "Cpu Debug Policy Enabled:";
        private const string FitcParamPttEn = "Intel(R) PTT Supported [FPF]:";
        private const string FitcParamFdEn = "Flash Descriptor Verification Enabled:";
        private const string FitcParamSbPolicy = "Secure Boot Policy";
        private const string FitcParamEnfPolicy0 = "Error Enforcement Policy(enf0):";
        private const string FitcParamEnfPolicy1 = "Error Enforcement Policy(enf1):";
        private const string FitcParamBootPolRes = "Boot Guard Policy Restrictions:";
        private const string FitcParamBootPolType = "Boot Guard Policy Type:";
        private const string FitcParamKeyManId = "Key Manifest ID:";
        private const string FitcParamOemKeyHash = "OEM Public Key Hash:";
        private const string FitcParamFdKeyHash = "Fd Public Key Hash:";
        private const string FitcParamIeVerified = "IE Verified Boot Enabled:";
        private const string FitcParamIeOemKHValid = "IE OEM Key Hash Valid bit:";
        private const string FitcParamIeBootHash = "IE Verified Boot Hash:";
        private const string FitcParamIeOemHash = "IE OEM Key Hash:";
        /// <summary>
        /// FitcParamKMPresent and FitcParamTxtEnabled appear only in FpfFiles_CNP and FpfFiles_CDF,
        /// at the same position in both.
        /// </summary>
        private const string FitcParamKMPresent = "OEM Key Manifest Present:";
        private const string FitcParamTxtEnabled = "TXT Enabled:";
        /// <summary>
        /// Labels from FitcParamOemDefId through FitcParamAntiRbSvn appear only in FpfFiles_CNP.
        /// </summary>
        private const string FitcParamOemDefId = "OEM ID";
        private const string FitcParamOemPlatId= "OEM Platform ID";
        private const string FitcParamSbPol= "OEM Secure Boot Policy";
        private const string FitcParamSbRevAcm= "ACM SVN";
        private const string FitcParamSbKmSvn= "KM SVN";
        private const string FitcParamBsmmSvn= "BSMM SVN";
        private const string FitcParamAntiRbSvn = "Anti Rollback SVN";
        /// <summary>
        /// Labels from here through FitcParamOemKHash_2 appear only in FpfFiles_CDF.
        /// </summary>
        private const string FitcParamPchCosigEn = "PCH Co-signing Enabled:";
        private const string FitcParamCpuCosigEn = "CPU Co-signing Enabled:";
        private const string FitcParamOemRevHashEn = "OEM Revocable Hash Enabled:";

        private const string FitcParamOemKH_0_R = "OEM Key Hash 0 Revocation bit:";
        private const string FitcParamOemKH_1_R = "OEM Key Hash 1 Revocation bit:";
        private const string FitcParamOemKH_2_R = "OEM Key Hash 2 Revocation bit:";

        private const string FitcParamOemKHash_0 = "OEM Key Hash 0 for Fuse based authentication key with revocation:";
        private const string FitcParamOemKHash_1 = "OEM Key Hash 1 for Fuse based authentication key with revocation:";
        private const string FitcParamOemKHash_2 = "OEM Key Hash 2 for Fuse based authentication key with revocation:";

        private const string IeFile_1 = "IE File 1";
        private const string IeFile_2 = "IE File 2";
        private const string IeFile_3 = "IE File 3";
        private const string IeFile_4 = "IE File 4";
        private const string IeFile_5 = "IE File 5";
        private const string IeFile_6 = "IE File 6";
        private const string IeFile_7 = "IE File 7";
        private const string IeFile_8 = "IE File 8";
        private const string IeMultiWriteFile = "Multi Write File";

        /// <summary>
        /// Paths read by BeforeEomFpfFiles; NvarEnfPolicy serves two rows, one at offset 0 and one
        /// at offset 1.
        /// </summary>
        private const string NvarCpuDebug = "/home/SCA/CpuDbg";
        private const string NvarFdKeyHash = "/home/SCA/Fd0vHPK";
        private const string NvarPttEn = "/home/policy/skumgr/ftpm_enable";
        private const string NvarFdEn = "/home/SCA/Fd0vDRA";
        private const string NvarEnfPolicy = "/home/secureboot/enfpolicy";
        private const string NvarBootPolRes = "/home/secureboot/bootpolres";
        private const string NvarBootPolType = "/home/secureboot/bootpoltype";
        private const string NvarKeyManId = "/home/secureboot/kmid";
        private const string NvarOemKeyHash = "/home/secureboot/pubkeyhash";
        private const string NvarIeVerified = "/home/ieoem/IEVBEnabled";
        private const string NvarIeBootHash = "/home/ieoem/IEVBKey";
        private const string NvarIeOemHash = "/home/ieoem/IEOEMKey";

        /// <summary>
        /// Paths read by AfterEomFpfFiles. Each serves one label, except FpfSbPolicies, which three
        /// rows read at offsets 0, 4 and 6.
        /// </summary>
        private const string FpfSbValid = "/fpf/SBValid";
        private const string FpfPttEn = "/fpf/PttEnabled";
        private const string FpfFdEn = "/fpf/Fd0vEn";
        private const string FpfEnf0 = "/fpf/Enf0";
        private const string FpfEnf1 = "/fpf/Enf1";
        private const string FpfSbPolicies = "/fpf/SbPolicies";
        private const string FpfOemCred = "/fpf/OemCred";
        private const string FpfFdKeyHash = "/fpf/Fd0vHash";
        private const string FpfIeVerified = "/fpf/VBEn";
        private const string FpfIeBootHash = "/fpf/VBHsh";
        private const string FpfIeOemHash = "/fpf/Hsh";

        /// <summary>
        /// Paths used by the CNP, CDF and LBG tables. FpfFdEn_SPS50_LBG differs from FpfFdEn_SPS50
        /// only in letter case and only FpfFiles_LBG uses it, so the two strings must be kept
        /// separate.
        /// </summary>
        private const string FpfFdEn_SPS50 = "/fpf/intel/FdvEnabled";
        private const string FpfFdEn_SPS50_LBG = "/fpf/intel/FDVEnabled";
        private const string FpfPttEn_SPS50 = "/fpf/intel/FtpmEnabled";
        private const string FpfSbValid_SPS50 = "/fpf/intel/SBValid";
        private const string FpfEnf0_SPS50 = "/fpf/intel/Enf0";
        private const string FpfEnf1_SPS50 = "/fpf/intel/Enf1";
        private const string FpfSbPolicies_SPS50 = "/fpf/intel/SbPolicies";
        private const string FpfOemCred_SPS50 = "/fpf/intel/OemCred";
        private const string FpfIeVerified_SPS50 = "/fpf/oem/IEVerBootEn";
        private const string FpfKMPresent_SPS50 = "/fpf/intel/OemKp";
        private const string FpfTxtEn_SPS50 = "/fpf/intel/TxtEnabled";
        private const string FpfOemId_SPS50 = "/fpf/intel/VendorDefId";
        private const string FpfOemPlatId_SPS50 = "/fpf/intel/OemPlatId";
        private const string FpfSbAcmSvn_SPS50 = "/fpf/intel/SbAcmSvn";
        private const string FpfSbKmSvn_SPS50 = "/fpf/intel/SbKmSvn";
        private const string FpfSbBsmmSvn_SPS50 = "/fpf/intel/SbBsmmSvn";
        private const string FpfAntiRbSvn_SPS50 = "/fpf/intel/RbeMSvn";
        private const string FpfPchCosingEn_SPS50 = "/fpf/intel/PchCosignEn";
        private const string FpfCpuCosingEn_SPS50 = "/fpf/intel/CosignEn";
        private const string FpfOemRevHshEn_SPS50 = "/fpf/intel/OemRHashEn";
        private const string FpfOemKH_0_Rev_SPS50 = "/fpf/oem/OemKH0_r";
        private const string FpfOemKH_1_Rev_SPS50 = "/fpf/oem/OemKH1_r";
        private const string FpfOemKH_2_Rev_SPS50 = "/fpf/oem/OemKH2_r";
        private const string FpfOemKeyHsh_0_SPS50 = "/fpf/oem/OemKH0";
        private const string FpfOemKeyHsh_1_SPS50 = "/fpf/oem/OemKH1";
        private const string FpfOemKeyHsh_2_SPS50 = "/fpf/oem/OemKH2";

        private const string FpfOemIeFile1_SPS50 = "/fpf/oem/WOFile1";
        private const string FpfOemIeFile2_SPS50 = "/fpf/oem/WOFile2";
        private const string FpfOemIeFile3_SPS50 = "/fpf/oem/WOFile3";
        private const string FpfOemIeFile4_SPS50 = "/fpf/oem/WOFile4";
        private const string FpfOemIeFile5_SPS50 = "/fpf/oem/WOFile5";
        private const string FpfOemIeFile6_SPS50 = "/fpf/oem/WOFile6";
        private const string FpfOemIeFile7_SPS50 = "/fpf/oem/WOFile7";
        private const string FpfOemIeFile8_SPS50 = "/fpf/oem/WOFile8";
        private const string FpfOemIeMultiFile_SPS50 = "/fpf/oem/MWFile";
        private const string FpfOemIeVerified_SPS50 = "/fpf/oem/IEVbEn";
        private const string FpfOemKHValidBit_SPS50 = "/fpf/oem/OemKhV";
        private const string FpfOemVBKeyHash_SPS50 = "/fpf/oem/OemVbKh";
        private const string FpfOemKeyHash_SPS50 = "/fpf/oem/OemKh";

        /// <summary>
        /// Builds every pair of an x index below a and a y index below b as one packed value, with
        /// x in the low four bits, y in the high four and x in the outer loop. For a = 3, b = 3 the
        /// result is 0, 16, 32, 1, 17, 33, 2, 18, 34. A zero count gives an empty list. The byte
        /// cast keeps eight bits, so counts above 16 would make values wrap or collide; every call
        /// in this class stays within that.
        /// </summary>
        private static List<int> moveAndSum(byte a, byte b)
        {
            // Ends up holding a * b values; each passes through a byte cast before being widened
            // back to int, so every stored value lies in 0 through 255.
            var list = new List<int>();
            // x varies slowest, so all values sharing one low nibble sit next to each other in the
            // list.
            for (var x = 0; x < a; x++)
                for (var y = 0; y < b; y++)
                    list.Add((byte)((y << 4) | x));

            return list;
        }

        /// <summary>
        /// Returns a newly built list of seven components on every get, so a caller may change what
        /// it receives without affecting later reads, though each read repeats all the
        /// construction. Each NmComponentData gets a label, an id unique within its component, and
        /// the index values for that entry.
        /// </summary>
        public static IEnumerable<NmComponent> Components
        {
            get
            {
                var components = new List<NmComponent>();

                var component = new NmComponent(STATUS_MONITOR_COMPONENT);
                // A single-value entry uses Enumerable.Range(0, 1), which yields only index 0.
                component.AddData(new NmComponentData("NmCapabilitiesSensor ", 0, Enumerable.Range(0, 1)));
                components.Add(component);

                // Ids in this component skip 7 and 9, so an entry's id cannot be taken from its
                // position in the component.
                component = new NmComponent(MS_PMBUS_EXT_PLUGIN_COMPONENT);
                // Range(0, 2) gives indices 0 and 1 to this and the other two-value map and mask
                // entries.
                component.AddData(new NmComponentData("LastSmtDiscPresentPsusMap", 0, Enumerable.Range(0, 2)));
                component.AddData(new NmComponentData("PsuOptimTriggeredMask", 1, Enumerable.Range(0, 2)));
                component.AddData(new NmComponentData("SmtStatusInputValues [PsuIdx]", 2, Enumerable.Range(0, psuIdx)));
                component.AddData(new NmComponentData("SmtStatusIoutValues [PsuIdx]", 3, Enumerable.Range(0, psuIdx)));
                component.AddData(new NmComponentData("SmtStatusFans12Values [PsuIdx]", 4, Enumerable.Range(0, psuIdx)));
                component.AddData(new NmComponentData("SmtStatusTemperatureValues [PsuIdx]", 5, Enumerable.Range(0, psuIdx)));
                // Both sensor map entries take readingTypeIdx = 5, indices 0 through 4.
                component.AddData(new NmComponentData("RegisteredDeviceSensorsMap[ReadingTypeIdx]", 6, Enumerable.Range(0, readingTypeIdx)));
                component.AddData(new NmComponentData("DetectedPsuSensorsMap [ReadingTypeIdx]", 8, Enumerable.Range(0, readingTypeIdx)));
                component.AddData(new NmComponentData("DiscoveryQueryRegistered", 10, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PresentPsusMap", 11, Enumerable.Range(0, 2)));
                component.AddData(new NmComponentData("NotSuppotedPsusMap", 12, Enumerable.Range(0, 2)));
                component.AddData(new NmComponentData("PsuRedundancyMap", 13, Enumerable.Range(0, 2)));
                component.AddData(new NmComponentData("NotSupportedPmbus12", 14, Enumerable.Range(0, 2)));
                // This entry takes its range from psuIdx, giving eight indices.
                component.AddData(new NmComponentData("PsuData[PdtIdx].LegacyPsu", 15, Enumerable.Range(0, psuIdx)));
                components.Add(component);

                // Three entries, each with cpuIdx indices 0 through 3; ids run 0, 1, 2.
                component = new NmComponent(MS_PECI_PLUGIN_COMPONENT);
                component.AddData(new NmComponentData("CPU Thermal Status Sensor for CPU [CpuIdx]", 0, Enumerable.Range(0, cpuIdx)));
                component.AddData(new NmComponentData("CPU Thermal Control Circuit Activation Sensors for CPU [CpuIdx]", 1, Enumerable.Range(0, cpuIdx)));
                component.AddData(new NmComponentData("Memory Throttling Status Sensors for CPU [CpuIdx]", 2, Enumerable.Range(0, cpuIdx)));
                components.Add(component);

                // Ids run 0 through 35 without gaps. Entries built from domainId get indices 0
                // through 4, and those built from domainIdx get 0 through 2.
                component = new NmComponent(PBC_COMPONENT);
                component.AddData(new NmComponentData("LimitRange[DomainId].Min", 0, Enumerable.Range(0, domainId)));
                component.AddData(new NmComponentData("LimitRange[DomainId].Max", 1, Enumerable.Range(0, domainId)));
                component.AddData(new NmComponentData("ControlSignalTdp[DomainId]", 2, Enumerable.Range(0, domainId)));
                component.AddData(new NmComponentData("ControlSignalRealMin[DomainId]", 3, Enumerable.Range(0, domainId)));
                component.AddData(new NmComponentData("SelectedControlSignal[DomainIdx]", 4, Enumerable.Range(0, domainIdx)));
                component.AddData(new NmComponentData("SelectedCpuPl2ControlSignal", 5, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("StoredControlSignal [DomainIdx]", 6, Enumerable.Range(0, domainIdx)));
                component.AddData(new NmComponentData("PsuEfficiency", 7, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("UnmanageablePower", 8, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("MaxUnmanageablePower", 9, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PowerLeftover [ActionTypeIdx]", 10, Enumerable.Range(0, actionTypeIdx)));
                component.AddData(new NmComponentData("HardCapTotalPowerBudget [ActionTypeIdx]", 11, Enumerable.Range(0, actionTypeIdx)));
                // Two-dimensional entry: moveAndSum(3, 3) yields nine packed values, 0, 16, 32, 1,
                // 17, 33, 2, 18, 34. The low nibble comes from domainIdx and the high nibble from
                // actionTypeIdx.
                component.AddData(new NmComponentData("HpcBudgetingLimits [DomainIdx] [ActionTypeIdx]", 12, moveAndSum(domainIdx, actionTypeIdx)));
                component.AddData(new NmComponentData("LastReading [DomainIdx]", 13, Enumerable.Range(0, domainIdx)));
                component.AddData(new NmComponentData("CurrentControlSignalDifferential [DomainIdx]", 14, Enumerable.Range(0, domainIdx)));
                component.AddData(new NmComponentData("LastRealSignalDifferential [DomainId]", 15, Enumerable.Range(0, domainIdx)));
                component.AddData(new NmComponentData("CurrentPowerSample [DomainId]", 16, Enumerable.Range(0, domainIdx)));
                component.AddData(new NmComponentData("BudgetActiveData [DomainId]", 17, Enumerable.Range(0, domainId)));
                component.AddData(new NmComponentData("HpioData", 18, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("LegacyPsuDetected", 19, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("LockedMinCpuPower", 20, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("EstimatedPowerPerPstate", 21, Enumerable.Range(0, 1)));
                // moveAndSum(5, 2) yields ten values: 0, 16, 1, 17, 2, 18, 3, 19, 4, 20.
                component.AddData(new NmComponentData("RequestedThrottlingLevel [DomainId][ requesterId]", 22, moveAndSum(domainId, requesterId)));
                component.AddData(new NmComponentData("NumberOfPresentCpu", 23, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PnViolationPercentage", 24, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("HpioRangeRatio", 25, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("DramRangeRatio", 26, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("MinCpuTStatePower", 27, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PsuOptimThrottlingApplied [DomainId]", 28, Enumerable.Range(0, domainId)));
                component.AddData(new NmComponentData("StateS0", 29, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("RaplActivate", 30, Enumerable.Range(0, 1)));
                // The three ProchotLimitingData sample entries each take prochotDomainIdx = 2,
                // indices 0 and 1.
                component.AddData(new NmComponentData("ProchotLimitingData.LastPwrSamples [ProchotDomainIdx].PwrSampleValue", 31, Enumerable.Range(0, prochotDomainIdx)));
                component.AddData(new NmComponentData("ProchotLimitingData.LastPwrSamples [ProchotDomainIdx].NeedProcessing", 32, Enumerable.Range(0, prochotDomainIdx)));
                component.AddData(new NmComponentData("ProchotLimitingData.LastPwrSamples [ProchotDomainIdx].CurrentLimits", 33, Enumerable.Range(0, prochotDomainIdx)));
                // typeId = 2 gives this entry indices 0 and 1.
                component.AddData(new NmComponentData("ProchotLimitingData.LimitingActivationMap [typeId]", 34, Enumerable.Range(0, typeId)));
                component.AddData(new NmComponentData("ProchotLimitingData.LimitingAvailable", 35, Enumerable.Range(0, 1)));
                components.Add(component);

                // Ids in this component run 0 through 34 without gaps.
                component = new NmComponent(PSU_OPTIM_COMPONENT);
                component.AddData(new NmComponentData("PsuOptimGlobalTransStatus", 0, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("SmbAlertAssertionStart", 1, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("SmbAlertAssertionMaxTime", 2, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("UvFaultMaxTime", 3, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PmdData.TriggerEvSent", 4, Enumerable.Range(0, 1)));
                // moveAndSum(8, 3) yields 24 values per entry; the largest is (2 << 4) | 7 = 39.
                component.AddData(new NmComponentData("PsuData[PsuIdx].StatusState[StatusIdx].CurrentStatus", 5, moveAndSum(psuIdx, statusIdx)));
                component.AddData(new NmComponentData("PsuData[PsuIdx].StatusState[StatusIdx].Read", 6, moveAndSum(psuIdx, statusIdx)));
                // The per-PSU entries from here to id 11 each take psuIdx = 8 indices, 0 through
                // 7.
                component.AddData(new NmComponentData("PsuData[PsuIdx].StatusWord", 7, Enumerable.Range(0, psuIdx)));
                component.AddData(new NmComponentData("PsuData[PsuIdx].OutputPower", 8, Enumerable.Range(0, psuIdx)));
                component.AddData(new NmComponentData("PsuData[PsuIdx].MsClientReg", 9, Enumerable.Range(0, psuIdx)));
                component.AddData(new NmComponentData("PsuData[PsuIdx].ClearStatus", 10, Enumerable.Range(0, psuIdx)));
                component.AddData(new NmComponentData("PsuData[PsuIdx].StatusWordOff", 11, Enumerable.Range(0, psuIdx)));
                component.AddData(new NmComponentData("StatusSensor.InUse", 12, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("Initialized", 13, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PsuConfigured", 14, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PsuErrorDetected", 15, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("ClstEventCtxReady", 16, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("FastMonitoringEnabled", 17, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("OtReported", 18, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("OcReported", 19, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("UvReported", 20, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PsuFailureMask", 21, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("NotPresentMask", 22, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("NewPsuOtErrorMask", 23, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("OverTempMask", 24, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("OverTempErrMask", 25, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("NumberOfCpus", 26, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("ThrottlingPhase", 27, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("ThrottlingLevel", 28, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("ThrottlingLevelStep", 29, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("RampDownStep", 30, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("CurrentCpuControlSignal", 31, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("CurrentMemControlSignal", 32, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("CurrentHpioControlSignal", 33, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("CurrentThrottlingLevel", 34, Enumerable.Range(0, 1)));
                components.Add(component);

                // Ids in this component run 0 through 8.
                component = new NmComponent(PTAM_COMPONENT);
                component.AddData(new NmComponentData("NmDomains[DomainId].PowerMeasurmentsState", 0, Enumerable.Range(0, domainId)));
                // moveAndSum(5, 3) yields 15 values, from 0 up to (2 << 4) | 4 = 36.
                component.AddData(new NmComponentData("NmDomains[DomainId].SelectedLimits.StatusMask [ActionTypeId]", 1, moveAndSum(domainId, actionTypeId)));
                component.AddData(new NmComponentData("NmDomains[DomainId].SelectedLimits.StatusMask [ActionTypeId", 2, moveAndSum(domainId, actionTypeId)));
                // moveAndSum(5, 7) yields 35 values, the most of any entry here; the top value is
                // (6 << 4) | 4 = 100, still inside a byte.
                component.AddData(new NmComponentData("NmDomains[DomainId].PoliciesCnt.Counter[TriggerTypeIdx]", 3, moveAndSum(domainId, triggerTypeIdx)));
                component.AddData(new NmComponentData("NmDomains[DomainId].Limit", 4, Enumerable.Range(0, domainId)));
                component.AddData(new NmComponentData("NmDomains[DomainId].IpmbCtx[PhaseIdx].InUse", 5, Enumerable.Range(0, phaseIdx)));
                component.AddData(new NmComponentData("PowerLimitingStartNotificationReceived", 6, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("OspmCounter", 7, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("OspmPolicyId", 8, Enumerable.Range(0, 1)));
                components.Add(component);

                // The largest component, with ids 0 through 47 without gaps.
                component = new NmComponent(PSC_COMPONENT);
                component.AddData(new NmComponentData("NumPStates", 0, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("NumTStates", 1, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("NumOfPkgs", 2, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("NumOfCores", 3, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("NumOfCoresEnabled", 4, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("NumOfThreads", 5, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PowerCpuMin", 6, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PowerCpuMax", 7, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PowerMemMin", 8, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PowerMemMax", 9, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PowerHpioMin", 10, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PowerHpioMax", 11, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("CpuPresentMap", 12, Enumerable.Range(0, 1)));
                // pstateIdx = 16 gives indices 0 through 15.
                component.AddData(new NmComponentData("PStateRatio[PStateIdx]", 13, Enumerable.Range(0, pstateIdx)));
                // Each of the two MSR entries takes two indices, 0 and 1.
                component.AddData(new NmComponentData("TurboPwrLimitMsr", 14, Enumerable.Range(0, 2)));
                component.AddData(new NmComponentData("PlatformInfoMsr", 15, Enumerable.Range(0, 2)));
                // The per-CPU entries from here to id 24 each take cpuIdx = 4 indices, 0 through
                // 3.
                component.AddData(new NmComponentData("PtStateMgr.CpuData[CpuIdx].CurrentPState", 16, Enumerable.Range(0, cpuIdx)));
                component.AddData(new NmComponentData("PtStateMgr.CpuData[CpuIdx].ExpectedPState", 17, Enumerable.Range(0, cpuIdx)));
                component.AddData(new NmComponentData("PtStateMgr.CpuData[CpuIdx].CurrentTState", 18, Enumerable.Range(0, cpuIdx)));
                component.AddData(new NmComponentData("PtStateMgr.CpuData[CpuIdx].ExpectedTState", 19, Enumerable.Range(0, cpuIdx)));
                component.AddData(new NmComponentData("PtStateMgr.CpuData[CpuIdx].CpuRatioSet", 20, Enumerable.Range(0, cpuIdx)));
                component.AddData(new NmComponentData("PtStateMgr.CpuData[CpuIdx].CpuRatioToSet", 21, Enumerable.Range(0, cpuIdx)));
                component.AddData(new NmComponentData("PtStateMgr.CpuData[CpuIdx].MaxCpuRatio", 22, Enumerable.Range(0, cpuIdx)));
                component.AddData(new NmComponentData("PtStateMgr.CpuData[CpuIdx].PtStateDecreaseCnt", 23, Enumerable.Range(0, cpuIdx)));
                component.AddData(new NmComponentData("PtStateMgr.CpuData[CpuIdx].PtStateIncreased", 24, Enumerable.Range(0, cpuIdx)));
                component.AddData(new NmComponentData("PtStateMgr.CpuSendCnt", 25, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PtStateMgr.CpuRespCnt", 26, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PscCtx.PtStateMgr.EstimationPhase", 27, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PtStateMgr.MaxPState", 28, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PtStateMgr.MaxTState", 29, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PtStateMgr.HostPState", 30, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PtStateMgr.HostTState", 31, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("PtStateMgr.Busy", 32, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("DcaMgr.NotSupportedCnt", 33, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("DcaMgr.ThreadsEnabled", 34, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("DcaMgr.ThreadsRequested", 35, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("DcaMgr.MaxEnabledThreads", 36, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("DcaMgr.Started", 37, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("OspmMgr.PowerLimit", 38, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("OspmMgr.AvgInterval", 39, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("OspmMgr.UpperTripPoint", 40, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("OspmMgr.LowerTripPoint", 41, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("OspmMgr.OperationsToExecuteMask", 42, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("OspmMgr.Active", 43, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("HpioLimCntrRequestsToSend", 44, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("HpioLimCntrResponsesReceived", 45, Enumerable.Range(0, 1)));
                component.AddData(new NmComponentData("HostCommErrorEventSend", 46, Enumerable.Range(0, 1)));
                // index = 9 gives indices 0 through 8.
                component.AddData(new NmComponentData("HostCommunication [Index].Active", 47, Enumerable.Range(0, index)));
                components.Add(component);

                // The list is not cached; every caller receives its own copy.
                return components;
            }
        }

        /// <summary>
        /// Underlying byte values follow declaration order, from SECURITY_LOCKED = 0 to
        /// INFRA_RED_UNLOCK = 7, so reordering or inserting members changes the value each name
        /// maps to.
        /// </summary>
        public enum DfxPolicy: byte
        {
            SECURITY_LOCKED,
            FUNCTIONALITY_LOCKED,
            SECURITY_UNLOCKED,
            DELAYED_AUTH_LOCKED,
            INTEL_UNLOCKED,
            OEM_UNLOCKED,
            REVOKED,
            INFRA_RED_UNLOCK
        }

        /// <summary>
        /// Values run from 0 (OK) to 12 (UNEXPECTED_RESERVED) in declaration order, and
        /// FormulaStatusesMessage keys on each of them.
        /// </summary>
        public enum FormulaStatus : byte
        {
            OK,
            NOT_CFG_OR_DISABLED,
            FAILED_TO_PROCESS_RVS_POLISH,
            NOT_SUPPORTED_RESULT_VALUE_FORMAT,
            NOT_SUPPORTED_TYPE_OF_TOKEN,
            INVALID_METRICS,
            NOT_SUPPORTED_OPERATION,
            UNEXPECTED_2ND_OPERAND,
            UNEXPECTED_1ST_OPERAND,
            UNEXPECTED_THRESHOLD,
            UNEXPECTED_PARAM,
            UNEXPECTED_OPERAND,
            UNEXPECTED_RESERVED
        }

        /// <summary>
        /// Rows follow the column header: label, path, offset, size, base and report flag. Each
        /// label appears once, and the same thirteen labels appear in the same order in
        /// AfterEomFpfFiles, so the two tables line up row by row. The list is built once at type
        /// initialization and shared, so rows added or removed by one caller are seen by all.
        /// </summary>
        public static List<FpfFile> BeforeEomFpfFiles = new List<FpfFile>()
        {
            //Name                 file                        off sz      base  report
            new FpfFile(FitcParamCpuDebug, NvarCpuDebug, 0, 1, 1, true),
            new FpfFile(FitcParamPttEn, NvarPttEn, 0, 1, 1, true),
            new FpfFile(FitcParamFdEn, NvarFdEn, 0, 1, 1, true),
            new FpfFile(FitcParamEnfPolicy0, NvarEnfPolicy, 0, 1, 1, true),
            new FpfFile(FitcParamEnfPolicy1, NvarEnfPolicy, 1, 1, 1, true),
            new FpfFile(FitcParamBootPolRes, NvarBootPolRes, 0, 4, 1, false),
            new FpfFile(FitcParamBootPolType, NvarBootPolType, 0, 2, 1, false),
            new FpfFile(FitcParamKeyManId, NvarKeyManId, 2, 4, 1, false),
            new FpfFile(FitcParamOemKeyHash, NvarOemKeyHash, 0, 256, 32, false),
            new FpfFile(FitcParamFdKeyHash, NvarFdKeyHash, 0, 128, 16, false),
            new FpfFile(FitcParamIeVerified, NvarIeVerified, 0, 1, 1, true),
            new FpfFile(FitcParamIeBootHash, NvarIeBootHash, 0, 256, 32, false),
            new FpfFile(FitcParamIeOemHash, NvarIeOemHash, 0, 256, 32, false)
        };

        /// <summary>
        /// Same labels and order as BeforeEomFpfFiles but with different paths and some different
        /// offsets. The Enf1 row reads offset 0 of its own file instead of offset 1 of a shared
        /// one, the three policy rows share FpfSbPolicies at offsets 0, 4 and 6, and the IeVerified
        /// row reads offset 2.
        /// </summary>
        public static List<FpfFile> AfterEomFpfFiles = new List<FpfFile>()
        {
            //Name                 file                        off sz      base  report
            new FpfFile(FitcParamCpuDebug, FpfSbValid, 0, 1, 1, true),
            new FpfFile(FitcParamPttEn, FpfPttEn, 0, 1, 1, true),
            new FpfFile(FitcParamFdEn, FpfFdEn, 0, 1, 1, true),
            new FpfFile(FitcParamEnfPolicy0, FpfEnf0, 0, 1, 1, true),
            new FpfFile(FitcParamEnfPolicy1, FpfEnf1, 0, 1, 1, true),
            new FpfFile(FitcParamBootPolRes, FpfSbPolicies, 0, 4, 1, false),
            new FpfFile(FitcParamBootPolType, FpfSbPolicies, 4, 2, 1, false),
            new FpfFile(FitcParamKeyManId, FpfSbPolicies, 6, 4, 1, false),
            new FpfFile(FitcParamOemKeyHash, FpfOemCred, 0, 256, 32, false),
            new FpfFile(FitcParamFdKeyHash, FpfFdKeyHash, 0, 128, 16, false),
            new FpfFile(FitcParamIeVerified, FpfIeVerified, 2, 1, 1, true),
            new FpfFile(FitcParamIeBootHash, FpfIeBootHash, 0, 256, 32, false),
            new FpfFile(FitcParamIeOemHash, FpfIeOemHash, 0, 256, 32, false),
        };

        /// <summary>
        /// Eighteen rows, the first eleven identical to FpfFiles_CDF. The three policy rows use
        /// base 2 where AfterEomFpfFiles uses 1. The FitcParamSbPol row reads FpfSbPolicies_SPS50
        /// from offset 0 with size 16, spanning the range those three rows read in parts. The four
        /// SVN rows have size 1 but report false, so the report flag is set per row and does not
        /// follow from size.
        /// </summary>
        public static List<FpfFile> FpfFiles_CNP = new List<FpfFile>()
        {
            //Name                 file                        off sz      base  report
            new FpfFile(FitcParamCpuDebug, FpfSbValid_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamPttEn, FpfPttEn_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamFdEn, FpfFdEn_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamEnfPolicy0, FpfEnf0_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamEnfPolicy1, FpfEnf1_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamBootPolRes, FpfSbPolicies_SPS50, 0, 4, 2, false),
            new FpfFile(FitcParamBootPolType, FpfSbPolicies_SPS50, 4, 2, 2, false),
            new FpfFile(FitcParamKeyManId, FpfSbPolicies_SPS50, 6, 4, 2, false),
            new FpfFile(FitcParamOemKeyHash, FpfOemCred_SPS50, 0, 256, 32, false),
            new FpfFile(FitcParamKMPresent, FpfKMPresent_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamTxtEnabled, FpfTxtEn_SPS50, 0, 1, 1, true),            
            new FpfFile(FitcParamSbPol, FpfSbPolicies_SPS50, 0, 16, 2, false),
            new FpfFile(FitcParamOemDefId, FpfOemId_SPS50, 0, 16, 2, false),
            new FpfFile(FitcParamOemPlatId, FpfOemPlatId_SPS50, 0, 16, 2, false),
            new FpfFile(FitcParamSbRevAcm, FpfSbAcmSvn_SPS50, 0, 1, 1, false),
            new FpfFile(FitcParamSbKmSvn, FpfSbKmSvn_SPS50, 0, 1, 1, false),
            new FpfFile(FitcParamBsmmSvn, FpfSbBsmmSvn_SPS50, 0, 1, 1, false),
            new FpfFile(FitcParamAntiRbSvn, FpfAntiRbSvn_SPS50, 0, 1, 1, false)
        };

        /// <summary>
        /// Twenty-one rows: the eleven shared with FpfFiles_CNP, then verified-boot, co-signing and
        /// revocation rows, then three key hash rows. Those last three use size 512 with base 64,
        /// against 256 and 32 for the OEM key hash row.
        /// </summary>
        public static List<FpfFile> FpfFiles_CDF = new List<FpfFile>()
        {
            //Name                 file                        off sz      base  report
            new FpfFile(FitcParamCpuDebug, FpfSbValid_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamPttEn, FpfPttEn_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamFdEn, FpfFdEn_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamEnfPolicy0, FpfEnf0_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamEnfPolicy1, FpfEnf1_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamBootPolRes, FpfSbPolicies_SPS50, 0, 4, 2, false),
            new FpfFile(FitcParamBootPolType, FpfSbPolicies_SPS50, 4, 2, 2, false),
            new FpfFile(FitcParamKeyManId, FpfSbPolicies_SPS50, 6, 4, 2, false),
            new FpfFile(FitcParamOemKeyHash, FpfOemCred_SPS50, 0, 256, 32, false),
            new FpfFile(FitcParamKMPresent, FpfKMPresent_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamTxtEnabled, FpfTxtEn_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamIeVerified, FpfIeVerified_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamPchCosigEn, FpfPchCosingEn_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamCpuCosigEn, FpfCpuCosingEn_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamOemRevHashEn, FpfOemRevHshEn_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamOemKH_0_R, FpfOemKH_0_Rev_SPS50, 0, 1, 1, false),
            new FpfFile(FitcParamOemKH_1_R, FpfOemKH_1_Rev_SPS50, 0, 1, 1, false),
            new FpfFile(FitcParamOemKH_2_R, FpfOemKH_2_Rev_SPS50, 0, 1, 1, false),
            new FpfFile(FitcParamOemKHash_0, FpfOemKeyHsh_0_SPS50, 0, 512, 64, false),
            new FpfFile(FitcParamOemKHash_1, FpfOemKeyHsh_1_SPS50, 0, 512, 64, false),
            new FpfFile(FitcParamOemKHash_2, FpfOemKeyHsh_2_SPS50, 0, 512, 64, false),
        };

        /// <summary>
        /// Nine rows, equal to the first nine of FpfFiles_CNP except that the FdEn row reads
        /// FpfFdEn_SPS50_LBG.
        /// </summary>
        public static List<FpfFile> FpfFiles_LBG = new List<FpfFile>()
        {
            //Name                 file                        off sz      base  report
            new FpfFile(FitcParamCpuDebug, FpfSbValid_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamPttEn, FpfPttEn_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamFdEn, FpfFdEn_SPS50_LBG, 0, 1, 1, true),
            new FpfFile(FitcParamEnfPolicy0, FpfEnf0_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamEnfPolicy1, FpfEnf1_SPS50, 0, 1, 1, true),
            new FpfFile(FitcParamBootPolRes, FpfSbPolicies_SPS50, 0, 4, 2, false),
            new FpfFile(FitcParamBootPolType, FpfSbPolicies_SPS50, 4, 2, 2, false),
            new FpfFile(FitcParamKeyManId, FpfSbPolicies_SPS50, 6, 4, 2, false),
            new FpfFile(FitcParamOemKeyHash, FpfOemCred_SPS50, 0, 256, 32, false)
        };

        /// <summary>
        /// Holds one message for each of the thirteen FormulaStatus members. Indexing with a byte
        /// cast to FormulaStatus outside 0 through 12 throws KeyNotFoundException, so use
        /// TryGetValue for values not known to be members.
        /// </summary>
        public static Dictionary<FormulaStatus, string> FormulaStatusesMessage = new Dictionary<FormulaStatus, string>()
        {
            { FormulaStatus.OK, "Formula OK" },
            { FormulaStatus.NOT_CFG_OR_DISABLED, "Not Configured or Disabled" },
            { FormulaStatus.FAILED_TO_PROCESS_RVS_POLISH, "Failed to process Reverse Polish Notation" },
            { FormulaStatus.NOT_SUPPORTED_RESULT_VALUE_FORMAT, "Detected not supported Result Value Format" },
            { FormulaStatus.NOT_SUPPORTED_TYPE_OF_TOKEN, "Detected not supported Type of Token" },
            { FormulaStatus.INVALID_METRICS, "Detected invalid metrics (not existing sensor: not supported device or reading type)" },
            { FormulaStatus.NOT_SUPPORTED_OPERATION, "Detected not supported Operation" },
            { FormulaStatus.UNEXPECTED_2ND_OPERAND, "Detected unexpected 2nd operand for shift operation (only constants are supported) " },
            { FormulaStatus.UNEXPECTED_1ST_OPERAND, "Detected unexpected 1st operand for ED operation (metrics, DELTA and RATE are supported, sub-formulas are not supported)" },
            { FormulaStatus.UNEXPECTED_THRESHOLD, "Detected unexpected threshold value (Threshold must be a constant > 0)" },
            { FormulaStatus.UNEXPECTED_PARAM, "Detected unexpected parameter for DELTA or RATE (only metrics are supported)" },
            { FormulaStatus.UNEXPECTED_OPERAND, "Detected unexpected Operand Property" },
            { FormulaStatus.UNEXPECTED_RESERVED, "Detected unexpected Reserved field value (non-zero)" }
        };

        /// <summary>
        /// One string per DfxPolicy member, eight in all. Only SECURITY_LOCKED's text carries the
        /// suffix OK, while each of the rest is the bare member name. A value outside 0 through 7
        /// throws on indexing, as with FormulaStatusesMessage.
        /// </summary>
        public static Dictionary<DfxPolicy, string> DfxPolicyStatus = new Dictionary<DfxPolicy, string>()
        {
            { DfxPolicy.SECURITY_LOCKED, "SECURITY_LOCKED OK" },
            { DfxPolicy.FUNCTIONALITY_LOCKED, "FUNCTIONALITY_LOCKED" },
            { DfxPolicy.SECURITY_UNLOCKED, "SECURITY_UNLOCKED" },
            { DfxPolicy.DELAYED_AUTH_LOCKED, "DELAYED_AUTH_LOCKED" },
            { DfxPolicy.INTEL_UNLOCKED, "INTEL_UNLOCKED" },
            { DfxPolicy.OEM_UNLOCKED, "OEM_UNLOCKED" },
            { DfxPolicy.REVOKED, "REVOKED" },
            { DfxPolicy.INFRA_RED_UNLOCK, "INFRA_RED_UNLOCK" }
        };

    }
}
