using System;
using System.Windows.Forms;

namespace FezTerm
{
    /// <summary>
    /// Chooses the output box's back colour, text colour and font with the standard dialogs. OK
    /// applies them through MainForm and saves Settings; Cancel changes nothing.
    /// </summary>
    public partial class OptionsForm : Form
    {
        private readonly MainForm mainForm;

        public OptionsForm(MainForm mainForm)
        {
            InitializeComponent();
            this.mainForm = mainForm;
            backColorDialog.Color = mainForm.OutputBackColor;
            foreColorDialog.Color = mainForm.OutputForeColor;
            fontDialog.Font = mainForm.OutputFont;
            ShowSample();
        }

        private void ShowSample()
        {
            lblSample.BackColor = backColorDialog.Color;
            lblSample.ForeColor = foreColorDialog.Color;
            // A copy: the font dialog disposes its own Font whenever the user changes the font in it.
            lblSample.Font = new System.Drawing.Font(fontDialog.Font, fontDialog.Font.Style);
        }

        private void btnBackColor_Click(object sender, EventArgs e)
        {
            if (backColorDialog.ShowDialog(this) == DialogResult.OK) ShowSample();
        }

        private void btnForeColor_Click(object sender, EventArgs e)
        {
            if (foreColorDialog.ShowDialog(this) == DialogResult.OK) ShowSample();
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            if (fontDialog.ShowDialog(this) == DialogResult.OK) ShowSample();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The output box is bound to Settings, so these also write the new values there.
            mainForm.OutputBackColor = backColorDialog.Color;
            mainForm.OutputForeColor = foreColorDialog.Color;
            mainForm.OutputFont = fontDialog.Font;
            Properties.Settings.Default.Save();
            this.DialogResult = DialogResult.OK;
        }
    }
}
