using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Common.Communication.Trace;

namespace BELBERIA
{
    /// <summary>
    /// Shows a trace log saved by the Trace tab (a Logs root with Frame and Control elements) in
    /// the trace window again, each frame decoded anew (SVEN messages with the loaded catalog).
    /// Runs on a worker thread, so the controls are written through Invoke.
    /// </summary>
    public class SvenXmlParser
    {
        public void Parse(string path, RichTextBox traceLog, TextBox result)
        {
            int frames = 0;
            try
            {
                var document = XDocument.Load(path);
                foreach (var node in document.Root.Elements())
                {
                    if (node.Name.LocalName == "Control")
                    {
                        Append(traceLog, string.Format("--- {0} {1} ---", (string)node.Attribute("action"), (string)node.Element("TimeStamp")));
                    }
                    else
                    {
                        // A trace frame is decoded again and shown as the capture showed it.
                        var frame = TraceFrame.FromXmlNode(node);
                        if (frame != null)
                            traceLog.Invoke(new Action(() => frame.AppendToRichTextBox(traceLog)));
                        else
                            Append(traceLog, FrameText(node));
                        frames++;
                    }
                }
                SetText(result, string.Format("{0} frame(s) loaded from {1}", frames, Path.GetFileName(path)));
            }
            catch (Exception ex)
            {
                SetText(result, "Cannot load trace log: " + ex.Message);
            }
        }

        /// <summary>
        /// An element that is no trace frame: its own text when it has one, else its attributes
        /// and fields as name=value.
        /// </summary>
        private static string FrameText(XElement frame)
        {
            var text = frame.Element("Text");
            if (text != null)
                return text.Value;

            var parts = frame.Attributes().Select(a => a.Name.LocalName + "=" + a.Value)
                .Concat(frame.Elements().Select(e => e.Name.LocalName + "=" + e.Value));
            return string.Join(" ", parts);
        }

        private static void Append(RichTextBox box, string line)
        {
            box.Invoke(new Action(() => box.AppendText(line + Environment.NewLine)));
        }

        private static void SetText(TextBox box, string text)
        {
            box.Invoke(new Action(() => box.Text = text));
        }
    }
}
