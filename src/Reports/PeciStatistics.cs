/*
 * Builds a PECI statistics report by sending diagnostic requests over the MeDiag channel and
 * writing labelled, coloured values into a rich text box, while failure messages go to a separate
 * text box. ExecuteReport runs four sections in a fixed order: totals, per-CPU, inband, then
 * suppression. Each request goes through SendPeciStatisticRequest, which turns the response status
 * into one of two nested exceptions. A section catches them itself: an unsupported command drops
 * that section or CPU without a message, and a failure appends the exception message to the text
 * box. ParsePeciStatistics pairs each response's properties with a label list by position.
 */
namespace BELBERIA.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Common;
    using Common.Communication.Diagnostic;

    internal class PeciStatistics : Report
    {
        /// <summary>
        /// The per-CPU loop queries CPU IDs 1 through 7; the total sections use CPU ID 0 instead.
        /// </summary>
        private const byte CPU_COUNT = 7;
        /// <summary>
        /// Labels are padded to 50 characters so the values line up in one column; PadRight leaves
        /// a longer label unchanged, so it is never cut.
        /// </summary>
        private const int PADDING_SIZE = 50;

        // fields for inband PECI statistic
        private readonly List<string> peciInbandFieldNames = new List<string>
        {
            "Time period [ms]:", "Request counter:",
        };

        // fields for PECI suppresion statistic
        private readonly List<string> peciSuppressionFieldNames = new List<string>
        {
            "PECI Suppression Triggered:", "Number of times triggered:", "Last Triggered Timestamp:",
        };

        // fields for PECI wire extended statistic
        private readonly List<string> peciWireExtendedFieldNames = new List<string>
        {
            "Number of start transactions:",
            "Number of transactions with response:",
            "Number of successful retries:",
            "Number of completely unsuccessful transactions:",
            "Number of start transactions with HW Workaround:",
            "Number of write FCS errors:", 
            "Number of read FCS errors:",
            "Number of lost arbitrations:",
        };

        // fields for PECI wire statistic
        private readonly List<string> peciWireFieldNames = new List<string>
        {
            "Amount of data physically sent in bits:",
            "Amount of data physically received in bits:",
            "Amount of data sent in bytes:",
            "Amount of data received in bytes:",
            "Number of repeats:",
            "Number of checksum errors:",
            "Number of lack of response:",
            "Number of timeouts:",
            "Number of bus errors:",
            "Number of failed transactions:",
            "Number of fails due to system memory limitations:",
        };

        public PeciStatistics()
        {
            // The identity values are set here, before any section runs.
            Id = ReportsId.PECI_STATS;
            Name = "PECI Statistics";
            ShortName = "Peci";
        }

        /// <summary>
        /// The order of sections is the order of text in the report, and each section handles its
        /// own exceptions, so a failure in one does not stop the ones after it.
        /// </summary>
        public override byte[] ExecuteReport(RichTextBoxProxy rb, TextBox tb)
        {
            GetTotalPeciStatistics(rb, tb);
            GetPeciStatisticsForEachCpu(rb, tb);
            GetPeciInbandStatistics(rb, tb);
            GetPeciSuppressionStatistics(rb, tb);

            // Highlighting runs once, after every section has appended its text.
            HighlightReportLines(rb);
            // All output goes to the two text controls, so the returned array is empty.
            return new byte[] { };
        }

        /// <summary>
        /// Wire statistics are sent first, then extended statistics, both with CPU ID 0. The
        /// heading is written only after a successful response, so an unsupported wire request
        /// leaves no heading. If the extended request fails, the wire block already written stays
        /// in the report.
        /// </summary>
        private void GetTotalPeciStatistics(RichTextBoxProxy rb, TextBox tb)
        {
            try
            {
                var getPeciStatsReq = new GetPECIStatisticsRequest { CpuID = 0x0 };
                var getPeciStatsRes = SendPeciStatisticRequest<GetPECIStatisticsResponse>(getPeciStatsReq);

                rb.SelectionColor = System.Drawing.Color.Blue;
                rb.AppendText("--- PECI Total Statistics ---\n");
                ParsePeciStatistics(getPeciStatsRes, peciWireFieldNames, rb);

                // extended response
                var extGetPeciStatsReq = new GetPECIExtStatisticsRequest { CpuID = 0x0 };
                var extGetPeciStatsRes =
                    SendPeciStatisticRequest<GetPECIExtStatisticsResponse>(extGetPeciStatsReq);

                rb.SelectionColor = System.Drawing.Color.Blue;
                rb.AppendText("--- Total Extended PECI Statistics ---\n");
                ParsePeciStatistics(extGetPeciStatsRes, peciWireExtendedFieldNames, rb);
            }
            catch (PeciNotSupportedException)
            {
                // An unsupported command skips the totals with no message.
                return;
            }
            catch (PeciFailedException ex)
            {
                // The message is appended with no newline added here.
                tb.AppendText(ex.Message);
            }
        }

        private void GetPeciStatisticsForEachCpu(RichTextBoxProxy rb, TextBox tb)
        {
            // Each CPU gets its own try block, so one failing CPU does not stop the loop; for
            // example, if CPU 3 is disabled, a message is logged and CPUs 4 to 7 are still
            // queried.
            foreach (var cpu in Enumerable.Range(1, CPU_COUNT))
            {
                try
                {
                    // This throws PeciFailedException before any statistics request, so a disabled
                    // CPU gets only a text box message and no section.
                    CheckIfPeciStatsEnabled((byte)cpu);

                    // wire statistic
                    var getPeciStatsReq = new GetPECIStatisticsRequest { CpuID = (byte)cpu };
                    var getPeciStatsRes = SendPeciStatisticRequest<GetPECIStatisticsResponse>(getPeciStatsReq);

                    rb.SelectionColor = System.Drawing.Color.Blue;
                    rb.AppendText(string.Format("--- PECI Statistics for CPU ID 0x{0:X2} ---\n", cpu));
                    ParsePeciStatistics(getPeciStatsRes, peciWireFieldNames, rb);

                    // wire extended response
                    var extGetPeciStatsReq = new GetPECIExtStatisticsRequest { CpuID = (byte)cpu };
                    var extGetPeciStatsRes =
                        SendPeciStatisticRequest<GetPECIExtStatisticsResponse>(extGetPeciStatsReq);

                    rb.SelectionColor = System.Drawing.Color.Blue;
                    rb.AppendText(string.Format("--- Extended PECI Statistics for CPU ID 0x{0:X2} ---\n", cpu));
                    ParsePeciStatistics(extGetPeciStatsRes, peciWireExtendedFieldNames, rb);
                }
                catch (PeciNotSupportedException)
                {
                    // An unsupported command skips just this CPU.
                    continue;
                }
                catch (PeciFailedException ex)
                {
                    // Unlike the other sections, a newline is added, so messages from several CPUs
                    // stay on separate lines.
                    tb.AppendText(ex.Message + Environment.NewLine);
                }
            }
        }

        private void GetPeciInbandStatistics(RichTextBoxProxy rb, TextBox tb)
        {
            try
            {
                var getPeciInbandStatsReq = new GetPeciInbandStatistics();
                var getPeciInbandStatsRes = SendPeciStatisticRequest<GetPeciInbandStatisticsResponse>(getPeciInbandStatsReq);

                rb.SelectionColor = System.Drawing.Color.Blue;
                rb.AppendText("--- Inband PECI Statistics ---\n");
                ParsePeciStatistics(getPeciInbandStatsRes, peciInbandFieldNames, rb);
            }
            catch (PeciNotSupportedException)
            {
                return;
            }
            catch (PeciFailedException ex)
            {
                tb.AppendText(ex.Message);
            }
        }

        private void GetPeciSuppressionStatistics(RichTextBoxProxy rb, TextBox tb)
        {
            // Only these four server segments query suppression statistics; any other segment
            // returns without sending a request.
            if (MeDiag.Platform.PlatformType.ServerSegment != ServerSegment.PURLEY_HCC &&
                MeDiag.Platform.PlatformType.ServerSegment != ServerSegment.PURLEY_XCC &&
                MeDiag.Platform.PlatformType.ServerSegment != ServerSegment.SKYCITY_M_XCC &&
                MeDiag.Platform.PlatformType.ServerSegment != ServerSegment.COSMO_COVE)
            {
                return;
            }

            try
            {
                var getPeciSuppressionStatisticsReq = new GetPeciSuppressionStatistics();
                var getPeciSuppressionStatisticsRes =
                    SendPeciStatisticRequest<GetPeciSuppressionStatisticsResponse>(getPeciSuppressionStatisticsReq);

                rb.SelectionColor = System.Drawing.Color.Blue;
                rb.AppendText($"--- PECI Suppression Statistics ---{Environment.NewLine}");
                ParsePeciStatistics(getPeciSuppressionStatisticsRes, peciSuppressionFieldNames, rb);
            }
            catch (PeciNotSupportedException)
            {
                return;
            }
            catch (PeciFailedException ex)
            {
                tb.AppendText(ex.Message);
            }
        }

        /// <summary>
        /// The config request is sent straight over the channel, not through
        /// SendPeciStatisticRequest, so any nonzero status becomes PeciFailedException rather than
        /// a silent skip.
        /// </summary>
        private void CheckIfPeciStatsEnabled(byte cpu)
        {
            var getStatus = new GetPECIStatisticsConfigRequest { CpuID = cpu };
            var getStatusRes =
                (GetPECIStatisticsConfigResponse)MeDiag.Channel.SendRequest(getStatus);

            if (getStatusRes.Status != 0)
            {
                throw new PeciFailedException($"Failed to get PECI Statistics Configuration for CPU ID 0x{cpu:X2}");
            }

            // A zero flag means statistics are off for this CPU; that is reported as a failure,
            // not skipped.
            if (getStatusRes.StatisticsEnabled == 0)
            {
                throw new PeciFailedException($"PECI Statistics for CPU ID 0x{cpu:X2} disabled");
            }
        }

        private void ParsePeciStatistics(DiagnosticResponse resp, IEnumerable<string> fields, RichTextBoxProxy rb)
        {
            // Zip stops at the shorter sequence. Extra properties beyond the labels are not
            // printed, and extra labels beyond the properties are dropped. Each label list must
            // follow the order in which GetProperties returns the response's properties, or values
            // print under the wrong names.
            var fieldsWithValues = fields.Zip(resp.GetType().GetProperties(), (names, values) => new { Name = names, Value = values });

            foreach (var val in fieldsWithValues)
            {
                rb.SelectionColor = System.Drawing.Color.Green;
                rb.AppendText(val.Name.PadRight(PADDING_SIZE));
                rb.SelectionColor = System.Drawing.Color.Black;

                // Each property value must convert to UInt32; a negative value or one above
                // UInt32.MaxValue makes Convert throw.
                var value = Convert.ToUInt32(val.Value.GetValue(resp, null));
                // Zero is shown as "value not initialized", so a real count of zero looks the
                // same; for example, 42 prints as "42", but 0 prints as that text.
                rb.AppendText(string.Format($"{(value != 0 ? value.ToString() : "value not initialized")}" + Environment.NewLine));
            }

            // A blank line separates this block from the next heading.
            rb.AppendText(Environment.NewLine);
        }

        /// <summary>
        /// The response is cast to T, so the channel must return that response type for this
        /// request, or the cast throws.
        /// </summary>
        private T SendPeciStatisticRequest<T>(DiagnosticRequest req) where T : DiagnosticResponse
        {
            var resp = (T)MeDiag.Channel.SendRequest(req);

            // Unsupported is checked first because it is also not Success, and it must lead to a
            // skip rather than a failure.
            if (resp.Status == DiagnosticResponseStatus.CommandNotSupported)
            {
                throw new PeciNotSupportedException();
            }

            if (resp.Status != DiagnosticResponseStatus.Success)
            {
                throw new PeciFailedException("Failed to get {0} PECI statistic\n");
            }

            return resp;
        }

        /// <summary>
        /// Caught by each section to skip it without any message.
        /// </summary>
        public class PeciNotSupportedException : Exception
        {
            public PeciNotSupportedException()
            {
            }

            public PeciNotSupportedException(string errMsg) : base(errMsg)
            {
            }
        }

        /// <summary>
        /// Its message is shown to the user in the text box.
        /// </summary>
        public class PeciFailedException : Exception
        {
            public PeciFailedException(string errMsg) : base(errMsg)
            {
            }
        }
    }
}
