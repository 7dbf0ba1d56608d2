// Stands in for the library's SMBus channel: diagnostic frames to the ME through a USB-I2C adapter.
namespace Common.Communication
{
    public class SMBus : CommChannel
    {
        private readonly CommDevice _device;

        public SMBus(CommDevice device, int timeout, byte sendAddress, byte myAddress, int bitrate)
            : base(ChannelType.SMBUS)
        {
            _device = device;
            _device.SendAddress = sendAddress;
            _device.MyAddress = myAddress;
            _device.Bitrate = bitrate;
            Timeout = timeout;
        }

        public ICommDevice Device { get { return _device; } }

        /// <summary>Reply timeout in milliseconds.</summary>
        public int Timeout { get; set; }

        protected override void OnOpen()
        {
            if (!_device.Init() || !_device.SlaveEnable())
                throw new CommDeviceException(string.Format("{0} on port {1} cannot be opened ({2}).", _device.Name, _device.Port, _device.UnavailableReason));
            SimulatedLink.Attach();
        }

        protected override void OnClose()
        {
            SimulatedLink.Detach();
            _device.Close();
        }

        protected override byte[] Transfer(byte[] request, Frame req)
        {
            return SimulatedLink.Exchange(Type, req, request);
        }
    }
}
