// Stands in for the library's USB-I2C adapter model (CommDevice / ICommDevice) behind the SMBus and IPMB channels.
namespace Common.Communication
{
    public interface ICommDevice
    {
        uint? ID { get; }
        uint? Port { get; }
        string Name { get; }
        byte SendAddress { get; set; }
        byte MyAddress { get; set; }
        int Bitrate { get; set; }
    }

    /// <summary>An adapter on this machine; the simulated one is always attached and working.</summary>
    public abstract class CommDevice : ICommDevice
    {
        public static bool EnableAutoReconnect { get; set; } = true;

        public uint? ID { get; protected set; }
        public uint? Port { get; protected set; }
        public abstract string Name { get; }
        public byte SendAddress { get; set; }
        public byte MyAddress { get; set; }
        public int Bitrate { get; set; } = 100;

        public bool IsAvailable { get { return UnavailableReason == DeviceUnAvlReason.None; } }
        public DeviceUnAvlReason UnavailableReason { get; protected set; } = DeviceUnAvlReason.None;
        public bool IsOpen { get; private set; }
        private bool _slaveEnabled;

        /// <summary>Opens the adapter; false when it is not available.</summary>
        public bool Init()
        {
            IsOpen = IsAvailable;
            return IsOpen;
        }

        /// <summary>Lets the adapter answer as an I2C slave (needed to receive the firmware's writes).</summary>
        public bool SlaveEnable()
        {
            _slaveEnabled = IsOpen;
            return _slaveEnabled;
        }

        public void Close()
        {
            IsOpen = false;
            _slaveEnabled = false;
        }

        public override bool Equals(object obj)
        {
            var other = obj as CommDevice;
            return other != null && other.GetType() == GetType() && other.ID == ID && other.Port == Port;
        }

        public override int GetHashCode()
        {
            return (ID ?? 0).GetHashCode() ^ (Port ?? 0).GetHashCode();
        }
    }
}
