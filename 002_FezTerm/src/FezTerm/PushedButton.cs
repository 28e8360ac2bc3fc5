using System.Windows.Forms;

namespace FezTerm
{
    /// <summary>
    /// Shown when the board reports "pushevent": the button on the light was pushed.
    /// </summary>
    public partial class PushedButton : Form
    {
        public PushedButton()
        {
            InitializeComponent();
        }
    }
}
