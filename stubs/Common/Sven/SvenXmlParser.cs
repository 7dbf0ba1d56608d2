// Stands in for the trace log importer of the maker's Common library: reads a saved trace XML log and shows its frames in the trace box.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using Common.Communication.Trace;

namespace Common.Communication.SvenFrames
{
    public class SvenXmlParser
    {
        /// <summary>
        /// Shows the Control (start/stop) records and the frames of a trace log file in traceBox, as the
        /// capture showed them, and reports the count in logBox. May run off the UI thread: the file is
        /// read here, the text is added on the box's thread.
        /// </summary>
        public void Parse(string path, RichTextBox traceBox, TextBox logBox)
        {
            var records = new List<object>();
            MDES.InitializeMDES();
            try
            {
                foreach (var node in XDocument.Load(path).Root.Elements())
                {
                    if (node.Name == "Control")
                        records.Add(((string)node.Attribute("action") ?? "").ToUpper() + " " + (string)node.Element("TimeStamp"));
                    else if (node.Name == "Frame")
                        records.Add((object)TraceFrame.FromXmlNode(node) ?? node);
                }
            }
            catch (Exception ex)
            {
                Append(logBox, string.Format("Cannot load trace log {0}: {1}", path, ex.Message));
                return;
            }

            int shown = 0, skipped = 0;
            OnUiThread(traceBox, () =>
            {
                foreach (var record in records)
                {
                    var frame = record as TraceFrame;
                    var mdes = record as MDES;
                    if (record is string)
                    {
                        traceBox.AppendText((string)record);
                    }
                    else if (frame == null || (mdes != null && !mdes.ToDisplay) || !frame.ShouldDisplayOnTraceConsole)
                    {
                        skipped++;
                        continue;
                    }
                    else
                    {
                        try
                        {
                            frame.AppendToRichTextBox(traceBox);
                            shown++;
                        }
                        catch (SvenMsgDecoder.SvenMsgNotFoundException)
                        {
                            skipped++;
                            continue;
                        }
                    }
                    traceBox.AppendText(Environment.NewLine + Environment.NewLine);
                }
                traceBox.ScrollToCaret();
            });
            Append(logBox, string.Format("Loaded {0} trace frames from {1} ({2} not shown)", shown, path, skipped));
        }

        private static void Append(TextBox box, string line)
        {
            if (box == null) return;
            OnUiThread(box, () => box.AppendText(line + Environment.NewLine));
        }

        private static void OnUiThread(Control control, Action action)
        {
            if (control.InvokeRequired) control.Invoke(action);
            else action();
        }
    }
}
