using System.Drawing;
using System.Windows.Forms;

namespace BELBERIA
{
    /// <summary>
    /// The operator prompt of the compliance tests: a small window with a message, optional OK and
    /// Cancel buttons and an optional input box. Shown modeless, a button click only sets
    /// DialogResult, which the caller polls; shown with ShowDialog, the click closes it.
    /// </summary>
    public partial class TestsRequester : Form
    {
        /// <summary>
        /// A prompt a running test asks the window to show.
        /// </summary>
        public class RequestToUser
        {
            public string Message { get; set; }
            public bool ShowOkButton { get; set; }
            public bool ShowCancelButton { get; set; }
            public bool RequestInput { get; set; }
        }

        /// <summary>
        /// The operator's answer handed back to the test.
        /// </summary>
        public class ResponseFromUser
        {
            public DialogResult Result { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// Set while the O and C keys answer the prompt (ShowDialog with enableInput).
        /// </summary>
        private bool _keyAnswers;

        public bool ShowingDialogBox { get; set; }

        public string UserInput
        {
            get { return textBoxInput.Text; }
        }

        public TestsRequester()
            : this(new Point())
        {
        }

        public TestsRequester(Point location)
        {
            this.InitializeComponent();
            this.Location = location;
        }

        private void Prepare(string message, string title, Point location, bool okButton, bool cancelButton, bool input)
        {
            this.Text = title;
            labelMessage.Text = message;
            buttonOk.Visible = okButton;
            buttonCancel.Visible = cancelButton;
            if (input && !textBoxInput.Visible)
                textBoxInput.Text = string.Empty;
            textBoxInput.Visible = input;
            if (location != Point.Empty)
                this.Location = location;
        }

        public void Show(string message, string title, Point location)
        {
            Show(message, title, location, false, false);
        }

        public void Show(string message, string title, Point location, bool okButton, bool cancelButton)
        {
            Prepare(message, title, location, okButton, cancelButton, false);
            if (!Visible)
                Show();
            Refresh();
        }

        public void ShowInput(string message, string title, bool okButton, bool cancelButton, Point location, out string input)
        {
            Prepare(message, title, location, okButton, cancelButton, true);
            if (!Visible)
                Show();
            Refresh();
            input = textBoxInput.Text;
        }

        public DialogResult ShowDialog(string message, string title, bool okButton, bool cancelButton, Point location)
        {
            Prepare(message, title, location, okButton, cancelButton, false);
            ShowingDialogBox = true;
            DialogResult = DialogResult.None;
            var result = ShowDialog();
            ShowingDialogBox = false;
            return result;
        }

        public DialogResult ShowDialog(string message, string title, bool okCancel, bool enableInput)
        {
            Prepare(message, title, Location, okCancel, okCancel, false);
            _keyAnswers = enableInput;
            ShowingDialogBox = true;
            DialogResult = DialogResult.None;
            var result = ShowDialog();
            ShowingDialogBox = false;
            _keyAnswers = false;
            return result;
        }

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void TestsRequester_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!_keyAnswers)
                return;
            if (e.KeyChar == 'o' || e.KeyChar == 'O')
                this.DialogResult = DialogResult.OK;
            else if (e.KeyChar == 'c' || e.KeyChar == 'C')
                this.DialogResult = DialogResult.Cancel;
        }
    }
}
