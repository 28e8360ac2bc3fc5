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

        // Each dialog's OK shows only its own value: a dialog keeps a pick even after its Cancel.
        private void btnBackColor_Click(object sender, EventArgs e)
        {
            if (backColorDialog.ShowDialog(this) == DialogResult.OK) lblSample.BackColor = backColorDialog.Color;
        }

        private void btnForeColor_Click(object sender, EventArgs e)
        {
            if (foreColorDialog.ShowDialog(this) == DialogResult.OK) lblSample.ForeColor = foreColorDialog.Color;
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            if (fontDialog.ShowDialog(this) == DialogResult.OK) lblSample.Font = new System.Drawing.Font(fontDialog.Font, fontDialog.Font.Style);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The sample holds what the dialogs' OKs accepted. The output box's binding writes into
            // Settings only what changed, and Save writes a setting never set as empty, so all three
            // are set there too.
            mainForm.OutputBackColor = Properties.Settings.Default.BackColor = lblSample.BackColor;
            mainForm.OutputForeColor = Properties.Settings.Default.ForeColor = lblSample.ForeColor;
            mainForm.OutputFont = Properties.Settings.Default.OutputFont = lblSample.Font;
            Properties.Settings.Default.Save();
            this.DialogResult = DialogResult.OK;
        }
    }
}
