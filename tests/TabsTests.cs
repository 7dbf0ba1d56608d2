using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BELBERIA.NmDebugModuleHelpers;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.SMBUS;
using Common.Communication.Trace;
using TLB;
using VolumetricAirflow;
using Xunit;

namespace BELBERIA.Tests
{
    /// <summary>The NM Debug, TLB and Volumetric tabs, each through the class its view joins.</summary>
    public class TabsTests
    {
        [Fact]
        public void AuxReadOfATlbEntryIsDecodedIntoItsPagesAndPram()
        {
            MeDiag.SMBusInitialization("SMBus", 0);
            MeDiag.Channel.Open();
            try
            {
                Func<uint, uint> raw = addr => ((AUXReadResponse)MeDiag.Channel.SendRequest(new AUXReadRequest { RegisterAddress = addr })).RegisterValue;
                var aux = new AUXManager();
                aux.ReadInitialInfo();
                var lru = aux.LRUAddresses.Select(aux.ReadLRUItem).ToList();
                var item = aux.ReadTLBItemAt(0x40);

                // TLB entry: bits 16:6 physical page, 31:17 linear page (1 KB units, linear space at 0x2000_0000).
                uint reg = raw(0x0005_8040);
                Assert.NotEqual(0u, reg);
                Assert.Equal(reg, item.RegisterValue);
                Assert.Equal((reg >> 6 & 0x7FF) << 10, item.PageAddress);
                Assert.Equal(0x2000_0000 + ((reg >> 17) << 10), item.LinearAddress);
                // PRAM ranges: bits 20:16 of the base and limit registers, the limit up to the end of its 64 KB.
                var m = Tuple.Create(raw(0x3020) & 0x1F_0000, raw(0x3021) & 0x1F_0000 | 0xFFFF);
                var v = Tuple.Create(raw(0x3022) & 0x1F_0000, raw(0x3023) & 0x1F_0000 | 0xFFFF);
                var expected = m.Item1 <= item.PageAddress && item.PageAddress <= m.Item2 ? PRAMType.M
                             : v.Item1 <= item.PageAddress && item.PageAddress <= v.Item2 ? PRAMType.V : PRAMType.UNKNOWN;
                Assert.NotEqual(PRAMType.UNKNOWN, expected);
                Assert.Equal(expected, item.PRAM);
                Assert.Equal(lru.Any(l => l.PageAddress == item.PageAddress), item.IsOnLRUList);
            }
            finally
            {
                MeDiag.Channel.Close();
            }
        }

        [Fact]
        public void AirflowFitOfDataMadeFromKnownCoefficientsGivesThemBack()
        {
            // cfm = 10 + 3 r0 + 2 r1 + 0.5 r0 r1, the speeds in the sensor's Q12 (r = rpm / 4096).
            using (var calculator = new AirflowCalculator())
            {
                var grid = calculator.getInputGridView();
                for (int i = 0; i < 8; i++)
                {
                    double rpm0 = 1000 + 500 * i, rpm1 = 3000 - 250 * i + 100 * (i % 3);
                    double r0 = rpm0 / 4096, r1 = rpm1 / 4096;
                    int row = grid.Rows.Add();
                    grid.Rows[row].Cells["CFM"].Value = 10 + 3 * r0 + 2 * r1 + 0.5 * r0 * r1;
                    grid.Rows[row].Cells["RPM0"].Value = rpm0;
                    grid.Rows[row].Cells["RPM1"].Value = rpm1;
                }

                var result = new LeastSquaresFitting_GELS(calculator).runLAPACK_GELS();

                Assert.Equal(new[] { "0x0000A000", "0x00003000", "0x00002000", "0x00000800" }, result.GetCoefficientsAsStrings().Take(4));
                Assert.All(result.GetCoefficientsAsStrings().Skip(4), c => Assert.Equal("0x00000000", c));
                Assert.Equal(0, result.MaximumError);
            }
        }

        [Fact]
        public void NmDebugFramesAreBufferedAndSavedInOrder()
        {
            var controller = new DataController(null);
            controller.LoadStyles(Path.Combine(Path.GetDirectoryName(typeof(DataController).Assembly.Location), "NmDbgStyles.xml"));
            var before = Directory.GetFiles(Application.StartupPath, "NmDebugLog_*.csv");

            // Power readings (type 1) of message 7, alternately of the platform (domain 0) and the CPU (domain 1).
            const int count = 1000;
            for (uint i = 0; i < count; i++)
            {
                var frame = TraceFrame.Parse(MDES.Build(MDESEventGroup.GENERIC, 0, i, MDES.NmDebugMessageId, new uint[] { 7, 1 | (i % 2) << 8 | 1 << 16, i, i }));
                controller.TraceFrameReceived(new FrameEnqueueingEventArgs<SMBusFrame>(frame));
            }
            Assert.Equal(count, controller.GetFramesCount());

            controller.Save();

            var saved = Directory.GetFiles(Application.StartupPath, "NmDebugLog_*.csv").Except(before).Single();
            var lines = File.ReadAllLines(saved).Select(l => l.Split('\t')).ToList();
            File.Delete(saved);
            Assert.Equal(0, controller.GetFramesCount());
            // One table per domain: time stamps, then the decoded values in the order received.
            Assert.Equal(new[] { "Timestamp [ms]", "Platform Power [W] id=7", "", "Timestamp [ms]", "CPU Power [W] id=7", "" }, lines[0]);
            Assert.Equal(Enumerable.Range(0, count / 2).Select(i => (2 * i).ToString()), lines.Skip(1).Select(l => l[0]));
            Assert.Equal(Enumerable.Range(0, count / 2).Select(i => (2 * i).ToString()), lines.Skip(1).Select(l => l[1]));
            Assert.Equal(Enumerable.Range(0, count / 2).Select(i => (2 * i + 1).ToString()), lines.Skip(1).Select(l => l[4]));
        }
    }
}
