/*
 * Shows a borderless about dialog whose shape comes from its background image. Pixels in the
 * transparency colour are cut out, and the labels are made transparent so the image shows through
 * them. The version label shows the running product version. With no title bar, pressing the mouse
 * on the form's own background starts a drag that MouseMove follows until MouseUp. Clicking OK
 * closes the dialog, and clicking the link label opens a web page through the shell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace pribera
{
    [Serializable]
    public partial class AboutDlg : Form
    {
        /// <summary>
        /// Cursor offset inside the form at mouse-down, in client coordinates. It is subtracted
        /// from the screen cursor position so the same point of the form stays under the cursor
        /// while dragging.
        /// </summary>
        private System.Drawing.Point clickPoint = new System.Drawing.Point();
        private bool bMoving = false;

        #region Constuctor and deconstructor
        public AboutDlg()
        {
            InitializeComponent();

            StartPosition = FormStartPosition.CenterParent;
            // The form takes the background image's size so the transparency cut-out lines up with
            // the window edges.
            this.Size = Properties.Resources.about_background.Size;

            // Make the background transparent
            TransparencyKey = Color.FromArgb(255, 0, 220);

            //Set the transparent background to all labels
            lblProductVersion.BackColor = Color.Transparent;
            // Replaces the placeholder text set in InitializeComponent.
            lblProductVersion.Text = Application.ProductVersion;
            lblOK.BackColor = Color.Transparent;

            label1.BackColor = Color.Transparent;


        }
        #endregion Constructor and deconstructor

        #region Events
        private void lblOK_MouseUp(object sender, MouseEventArgs e)
        {
            Close();
        }

        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.calveto.com/index.php");
        }

        private void AboutDlg_MouseDown(object sender, MouseEventArgs e)
        {
            // Get initial drag values
            bMoving = true;
            // e.X and e.Y are relative to the form's client area, which here is the whole window
            // because the form has no border.
            clickPoint.X = e.X;
            clickPoint.Y = e.Y;
        }

        private void AboutDlg_MouseMove(object sender, MouseEventArgs e)
        {
            // Drag window
            if (bMoving)
            {
                // Example: pressed at (40, 10) and the cursor now at screen (500, 300), so the
                // form moves to (460, 290).
                System.Drawing.Point mousePos = System.Windows.Forms.Control.MousePosition;
                mousePos.X -= clickPoint.X;
                mousePos.Y -= clickPoint.Y;
                Location = mousePos;
            }

        }

        private void AboutDlg_MouseUp(object sender, MouseEventArgs e)
        {
            // Clear drag flag
            bMoving = false;
            // The -1 values are never read; the next MouseDown overwrites them before any drag.
            clickPoint.X = -1;
            clickPoint.Y = -1;
        }
        #endregion Events

    }

}
