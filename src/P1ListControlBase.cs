/*
 * Builds a fixed row whose panel, icon and caption all send their clicks to one handler that
 * raises Selected. A click anywhere on the row selects it, except on the tick box, which only
 * toggles. Checked and HighLighted can only be set: callers push the tick and highlight state in,
 * and the row keeps no copy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pribera
{
    /// <summary>
    /// One 36-pixel row of a left-hand list pane: a tick box, an icon and a caption on pnlBase.
    /// Clicking the row raises Selected.
    /// </summary>
    public class P1ListControlBase : UserControl
    {
        protected CheckBox chkbox;
        protected Label lblCaption;
        protected PictureBox picIcon;
        protected Panel pnlBase;

        public event EventHandler Selected;

        public P1ListControlBase()
        {
            InitializeComponent();
        }

        public bool Checked
        {
            set { chkbox.Checked = value; }
        }

        public bool HighLighted
        {
            // False restores WhiteSmoke, the same background InitializeComponent sets, so
            // unhighlighting matches a fresh row.
            set { BackColor = value ? Color.LightGray : Color.WhiteSmoke; }
        }

        private void anywhere_Click(object sender, EventArgs e)
        {
            if (Selected != null)
            {
                Selected(this, e);
            }
        }

        private void InitializeComponent()
        {
            this.pnlBase = new System.Windows.Forms.Panel();
            this.chkbox = new System.Windows.Forms.CheckBox();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBase
            // 
            this.pnlBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBase.Controls.Add(this.chkbox);
            this.pnlBase.Controls.Add(this.picIcon);
            this.pnlBase.Controls.Add(this.lblCaption);
            this.pnlBase.Location = new System.Drawing.Point(0, 0);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(215, 36);
            this.pnlBase.Click += new System.EventHandler(this.anywhere_Click);
            // 
            // chkbox
            // 
            this.chkbox.AutoSize = true;
            this.chkbox.Location = new System.Drawing.Point(6, 11);
            this.chkbox.Name = "chkbox";
            this.chkbox.Size = new System.Drawing.Size(15, 14);
            this.chkbox.UseVisualStyleBackColor = true;
            // 
            // picIcon
            // 
            this.picIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picIcon.Location = new System.Drawing.Point(26, 2);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(32, 32);
            this.picIcon.TabStop = false;
            this.picIcon.Click += new System.EventHandler(this.anywhere_Click);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("Arial", 9F);
            this.lblCaption.Location = new System.Drawing.Point(62, 11);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Click += new System.EventHandler(this.anywhere_Click);
            // 
            // P1ListControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.pnlBase);
            this.Name = "P1ListControlBase";
            this.Size = new System.Drawing.Size(215, 36);
            this.Click += new System.EventHandler(this.anywhere_Click);
            this.pnlBase.ResumeLayout(false);
            this.pnlBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
