/*
 * A fixed-size window showing MFS file text in a multiline box, which also selects all text on
 * Ctrl+A.
 */
namespace BELBERIA
{
    public partial class MfsFileView : System.Windows.Forms.Form
    {
        public MfsFileView()
        {
            this.InitializeComponent();
        }

        private void Control_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Detect CTRL+A in TextBox to select all text
            if (e.Control)
            {
                // Other Ctrl combinations are left to the text box.
                switch (e.KeyCode)
                {
                    case System.Windows.Forms.Keys.A:
                        this.MfsFileTextView.SelectAll();
                        break;
                }
            }
        }
    }
}
