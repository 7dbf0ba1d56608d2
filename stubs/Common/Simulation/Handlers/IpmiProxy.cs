// Stands in for the devices behind the firmware's IPMI proxies: the CPUs on PECI, the PSUs on PMBus and a PCIe slot card on the slot IPMB bus.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        private const byte IpmiPeciNoCpu = 0xAC;
        private const byte IpmiProxyNoAnswer = 0xA1;
        private const byte IpmiPeciOk = 0x40;
        private const byte IpmiPeciInvalid = 0x90;
        private const int IpmiCpuTjMax = 100;
        // PSU efficiency: input power = output power * 100 / efficiency.
        private const int PsuEfficiencyPercent = 92;

        // PECI package configuration space of each CPU: values written with WrPkgConfig.
        private readonly Dictionary<Tuple<int, int, int>, uint> _peciPackageConfig = new Dictionary<Tuple<int, int, int>, uint>();
        // PMBus registers written to each PSU (address, command) -> data.
        private readonly Dictionary<Tuple<byte, byte>, byte[]> _pmbusRegisters = new Dictionary<Tuple<byte, byte>, byte[]>();
        // MGPIO pin states (group, pin) -> level.
        private readonly Dictionary<Tuple<byte, byte>, byte> _mgpio = new Dictionary<Tuple<byte, byte>, byte>();

        // PROCHOT# is group 2 pin 14h, active low: driven through the MGPIO command or as a GPIO pad
        // (SetGpioData, diagnostic handlers: pad bytes Group, PadNum, PadMode, PadResetConfig, Direction, PadValue, Ownership).
        private bool IpmiProchotAsserted
        {
            get
            {
                var pin = Tuple.Create((byte)0x02, (byte)0x14);
                byte level;
                byte[] pad;
                if (_mgpio.TryGetValue(pin, out level) && level == 0) return true;
                return _dgGpioPads.TryGetValue(pin, out pad) && pad.Length > 5 && pad[5] == 0;
            }
        }

        // ------------------------------------------------------------------ PECI

        /// <summary>Package configuration value of a CPU, or null for an index the CPU does not have.</summary>
        private uint? IpmiPackageConfig(int cpu, int index, int parameter)
        {
            uint written;
            if (_peciPackageConfig.TryGetValue(Tuple.Create(cpu, index, parameter), out written)) return written;
            switch (index)
            {
                case 0: return 0x00050654;                                   // package identifier (CPUID)
                case 2: return (uint)IpmiCpuTemperature;                         // package temperature
                case 16: return (uint)IpmiCpuTjMax << 16;                        // temperature target
                case 20: return IpmiProchotAsserted ? 0x04u : 0u;                // thermal status: bit 2 PROCHOT
                case 27: return IpmiPsuAlert ? 0x8000u : 0u;                     // throttle cause: bit 15 SMBAlert forced throttling
                case 65:                                                         // performance limit reasons, parameter 0 cores, 1 ring (CLM):
                    if (parameter > 1) return null;                              // bit 0 PROCHOT, bit 10 package power limit (NM throttling)
                    bool powerLimited = DgThrottlePercent(FirmwareState.CpuDomain) > 0 || DgThrottlePercent(FirmwareState.PlatformDomain) > 0;
                    return (IpmiProchotAsserted ? 0x01u : 0u) | (powerLimited ? 0x400u : 0u);
                default: return null;
            }
        }

        /// <summary>Answer of the CPU to one PECI command (completion code first where PECI has one).</summary>
        private byte[] IpmiPeciCommand(int cpu, byte[] command, int readLength)
        {
            if (command.Length == 0) return new byte[0];                    // Ping
            switch (command[0])
            {
                case 0x01:                                                   // GetTemp: negative offset from TjMax in 1/64 C
                    short offset = (short)(-(IpmiCpuTjMax - IpmiCpuTemperature) * 64);
                    return BitConverter.GetBytes(offset);
                case 0xF7:                                                   // GetDIB: revision 4.0, one domain
                    return new byte[] { 0x40, 0x00, 0, 0, 0, 0, 0, 0 };
                case 0xA1:                                                   // RdPkgConfig: cmd, host id, index, parameter (2)
                    if (command.Length < 5) return new[] { IpmiPeciInvalid };
                    uint? value = IpmiPackageConfig(cpu, command[2], command[3] | (command[4] << 8));
                    if (!value.HasValue) return new[] { IpmiPeciInvalid };
                    return new[] { IpmiPeciOk }.Concat(BitConverter.GetBytes(value.Value)).Take(Math.Max(1, readLength)).ToArray();
                case 0xA5:                                                   // WrPkgConfig: cmd, host id, index, parameter (2), data
                    if (command.Length < 6) return new[] { IpmiPeciInvalid };
                    var data = command.Skip(5).Take(4).Concat(new byte[4]).Take(4).ToArray();
                    _peciPackageConfig[Tuple.Create(cpu, (int)command[2], command[3] | (command[4] << 8))] = BitConverter.ToUInt32(data, 0);
                    return new[] { IpmiPeciOk };
                default:
                    return new[] { IpmiPeciInvalid };
            }
        }

        [CommandHandler("Ipmi:SendRawPeci")]
        private void IpmiSendRawPeci(SimCommand c)
        {
            int address = (int)c.Req("PECIClientAddressAndIfaceSelection") & 0x3F;
            // No client address given: the first CPU answers.
            int cpu = address == 0 ? 0 : address - 0x30;
            if (cpu < 0 || cpu >= State.CpuCount) { c.Status = IpmiPeciNoCpu; return; }
            int writeLength = (int)c.Req("WriteLength"), readLength = (int)c.Req("ReadLength");
            byte[] command = c.ReqBytes("RecordData").Take(writeLength).ToArray();
            byte[] answer = IpmiPeciCommand(cpu, command, readLength);
            c.Set("RecordData", answer.Concat(new byte[readLength]).Take(readLength).ToArray());
        }

        [CommandHandler("Ipmi:GetCpuAndMemoryTemperature")]
        private void IpmiGetCpuAndMemoryTemperature(SimCommand c)
        {
            var temperatures = new List<byte>();
            int cpus = (int)c.Req("Cpus") & 0x0F;
            for (int cpu = 0; cpu < 4; cpu++)
                if ((cpus & (1 << cpu)) != 0)
                {
                    if (cpu >= State.CpuCount) { c.Status = IpmiInvalidDataField; return; }
                    temperatures.Add((byte)IpmiCpuTemperature);
                }
            for (int cpu = 0; cpu < 4; cpu++)
            {
                int dimms = (int)c.Req("Cpu" + cpu + "IndicatingMemoryChannelsAndDimms");
                for (int dimm = 0; dimm < 16; dimm++)
                    if ((dimms & (1 << dimm)) != 0)
                    {
                        if (cpu >= State.CpuCount || dimm >= State.DimmsPerCpu) { c.Status = IpmiInvalidDataField; return; }
                        temperatures.Add((byte)DimmTemperature);
                    }
            }
            c.Set("Temperatures", temperatures.ToArray());
        }

        // ------------------------------------------------------------------ PMBus

        /// <summary>PMBus LINEAR11 encoding (5-bit exponent, 11-bit mantissa).</summary>
        private static ushort IpmiLinear11(double value)
        {
            int exponent = -16;
            while (exponent < 15 && Math.Abs(value / Math.Pow(2, exponent)) >= 1023) exponent++;
            int mantissa = (int)Math.Round(value / Math.Pow(2, exponent));
            return (ushort)(((exponent & 0x1F) << 11) | (mantissa & 0x7FF));
        }

        private static double IpmiFromLinear11(ushort raw)
        {
            int exponent = raw >> 11;
            if (exponent > 15) exponent -= 32;
            int mantissa = raw & 0x7FF;
            if (mantissa > 1023) mantissa -= 2048;
            return mantissa * Math.Pow(2, exponent);
        }

        private IEnumerable<byte> IpmiPsuList { get { return PsuAddresses(0).Where(a => a != 0); } }

        private double IpmiPsuOutputPower { get { return State.PlatformPower / (double)Math.Max(1, IpmiPsuList.Count()); } }

        private double IpmiPsuTemperature { get { return InletTemperature + 5 + IpmiPsuOutputPower / 20; } }

        /// <summary>A PSU register: what was written to it, else what the PSU measures or reports by default.</summary>
        private byte[] IpmiPmbusRead(byte psu, byte command)
        {
            byte[] written;
            if (_pmbusRegisters.TryGetValue(Tuple.Create(psu, command), out written)) return written;
            switch (command)
            {
                case 0x4F: return BitConverter.GetBytes(IpmiLinear11(100));                 // OT_FAULT_LIMIT
                case 0x51: return BitConverter.GetBytes(IpmiLinear11(85));                  // OT_WARN_LIMIT
                case 0x88: return BitConverter.GetBytes(IpmiLinear11(230));                 // READ_VIN
                case 0x8D: return BitConverter.GetBytes(IpmiLinear11(IpmiPsuTemperature));      // READ_TEMPERATURE_1
                case 0x96: return BitConverter.GetBytes(IpmiLinear11(IpmiPsuOutputPower));      // READ_POUT
                case 0x97: return BitConverter.GetBytes(IpmiLinear11(IpmiPsuOutputPower * 100 / PsuEfficiencyPercent)); // READ_PIN
                case 0x98: return new byte[] { 0x22 };                                  // PMBUS_REVISION 1.2
                default: return new byte[0];
            }
        }

        /// <summary>SMBAlert#: some PSU is warmer than its over-temperature warning limit.</summary>
        private bool IpmiPsuAlert
        {
            get
            {
                return IpmiPsuList.Any(psu => IpmiPsuOverLimit(psu, 0x51));
            }
        }

        /// <summary>A PSU is warmer than one of its limits (0x51 OT_WARN_LIMIT, 0x4F OT_FAULT_LIMIT).</summary>
        private bool IpmiPsuOverLimit(byte psu, byte limitCommand)
        {
            var limit = IpmiPmbusRead(psu, limitCommand).Concat(new byte[2]).ToArray();
            return IpmiPsuTemperature > IpmiFromLinear11(BitConverter.ToUInt16(limit, 0));
        }

        [CommandHandler("Ipmi:SendRawPMBusCommand")]
        private void IpmiSendRawPmbus(SimCommand c)
        {
            byte psu = (byte)c.Req("TargerPsuAddress");
            if (!IpmiPsuList.Contains(psu)) { c.Status = IpmiProxyNoAnswer; return; }
            // Flags bits 5:1: SMBus transaction; even ones write, odd ones read.
            int transaction = ((int)c.Req("Flags") >> 1) & 0x1F;
            int writeLength = (int)c.Req("WriteLength"), readLength = (int)c.Req("ReadLength");
            byte[] message = c.ReqBytes("PMBusCommand").Take(writeLength).ToArray();
            if (message.Length == 0 || transaction > 7) { c.Status = IpmiInvalidDataField; return; }
            if (transaction % 2 == 0)
            {
                _pmbusRegisters[Tuple.Create(psu, message[0])] = message.Skip(1).ToArray();
                c.Set("PMBusResponse", new byte[0]);
                return;
            }
            c.Set("PMBusResponse", IpmiPmbusRead(psu, message[0]).Concat(new byte[readLength]).Take(readLength).ToArray());
        }

        // ------------------------------------------------------------------ PCIe slot cards

        private sealed class IpmiSlotCard
        {
            public byte Slot, AddressProtocolBus, Address, DeviceId;
        }

        // One card in the simulated platform: a coprocessor card in slot 1, IPMB address 30h.
        private readonly List<IpmiSlotCard> _slotCards = new List<IpmiSlotCard> { new IpmiSlotCard { Slot = 1, AddressProtocolBus = 0x01, Address = 0x30, DeviceId = 0x01 } };

        [CommandHandler("Ipmi:GetPCIeSMBusSlotCardInfo")]
        private void IpmiGetSlotCardInfo(SimCommand c)
        {
            int instance = (int)c.Req("CardInstance");
            c.Set("TotalNumberCardsDetected", (ulong)_slotCards.Count);
            if (_slotCards.Count == 0) return;
            if (instance < 1 || instance > _slotCards.Count) { c.Status = IpmiParameterOutOfRange; return; }
            var card = _slotCards[instance - 1];
            c.Set("SlotNumber", card.Slot);
            c.Set("AddressProtocolBus", card.AddressProtocolBus);
            c.Set("TargetAddress", card.Address);
        }

        [CommandHandler("Ipmi:SlotIPMB")]
        private void IpmiSlotIpmb(SimCommand c)
        {
            var card = _slotCards.FirstOrDefault(k => k.Slot == (byte)c.Req("SlotNumber"));
            if (card == null) { c.Status = IpmiParameterOutOfRange; return; }
            if ((byte)c.Req("IdOrSlaveAddr") != card.Address) { c.Status = IpmiProxyNoAnswer; return; }
            // The card implements Get Device ID (App netfn 6, cmd 1); anything else is an invalid command.
            if (c.Req("NetFun") == 0x06 && c.Req("Cmd") == 0x01)
                c.Set("ResponseData", new byte[] { 0x00, card.DeviceId, 0x01, 0x01, 0x00, 0x02, 0x00, 0x57, 0x01, 0x00 });
            else
                c.Set("ResponseData", new byte[] { 0xC1 });
        }

        [CommandHandler("Ipmi:SetMgpio")]
        private void IpmiSetMgpio(SimCommand c)
        {
            if (c.Req("MgpioState") > 1) { c.Status = IpmiInvalidDataField; return; }
            _mgpio[Tuple.Create((byte)c.Req("MgpioGroup"), (byte)c.Req("MgpioNo"))] = (byte)c.Req("MgpioState");
        }
    }
}
