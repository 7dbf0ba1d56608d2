using BELBERIA.FwStatusParsing;
using Xunit;

namespace BELBERIA.Tests
{
    public class FwStatusParsingTests
    {
        [Fact]
        public void RecoveryCauseCodeIsDescribedAndUnknownCodeIsReserved()
        {
            var descriptions = new RecoveryCauseDescriptions();
            Assert.NotEqual("Reserved", descriptions.GetDescription((int)RecoveryCauseDescriptions.Causes.IPMICommand));
            Assert.Equal("Reserved", descriptions.GetDescription(77));
        }
    }
}
