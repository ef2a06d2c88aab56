/*
 * Shows a status message and lets the user close the dialog or open an output folder in Explorer.
 * The caller sets OutputDirectory before the open-folder button is used. SetStatusMessage may be
 * called from any thread.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace pribera
{
    public partial class AlertBox : Form
    {
        public delegate void SetStatusMessageDelegate(string input);

        private string _outputDirectory;

        public AlertBox()
        {
            InitializeComponent();
        }

        public string OutputDirectory
        {
            get { return this._outputDirectory; }
            set { this._outputDirectory = value; }
        }

        private string StatusMessage
        {
            get { return statusMessage.Text; }
            set { statusMessage.Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnOpenOutputDirectory_Click(object sender, EventArgs e)
        {
            // Explorer is started only for an existing directory. A null or missing path shows an
            // error box and leaves this dialog open.
            if (Directory.Exists(this._outputDirectory))
            {
                System.Diagnostics.Process.Start("explorer.exe", this._outputDirectory);
                base.Close();
            }
            else
            {
                MessageBox.Show("The directory does not exist: " + this._outputDirectory);
            }
        }

        public void SetStatusMessage(string input)
        {
            // On a non-UI thread the method calls itself again through Invoke on the control's
            // thread, which blocks until the text is set.
            if (this.statusMessage.InvokeRequired)
            {
                this.statusMessage.Invoke(new SetStatusMessageDelegate(SetStatusMessage), new object[] { input });
            }
            else
            {
                this.statusMessage.Text = input;
            }
        }
    }
}
