// Stand-in for Common's grid helpers of frames: fill and read the DataGridViews of the command tabs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common.Communication.Diagnostic;

namespace Common.Communication
{
    public abstract partial class Frame
    {
        /// <summary>
        /// Edit grid (columns Name, Value [hex], Bytes): one row per field, row.Tag = the field. Constant fields are read-only.
        /// </summary>
        public void FillEditControl(DataGridView grid)
        {
            FillFieldRows(grid, false);
        }

        /// <summary>Display grid of a response's fields (Name, Value [hex], Bytes), read-only.</summary>
        public void FillDisplayControl(DataGridView grid)
        {
            FillFieldRows(grid, true);
        }

        private void FillFieldRows(DataGridView grid, bool readOnly)
        {
            if (grid == null) return;
            EnsureColumns(grid, "Name", "Value [hex]", "Bytes");
            grid.Rows.Clear();
            foreach (var f in SingleFieldsRecursively)
            {
                int i = grid.Rows.Add();
                var row = grid.Rows[i];
                row.Tag = f;
                SetCell(row, 0, f.Name);
                SetCell(row, 1, f.ToString());
                SetCell(row, 2, f.Length.ToString());
                var vf = f as ValueField;
                if (readOnly || (vf != null && vf.ConstField)) row.ReadOnly = true;
                else
                {
                    if (row.Cells.Count > 0) row.Cells[0].ReadOnly = true;
                    if (row.Cells.Count > 2) row.Cells[2].ReadOnly = true;
                }
            }
        }

        /// <summary>Reads the Value column of an edit grid filled by FillEditControl back into the fields.</summary>
        public void LoadFromEditControl(DataGridView grid)
        {
            if (grid == null) return;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow || row.Cells.Count < 2) continue;
                var f = row.Tag as SingleField;
                if (f == null || !FieldList.Contains(f))
                {
                    var name = row.Cells[0].Value as string;
                    f = name == null ? null : GetField(name) as SingleField;
                }
                if (f == null) continue;
                var vf = f as ValueField;
                if (vf != null && vf.ConstField) continue;
                var v = row.Cells[1].Value;
                f.SetField(v == null ? string.Empty : v.ToString());
            }
        }

        /// <summary>
        /// One-row frame grid: header bytes (hex) in the first cells, the payload bytes in the last cell.
        /// Diagnostic grids start with an address column, which is left as it is.
        /// </summary>
        public void FillDisplayFrameControl(DataGridView grid)
        {
            if (grid == null) return;
            byte[] header;
            if (IsResponse)
            {
                int n = FrameCodec.HeaderLength(this);
                header = RawFrame != null && RawFrame.Length >= n ? RawFrame.Take(n).ToArray() : new byte[n];
            }
            else header = FrameCodec.PreviewHeader(this);
            int first = FrameCodec.ProtocolOf(this) == FrameProtocol.Diagnostic ? 1 : 0;
            if (grid.ColumnCount == 0)
                for (int i = 0; i < first + header.Length + 1; i++) grid.Columns.Add("c" + i, i == first + header.Length ? "Data" : string.Empty);
            if (grid.Rows.Count == 0) grid.Rows.Add();
            var row = grid.Rows[0];
            int last = row.Cells.Count - 1;
            for (int i = 0; i < header.Length && first + i < last; i++)
                SetCell(row, first + i, header[i].ToString("X2"));
            if (last >= 0) SetCell(row, last, Hex(PayloadBytes()));
        }

        private static void SetCell(DataGridViewRow row, int index, string text)
        {
            if (index < 0 || index >= row.Cells.Count) return;
            if (row.Cells[index] is DataGridViewComboBoxCell) return;
            row.Cells[index].Value = text;
        }

        private static void EnsureColumns(DataGridView grid, params string[] headers)
        {
            if (grid.ColumnCount > 0) return;
            foreach (var h in headers) grid.Columns.Add(h.Replace(" ", ""), h);
        }
    }
}

namespace Common.Communication.Diagnostic
{
    public partial class RawDiagnosticFrameRequest
    {
        /// <summary>
        /// Reads the raw frame from the request grid (Addr, Type, Len, Comm, SeqNr, Data): type, length,
        /// command code, sequence number and the data bytes.
        /// </summary>
        public void LoadDisplayFrameControl(DataGridView grid)
        {
            if (grid == null || grid.Rows.Count == 0) return;
            var cells = grid.Rows[0].Cells;
            Func<int, string> text = i => i < cells.Count && cells[i].Value != null ? cells[i].Value.ToString().Trim() : string.Empty;

            if (cells.Count > 1 && cells[1].Value is RawDiagnosticFrameRequest)
                TypeOverride = ((RawDiagnosticFrameRequest)cells[1].Value).TypeByte;
            else if (text(1).Length > 0)
                TypeOverride = ParseHex(text(1)).FirstOrDefault();

            var data = ParseHex(text(5));
            RecordData = data;

            byte[] len = null;
            try { len = ParseHex(text(2)); } catch (FormatException) { }
            if (len != null && len.Length > 0) LengthOverride = len[0];
            else LengthOverride = null;

            if (text(3).Length > 0) CommandOverride = ParseHex(text(3)).FirstOrDefault();
            if (text(4).Length > 0) SequenceNumber = ParseHex(text(4)).FirstOrDefault();
        }
    }
}
