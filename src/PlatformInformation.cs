using System.Windows.Forms;

namespace BELBERIA
{
    /// <summary>
    /// Shows the platform type and feature list text built by the main window.
    /// </summary>
    public partial class PlatformInformation : Form
    {
        public PlatformInformation(string information)
        {
            this.InitializeComponent();
            textBoxInformation.Text = information;
            textBoxInformation.Select(0, 0);
        }
    }
}
