/*
 * Shows a picture filling the pane, with text detail lines that can slide up over it on a dark
 * panel. UpdateContent clears the pane and sets the image, or a fallback image when none is given.
 * It then builds one label per detail line, summing their heights, and parks the details panel
 * just below the visible area. ToggleShowDetailsFlag flips a flag shared by every instance, then
 * animates the panel up or fades and hides it. While the flag is set, UpdateContent and Resize
 * place the panel in its shown position without animation. The animations block the calling thread
 * with Thread.Sleep between refreshes.
 */
using SharePodLib;
using SharePodLib.Parsers.iTunesDB;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace pribera
{
    public partial class P22DetailsOverPicturePane : UserControl
    {
        /// <summary>
        /// Sum of the heights of the labels added since the last UpdateContent. It sets how far the
        /// panel rises: the label heights plus a 20-pixel margin.
        /// </summary>
        private int pnlDetailsNeededHeight = 0;
        /// <summary>
        /// Static, so toggling details in one pane changes every pane, and the setting survives
        /// content updates.
        /// </summary>
        private static bool ShowDetailsFlag = false;
        /// <summary>
        /// Created once and assigned to the details panel on every UpdateContent.
        /// </summary>
        private static readonly Font detailsFont = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        
        public P22DetailsOverPicturePane()
        {
            InitializeComponent();
            pnlDetails.RowStyles.Clear();
            // The picture fills the whole control, so the Center and Zoom layouts below apply to
            // the full pane size.
            picPicture.Dock = DockStyle.Fill;
            
            Resize += new EventHandler(P2DetailsOverPicturePane_Resize);
        }


        public void UpdateContent(Image picture, List<string> details)
        {
            // clears existing content
            ClearPane();
            BringToFront();

            // init panel height
            pnlDetailsNeededHeight = 0;

            // displays album cover
            if (picture == null)
            {
                picPicture.BackgroundImage = Properties.Resources.no_artwork_found_large;
            }
            else
            {
                picPicture.BackgroundImage = picture;
            }
            // For example, a 100x80 image in a 229x193 box is centred at its own size. If either
            // side is equal to or larger than the box, Zoom scales it to fit while keeping its
            // proportions.
            if (picPicture.BackgroundImage.Height < picPicture.Height && picPicture.BackgroundImage.Width < picPicture.Width)
            {
                picPicture.BackgroundImageLayout = ImageLayout.Center;
            }
            else
            {
                picPicture.BackgroundImageLayout = ImageLayout.Zoom;
            }

            // Removing the handler before adding it keeps exactly one handler across repeated
            // updates. Removal works because delegates compare by target and method.
            picPicture.Click -= new EventHandler(anywhere_Click);
            picPicture.Click += new EventHandler(anywhere_Click);
            picPicture.Refresh();


            // sets details label font

            pnlDetails.Font = detailsFont;



            // adds details labels
            if (details!=null)
            {
                // adds details label
                foreach (string s in details)
                {
                    // Each call adds its label's height to pnlDetailsNeededHeight.
                    addTrackDetailLabel(pnlDetails, s);
                }
            }


            // adds details panel to picture pane
            pnlDetails.Parent = picPicture;

            pnlDetails.Left = 0;
            // A top equal to the control's height puts the panel just below the visible area.
            pnlDetails.Top = this.Height;      // hidden
            pnlDetails.Height = this.Height;
            pnlDetails.Width = this.Width;
            pnlDetails.Padding = new Padding(10);

            pnlDetails.ForeColor = System.Drawing.Color.White;

            pnlDetails.Click -= new EventHandler(anywhere_Click);
            pnlDetails.Click += new EventHandler(anywhere_Click);

            
            // Keeps details shown across content changes when the shared flag is on.
            if (P22DetailsOverPicturePane.ShowDetailsFlag)
            {
                showDetailsWithoutSliding();
            }
            
        }


        // adds a trackdetail label to the pane
        private void addTrackDetailLabel(Panel flp, string detail)
        {
            Label lblNew = new Label();
            lblNew.BackColor = System.Drawing.Color.Transparent;
            lblNew.AutoSize = true;
            lblNew.Text = detail;
            lblNew.Click += new EventHandler(anywhere_Click);
            flp.Controls.Add(lblNew);

            // The label's height is read after it is added to the panel.
            pnlDetailsNeededHeight += lblNew.Height;
        }


        // raise up operation
        private void raiseUpDetailsPane()
        {
            pnlDetails.Visible = true;
            pnlDetails.BackColor = Color.FromArgb(50, 50, 50);
            pnlDetails.Height = this.Height;
            pnlDetails.Width = this.Width;

            // raises up details panel
            double targetTop = this.Height - pnlDetailsNeededHeight - 20;
            // Each frame moves the top to 70% of the previous value. For example, with height 224
            // and needed height 60, the target is 144. Frames are drawn at 224 and 156, the loop
            // stops at 109.76, and the top snaps to 144. The i >= 1 test ends the loop when the
            // target is negative.
            for (double i = this.Height; i > targetTop && i >= 1; i *= 0.7)
            {
                pnlDetails.Top = (int)i;
                pnlDetails.Refresh();
                Thread.Sleep(50);
            }
            // The loop stops at a value that overshoots the target, so the final position is set
            // exactly.
            pnlDetails.Top = (int)targetTop;
            pnlDetails.Refresh();

            // reset backcolor
            pnlDetails.BackColor = Color.FromArgb(50, 50, 50);
        }

        // fading animation for hiding details
        private void hideDetails()
        {
            // Alpha steps 200, 160, 120, 80, 40, 0: six frames of 100 ms, fading the black
            // background to fully transparent.
            for (int i = 200; i >= 0; i -= (200 / 5))
            {
                pnlDetails.BackColor = Color.FromArgb(i, Color.Black);
                pnlDetails.Refresh();
                Thread.Sleep(100);
            }

            // Parks the panel below the visible area again, ready for the next rise.
            pnlDetails.Top = this.Height;
            pnlDetails.Visible = false;
        }


        private void anywhere_Click(object sender, EventArgs e)
        {
        }
        

        /// <summary>
        /// The flag flips first, so the chosen animation matches the new state.
        /// </summary>
        public void ToggleShowDetailsFlag()
        {
            ShowDetailsFlag = !ShowDetailsFlag;

            if (ShowDetailsFlag)
            {
                raiseUpDetailsPane();
            }
            else
            {
                hideDetails();
            }

        }

        void P2DetailsOverPicturePane_Resize(object sender, EventArgs e)
        {
            // Only a shown panel is refitted; a hidden one keeps its old size until it is next
            // raised or shown.
            if (ShowDetailsFlag)
            {
                showDetailsWithoutSliding();
            }
        }

        // show details without sliding animation
        void showDetailsWithoutSliding()
        {
            pnlDetails.Visible = true;
            pnlDetails.Width = this.Width;
            pnlDetails.Height = this.Height;
            // Same final top as raiseUpDetailsPane, reached without the animation frames.
            pnlDetails.Top = this.Height - pnlDetailsNeededHeight - 20;
            pnlDetails.BackColor = Color.FromArgb(50, 50, 50);
        }


        // clears all the content
        public void ClearPane()
        {
            // Invoke needs a window handle, so before the control has one the clearing runs
            // directly. Invoke runs the clearing on the UI thread when called from another thread.
            MethodInvoker clear = new MethodInvoker(delegate()
            {
                picPicture.BackgroundImage = null;
                // The removed labels are disposed, so their window handles are released.
                for (int i = pnlDetails.Controls.Count - 1; i >= 0; i--)
                    pnlDetails.Controls[i].Dispose();
                pnlDetails.Controls.Clear();
                // Stays zero until UpdateContent sets the panel to the control's height.
                pnlDetails.Height = 0;
            });
            if (this.IsHandleCreated)
            {
                this.Invoke(clear);
            }
            else
            {
                clear();
            }
        }
    }
}
