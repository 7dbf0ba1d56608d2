// Stands in for the library's IPMI-over-EC channel: IPMI frames to the ME through the embedded controller of this machine.
namespace Common.Communication
{
    public class IPMIoverEC : CommChannel
    {
        public IPMIoverEC() : base(ChannelType.IPMI_EC) { }

        protected override void OnOpen() { SimulatedLink.Attach(); }

        protected override void OnClose() { SimulatedLink.Detach(); }

        protected override byte[] Transfer(byte[] request, Frame req)
        {
            return SimulatedLink.Exchange(Type, req, request);
        }
    }
}
