// Stands in for the LadyBird USB adapter driver; no LadyBird adapter is attached in the simulation.
namespace Common.Communication.LadyBird
{
    public class LadyBirdDevice : CommDevice
    {
        public override string Name { get { return "LadyBird"; } }
        public ushort FWVersion { get; private set; }
    }
}
