// Stands in for RichTextBoxProxy of the maker's Common library: collects report text, colours and highlighting off the UI thread.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// Text written by a report (with its colours and highlighted ranges), kept without any control
    /// so a worker thread can fill it; ApplyTo appends it to a RichTextBox. Line ends are kept as
    /// "\n", as a RichTextBox stores them, so positions in Text are positions in the box.
    /// </summary>
    public class RichTextBoxProxy : IDisposable
    {
        private struct Run
        {
            public int Start;
            public int Length;
            public Color Color;
        }

        private readonly StringBuilder _text = new StringBuilder();
        private readonly List<Run> _colors = new List<Run>();
        private readonly List<Run> _highlights = new List<Run>();

        public RichTextBoxProxy()
        {
            SelectionColor = SystemColors.WindowText;
        }

        /// <summary>Colour of the text appended next.</summary>
        public Color SelectionColor { get; set; }

        public string Text
        {
            get { return _text.ToString(); }
        }

        public string[] Lines
        {
            get { return Text.Split('\n'); }
        }

        public void AppendText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return;
            text = text.Replace("\r\n", "\n");
            _colors.Add(new Run { Start = _text.Length, Length = text.Length, Color = SelectionColor });
            _text.Append(text);
        }

        /// <summary>Marks length characters from start with a background colour.</summary>
        public void ApplyHighlighting(int start, int length, Color color)
        {
            _highlights.Add(new Run { Start = start, Length = length, Color = color });
        }

        /// <summary>Appends the collected text, in its colours and highlighting, to the end of box.</summary>
        public void ApplyTo(RichTextBox box)
        {
            int offset = box.TextLength;
            foreach (var run in _colors)
            {
                box.SelectionStart = box.TextLength;
                box.SelectionLength = 0;
                box.SelectionColor = run.Color;
                box.AppendText(_text.ToString(run.Start, run.Length));
            }
            foreach (var h in _highlights)
            {
                int start = offset + h.Start;
                int length = Math.Min(h.Length, box.TextLength - start);
                if (start < 0 || length <= 0)
                    continue;
                // Mono selects nothing when the start moves while a selection is set.
                box.SelectionLength = 0;
                box.Select(start, length);
                box.SelectionBackColor = h.Color;
                MonoSelectionBackColor(box, h.Color);
            }
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;
        }

        /// <summary>
        /// Mono's RichTextBox keeps SelectionBackColor without drawing it; its document draws a
        /// text run's back colour when it is set as the SelectionColor setter sets the fore colour.
        /// </summary>
        private static void MonoSelectionBackColor(RichTextBox box, Color color)
        {
            if (Type.GetType("Mono.Runtime") == null)
                return;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            object document = typeof(TextBoxBase).GetField("document", flags).GetValue(box);
            object first = document.GetType().GetField("selection_start", flags).GetValue(document);
            object last = document.GetType().GetField("selection_end", flags).GetValue(document);
            Type marker = first.GetType();
            Type specified = typeof(TextBoxBase).Assembly.GetType("System.Windows.Forms.FormatSpecified");
            document.GetType().GetMethod("FormatText", flags).Invoke(document, new object[] {
                marker.GetField("line", flags).GetValue(first), (int)marker.GetField("pos", flags).GetValue(first) + 1,
                marker.GetField("line", flags).GetValue(last), (int)marker.GetField("pos", flags).GetValue(last) + 1,
                null, Color.Empty, color, Enum.Parse(specified, "BackColor") });
        }

        public void Dispose()
        {
            _text.Clear();
            _colors.Clear();
            _highlights.Clear();
        }
    }
}
