/*
 * Shows the program version and the registration state, and lets an unregistered user open the
 * registration dialog. The constructor stores the pane in a static field for GetInstance and then
 * fills the labels. showRegistration reads the saved registration again on each call, so it runs
 * once more after the dialog closes to pick up a newly saved code.
 */
using System;
using System.Windows.Forms;
using pribera.Loc;

namespace pribera
{
    /// <summary>
    /// The product info and registration tab: the program's version with the about button, and
    /// the registered name, or the button that opens the registration form.
    /// </summary>
    public class P5ProductInfoPane : UserControl
    {
        private static P5ProductInfoPane instance;

        public static P5ProductInfoPane GetInstance()
        {
            return instance;
        }

        public P5ProductInfoPane()
        {
            InitializeComponent();
            // Each pane that is built overwrites this field, and GetInstance returns null until
            // the first pane is constructed.
            instance = this;
            lblProduct.Text = "PribeRa " + Application.ProductVersion;
            btnPurchase.Text = S.P5Purchase_license;
            showRegistration();
        }

        public bool IsRegistered
        {
            get { return RegistrationCode.IsValidSavedCode(); }
        }

        /// <summary>
        /// Empty unless the saved code is valid for the saved name.
        /// </summary>
        public string RegistrationName
        {
            get
            {
                string registrationName, productCode;
                return RegistrationCode.IsValidSavedCode(out registrationName, out productCode) ? registrationName : string.Empty;
            }
        }

        private void showRegistration()
        {
            string registrationName = RegistrationName;
            // An empty name means not registered, because RegistrationName returns empty whenever
            // the saved code fails validation.
            bool isRegistered = registrationName != string.Empty;
            lblRegistration.Text = isRegistered ? string.Format("{0} {1}", S.P5Registered_to, registrationName) : S.P8Non_registered_version;
            // Once registered, the purchase button is hidden, so the dialog can no longer be
            // opened from this pane.
            btnPurchase.Visible = !isRegistered;
        }

        private void btnPurchase_Click(object sender, EventArgs e)
        {
            RegistrationForm registrationForm = new RegistrationForm();
            // With ShowCountdown false, the dialog's Close button is enabled at once and its
            // countdown timer stays off.
            registrationForm.ShowCountdown = false;
            registrationForm.ShowDialog(this);
            // ShowDialog blocks until the dialog closes, so this refresh sees any code that was
            // saved there.
            showRegistration();
        }

        private void picAbout_Click(object sender, EventArgs e)
        {
            new AboutDlg().ShowDialog(this);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Label lblProduct;
        private Panel picAbout;
        private Label lblRegistration;
        private Button btnPurchase;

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
            this.lblProduct = new System.Windows.Forms.Label();
            this.picAbout = new System.Windows.Forms.Panel();
            this.lblRegistration = new System.Windows.Forms.Label();
            this.btnPurchase = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Font = new System.Drawing.Font("Arial", 14F);
            this.lblProduct.Location = new System.Drawing.Point(30, 30);
            this.lblProduct.Name = "lblProduct";
            // 
            // picAbout
            // 
            this.picAbout.BackgroundImage = global::pribera.Properties.Resources.about_button;
            this.picAbout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picAbout.Location = new System.Drawing.Point(30, 70);
            this.picAbout.Name = "picAbout";
            this.picAbout.Size = new System.Drawing.Size(34, 24);
            this.picAbout.Click += new System.EventHandler(this.picAbout_Click);
            // 
            // lblRegistration
            // 
            this.lblRegistration.AutoSize = true;
            this.lblRegistration.Font = new System.Drawing.Font("Arial", 10.5F);
            this.lblRegistration.Location = new System.Drawing.Point(30, 130);
            this.lblRegistration.Name = "lblRegistration";
            // 
            // btnPurchase
            // 
            this.btnPurchase.AutoSize = true;
            this.btnPurchase.Location = new System.Drawing.Point(30, 160);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.UseVisualStyleBackColor = true;
            this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
            // 
            // P5ProductInfoPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.picAbout);
            this.Controls.Add(this.lblRegistration);
            this.Controls.Add(this.btnPurchase);
            this.Name = "P5ProductInfoPane";
            this.Size = new System.Drawing.Size(882, 526);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
