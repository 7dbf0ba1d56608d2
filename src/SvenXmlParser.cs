using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using Common.Communication.SvenFrames;
using Common.Communication.Trace;

namespace BELBERIA
{
    /// <summary>
    /// Shows a trace log saved by the Trace tab (a Logs root with Frame and Control elements) in
    /// the trace window again, each frame decoded anew (SVEN messages with the loaded catalog) and
    /// shown by the capture's rules. Runs on a worker thread: the text is built in a box of its
    /// own and handed to the window's controls through Invoke.
    /// </summary>
    public class SvenXmlParser
    {
        public void Parse(string path, RichTextBox traceLog, TextBox result)
        {
            int shown = 0, skipped = 0;
            try
            {
                var document = XDocument.Load(path);
                // MDES frames are timed against the previous one of this log, not of the capture.
                MDES.InitializeMDES();
                using (var buffer = new RichTextBox { Font = traceLog.Font })
                {
                    foreach (var node in document.Root.Elements())
                    {
                        if (node.Name.LocalName == "Control")
                        {
                            // Start and Stop as the capture wrote them in the window.
                            buffer.SelectionStart = buffer.TextLength;
                            buffer.SelectionColor = Color.Green;
                            buffer.AppendText(string.Format("{0} {1}{2}", ((string)node.Attribute("action") ?? string.Empty).ToUpper(), (string)node.Element("TimeStamp"), Environment.NewLine));
                        }
                        else if (AppendFrame(buffer, TraceFrame.FromXmlNode(node)))
                            shown++;
                        else
                            skipped++;
                    }
                    buffer.Select(0, buffer.TextLength);
                    string rtf = buffer.TextLength > 0 ? buffer.SelectedRtf : null;
                    traceLog.Invoke(new Action(() =>
                    {
                        if (rtf == null) return;
                        traceLog.SelectionStart = traceLog.TextLength;
                        traceLog.SelectionLength = 0;
                        traceLog.SelectedRtf = rtf;
                        traceLog.ScrollToCaret();
                    }));
                }
                Append(result, string.Format("{0} trace frame(s) loaded from {1}, {2} not shown", shown, Path.GetFileName(path), skipped));
            }
            catch (Exception ex)
            {
                Append(result, "Cannot load trace log: " + ex.Message);
            }
        }

        /// <summary>
        /// A frame as the capture shows it, with an empty line after it. Not shown: elements that
        /// are no trace frame, MDES frames not meant for display (NM debug readings), frames kept
        /// off the console and messages the loaded catalog lacks.
        /// </summary>
        private static bool AppendFrame(RichTextBox buffer, TraceFrame frame)
        {
            if (frame == null || (frame is MDES && !((MDES)frame).ToDisplay) || !frame.ShouldDisplayOnTraceConsole)
                return false;
            try
            {
                frame.AppendToRichTextBox(buffer);
            }
            catch (SvenMsgDecoder.SvenMsgNotFoundException)
            {
                return false;
            }
            buffer.AppendText(Environment.NewLine);
            buffer.AppendText(Environment.NewLine);
            return true;
        }

        private static void Append(TextBox box, string line)
        {
            box.Invoke(new Action(() => box.AppendText(line + Environment.NewLine)));
        }
    }
}
