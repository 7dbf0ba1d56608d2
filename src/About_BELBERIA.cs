using System.Reflection;
using System.Windows.Forms;

namespace BELBERIA
{
    /// <summary>
    /// The Help/About box: the program name and its assembly version.
    /// </summary>
    public partial class About_BELBERIA : Form
    {
        public About_BELBERIA()
        {
            this.InitializeComponent();
            labelVersion.Text = "Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
