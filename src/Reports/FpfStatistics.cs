/*
 * Shows the platform's End of Manufacturing and hard-fuse state, then reads a list of FPF files
 * from the firmware and prints one line for each. PlatformEomStatus must run first, because _eom
 * decides the file list on platforms outside the three named server segments. Each file is read
 * over HECI with a bit-level read, or over the other channel type with a byte-range MFS read. It
 * is shown as hex, or as Enabled/Disabled for boolean entries. Errors for a single file are
 * printed and the loop goes on, but errors from the version check stop the report.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.HECI;
using Common.Susram;

namespace BELBERIA.Reports
{
    class FpfStatistics : Report
    {
        private const string TrueStr = "True";
        private const string FalseStr = "False";
        private const string EomStr = "End of Manufacturing:";
        private const string HardFuseStr = "Chipset Hard Fused:";
        /// <summary>
        /// Bit positions inside the two firmware status words read by PlatformEomStatus.
        /// </summary>
        private const int ManufacturingModeBit = 4;
        private const int ChipsetHardFuseBit = 5;
        /// <summary>
        /// Set by PlatformEomStatus and read later by ExecuteReport. Their values hold only after
        /// that call.
        /// </summary>
        private bool _eom;
        private bool _hardFuse;

        public FpfStatistics()
        {
            Id = ReportsId.FPF_STATS;
            Name = "FPF Statistics";
            ShortName = "Fpf";
        }

        public override byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog)
        {
            rb.SelectionColor = Color.Blue;
            rb.AppendText(string.Format("FPF Status:{0}",Environment.NewLine));
            PlatformEomStatus();

            // The server segment picks a fixed file list. Any other segment falls back to the list
            // that matches the EOM state.
            var platform = MeDiag.Platform.GetMEConfig(true).PlatformType.ServerSegment;
            var files = platform == ServerSegment.Lbg ? ReportsData.FpfFiles_LBG
                      : platform == ServerSegment.Cnp ? ReportsData.FpfFiles_CNP
                      : platform == ServerSegment.Cdf || platform == ServerSegment.Max7Cdf ? ReportsData.FpfFiles_CDF
                      : _eom ? ReportsData.AfterEomFpfFiles
                      : ReportsData.BeforeEomFpfFiles;
            // The longest FitcParam sets the width of the left column. For example, with a
            // 20-character longest name the format becomes "{0,-20} {1:X8}". First() throws if the
            // chosen list is empty.
            var maxPower = files.Select(f => f.FitcParam).ToList().OrderByDescending(s => s.Length).First().Length;
            var textFormatString = "{0,-" + maxPower + "} {1:X8}" + Environment.NewLine;
            rb.SelectionColor = Color.Green;
            rb.AppendText(string.Format(textFormatString, EomStr, _eom ? TrueStr : FalseStr));
            rb.SelectionColor = Color.Green;
            rb.AppendText(string.Format(textFormatString, HardFuseStr, _hardFuse ? TrueStr : FalseStr));
            rb.SelectionColor = Color.Blue;
            rb.AppendText(string.Format("{0}FPF Statistics:{0}", Environment.NewLine));
            foreach (var fpfFile in files)
            {
                try
                {
                    var data = string.Empty;
                    var content = GetFpfData(fpfFile);
                    // An empty array means the file is absent (size 0 over HECI, or FileNotFound
                    // over MFS), and the entry is printed as Not Found.
                    if (content.Length == 0)
                    {
                        rb.SelectionColor = Color.Black;
                        rb.AppendText(string.Format(textFormatString, fpfFile.FitcParam, "Not Found"));
                        continue;
                    }
                    // Bytes are joined in array order as two uppercase hex digits each, so {0x0A,
                    // 0xFF} gives "0AFF".
                    data = content.Aggregate(data, (current, b) => current + b.ToString("X2"));
                    if (fpfFile.IsBoolean)
                    {
                        // Any nonzero byte reads as Enabled.
                        var value = content.Any(b => b != 0) ? "Enabled" : "Disabled";
                        data = value;
                    }
                    rb.SelectionColor = Color.Green;
                    rb.AppendText(string.Format(textFormatString, fpfFile.FitcParam, data));
                }
                catch (ReportsException exception)
                {
                    rb.SelectionColor = Color.Red;
                    rb.AppendText(exception.Message + Environment.NewLine);
                }
                catch (CommChannelException)
                {
                    rb.SelectionColor = Color.Red;
                    rb.AppendText(string.Format("{0} Failed to retrieve due to communication problem!{1}", fpfFile.FitcParam, Environment.NewLine));
                }
            }
            HighlightReportBytes(rb);
            return new byte[0];
        }

        private static byte[] GetFpfData(FpfFile fpfFile)
        {
            if (MeDiag.Channel == null)
            {
                throw new ReportsException("Channel is closed");
            }

            // HECI channels get bit-extracted data. Other channels return the whole bytes that
            // cover the field.
            return MeDiag.Channel.Type == ChannelType.Heci 
                ? GetMeReadFileResponse(fpfFile) 
                : GetFileContentGetResponse(fpfFile);
        }

        private static byte[] GetMeReadFileResponse(FpfFile fpfFile)
        {
            // Convert.ToByte on a char throws OverflowException for characters above 255.
            var fileName = fpfFile.Path.ToCharArray().Select(Convert.ToByte).ToArray();
            // Rounds the bit length up to bytes. For a length of 12 bits, (11)/8+1 gives 2, and
            // for 8 bits it gives 1.
            var readDataLength = (fpfFile.Length - 1) / 8 + 1;
            var request = new MeReadFileRequest(fpfFile)
            {
                FileName = fileName,
                Offset = 0,
                Size = (byte) fpfFile.ByteLength
            };
            var response = MeDiag.Channel.SendRequest(request);
            if (response == null)
            {
                throw new CommChannelException(string.Format("{0} Failed to retrieve due to unexpected response!{1}",
                    fpfFile.FitcParam, Environment.NewLine));
            }

            var fpfResponse = new MeReadFileResponse(request.Definition, response.Data);
            if (fpfResponse.Size == 0)
            {
                return new byte[0];
            }
            // The read must hold at least its declared size and enough bytes for the field.
            // Otherwise a ReportsException is printed for this entry.
            if (fpfResponse.FileData.Length < fpfResponse.Size || fpfResponse.Size < readDataLength)
            {
                throw new ReportsException();
            }
            var sourceData = new BitArray(fpfResponse.FileData);
            var destinationData = new BitArray(fpfFile.Length);
            var array = new byte[readDataLength];

            // Copies bits Offset to Offset+Length-1 down to bit 0. BitArray numbers bits from the
            // least significant bit of byte 0, so with Offset 3 and Length 4, bits 3 to 6 of byte
            // 0 become bits 0 to 3 of the result.
            for (var i = 0; i < destinationData.Length; i++)
            {
                destinationData.Set(i, sourceData.Get(i + fpfFile.Offset));
            }
            destinationData.CopyTo(array, 0);
            return array;
        }

        private static byte[] GetFileContentGetResponse(FpfFile fpfFile)
        {
            // Converts the bit field to a byte range. With Offset 13 and Length 12, the read
            // starts at byte 1 and covers 12+5=17 bits, which rounds up to (17+7)/8 = 3 bytes. The
            // bytes come back unshifted.
            var offset = fpfFile.Offset/8;
            var length = fpfFile.Length + fpfFile.Offset%8;
            length = (length + 7)/8;
            var request = new MFSGetFileContentRequest
                                             {
                                                 FileNameAscii = fpfFile.Path,
                                                 Offset = (ushort) offset,
                                                 FileLength = (ushort) length
                                             };
                       
            if (MeDiag.Channel == null)
            {
                throw new CommChannelException("Channel is closed.");
            }
            var response = MeDiag.Channel.SendRequest(request) as MFSGetFileContentResponse;
            if (response == null)
            {
                throw new CommChannelException(string.Format("Cannot get response for {0} command", request.Name));
            }
            if(response.Status == DiagnosticResponseStatus.FileNotFound)
            {
                return new byte[0];
            }
            if(response.Status != DiagnosticResponseStatus.Success)
            {
                // Any status other than Success or FileNotFound is reported in the loop as a
                // communication problem.
                throw new CommChannelException(string.Format("Cannot get response for {0} command", request.Name));
            }
            return response.FilePartData;
        }

        private void PlatformEomStatus()
        {
            var imageRequest = new GetVersionRequest { Major = 1, Minor = 1 };
            // A direct cast, so a response of another type throws InvalidCastException.
            var imageResponse = (GetVersionResponse)MeDiag.Channel.SendRequest(imageRequest);
            if (imageResponse.Status != DiagnosticResponseStatus.Success)
            {
                throw new MeDiagException(string.Format("Sending Get Version failed, command response status: {0}",
                                        Enum.GetName(typeof(DiagnosticResponseStatus), imageResponse.Status) ??
                                            imageResponse.Status.ToString("X")));
            }
            if (imageResponse.FWState != IgnitionDiagnostics.Fwsts1CurrentStateType.Operational)
            {
                throw new MeDiagException("FW is not in operational state");
            }
            if (imageResponse.OprState != 1)
            {
                throw new MeDiagException(string.Format("Invalid operational state: {0:X2}", imageResponse.OprState));
            }
            // EOM is true when the manufacturing-mode bit is clear. The hard-fuse flag is true
            // when its bit in the extended status word is set.
            _eom = ! Convert.ToBoolean(imageResponse.FWStatus.GetBit(ManufacturingModeBit));
            _hardFuse = Convert.ToBoolean(imageResponse.FWStatusExt.GetBit(ChipsetHardFuseBit));
        }
    }
}
