// Stands in for the firmware's SMBus target (SMT) driver, MCTP and HECI driver statistics: counters that follow the traffic the firmware has handled.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication;
using Common.Communication.Diagnostic;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        // SMBus interfaces of the model: 0 = host SMBus (firmware is the slave), 1 = PMBus to the PSUs
        // (firmware is the master). The SMT driver has six interfaces.
        private const int SmtInterfaces = 6;
        private const int SmtHostInterface = 0, SmtPmbusInterface = 1;
        private const uint SmtAllStatistics = 0x3FFF;
        // PSU n sits at PMBus address B0h + 2n on the PMBus interface.
        private const uint PsuFirstAddress = 0xB0;
        // Bytes of one Node Manager PSU poll (READ_PIN): address, command, address, two data bytes, PEC.
        private const uint PsuPollSent = 3, PsuPollReceived = 3;
        private const int HeciBufferDwords = 64;

        /// <summary>SMBus transfer counters in the SMT driver's terms.</summary>
        private sealed class DgSmtCounters
        {
            public uint Transactions, BytesSent, BytesReceived, MaxTransactionBytes;
        }

        private void DgSetSmtStatistics(SimCommand c, DgSmtCounters n)
        {
            // Each byte is 9 bits on the wire (data + ACK) plus start and stop per transaction, at 100 kHz.
            uint bitsSent = n.BytesSent * 9 + n.Transactions, bitsReceived = n.BytesReceived * 9 + n.Transactions;
            c.Set("DrvStatState", SmtAllStatistics);
            c.Set("SendTime", bitsSent * 10);
            c.Set("RcvdTime", bitsReceived * 10);
            c.Set("DataSendPhys", bitsSent);
            c.Set("DataRcvdPhys", bitsReceived);
            c.Set("DataSend", n.BytesSent);
            c.Set("DataRcvd", n.BytesReceived);
            c.Set("MaxTransTime", (n.MaxTransactionBytes * 9 + 2) * 10);
        }

        private DgSmtCounters DgPsuPolls(int psuCount)
        {
            uint polls = DgNmPolls * (uint)psuCount;
            return new DgSmtCounters
            {
                Transactions = polls,
                BytesSent = polls * PsuPollSent,
                BytesReceived = polls * PsuPollReceived,
                MaxTransactionBytes = polls > 0 ? PsuPollSent + PsuPollReceived : 0,
            };
        }

        [CommandHandler("GetSMTStatisticsPerInterface")]
        private void DiagGetSmtStatisticsPerInterface(SimCommand c)
        {
            DgSyncReset();
            int iface = (int)c.Req("InterfaceIndex");
            bool master = c.Req("MasterSlave") != 0;
            if (iface >= SmtInterfaces)
            {
                c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
                DgDone(c);
                return;
            }
            if (iface == SmtHostInterface && !master)
            {
                // Host requests come in (received), answers go out (sent).
                uint n, inBytes, outBytes;
                _dgRequests.TryGetValue(ChannelType.SMBUS, out n);
                _dgRequestBytes.TryGetValue(ChannelType.SMBUS, out inBytes);
                _dgResponseBytes.TryGetValue(ChannelType.SMBUS, out outBytes);
                DgSetSmtStatistics(c, new DgSmtCounters { Transactions = n * 2, BytesSent = outBytes, BytesReceived = inBytes, MaxTransactionBytes = n > 0 ? 255u : 0u });
            }
            else if (iface == SmtPmbusInterface && master && State.PsuCount > 0)
            {
                DgSetSmtStatistics(c, DgPsuPolls(State.PsuCount));
            }
            // Any other interface carries no traffic: its statistics stay uninitialised (DrvStatState 0).
            DgDone(c);
        }

        [CommandHandler("GetSMTStatisticsPerDevice")]
        private void DiagGetSmtStatisticsPerDevice(SimCommand c)
        {
            DgSyncReset();
            uint address = (uint)c.Req("LogicalAddress");
            int psu = (int)(address - PsuFirstAddress) / 2;
            if (c.Req("TransportChannel") != SmtPmbusInterface || address < PsuFirstAddress || (address - PsuFirstAddress) % 2 != 0 || psu >= State.PsuCount)
            {
                c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
                DgDone(c);
                return;
            }
            DgSetSmtStatistics(c, DgPsuPolls(1));
            DgDone(c);
        }

        [CommandHandler("GetDeviceInventory")]
        private void DiagGetDeviceInventory(SimCommand c)
        {
            // The SMT devices are the PSUs on the PMBus interface; the first one is in the header
            // fields, the others follow as 4-byte address + 1-byte transport channel records.
            if (State.PsuCount == 0)
            {
                c.Status = (byte)DiagnosticResponseStatus.FeatureDisabledN3;
                DgDone(c);
                return;
            }
            var data = new List<byte>();
            for (int i = 1; i < State.PsuCount; i++)
            {
                data.AddRange(BitConverter.GetBytes(PsuFirstAddress + 2u * (uint)i));
                data.Add(SmtPmbusInterface);
            }
            c.Set("NumberOfDevices", (ulong)State.PsuCount);
            c.Set("InterfaceIdx", PsuFirstAddress);
            c.Set("TransportChannel", SmtPmbusInterface);
            c.Set("DeviceData", data.ToArray());
            DgDone(c);
        }

        [CommandHandler("GetMCTPStats")]
        private void DiagGetMctpStats(SimCommand c)
        {
            // One MCTP port (0); no MCTP endpoint is attached to the simulated platform, so its
            // counters stay at zero.
            if (c.Req("MctpPortNumber") != 0)
                c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
            DgDone(c);
        }

        /// <summary>HECI header dword: ME address [7:0], host address [15:8], length [24:16], complete [31].</summary>
        private static uint DgHeciHeader(byte meAddress, byte hostAddress, int length)
        {
            return meAddress | ((uint)hostAddress << 8) | ((uint)(length & 0x1FF) << 16) | 0x80000000u;
        }

        /// <summary>
        /// Records one exchange on HECI1 (called from DgDone for requests that came over HECI): the
        /// HECI header dword then the message, each way. Diagnostic frames travel to ME client 0.
        /// </summary>
        private void DgRecordHeci(SimCommand c, byte[] responsePayload)
        {
            var request = c.Request;
            bool heci = c.Protocol == FrameProtocol.Heci;
            // HECI frames: [ME address, host address, length] + message; diagnostic frames are the message.
            var toMeMessage = heci ? request.Wire.Skip(3).ToArray() : request.Wire;
            var toHostMessage = (heci ? new[] { request.Rsvd, request.Command } : new[] { request.TypeCode, (byte)(responsePayload.Length + 3), request.Command, request.Sequence, c.Status })
                .Concat(responsePayload).ToArray();
            byte me = heci ? request.MeAddress : (byte)0, host = heci ? request.HostAddress : (byte)0;
            _dgHostToMe.Add(BitConverter.GetBytes(DgHeciHeader(me, host, toMeMessage.Length)).Concat(toMeMessage).ToArray());
            _dgMeToHost.Add(BitConverter.GetBytes(DgHeciHeader(me, host, toHostMessage.Length)).Concat(toHostMessage).ToArray());
            if (_dgHostToMe.Count > 16) _dgHostToMe.RemoveAt(0);
            if (_dgMeToHost.Count > 16) _dgMeToHost.RemoveAt(0);
        }

        private static byte[] DgLastHeaders(List<byte[]> messages)
        {
            var headers = new byte[12];
            var last = messages.Skip(Math.Max(0, messages.Count - 3)).ToList();
            for (int i = 0; i < last.Count; i++)
                Array.Copy(last[i], 0, headers, 4 * i, 4);
            return headers;
        }

        [CommandHandler("GetHECIStatistics")]
        private void DiagGetHeciStatistics(SimCommand c)
        {
            DgSyncReset();
            var device = (HeciDeviceIdx)c.Req("DeviceIdx");
            if (!Enum.IsDefined(typeof(HeciDeviceIdx), device))
            {
                c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
                DgDone(c);
                return;
            }
            if (device == HeciDeviceIdx.HECI1)
            {
                // HECI1 carries the host driver's traffic; the others are idle with the link down.
                uint messages = DgRequests(ChannelType.HECI);
                // Circular buffer pointers advance one slot per message; depth 128 dwords.
                uint hostCsr = (128u << 24) | ((messages & 0xFF) << 16) | ((messages & 0xFF) << 8) | 0x08 | 0x01;
                uint meCsr = (128u << 24) | ((messages & 0xFF) << 16) | ((messages & 0xFF) << 8) | 0x08 | 0x01;
                c.Set("NumberOfDrvMsg", messages);
                c.Set("NumberOfUnrecognizedMsg", _dgHeciUnrecognized);
                c.Set("Me2HostMsg", messages);
                c.Set("LinkStatus", 1);
                c.Set("HostCtrlStatusReg", hostCsr);
                c.Set("MeCtrlStatusReg", meCsr);
                c.Set("HostToMeLastThreeHeciHdr", DgLastHeaders(_dgHostToMe));
                c.Set("MeToHostLastThreeHeciHdr", DgLastHeaders(_dgMeToHost));
                c.Set("HostToMeMessage", _dgHostToMe.Count > 0 ? _dgHostToMe.Last().Skip(4).ToArray() : new byte[0]);
            }
            DgDone(c);
        }

        [CommandHandler("GetHeciCircularBuffer")]
        private void DiagGetHeciCircularBuffer(SimCommand c)
        {
            DgSyncReset();
            var device = (HeciDeviceIdx)c.Req("Device");
            int function = (int)c.Req("Function");
            if (!Enum.IsDefined(typeof(HeciDeviceIdx), device) || function > 1)
            {
                c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
                DgDone(c);
                return;
            }
            // Function 0: host to ME, 1: ME to host. The buffer holds the latest messages' dwords.
            var dwords = new List<uint>();
            if (device == HeciDeviceIdx.HECI1)
            {
                foreach (var m in function == 0 ? _dgHostToMe : _dgMeToHost)
                {
                    var padded = m.Concat(new byte[(4 - m.Length % 4) % 4]).ToArray();
                    for (int i = 0; i < padded.Length; i += 4)
                        dwords.Add(BitConverter.ToUInt32(padded, i));
                }
            }
            dwords = dwords.Skip(Math.Max(0, dwords.Count - HeciBufferDwords)).ToList();
            int offset = (int)c.Req("Offset");
            for (int i = 0; i < 4; i++)
                c.Set("Data" + i, offset + i < dwords.Count ? dwords[offset + i] : 0u);
            c.Set("DwordsLeft", (ulong)Math.Max(0, dwords.Count - offset - 4));
            DgDone(c);
        }
    }
}
