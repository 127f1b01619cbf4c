using System.Windows.Forms;

namespace Project._Common
{
    /// <summary>
    /// Asks the user for the old and the new password; the caller checks and stores them.
    /// </summary>
    public partial class fNewPassword : Form
    {
        public fNewPassword(string id)
        {
            InitializeComponent();
            this.lbId.Text = id;
        }
    }
}
