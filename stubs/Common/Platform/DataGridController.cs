// Stands in for DataGridController of the maker's Common library: input handling of the command-field grids.
using System;
using System.Linq;
using System.Windows.Forms;
using Common.Communication;

namespace Common
{
    /// <summary>
    /// Key and text handlers for the edit grids filled by Frame.FillEditControl (one row per field,
    /// row.Tag = the field, values in hex, string fields as text).
    /// </summary>
    public static class DataGridController
    {
        /// <summary>Characters the edit box of a field may take: the field's hex (or text) width.</summary>
        public static int GetFieldMaxLength(object rowTag)
        {
            var field = rowTag as Frame.Field;
            return field == null ? 0 : field.MaxInputLength;
        }

        /// <summary>Remembers the modifier keys held, for Cell_KeyPress.</summary>
        public static void Cell_KeyDown(object sender, KeyEventArgs e, ref Keys modifiers)
        {
            modifiers = e.Modifiers;
        }

        /// <summary>Lets only characters valid for the current field through (shortcuts with Alt/Control pass).</summary>
        public static void Cell_KeyPress(object sender, KeyPressEventArgs e, DataGridView view, Keys modifiers)
        {
            if (modifiers.HasFlag(Keys.Alt) || modifiers.HasFlag(Keys.Control) || char.IsControl(e.KeyChar))
                return;
            var field = CurrentField(view);
            e.Handled = !IsValidChar(field, e.KeyChar);
        }

        /// <summary>After a paste, drops the characters the current field cannot take.</summary>
        public static void Cell_KeyUp(object sender, KeyEventArgs e)
        {
            var box = sender as DataGridViewTextBoxEditingControl;
            if (box == null)
                return;
            bool paste = (e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert);
            if (!paste)
                return;
            var field = CurrentField(box.EditingControlDataGridView);
            var cleaned = new string(box.Text.Where(c => IsValidChar(field, c)).ToArray());
            if (cleaned != box.Text)
            {
                box.Text = cleaned;
                box.SelectionStart = cleaned.Length;
            }
        }

        /// <summary>
        /// Writes the text being typed into the field of the current row of grid and shows the
        /// request's frame bytes in frameGrid. Incomplete text is ignored until it parses.
        /// </summary>
        public static void Cell_TextChanged<T>(object sender, EventArgs e, DataGridView grid, T request, DataGridView frameGrid)
            where T : Frame
        {
            var box = sender as Control;
            var field = CurrentField(grid);
            if (box == null || field == null || request == null || !request.AllFields.Contains(field))
                return;
            try
            {
                field.SetField(box.Text);
            }
            catch (FormatException)
            {
                return;
            }
            catch (OverflowException)
            {
                return;
            }
            request.FillDisplayFrameControl(frameGrid);
        }

        private static Frame.SingleField CurrentField(DataGridView grid)
        {
            if (grid == null || grid.CurrentCell == null)
                return null;
            return grid.CurrentCell.OwningRow.Tag as Frame.SingleField;
        }

        private static bool IsValidChar(Frame.SingleField field, char c)
        {
            var data = field as Frame.DataField;
            if (data != null && data.IsString)
                return !char.IsControl(c);
            if (Uri.IsHexDigit(c))
                return true;
            // Byte arrays may be typed as "0A 0B 0C".
            return data != null && c == ' ';
        }
    }
}
