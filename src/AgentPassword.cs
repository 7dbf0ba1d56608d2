using System.Windows.Forms;

namespace BELBERIA
{
    /// <summary>
    /// Asks for the agent password when it is not remembered in the settings.
    /// </summary>
    public partial class AgentPassword : Form
    {
        public AgentPassword()
        {
            this.InitializeComponent();
        }

        public string Password
        {
            get { return textBoxPassword.Text; }
        }
    }
}
