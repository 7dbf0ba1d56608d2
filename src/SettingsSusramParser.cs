using System;
using System.Windows.Forms;
using Common.Susram;

namespace BELBERIA
{
    /// <summary>
    /// Edits where the SUSRAM parser finds its XML definition and its remote configuration and
    /// library directories. OK stores them; the main window saves them to the settings on exit.
    /// </summary>
    public partial class SettingsSusramParser : Form
    {
        public SettingsSusramParser()
        {
            this.InitializeComponent();
            textBoxXmlPath.Text = SusramParser.SusramXmlPath;
            textBoxConfigDirectory.Text = XmlContentParser.XmlRemoteDirectory;
            textBoxDllDirectory.Text = XmlContentParser.DllRemoteDirectory;
        }

        private void buttonXmlPath_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog { Filter = "(*.xml)|*.xml", FileName = textBoxXmlPath.Text })
            {
                if (ofd.ShowDialog(this) == DialogResult.OK)
                    textBoxXmlPath.Text = ofd.FileName;
            }
        }

        private void buttonConfigDirectory_Click(object sender, EventArgs e)
        {
            BrowseFolder(textBoxConfigDirectory);
        }

        private void buttonDllDirectory_Click(object sender, EventArgs e)
        {
            BrowseFolder(textBoxDllDirectory);
        }

        private void BrowseFolder(TextBox textBox)
        {
            using (var fbd = new FolderBrowserDialog { SelectedPath = textBox.Text })
            {
                if (fbd.ShowDialog(this) == DialogResult.OK)
                    textBox.Text = fbd.SelectedPath;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            SusramParser.SusramXmlPath = textBoxXmlPath.Text;
            XmlContentParser.XmlRemoteDirectory = textBoxConfigDirectory.Text;
            XmlContentParser.DllRemoteDirectory = textBoxDllDirectory.Text;
        }
    }
}
