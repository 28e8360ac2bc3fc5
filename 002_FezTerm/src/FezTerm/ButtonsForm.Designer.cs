namespace FezTerm
{
    partial class ButtonsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rbLed1 = new System.Windows.Forms.RadioButton();
            this.rbLed2 = new System.Windows.Forms.RadioButton();
            this.rbLed3 = new System.Windows.Forms.RadioButton();
            this.rbLed4 = new System.Windows.Forms.RadioButton();
            this.rbLed5 = new System.Windows.Forms.RadioButton();
            this.btnAvailable = new System.Windows.Forms.Button();
            this.btnBusy = new System.Windows.Forms.Button();
            this.btnAway = new System.Windows.Forms.Button();
            this.btnNa = new System.Windows.Forms.Button();
            this.btnOff = new System.Windows.Forms.Button();
            this.btnDnd = new System.Windows.Forms.Button();
            this.btnOoo = new System.Windows.Forms.Button();
            this.btnAllOff = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbLed1
            // 
            this.rbLed1.Checked = true;
            this.rbLed1.Location = new System.Drawing.Point(12, 12);
            this.rbLed1.Name = "rbLed1";
            this.rbLed1.Size = new System.Drawing.Size(220, 20);
            this.rbLed1.TabIndex = 0;
            this.rbLed1.Tag = "1";
            this.rbLed1.Text = "LED 1: you";
            // 
            // rbLed2
            // 
            this.rbLed2.Location = new System.Drawing.Point(12, 38);
            this.rbLed2.Name = "rbLed2";
            this.rbLed2.Size = new System.Drawing.Size(220, 20);
            this.rbLed2.TabIndex = 1;
            this.rbLed2.Tag = "2";
            this.rbLed2.Text = "LED 2: ";
            // 
            // rbLed3
            // 
            this.rbLed3.Location = new System.Drawing.Point(12, 64);
            this.rbLed3.Name = "rbLed3";
            this.rbLed3.Size = new System.Drawing.Size(220, 20);
            this.rbLed3.TabIndex = 2;
            this.rbLed3.Tag = "3";
            this.rbLed3.Text = "LED 3: ";
            // 
            // rbLed4
            // 
            this.rbLed4.Location = new System.Drawing.Point(12, 90);
            this.rbLed4.Name = "rbLed4";
            this.rbLed4.Size = new System.Drawing.Size(220, 20);
            this.rbLed4.TabIndex = 3;
            this.rbLed4.Tag = "4";
            this.rbLed4.Text = "LED 4: ";
            // 
            // rbLed5
            // 
            this.rbLed5.Location = new System.Drawing.Point(12, 116);
            this.rbLed5.Name = "rbLed5";
            this.rbLed5.Size = new System.Drawing.Size(220, 20);
            this.rbLed5.TabIndex = 4;
            this.rbLed5.Tag = "5";
            this.rbLed5.Text = "LED 5: ";
            // 
            // btnAvailable
            // 
            this.btnAvailable.Location = new System.Drawing.Point(244, 12);
            this.btnAvailable.Name = "btnAvailable";
            this.btnAvailable.Size = new System.Drawing.Size(100, 23);
            this.btnAvailable.TabIndex = 5;
            this.btnAvailable.Tag = "available";
            this.btnAvailable.Text = "Available";
            this.btnAvailable.UseVisualStyleBackColor = true;
            this.btnAvailable.Click += new System.EventHandler(this.statusButton_Click);
            // 
            // btnBusy
            // 
            this.btnBusy.Location = new System.Drawing.Point(244, 41);
            this.btnBusy.Name = "btnBusy";
            this.btnBusy.Size = new System.Drawing.Size(100, 23);
            this.btnBusy.TabIndex = 6;
            this.btnBusy.Tag = "busy";
            this.btnBusy.Text = "Busy";
            this.btnBusy.UseVisualStyleBackColor = true;
            this.btnBusy.Click += new System.EventHandler(this.statusButton_Click);
            // 
            // btnAway
            // 
            this.btnAway.Location = new System.Drawing.Point(244, 70);
            this.btnAway.Name = "btnAway";
            this.btnAway.Size = new System.Drawing.Size(100, 23);
            this.btnAway.TabIndex = 7;
            this.btnAway.Tag = "away";
            this.btnAway.Text = "Away";
            this.btnAway.UseVisualStyleBackColor = true;
            this.btnAway.Click += new System.EventHandler(this.statusButton_Click);
            // 
            // btnNa
            // 
            this.btnNa.Location = new System.Drawing.Point(244, 99);
            this.btnNa.Name = "btnNa";
            this.btnNa.Size = new System.Drawing.Size(100, 23);
            this.btnNa.TabIndex = 8;
            this.btnNa.Tag = "na";
            this.btnNa.Text = "NA";
            this.btnNa.UseVisualStyleBackColor = true;
            this.btnNa.Click += new System.EventHandler(this.statusButton_Click);
            // 
            // btnOff
            // 
            this.btnOff.Location = new System.Drawing.Point(244, 128);
            this.btnOff.Name = "btnOff";
            this.btnOff.Size = new System.Drawing.Size(100, 23);
            this.btnOff.TabIndex = 9;
            this.btnOff.Tag = "off";
            this.btnOff.Text = "Off";
            this.btnOff.UseVisualStyleBackColor = true;
            this.btnOff.Click += new System.EventHandler(this.statusButton_Click);
            // 
            // btnDnd
            // 
            this.btnDnd.Location = new System.Drawing.Point(244, 157);
            this.btnDnd.Name = "btnDnd";
            this.btnDnd.Size = new System.Drawing.Size(100, 23);
            this.btnDnd.TabIndex = 10;
            this.btnDnd.Tag = "dnd";
            this.btnDnd.Text = "DND";
            this.btnDnd.UseVisualStyleBackColor = true;
            this.btnDnd.Click += new System.EventHandler(this.statusButton_Click);
            // 
            // btnOoo
            // 
            this.btnOoo.Location = new System.Drawing.Point(244, 186);
            this.btnOoo.Name = "btnOoo";
            this.btnOoo.Size = new System.Drawing.Size(100, 23);
            this.btnOoo.TabIndex = 11;
            this.btnOoo.Tag = "ooo";
            this.btnOoo.Text = "Out of Office";
            this.btnOoo.UseVisualStyleBackColor = true;
            this.btnOoo.Click += new System.EventHandler(this.statusButton_Click);
            // 
            // btnAllOff
            // 
            this.btnAllOff.Location = new System.Drawing.Point(12, 215);
            this.btnAllOff.Name = "btnAllOff";
            this.btnAllOff.Size = new System.Drawing.Size(100, 23);
            this.btnAllOff.TabIndex = 12;
            this.btnAllOff.Text = "All off";
            this.btnAllOff.UseVisualStyleBackColor = true;
            this.btnAllOff.Click += new System.EventHandler(this.btnAllOff_Click);
            // 
            // ButtonsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 250);
            this.Controls.Add(this.rbLed1);
            this.Controls.Add(this.rbLed2);
            this.Controls.Add(this.rbLed3);
            this.Controls.Add(this.rbLed4);
            this.Controls.Add(this.rbLed5);
            this.Controls.Add(this.btnAvailable);
            this.Controls.Add(this.btnBusy);
            this.Controls.Add(this.btnAway);
            this.Controls.Add(this.btnNa);
            this.Controls.Add(this.btnOff);
            this.Controls.Add(this.btnDnd);
            this.Controls.Add(this.btnOoo);
            this.Controls.Add(this.btnAllOff);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ButtonsForm";
            this.Text = "LED Assignments";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton rbLed1;
        private System.Windows.Forms.RadioButton rbLed2;
        private System.Windows.Forms.RadioButton rbLed3;
        private System.Windows.Forms.RadioButton rbLed4;
        private System.Windows.Forms.RadioButton rbLed5;
        private System.Windows.Forms.Button btnAvailable;
        private System.Windows.Forms.Button btnBusy;
        private System.Windows.Forms.Button btnAway;
        private System.Windows.Forms.Button btnNa;
        private System.Windows.Forms.Button btnOff;
        private System.Windows.Forms.Button btnDnd;
        private System.Windows.Forms.Button btnOoo;
        private System.Windows.Forms.Button btnAllOff;
    }
}
