/*
 * Checks the name and code the user enters and saves them only when RegistrationCode accepts the
 * pair. A mismatch shows a message and leaves the form open. ShowCountdown can keep the Close
 * button disabled for ten one-second ticks while its caption counts down. The constructor fills
 * every caption from the localized strings.
 */
using System;
using System.Windows.Forms;
using pribera.Loc;

namespace pribera
{
    /// <summary>
    /// Takes the name and registration code. A code that RegistrationCode accepts for the name is
    /// saved; nothing else registers the program.
    /// </summary>
    public class RegistrationForm : Form
    {
        /// <summary>
        /// Counted in one-second ticks, since the countdown timer's interval is 1000 ms.
        /// </summary>
        private const int CountdownSeconds = 10;
        private int secondsLeft;

        public RegistrationForm()
        {
            InitializeComponent();
            this.Text = S.P8Registration;
            lblNotRegistered.Text = S.P8Non_registered_version;
            lblName.Text = S.P8Enter_name;
            lblCode.Text = S.P8Enter_code;
            btnSave.Text = S.P8Save_license;
            btnClose.Text = S.P8Close;
        }

        /// <summary>
        /// When set, the Close button waits a few seconds before it can be used.
        /// </summary>
        public bool ShowCountdown
        {
            set
            {
                btnClose.Enabled = !value;
                // The count is reset on every set, so setting true again restarts from ten.
                // Setting false leaves the timer off and Close enabled.
                secondsLeft = CountdownSeconds;
                tmrCountdown.Enabled = value;
            }
        }

        private void tmrCountdown_Tick(object sender, EventArgs e)
        {
            // The count drops before it is shown, so the first tick shows 9. The tenth tick
            // reaches 0, restores the Close caption and enables the button.
            secondsLeft--;
            btnClose.Text = string.Format("{0} ({1})", S.P8Count_down, secondsLeft);
            if (secondsLeft <= 0)
            {
                tmrCountdown.Enabled = false;
                btnClose.Text = S.P8Close;
                btnClose.Enabled = true;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Spaces around the typed or pasted text are dropped before the check, and these
            // trimmed values are the ones that get saved.
            string name = txtName.Text.Trim();
            string code = txtCode.Text.Trim();
            if (!RegistrationCode.IsValidCode(code, name))
            {
                MessageBox.Show(this, S.P8Code_not_match + Environment.NewLine + S.P8Enter_valid_code, S.P8Registration);
                return;
            }
            RegistrationCode.SaveRegistrationInfo(code, name);
            MessageBox.Show(this, S.P8Thank_you, S.P8Registration);
            // Closing lets the caller's ShowDialog return; P5ProductInfoPane then reads the saved
            // registration again.
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Label lblNotRegistered;
        private Label lblName;
        private TextBox txtName;
        private Label lblCode;
        private TextBox txtCode;
        private Button btnSave;
        private Button btnClose;
        private Timer tmrCountdown;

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
            this.components = new System.ComponentModel.Container();
            this.lblNotRegistered = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.tmrCountdown = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblNotRegistered
            // 
            this.lblNotRegistered.AutoSize = true;
            this.lblNotRegistered.Location = new System.Drawing.Point(12, 15);
            this.lblNotRegistered.Name = "lblNotRegistered";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 48);
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(130, 45);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(230, 21);
            this.txtName.TabIndex = 0;
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(12, 78);
            this.lblCode.Name = "lblCode";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(130, 75);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(230, 21);
            this.txtCode.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(130, 110);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(113, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(247, 110);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(113, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tmrCountdown
            // 
            this.tmrCountdown.Interval = 1000;
            this.tmrCountdown.Tick += new System.EventHandler(this.tmrCountdown_Tick);
            // 
            // RegistrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 148);
            this.Controls.Add(this.lblNotRegistered);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
