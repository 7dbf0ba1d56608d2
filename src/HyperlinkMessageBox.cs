using System.Diagnostics;
using System.Windows.Forms;

namespace BELBERIA
{
    /// <summary>
    /// A message box with a clickable link under the text.
    /// </summary>
    public partial class HyperlinkMessageBox : Form
    {
        public HyperlinkMessageBox(string title, string text, string url)
        {
            this.InitializeComponent();
            this.Text = title;
            this.messageLabel.Text = text;
            this.linkLabel.Text = url;
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(linkLabel.Text);
        }
    }
}
