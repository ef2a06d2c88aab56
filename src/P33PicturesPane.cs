/*
 * Shows thumbnails for one P13PictureListControl at a time, giving each list its own
 * FlowLayoutPanel that is hidden, not discarded, when another list is shown. ShowPicturesForP13PLC
 * creates or reuses that panel and a queue of the list's pictures, then starts a background thread
 * that refreshes existing thumbnails and drains the queue into new ones, adding each on the UI
 * thread. Images load lazily: painting an unloaded thumbnail inside the pane's height starts a
 * loading thread, and a click loads it, outlines it and raises SelectedPictureChanged. Two lock
 * objects make the panel-filling threads and the image-loading threads each run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using pribera.Loc;

namespace pribera
{
    public class P33PicturesPane : UserControl
    {
        /// <summary>
        /// One panel per list, created on its first showing and kept for later visits.
        /// </summary>
        Dictionary<P13PictureListControl, FlowLayoutPanel> dictP13FLP =
            new Dictionary<P13PictureListControl, FlowLayoutPanel>();
        /// <summary>
        /// Pictures not yet turned into thumbnails, per list; filled from PictureList only on the
        /// list's first showing.
        /// </summary>
        Dictionary<P13PictureListControl, Queue<PictureAbstractBase>> dictP13GRPictureQueue =
            new Dictionary<P13PictureListControl, Queue<PictureAbstractBase>>();
        /// <summary>
        /// Serializes the threads that fill panels, so only one fills at a time.
        /// </summary>
        object showPicturesForP13PLCThreadLocker = new object();
        /// <summary>
        /// Serializes the threads that load thumbnail images.
        /// </summary>
        object showPicturesThreadLocker = new object();

        public P33PicturesPane()
        {
            InitializeComponent();
        }

        public event EventHandler SelectedPictureChanged;

        public P33PictureThumbnailControl SelectedPictureThumbnailControl { get; private set; }

        /// <summary>
        /// Runs on the UI thread and is skipped before the handle exists; dictP13FLP and the queues
        /// keep their entries.
        /// </summary>
        public void ClearPane()
        {
            if (IsHandleCreated)
            {
                Invoke((MethodInvoker)delegate()
                {
                    Controls.Clear();
                });
            }
            this.SelectedPictureThumbnailControl = null;
        }

        /// <summary>
        /// The panel now shown; null until the first call.
        /// </summary>
        FlowLayoutPanel currentlyVisibleFLP;
        public void ShowPicturesForP13PLC(P13PictureListControl p13PictureListControl)
        {
            FlowLayoutPanel flp;

            // This method adds and hides controls directly, so it expects to run on the UI thread.
            if (!dictP13FLP.ContainsKey(p13PictureListControl))
            {
                flp = new FlowLayoutPanel();
                flp.AutoScroll = true;
                flp.Dock = DockStyle.Fill;
                flp.MouseEnter += new EventHandler(flpPictures_MouseEnter);
                lock (dictP13FLP) dictP13FLP.Add(p13PictureListControl, flp);
                Controls.Add(flp);
            }
            else
            {
                flp = dictP13FLP[p13PictureListControl];
            }

            // Hiding the previous panel also stops its filling thread, which checks flp.Visible
            // after each thumbnail.
            if (currentlyVisibleFLP != null) currentlyVisibleFLP.Visible = false;
            flp.Visible = true;
            currentlyVisibleFLP = flp;


            if (!dictP13GRPictureQueue.ContainsKey(p13PictureListControl))
            {
                Queue<PictureAbstractBase> queue = new Queue<PictureAbstractBase>();
                foreach (var picture in p13PictureListControl.PictureList)
                    queue.Enqueue(picture);
                lock (dictP13GRPictureQueue) dictP13GRPictureQueue.Add(p13PictureListControl, queue);
            }

            // A thread starts on every call, revisits included, because existing thumbnails are
            // refreshed each time.
            Thread t = new Thread(showPicturesForP13PLCThreadStart)
            {
                Name = "Add P33PTCs for P13PLC " + p13PictureListControl.FolderName,
                IsBackground = true,
                Priority = ThreadPriority.Highest
            };
            t.Start(p13PictureListControl);
        }

        private void showPicturesForP13PLCThreadStart(object p13PictureListControl)
        {
            // A thread for a newly shown list waits here until the previous one returns, which it
            // does soon after its panel is hidden.
            lock (showPicturesForP13PLCThreadLocker)
            {
                P13PictureListControl p13PLC = p13PictureListControl as P13PictureListControl;
                FlowLayoutPanel flp;
                lock (dictP13FLP) flp = dictP13FLP[p13PLC];

                // Thumbnails added on earlier visits get their check box and background refreshed;
                // the color change is marshalled to the UI thread.
                foreach (P33PictureThumbnailControl p33PTC in flp.Controls)
                {
                    p33PTC.UpdateCheckBox();
                    p33PTC.Invoke(new MethodInvoker(p33PTC.UpdateBackgroundColor));

                    if (!flp.Visible) return;
                }

                Queue<PictureAbstractBase> queue;
                lock (dictP13GRPictureQueue) queue = dictP13GRPictureQueue[p13PLC];
                // A dequeued picture is gone even if the loop returns right after it, so a revisit
                // resumes with the rest: 100 pictures with 30 added before switching away leaves
                // 70 to add next time.
                while (queue.Count > 0)
                {
                    PictureAbstractBase picture = queue.Dequeue();

                    // The thumbnail is built and wired on this background thread; only adding it
                    // to the panel is marshalled.
                    P33PictureThumbnailControl p33PTC = new P33PictureThumbnailControl();
                    p33PTC.Paint += new PaintEventHandler(p33PTC_Paint);
                    p33PTC.Click += new EventHandler(p33PTC_Click);
                    p33PTC.AssignPicture(picture, p13PLC.FolderName);

                    if (IsHandleCreated)
                    {
                        Invoke((MethodInvoker)delegate()
                        {
                            flp.Controls.Add(p33PTC);
                        });
                    }

                    if (!flp.Visible) return;
                }
            }


        }

        /// <summary>
        /// A load starts only when the image isn't loaded and the thumbnail's top edge lies
        /// strictly between 0 and the pane height: with height 250, Y=300 is skipped, and after
        /// scrolling to Y=100 the next paint starts a load.
        /// </summary>
        void p33PTC_Paint(object sender, PaintEventArgs e)
        {
            P33PictureThumbnailControl p33PictureThumbnailControl = sender as P33PictureThumbnailControl;

            if (p33PictureThumbnailControl.IsPictureNotLoaded)
            {
                Point p = p33PictureThumbnailControl.Location;
                if (p.Y < Height)
                {
                    if (p33PictureThumbnailControl.Location.Y > 0)
                    {
                        startShowPicturesThread(p33PictureThumbnailControl);
                    }
                }
            }
        }

        /// <summary>
        /// Each call makes its own thread; the lock in showPicturesThreadStart makes the loads run
        /// one after another.
        /// </summary>
        void startShowPicturesThread(P33PictureThumbnailControl p33PictureThumbnailControl)
        {
            Thread t = new Thread(showPicturesThreadStart)
            {
                Name = "P33TC " + p33PictureThumbnailControl.GRPicture.FileNameForDisplay,
                IsBackground = true
            };
            t.Start(p33PictureThumbnailControl);
        }

        private void showPicturesThreadStart(object p33PictureThumbnailControl)
        {
            // Resources looked up during the load use the culture CultureSwitcher returns instead
            // of the thread's default.
            Thread.CurrentThread.CurrentUICulture = CultureSwitcher.GetCulture();
            lock (showPicturesThreadLocker)
            {
                P33PictureThumbnailControl p33PTC = p33PictureThumbnailControl as P33PictureThumbnailControl;
                // The visibility and position checks are repeated after waiting on the lock,
                // because the panel may have been hidden or scrolled meanwhile.
                if (p33PTC.Parent.Visible)
                {
                    Point p = p33PTC.Location;
                    if (p.Y < Height)
                    {
                        if (p33PTC.Location.Y > 0)
                        {
                            p33PTC.LoadPicture();
                        }
                    }
                }
            }
        }

        void p33PTC_Click(object sender, EventArgs e)
        {
            P33PictureThumbnailControl p33PictureThumbnailControl = sender as P33PictureThumbnailControl;

            // A click loads the image at once on the UI thread, whatever the thumbnail's position.
            p33PictureThumbnailControl.LoadPicture();

            p33PictureThumbnailControl.Parent.Focus();

            // The previous selection loses its border, so at most one thumbnail is outlined.
            if (this.SelectedPictureThumbnailControl != null)
                this.SelectedPictureThumbnailControl.BorderStyle = BorderStyle.None;

            this.SelectedPictureThumbnailControl = p33PictureThumbnailControl;
            this.SelectedPictureThumbnailControl.BorderStyle = BorderStyle.FixedSingle;

            // Raised with null sender and args, so handlers read SelectedPictureThumbnailControl
            // to learn the selection.
            this.SelectedPictureChanged(null, null);
        }

        /// <summary>
        /// Focusing the panel under the pointer lets the mouse wheel scroll that panel's
        /// thumbnails.
        /// </summary>
        void flpPictures_MouseEnter(object sender, EventArgs e)
        {
            (sender as FlowLayoutPanel).Focus();
        }

        /// <summary>
        /// Acts like a click on the shown panel's first thumbnail; nothing happens when no panel is
        /// shown or the filling thread has not added any yet.
        /// </summary>
        public void SelectFirstP33PictureThumbnailControl()
        {
            if (currentlyVisibleFLP != null && currentlyVisibleFLP.Controls.Count > 0)
            {
                p33PTC_Click(currentlyVisibleFLP.Controls[0], null);
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;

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
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // P33PicturesPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Name = "P33PicturesPane";
            this.Size = new System.Drawing.Size(396, 250);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
