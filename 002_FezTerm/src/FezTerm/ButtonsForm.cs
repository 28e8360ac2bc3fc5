using System;
using System.Windows.Forms;

namespace FezTerm
{
    /// <summary>
    /// Sets an LED by hand: pick LED 1 to 5, then press a status; each press sends the code, such
    /// as "3dnd", through MainForm.RunCmd as if it were typed.
    /// </summary>
    public partial class ButtonsForm : Form
    {
        private readonly MainForm mainForm;

        public ButtonsForm(MainForm mainForm)
        {
            InitializeComponent();
            this.mainForm = mainForm;
            // LED 1 is the signed-in user; LEDs 2 to 5 show the contacts assigned in settings.
            rbLed2.Text += Properties.Settings.Default.contact2;
            rbLed3.Text += Properties.Settings.Default.contact3;
            rbLed4.Text += Properties.Settings.Default.contact4;
            rbLed5.Text += Properties.Settings.Default.contact5;
        }

        private string SelectedLed()
        {
            foreach (RadioButton rb in new[] { rbLed1, rbLed2, rbLed3, rbLed4, rbLed5 })
                if (rb.Checked) return (string)rb.Tag;
            return "1";
        }

        private void statusButton_Click(object sender, EventArgs e)
        {
            // Each status button holds its code's status word, e.g. "dnd", in its Tag.
            mainForm.RunCmd(SelectedLed() + (string)((Button)sender).Tag);
        }

        private void btnAllOff_Click(object sender, EventArgs e)
        {
            mainForm.RunCmd("ledsoff");
        }
    }
}
