/*
 * Base pane holding a single-column, auto-scrolling table in which derived panes stack list
 * controls, a find-more button or a retry label. Adds, removes and clears on the table run through
 * Invoke on the UI thread once the handle exists, and are skipped before that. CheckUncheckAll and
 * UpdateFilesRecoveryStatus walk the current controls and act only on the list types they
 * recognise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pribera
{
    public class P1PaneBase : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        protected TableLayoutPanel tlpLists;

        public P1PaneBase()
        {
            InitializeComponent();
            // Drops the designer's single row style, so rows added later take the table's default
            // sizing.
            tlpLists.RowStyles.Clear();
        }

        public void ClearPane()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    // The removed lists are disposed, so their window handles are released.
                    for (int i = tlpLists.Controls.Count - 1; i >= 0; i--)
                        tlpLists.Controls[i].Dispose();
                    // Counting down above keeps indices valid as each disposed child leaves the
                    // collection; Clear then removes anything still present.
                    tlpLists.Controls.Clear();
                }));
            }
        }

        /// <summary>
        /// Holds the button from the last AddFindMoreButton call, which is the one
        /// RemoveFindMoreButton takes out of the table.
        /// </summary>
        Button btnFindMore;

        public void AddFindMoreButton()
        {
            btnFindMore = FindMoreButtonGenerator.GetFindMoreButton();
            btnFindMore.Click += new EventHandler(btnFindMore_Click);
            // The button is created and wired even without a handle, but it is placed in the table
            // only when a handle exists.
            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    tlpLists.Controls.Add(btnFindMore);
                }));
            }
        }

        public void RemoveFindMoreButton()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    tlpLists.Controls.Remove(btnFindMore);
                }));
            }
        }

        public void AddRetryLabel()
        {
            Label lblRetry = FindMoreButtonGenerator.GetRetryLable();
            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    tlpLists.Controls.Add(lblRetry);
                }));
            }
        }

        /// <summary>
        /// Shows the deep-search dialog modally over this pane and disposes it when it closes.
        /// </summary>
        void btnFindMore_Click(object sender, EventArgs e)
        {
            using (FrmDeepSearch deepSearchForm = new FrmDeepSearch())
            {
                deepSearchForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Sets Checked on each P1ListControlBase in the table; other controls, such as the button
        /// or label, are skipped.
        /// </summary>
        public void CheckUncheckAll(bool ticked)
        {
            foreach (Control ctrl in tlpLists.Controls)
            {
                if (ctrl is P1ListControlBase)
                {
                    (ctrl as P1ListControlBase).Checked = ticked;
                }
            }
        }

        /// <summary>
        /// Asks every track of each P12TrackListControl to rebuild its destination; derived panes
        /// can override this.
        /// </summary>
        public virtual void UpdateFilesRecoveryStatus()
        {
            foreach (Control ctrl in tlpLists.Controls)
            {
                if (ctrl is P12TrackListControl)
                {
                    P12TrackListControl tlist = ctrl as P12TrackListControl;

                    foreach (TrackAbstractBase track in tlist.TrackList)
                    {
                        track.RebuildDestination();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: one column at 100% width filling the pane.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpLists = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tlpLists
            // 
            this.tlpLists.AutoScroll = true;
            this.tlpLists.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tlpLists.ColumnCount = 1;
            this.tlpLists.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLists.Location = new System.Drawing.Point(0, 0);
            this.tlpLists.Name = "tlpLists";
            this.tlpLists.RowCount = 1;
            this.tlpLists.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLists.Size = new System.Drawing.Size(215, 228);
            this.tlpLists.TabIndex = 0;
            // 
            // P1PaneBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tlpLists);
            this.Name = "P1PaneBase";
            this.Size = new System.Drawing.Size(215, 228);
            this.ResumeLayout(false);
        }
    }
}
