// Stand-in for Common's typed Node Manager proxy IPMI commands: raw PECI, CPU/memory temperature, raw PMBus, PCIe slot card info and slot IPMB.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication;

namespace Common.Communication.IPMI
{
    public class SendRawPeciRequest : IpmiRequest
    {
        public SendRawPeciRequest() : base("SendRawPeci") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte PECIClientAddressAndIfaceSelection { get { return Get<byte>("PECIClientAddressAndIfaceSelection"); } set { Set("PECIClientAddressAndIfaceSelection", value); } }
        public byte WriteLength { get { return Get<byte>("WriteLength"); } set { Set("WriteLength", value); } }
        public byte ReadLength { get { return Get<byte>("ReadLength"); } set { Set("ReadLength", value); } }
        public byte[] RecordData { get { return Get<byte[]>("RecordData"); } set { Set("RecordData", value); } }

        /// <summary>PECI interface, bits 7:6 of PECIClientAddressAndIfaceSelection.</summary>
        public enum PECIProxyInterfaces : byte { DMI_Preffered = 0x00, DMI_Only = 0x40, Wire_Only = 0x80, SMB = 0xC0 }

        /// <summary>Bits 5:0 of PECIClientAddressAndIfaceSelection (0x30 is CPU 0).</summary>
        public byte PECIClientAddress
        {
            get { return (byte)(PECIClientAddressAndIfaceSelection & 0x3F); }
            set { PECIClientAddressAndIfaceSelection = (byte)((PECIClientAddressAndIfaceSelection & 0xC0) | (value & 0x3F)); }
        }

        public PECIProxyInterfaces PECICIfaceSelection
        {
            get { return (PECIProxyInterfaces)(PECIClientAddressAndIfaceSelection & 0xC0); }
            set { PECIClientAddressAndIfaceSelection = (byte)((PECIClientAddressAndIfaceSelection & 0x3F) | ((byte)value & 0xC0)); }
        }
    }

    public class SendRawPeciResponse : IpmiResponse
    {
        /// <summary>The PECI reply bytes (the same as RecordData).</summary>
        public byte[] PeriodsArray { get { return Get<byte[]>("RecordData"); } }
    }

    public class GetCpuAndMemoryTemperature : IpmiRequest
    {
        public GetCpuAndMemoryTemperature() : base("GetCpuAndMemoryTemperature") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte Cpus { get { return Get<byte>("Cpus"); } set { Set("Cpus", value); } }
        public ushort Cpu0IndicatingMemoryChannelsAndDimms { get { return Get<ushort>("Cpu0IndicatingMemoryChannelsAndDimms"); } set { Set("Cpu0IndicatingMemoryChannelsAndDimms", value); } }
        public ushort Cpu1IndicatingMemoryChannelsAndDimms { get { return Get<ushort>("Cpu1IndicatingMemoryChannelsAndDimms"); } set { Set("Cpu1IndicatingMemoryChannelsAndDimms", value); } }
        public ushort Cpu2IndicatingMemoryChannelsAndDimms { get { return Get<ushort>("Cpu2IndicatingMemoryChannelsAndDimms"); } set { Set("Cpu2IndicatingMemoryChannelsAndDimms", value); } }
        public ushort Cpu3IndicatingMemoryChannelsAndDimms { get { return Get<ushort>("Cpu3IndicatingMemoryChannelsAndDimms"); } set { Set("Cpu3IndicatingMemoryChannelsAndDimms", value); } }
    }

    public class GetCpuAndMemoryTemperatureResponse : IpmiResponse
    {
    }

    public class SendRawPMBusCommandRequest : IpmiRequest
    {
        public SendRawPMBusCommandRequest() : base("SendRawPMBusCommand") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte Flags { get { return Get<byte>("Flags"); } set { Set("Flags", value); } }
        public byte TargerPsuAddress { get { return Get<byte>("TargerPsuAddress"); } set { Set("TargerPsuAddress", value); } }
        public byte MgpioMuxConfiguration { get { return Get<byte>("MgpioMuxConfiguration"); } set { Set("MgpioMuxConfiguration", value); } }
        public byte TransmissionProtocol { get { return Get<byte>("TransmissionProtocol"); } set { Set("TransmissionProtocol", value); } }
        public byte WriteLength { get { return Get<byte>("WriteLength"); } set { Set("WriteLength", value); } }
        public byte ReadLength { get { return Get<byte>("ReadLength"); } set { Set("ReadLength", value); } }
        public byte[] PMBusCommand { get { return Get<byte[]>("PMBusCommand"); } set { Set("PMBusCommand", value); } }
    }

    public class SendRawPMBusCommandResponse : IpmiResponse
    {
        public byte[] PMBusResponse { get { return Get<byte[]>("PMBusResponse"); } }
    }

    public class GetPCIeSMBusSlotCardInfoRequest : IpmiRequest
    {
        public GetPCIeSMBusSlotCardInfoRequest() : base("GetPCIeSMBusSlotCardInfo") { }

        public byte CardInstance { get { return Get<byte>("CardInstance"); } set { Set("CardInstance", value); } }
    }

    public class GetPCIeSMBusSlotCardInfoResponse : IpmiResponse
    {
        public byte TotalNumberCardsDetected { get { return Get<byte>("TotalNumberCardsDetected"); } }
        public byte SlotNumber { get { return Get<byte>("SlotNumber"); } }
        public byte AddressProtocolBus { get { return Get<byte>("AddressProtocolBus"); } }
    }

    public class SlotIPMBRequest : IpmiRequest
    {
        public SlotIPMBRequest() : base("SlotIPMB") { }

        public byte AddressType { get { return Get<byte>("AddressType"); } set { Set("AddressType", value); } }
        public byte SlotNumber { get { return Get<byte>("SlotNumber"); } set { Set("SlotNumber", value); } }
        public byte IdOrSlaveAddr { get { return Get<byte>("IdOrSlaveAddr"); } set { Set("IdOrSlaveAddr", value); } }
        public byte NetFun { get { return Get<byte>("NetFun"); } set { Set("NetFun", value); } }
        public byte Cmd { get { return Get<byte>("Cmd"); } set { Set("Cmd", value); } }
    }

    public class SlotIPMBResponse : IpmiResponse
    {
    }
}
