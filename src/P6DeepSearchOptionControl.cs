/*
 * Builds a small option row with a tick box, a picture and a caption, and raises CheckedChanged
 * whenever the user toggles it by clicking any part of the row. Clicks on the picture, the caption
 * and the row background flip the box in code. A click on the box flips it natively, so that
 * handler only raises the event.
 */
using System;

namespace pribera
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class P6DeepSearchOptionControl : UserControl
    {
        private IContainer components;
        private CheckBox chkDigOption;
        private PictureBox picDigOption;
        private Label lblDigOption;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkDigOption = new CheckBox();
            this.picDigOption = new PictureBox();
            this.lblDigOption = new Label();
            ((ISupportInitialize)this.picDigOption).BeginInit();
            base.SuspendLayout();
            this.chkDigOption.AutoSize = true;
            this.chkDigOption.Location = new Point(8, 11);
            this.chkDigOption.Name = "chkDigOption";
            this.chkDigOption.Size = new Size(15, 14);
            this.chkDigOption.TabIndex = 0;
            this.chkDigOption.UseVisualStyleBackColor = true;
            this.chkDigOption.Click += new EventHandler(this.chkDigOption_Click);
            this.picDigOption.BackgroundImageLayout = ImageLayout.Zoom;
            this.picDigOption.Location = new Point(29, 0);
            this.picDigOption.Name = "picDigOption";
            this.picDigOption.Size = new Size(32, 32);
            this.picDigOption.TabIndex = 1;
            this.picDigOption.TabStop = false;
            this.picDigOption.Click += new EventHandler(this.anywhere_Click);
            this.lblDigOption.AutoSize = true;
            this.lblDigOption.Font = new Font("Arial", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblDigOption.Location = new Point(64, 9);
            this.lblDigOption.Name = "lblDigOption";
            this.lblDigOption.Size = new Size(75, 16);
            this.lblDigOption.TabIndex = 2;
            this.lblDigOption.Text = "Dig Option";
            this.lblDigOption.Click += new EventHandler(this.anywhere_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.lblDigOption);
            base.Controls.Add(this.chkDigOption);
            base.Controls.Add(this.picDigOption);
            base.Name = "P6DeepSearchOptionControl";
            base.Size = new Size(249, 35);
            base.Click += new EventHandler(this.anywhere_Click);
            ((ISupportInitialize)this.picDigOption).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public event EventHandler CheckedChanged;

        public P6DeepSearchOptionControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Setting this from code raises no CheckedChanged, because only Click events are wired and
        /// not the box's own CheckedChanged.
        /// </summary>
        public bool Checked
        {
            get
            {
                return this.chkDigOption.Checked;
            }
            set
            {
                this.chkDigOption.Checked = value;
            }
        }

        /// <summary>
        /// Shown as the picture's background image, zoomed to fit the 32 by 32 box.
        /// </summary>
        public Image Image
        {
            get
            {
                return this.picDigOption.BackgroundImage;
            }
            set
            {
                this.picDigOption.BackgroundImage = value;
            }
        }

        public string Caption
        {
            get
            {
                return this.lblDigOption.Text;
            }
            set
            {
                this.lblDigOption.Text = value;
            }
        }

        /// <summary>
        /// This handles clicks on the picture, the caption and the control itself. A direct click
        /// on the tick box toggles it by itself and raises CheckedChanged in chkDigOption_Click.
        /// </summary>
        private void anywhere_Click(object sender, EventArgs e)
        {
            // Flips the box first, so handlers of the event read the new state through Checked.
            this.chkDigOption.Checked = !this.chkDigOption.Checked;
            if (this.CheckedChanged != null)
            {
                // The sender is this control and the args are null, the same as in
                // chkDigOption_Click.
                this.CheckedChanged(this, null);
            }
        }

        private void chkDigOption_Click(object sender, EventArgs e)
        {
            if (this.CheckedChanged != null)
            {
                this.CheckedChanged(this, null);
            }
        }
    }
}
