/*
 * Reads a list of ICC registers over the diagnostic channel for the detected server segment,
 * writes each register's name and value to the report box in colour, and collects the raw value
 * bytes to return. Endpoint turns an endpoint kind and segment into a request Id, and
 * ICCRegisterEntry links an endpoint to a display name and the segments it applies to. Repeated
 * channel failures make the report give up and return an empty array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;

namespace BELBERIA.Reports
{
    partial class IccSettingsReport : Report
    {
        public override byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog)
        {
            // Counts consecutive failures only, since each successful read resets it to zero.
            int repeatedFails = 0;
            List<byte> data = new List<byte>();
            ServerSegment platform = MeDiag.Platform.GetMEConfig(true).PlatformType.ServerSegment;
            ICCRegisterEntry[] rs = GetIccRegistersList(platform);

            for (int i = 0; i < rs.Length; i++)
            {
                // Entries whose segment list lacks the current segment are skipped without
                // touching the failure count.
                if (rs[i].platform.Contains(platform))
                {
                    try
                    {
                        GetICCRegisterRequest request = new GetICCRegisterRequest { Id = rs[i].endpoint.Id(platform), Offset = rs[i].endpoint.RegisterOffset };
                        GetICCRegisterResponse reply = MeDiag.Channel.SendRequest(request) as GetICCRegisterResponse;
                        // A reply of another type becomes null through the cast, so it is handled
                        // like a failed status by the same catch block.
                        if (reply == null || reply.Status != DiagnosticResponse.ResponseStatus.Success)
                        {
                            throw new CommChannelException("Error getting response after sending ICC", MeDiag.Channel.Type);
                        }
                        // Bytes are appended in list order, so the result is the concatenation of
                        // every successful register's value bytes.
                        data.AddRange(reply.RegisterValueData);
                        rb.SelectionColor = Color.Green;
                        rb.AppendText("ICC Register: ");
                        rb.SelectionColor = Color.Black;
                        rb.AppendText(rs[i].name.PadRight(30));
                        rb.SelectionColor = Color.Green;
                        rb.AppendText(" state: ");
                        rb.SelectionColor = Color.Black;
                        // X8 pads to eight uppercase hex digits, e.g. 255 prints as 0x000000FF.
                        rb.AppendText("0x" + reply.RegisterValue.ToString("X8") + "\r\n");
                        repeatedFails = 0;
                    }
                    catch (CommChannelException e)
                    {
                        rb.AppendText("" + e.Message + System.Environment.NewLine);
                        txtLog.AppendText("Getting ICC Register: " + rs[i].name + " state failed\r\n");
                        // The post-increment compares the old value, so the loop gives up on the
                        // sixth consecutive failure, when the count is already 5.
                        if (repeatedFails++ >= 5)
                        {
                            txtLog.AppendText("Too much repeated fails, gave up\r\n");
                            // Clearing drops bytes from earlier successful reads, so a partial
                            // result is never returned.
                            data.Clear();
                            break;
                        }
                    }
                }
            }

            HighlightReportLines(rb);

            return data.ToArray();
        }

        private enum EndpointType
        {
            IsClk,
            Core,
            USB3Gen2PCIePLL,
            MipiPLL,
            Unsupported
        }

        private class Endpoint
        {
            private EndpointType type;
            private ushort offset;

            public Endpoint(EndpointType endpointType, ushort registerOffset) { type = endpointType; offset = registerOffset; }
            public EndpointType Type { get { return type; } }
            public ushort RegisterOffset { get { return offset; } }

            public Byte Id(ServerSegment ss)
            {
                switch (type)
                {
                    case EndpointType.IsClk:
                        // Atom gets one Id and every other segment gets the other.
                        return Convert.ToByte((ss == ServerSegment.Atom) ? 0xad : 0xed);
                    case EndpointType.Core:
                        return 0xdc;
                    case EndpointType.USB3Gen2PCIePLL:
                        return 0xE9;
                    case EndpointType.MipiPLL:
                        return 0xEA;
                    default:
                        // Unsupported, or any other value, yields Id 0.
                        return 0;
                }
            }
        }

        private struct ICCRegisterEntry
        {
            public Endpoint endpoint;
            public String name;
            public List<ServerSegment> platform;
        }
    }
}
