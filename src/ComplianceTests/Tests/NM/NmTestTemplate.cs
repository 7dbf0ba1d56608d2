/*
 * Provides the shared IPMI helpers that Node Manager compliance tests build on. Each helper fills
 * in one request, sends it over the inherited channel, casts the reply to the expected response
 * type and turns a missing reply or a nonzero completion code into a ComplianceTestException.
 * Derived tests chain these calls: they restart the ME, pick a free policy ID, create a policy and
 * remove it afterwards. GetFreePolicies probes policy IDs with retries on channel errors. Only
 * GetMaxAllowedPTState uses the MeDiag channel instead of Channel.
 */
using System.Threading;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    using Common;
    using Common.Communication;
    using Common.Communication.Diagnostic;
    using Common.Communication.IPMI;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Abstract base for NM tests: it adds no state of its own, only helpers and delay constants,
    /// and relies on Channel, MeDiag and Intel_ManufacturerID inherited from ComplianceTest, so a
    /// derived test only implements Run and calls these helpers in the order its scenario needs.
    /// </summary>
    public abstract class NmTestTemplate : ComplianceTest
    {
        /// <summary>
        /// Milliseconds to wait between resetting and reading statistics (passed to Thread.Sleep,
        /// so 2000 is two seconds).
        /// </summary>
        protected const int READ_STATS_DELAY = 2000;
        /// <summary>
        /// Milliseconds derived tests sleep after ForceMeRecovery before sending further commands;
        /// 20000 is twenty seconds.
        /// </summary>
        protected const int RESET_ME_DELAY = 20000;

        /// <summary>
        /// Queries capabilities for one domain with the NodeManagement policy type; callers read
        /// fields such as MaxCorrectionTime from the returned response to pick policy values.
        /// </summary>
        protected GetNodeManagerCapabilitiesResponse GetCapabilities(NodeManagerDomain domain)
        {
            GetNodeManagerCapabilitiesRequest getCapabilitiesRequest = new GetNodeManagerCapabilitiesRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                DomainID = (byte)domain,
                PolicyType = PolicyType.NodeManagement,
            };

            // The "as" cast gives null both when nothing came back and when a reply of another
            // response type came back, so both cases reach the same "Cannot get response" error.
            GetNodeManagerCapabilitiesResponse capResponse = Channel.SendRequest(getCapabilitiesRequest) as GetNodeManagerCapabilitiesResponse;
            if (capResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    getCapabilitiesRequest.Name));
            }
            // Any nonzero code fails the call and is shown as two hex digits, so a code of 193
            // appears as 0xC1.
            if (capResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Get Node Manager Capabilities completion code 0x{0:X2}",
                    capResponse.CompCode));
            }
            return capResponse;
        }

        /// <summary>
        /// Resets the domain statistics, waits READ_STATS_DELAY, then reads them with the default
        /// mode 1, so the returned values are gathered after the reset rather than carried over
        /// from earlier activity.
        /// </summary>
        protected PowerStats ReadNodeManagerPowerStatsForDomain(NodeManagerDomain domain)
        {
            ResetNodeManagerStatsForDomain(domain);
            Thread.Sleep(READ_STATS_DELAY);
            PowerStats response = GetNodeManagerPowerStatsForDomain(domain);

            return response;
        }

        /// <summary>
        /// Reads statistics for a domain with policy ID 0 and the given mode (1 unless the caller
        /// passes another), and copies the five fields into a PowerStats value so callers don't
        /// depend on the raw response type.
        /// </summary>
        protected PowerStats GetNodeManagerPowerStatsForDomain(NodeManagerDomain domain, byte mode = 1)
        {
            GetNodeManagerStatisticsRequest getStatsRequest = new GetNodeManagerStatisticsRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                Mode = mode,
                DomainID = (byte)domain,
                PolicyID = 0,
            };
            GetNodeManagerStatisticsResponse statsResponse = Channel.SendRequest(getStatsRequest) as GetNodeManagerStatisticsResponse;
            if (statsResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    getStatsRequest.Name));
            }
            if (statsResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Get Node Manager Statistic completion code 0x{0:X2}",
                    statsResponse.CompCode));
            }
            return new PowerStats
            {
                CurrentValue = statsResponse.CurrentValue,
                MaxValue = statsResponse.MaximumValue,
                MinValue = statsResponse.MinimumValue,
                AverageValue = statsResponse.AverageValue,
                TimeStamp = statsResponse.Timestamp                
            };
        }

        /// <summary>
        /// Sends a statistics reset with mode 0 and policy ID 0 for the given domain; it returns
        /// nothing and throws on a missing reply or a nonzero completion code.
        /// </summary>
        protected void ResetNodeManagerStatsForDomain(NodeManagerDomain domain)
        {
            ResetNodeManagerStatisticRequest resetStatsRequest = new ResetNodeManagerStatisticRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                Mode = 0,
                DomainID = (byte)domain,
                PolicyID = 0
            };
            ResetNodeManagerStatisticResponse resetStatsResponse = Channel.SendRequest(resetStatsRequest) as ResetNodeManagerStatisticResponse;
            if (resetStatsResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    resetStatsRequest.Name));
            }
            if (resetStatsResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Reset Node Manager Statistic completion code 0x{0:X2}",
                    resetStatsResponse.CompCode));
            }
        }

        /// <summary>
        /// Sends the chosen recovery option as a byte; the error message uses the response's own
        /// Name. Callers wait afterwards, as the Platform test does with RESET_ME_DELAY.
        /// </summary>
        protected void ForceMeRecovery(ForceMeOption command)
        {
            ForceMERecoveryRequest restartAndRestoreRequest = new ForceMERecoveryRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                Command = (byte)command
            };
            ForceMERecoveryResponse restartAndRestoreResponse = Channel.SendRequest(restartAndRestoreRequest) as ForceMERecoveryResponse;
            if (restartAndRestoreResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    restartAndRestoreRequest.Name));
            }
            if (restartAndRestoreResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("{0} completion code 0x{1:X2}",
                    restartAndRestoreResponse.Name, restartAndRestoreResponse.CompCode));
            }
        }

        /// <summary>
        /// Returns the policy reply without looking at its completion code, so callers can inspect
        /// a failing status themselves; only a missing reply throws.
        /// </summary>
        protected GetNodeManagerPolicyResponse SendGetNodeManagerPolicy(DomainPolicyPair dp)
        {
            GetNodeManagerPolicyRequest getPolicyRequest = new GetNodeManagerPolicyRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                DomainID = dp.DomainID,
                PolicyID = dp.PolicyID,
            };

            GetNodeManagerPolicyResponse getPolicyResponse = Channel.SendRequest(getPolicyRequest) as GetNodeManagerPolicyResponse;
            if (getPolicyResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    getPolicyRequest.Name));
            }

            return getPolicyResponse;
        }

        /// <summary>
        /// Wraps SendGetNodeManagerPolicy and throws when the response Status is not IPMI_CC_OK; on
        /// success the same response object is returned.
        /// </summary>
        protected GetNodeManagerPolicyResponse GetNodeManagerPolicy(DomainPolicyPair dp)
        {
            GetNodeManagerPolicyResponse getPolicyResponse = SendGetNodeManagerPolicy(dp);
            if (getPolicyResponse.Status != IPMIResponseStatus.IPMI_CC_OK)
            {
                throw new ComplianceTestException(string.Format("Get Node Manager Policy completion code 0x{0:X2}",
                    getPolicyResponse.CompCode));
            }

            return getPolicyResponse;
        }

        /// <summary>
        /// Sends enable/disable value 1 or 0 with a DomainPolicyPair built from (0, 0).
        /// </summary>
        protected void SetControlEnabled(bool enabled)
        {
            EnableDisablePolicyControl(new DomainPolicyPair(0, 0), (byte)(enabled ? 1 : 0));
        }

        /// <summary>
        /// Sends value 3 to enable and 2 to disable, with the domain byte passed as the second
        /// DomainPolicyPair argument and 0 as the first.
        /// </summary>
        protected void SetDomainControlEnabled(NodeManagerDomain domain, bool enabled)
        {
            DomainPolicyPair dp = new DomainPolicyPair(0, (byte)domain);            
            EnableDisablePolicyControl(dp, (byte)(enabled ? 3 : 2));
        }

        /// <summary>
        /// Creates or updates an enabled policy with fixed settings: no trigger, configuration
        /// action 1, aggressive correction disabled, non-volatile storage, no exception actions,
        /// trigger limit 0 and reporting period 2; only the target limit and correction time come
        /// from the caller.
        /// </summary>
        protected void SetPolicy(DomainPolicyPair dp, ushort policyTargetLimit, uint correctionTimeLimit)
        {
            SetNodeManagerPolicyRequest setPolicyRequest = new SetNodeManagerPolicyRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                DomainID = dp.DomainID,
                PolicyEnabled = true,
                PolicyID = dp.PolicyID,
                PolicyTriggerType = PolicyTriggerType.NoPolicyTrigger,
                PolicyConfigurationAction = 1,
                AggressiveCPUPowerCorrection = PolicyAggressiveCPUPowerCorrectionMode.Disabled,
                PolicyStorageOption = PolicyStorageOption.NonVolatile,
                PolicyExceptionActions = 0,
                PolicyTargetLimit = policyTargetLimit,
                CorrectionTimeLimit = correctionTimeLimit,
                PolicyTriggerLimit = 0,
                StatisticsReportingPeriod = 2,
                
            };

            SetNodeManagerPolicyResponse setPolicyResponse = Channel.SendRequest(setPolicyRequest) as SetNodeManagerPolicyResponse;
            if (setPolicyResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    setPolicyRequest.Name));
            }
            if (setPolicyResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Set Node Manager Policy completion code 0x{0:X2}",
                    setPolicyResponse.CompCode));
            }
        }

        /// <summary>
        /// Full form of SetPolicy: the caller supplies the combined policy type and trigger byte,
        /// exception actions, limits and reporting period, while correction mode, storage option
        /// and configuration action default to disabled, non-volatile and 1. The domain is taken
        /// from dp.Domain instead of dp.DomainID.
        /// </summary>
        protected void SetPolicy(DomainPolicyPair dp, bool policyEnabled, byte policyTypeAndTriggerType,
            byte policyExceptionActions, ushort policyTargetLimit, uint correctionTimeLimit, ushort policyTriggerLimit,
            ushort statisticsReportingPeriod,
            PolicyAggressiveCPUPowerCorrectionMode powerCorrectionMode = PolicyAggressiveCPUPowerCorrectionMode.Disabled,
            PolicyStorageOption policyStorageOption = PolicyStorageOption.NonVolatile,
            byte policyConfigurationAction = 1)
        {
            SetNodeManagerPolicyRequest setPolicyRequest = new SetNodeManagerPolicyRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                Domain = dp.Domain,
                PolicyEnabled = policyEnabled,
                PolicyID = dp.PolicyID,               
                PolicyTypeAndTriggerType = policyTypeAndTriggerType,
                PolicyExceptionActions = policyExceptionActions,
                PolicyTargetLimit = policyTargetLimit,
                CorrectionTimeLimit = correctionTimeLimit,
                PolicyTriggerLimit = policyTriggerLimit,
                StatisticsReportingPeriod = statisticsReportingPeriod,
                AggressiveCPUPowerCorrection = powerCorrectionMode,
                PolicyStorageOption = policyStorageOption,
                PolicyConfigurationAction = policyConfigurationAction

            };

            SetNodeManagerPolicyResponse setPolicyResponse = Channel.SendRequest(setPolicyRequest) as SetNodeManagerPolicyResponse;
            if (setPolicyResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    setPolicyRequest.Name));
            }
            if (setPolicyResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Set Node Manager Policy completion code 0x{0:X2}",
                    setPolicyResponse.CompCode));
            }
        }

        /// <summary>
        /// Removes a policy by sending Set Node Manager Policy with configuration action 0 and the
        /// policy disabled; the other policy fields are left at the request's defaults.
        /// </summary>
        protected void RemovePolicy(DomainPolicyPair dp)
        {
            SetNodeManagerPolicyRequest removePolicyRequest = new SetNodeManagerPolicyRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                DomainID = dp.DomainID,
                PolicyEnabled = false,
                PolicyID = dp.PolicyID,
                PolicyTriggerType = PolicyTriggerType.NoPolicyTrigger,
                PolicyConfigurationAction = 0,
            };

            SetNodeManagerPolicyResponse removePolicyResponse = Channel.SendRequest(removePolicyRequest) as SetNodeManagerPolicyResponse;
            if (removePolicyResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    removePolicyRequest.Name));
            }
            if (removePolicyResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Set Node Manager Policy (removing policy) completion code 0x{0:X2}",
                    removePolicyResponse.CompCode));
            }
        }

        /// <summary>
        /// Sends the enable/disable byte unchanged together with the pair's domain and policy IDs;
        /// the two Set...ControlEnabled helpers pick the byte values.
        /// </summary>
        protected void EnableDisablePolicyControl(DomainPolicyPair dp, byte policyEnableDisable)
        {
            EnableDisableNodeManagerPolicyControlRequest enableDisablePolicyControlRequest = new EnableDisableNodeManagerPolicyControlRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                PolicyEnabledDisabled = policyEnableDisable,
                DomainID = dp.DomainID,
                PolicyID = dp.PolicyID,
            };

            EnableDisableNodeManagerPolicyControlResponse enableDisablePolicyControlResponse =
                Channel.SendRequest(enableDisablePolicyControlRequest) as EnableDisableNodeManagerPolicyControlResponse;
            if (enableDisablePolicyControlResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    enableDisablePolicyControlRequest.Name));
            }
            if (enableDisablePolicyControlResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Enable/Disable Node Manager Policy Control completion code 0x{0:X2}",
                    enableDisablePolicyControlResponse.CompCode));
            }
        }

        /// <summary>
        /// Collects up to count policy IDs, lowest first, that no domain reports as existing. IDs
        /// run from 1 to 255, so 0 is never returned, and the list is shorter than count, possibly
        /// empty, when too few IDs are free.
        /// </summary>
        private IList<byte> GetFreePolicies(int count)
        {
            List<byte> policies = new List<byte>();
            // The loop uses an int counter because a byte counter could never exceed byte.MaxValue
            // and the loop would not end.
            for (int i = 1; i <= byte.MaxValue; ++i)
            {
                byte policy = (byte)i;
                bool free = true;
                // An ID is free only if every domain answers it with code 0x80 or 0x81; if
                // Utils.AllNodeManagerDomains were empty, every ID would count as free.
                foreach (NodeManagerDomain domain in Utils.AllNodeManagerDomains)
                {
                    byte domainID = (byte)domain;
                    GetNodeManagerPolicyRequest req = new GetNodeManagerPolicyRequest()
                    {
                        IntelManufacturerID = Intel_ManufacturerID,
                        DomainID = domainID,
                        PolicyID = policy
                    };

                    // Each domain query gets up to three attempts on CommChannelException. The
                    // delay goes 0, then 1 ms, then 10 ms: attempt 1 sends at once, attempt 2
                    // sleeps 1 ms, attempt 3 sleeps 10 ms, and a third failure is rethrown as
                    // ComplianceTestException.
                    int maxRetries = 3;
                    int delay = 0;
                    for (int j = 0; j < maxRetries; j++)
                    {
                        try
                        {
                            if (delay > 0)
                            {
                                Thread.Sleep(delay);
                            }
                            GetNodeManagerPolicyResponse resp = Channel.SendRequest(req) as GetNodeManagerPolicyResponse;
                            if (resp == null)
                            {
                                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                                        req.Name));
                            }
                            // Any other code, including 0, marks the ID as used; the loop then
                            // breaks out of the retry loop because the answer is final.
                            if (resp.CompCode != 0x80 && resp.CompCode != 0x81)
                            {
                                free = false;
                            }
                            delay = 0;
                            break;
                        }
                        catch (CommChannelException ex)
                        {
                            // On the last attempt the channel error is wrapped rather than
                            // retried, keeping the original exception as the inner exception.
                            if (j == maxRetries - 1)
                            {
                                throw new ComplianceTestException(ex.Message, ex);
                            }
                            if (delay == 0)
                            {
                                delay = 1;
                            }
                            else
                            {
                                delay *= 10;
                            }
                        }
                    }
                    // After one domain reports the ID in use, the remaining domains are skipped,
                    // which saves round trips for that ID.
                    if (!free)
                    {
                        break;
                    }
                }
                if (free)
                {
                    policies.Add(policy);
                    // Stopping as soon as count IDs are found avoids probing the rest of the 255
                    // IDs across all domains.
                    if (policies.Count >= count)
                    {
                        break;
                    }
                }
            }
            return policies;
        }

        /// <summary>
        /// Returns the lowest free policy ID, and turns an empty result into a test failure so
        /// callers never receive an ID that was not checked.
        /// </summary>
        public byte GetFreePolicyID()
        {
            IList<byte> policies = GetFreePolicies(1);
            if (policies.Count == 0)
            {
                throw new ComplianceTestException("There are no free policies");
            }
            return policies.First();
        }

        /// <summary>
        /// Returns the PMBus PSU addresses from the reply for the given domain enum.
        /// </summary>
        protected IEnumerable<byte> GetPSUConfiguration(NodeManagerDomain domainID)
        {
            GetPSUConfigurationRequest getPSUConfigRequest = new GetPSUConfigurationRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                Domain = domainID
            };

            GetPSUConfigurationResponse getPSUConfigResponse = Channel.SendRequest(getPSUConfigRequest) as GetPSUConfigurationResponse;
            if (getPSUConfigResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    getPSUConfigRequest.Name));
            }
            if (getPSUConfigResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Get PSU Configuration completion code 0x{0:X2}",
                    getPSUConfigResponse.CompCode));
            }
            return getPSUConfigResponse.PMBUSPSUAddresses;
        }

        /// <summary>
        /// When addresses is null the request is sent with its PMBUSPSUAddresses left at whatever
        /// the request type sets by default.
        /// </summary>
        protected void SetPSUConfiguration(NodeManagerDomain domainID, IEnumerable<byte> addresses = null)
        {
            SetPSUConfigurationRequest setPSUConfigRequest = new SetPSUConfigurationRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                Domain = domainID
            };

            if (addresses != null)
            {
                setPSUConfigRequest.PMBUSPSUAddresses = addresses;
            }

            SetPSUConfigurationResponse setPSUConfigResponse = Channel.SendRequest(setPSUConfigRequest) as SetPSUConfigurationResponse;
            if (setPSUConfigResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    setPSUConfigRequest.Name));
            }
            if (setPSUConfigResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Set PSU Configuration completion code 0x{0:X2}",
                    setPSUConfigResponse.CompCode));
            }
        }

        /// <summary>
        /// Sends the minimum and maximum power draw for a domain exactly as given; this method does
        /// not compare them or check their ranges.
        /// </summary>
        protected void SetNodeManagerPowerDrawRange(NodeManagerDomain domainID, ushort minPowerDraw, ushort maxPowerDraw)
        {
            SetNodeManagerPowerDrawRangeRequest setNMPowerDrawRangeRequest = new SetNodeManagerPowerDrawRangeRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                DomainID = (byte)domainID,
                MinimumPowerDraw = minPowerDraw,
                MaximumPowerdraw = maxPowerDraw
            };

            SetNodeManagerPowerDrawRangeResponse setNMPowerDrawRangeResponse = Channel.SendRequest(setNMPowerDrawRangeRequest) as SetNodeManagerPowerDrawRangeResponse;
            if (setNMPowerDrawRangeResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    setNMPowerDrawRangeRequest.Name));
            }
            if (setNMPowerDrawRangeResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Set Node Manager Power Draw Range completion code 0x{0:X2}",
                    setNMPowerDrawRangeResponse.CompCode));
            }
        }

        /// <summary>
        /// Unlike the NM helpers, this request carries no manufacturer ID;
        /// GroupExtensionIdentification is set to 0xDC instead, and the caller's values are sent
        /// unchanged.
        /// </summary>
        protected void SetDCMIPowerLimit(byte exceptionActions, ushort powerLimitRequest, uint correctionTimeLimit, ushort samplingPeriod)
        {
            SetDCMIPowerLimitRequest setDCMIPowerLimitRequest = new SetDCMIPowerLimitRequest()
            {
                GroupExtensionIdentification = 0xDC,
                ExceptionActions = exceptionActions,
                PowerLimitRequest = powerLimitRequest,
                CorrectionTimeLimit = correctionTimeLimit,
                ManagmentApplicationStatisticsSamplingPeriod = samplingPeriod
            };

            SetDCMIPowerLimitResponse setDCMIPowerLimitResponse = Channel.SendRequest(setDCMIPowerLimitRequest) as SetDCMIPowerLimitResponse;
            if (setDCMIPowerLimitResponse== null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    setDCMIPowerLimitRequest.Name));
            }
            if (setDCMIPowerLimitResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Set DCMI Power Limit completion code 0x{0:X2}",
                    setDCMIPowerLimitResponse.CompCode));
            }
        }

        /// <summary>
        /// A plain sensor request with only the sensor number set and no manufacturer ID; the whole
        /// response is returned for callers to decode.
        /// </summary>
        protected GetSensorReadingsResponse GetSensorReading(uint sensorNumber)
        {
            GetSensorReadingRequest getSensorReadingRequest = new GetSensorReadingRequest()
            {
                SensorNumber = sensorNumber
            };

            GetSensorReadingsResponse getSensorReadingResponse = Channel.SendRequest(getSensorReadingRequest) as GetSensorReadingsResponse;
            if (getSensorReadingResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    getSensorReadingRequest.Name));
            }
            if (getSensorReadingResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Get Sensor Reading completion code 0x{0:X2}",
                    getSensorReadingResponse.CompCode));
            }
            return getSensorReadingResponse;
        }

        /// <summary>
        /// Passes the count and the threshold array as separate fields; this method does not check
        /// that nrOfThresholds matches thresholdArray.Length.
        /// </summary>
        protected void SetNMPolicyAlertThresholds(byte domainID, byte policyID, byte nrOfThresholds, byte[] thresholdArray)
        {
            SetNMPolicyAlertThresholdsRequest setNMPolicyAlertThresholdsRequest = new SetNMPolicyAlertThresholdsRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                DomainID = domainID,
                PolicyID = policyID,
                NrOfThresholds = nrOfThresholds,
                ThresholdArray = thresholdArray,                
            };

            SetNMPolicyAlertThresholdsResponse setNMPolicyAlertThresholdsResponse = Channel.SendRequest(
                setNMPolicyAlertThresholdsRequest) as SetNMPolicyAlertThresholdsResponse;
            if (setNMPolicyAlertThresholdsResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    setNMPolicyAlertThresholdsRequest.Name));
            }
            if (setNMPolicyAlertThresholdsResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Set NM Policy Alert Thresholds completion code 0x{0:X2}",
                    setNMPolicyAlertThresholdsResponse.CompCode));
            }
        }

        /// <summary>
        /// Copies the reported count and array into an AlertTresholds value.
        /// </summary>
        protected AlertTresholds GetNMPolicyAlertThresholds(byte domainID, byte policyID)
        {
            GetNMPolicyAlertThresholdsRequest getNMPolicyAlertThresholdsRequest = new GetNMPolicyAlertThresholdsRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                DomainID = domainID,
                PolicyID = policyID
            };

            GetNMPolicyAlertThresholdsResponse getNMPolicyAlertThresholdsResponse = Channel.SendRequest(
                getNMPolicyAlertThresholdsRequest) as GetNMPolicyAlertThresholdsResponse;
            if (getNMPolicyAlertThresholdsResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    getNMPolicyAlertThresholdsRequest.Name));
            }
            if (getNMPolicyAlertThresholdsResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Get NM Policy Alert Thresholds completion code 0x{0:X2}",
                    getNMPolicyAlertThresholdsResponse.CompCode));
            }
            return new AlertTresholds()
            {
                NrOfThresholds = getNMPolicyAlertThresholdsResponse.NrOfThresholds,
                ThresholdArray = getNMPolicyAlertThresholdsResponse.ThresholdArray
            };
        }

        /// <summary>
        /// Only dp.DomainID goes into the request; the pair's policy ID is not used.
        /// </summary>
        protected GetLimitingPolicyIDResponse GetLimitingPolicyID(DomainPolicyPair dp)
        {
            GetLimitingPolicyIDRequest getLimitingPolicyIDRequest = new GetLimitingPolicyIDRequest()
            {
                IntelManufacturerID = Intel_ManufacturerID,
                DomainID = dp.DomainID,
            };

            GetLimitingPolicyIDResponse getLimitingPolicyIDResponse =
                Channel.SendRequest(getLimitingPolicyIDRequest) as GetLimitingPolicyIDResponse;
            if (getLimitingPolicyIDResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    getLimitingPolicyIDRequest.Name));
            }
            if (getLimitingPolicyIDResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Get Limiting Policy ID completion code 0x{0:X2}",
                    getLimitingPolicyIDResponse.CompCode));
            }
            return getLimitingPolicyIDResponse;
        }

        /// <summary>
        /// Goes through MeDiag.Channel instead of Channel, and sets no manufacturer ID, only the
        /// domain and the control knob as a byte.
        /// </summary>
        protected NMGetMaxCPUPTStateResponse GetMaxAllowedPTState(DomainPolicyPair dp, NMGetMaxCPUPTStateEnumControlKnob controlKnob)
        {
            NMGetMaxCPUPTStateRequest getMaxCPUPTState = new NMGetMaxCPUPTStateRequest()
            {
                DomainID = dp.DomainID,
                ControlKnob = (byte)controlKnob,                
            };

            NMGetMaxCPUPTStateResponse getMaxCPUPTStateResponse = MeDiag.Channel.SendRequest(getMaxCPUPTState) 
                as NMGetMaxCPUPTStateResponse;
            if (getMaxCPUPTStateResponse == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command",
                    getMaxCPUPTState.Name));
            }
            if (getMaxCPUPTStateResponse.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Get Max Allowed CPU p-state/T-state completion code 0x{0:X2}",
                    getMaxCPUPTStateResponse.CompCode));
            }
            return getMaxCPUPTStateResponse;
        }

        /// <summary>
        /// Values sent as the ControlKnob byte by GetMaxAllowedPTState: 1 or 2.
        /// </summary>
        protected enum NMGetMaxCPUPTStateEnumControlKnob
        {
            GET_MAX_ALLOWED_CPU = 1,
            GET_MAX_ALLOWED_LOGICAL_PROCESSORS = 2

        };
    }
}
