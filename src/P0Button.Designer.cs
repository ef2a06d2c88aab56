using System;
using System.Drawing;
using System.Windows.Forms;

namespace pribera
{
    [Serializable]
    public class P0Button : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.CheckBox chkbox;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.chkbox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblText
            // 
            
            this.lblText.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;

            this.lblText.AutoSize = true;
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText.ForeColor = System.Drawing.Color.White;
            this.lblText.Location = new System.Drawing.Point(26, 8);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(35, 18);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "Text";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblText.Click += new System.EventHandler(this.lblText_Click);
            this.lblText.MouseEnter += new System.EventHandler(this.lblText_MouseEnter);
            this.lblText.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            // 
            // chkbox
            // 
            this.chkbox.AutoSize = true;
            this.chkbox.Location = new System.Drawing.Point(8, 10);
            this.chkbox.Name = "chkbox";
            this.chkbox.Size = new System.Drawing.Size(15, 14);
            this.chkbox.TabIndex = 1;
            this.chkbox.UseVisualStyleBackColor = true;
            this.chkbox.CheckedChanged += new System.EventHandler(this.chkbox_CheckedChanged);
            // 
            // P0Button
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = pribera.Properties.Resources.button_75pixels;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.chkbox);
            this.Controls.Add(this.lblText);
            this.DoubleBuffered = true;
            this.Name = "P0Button";
            this.Size = new System.Drawing.Size(75, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Component Designer generated code

        #region Constructor

        public P0Button()
        {
            InitializeComponent();

        }
        #endregion Constructor


        [field: NonSerialized()]
        public event EventHandler CheckedChanged;

        #region GUI Events Handlers


        private void lblText_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = pribera.Properties.Resources.button_75pixels_active;
        }

        private void lblText_MouseLeave(object sender, EventArgs e)
        {
            if (!_isHighlighted)
                this.BackgroundImage = pribera.Properties.Resources.button_75pixels;
        }


        #endregion GUI Events Handlers

        #region Public methods
        #region Public Properties
        
        public string Caption
        {
            get { return lblText.Text; }
            set
            {
                lblText.Text = value;
                if (hasCheckbox)
                {
                    lblText.Left = chkbox.Left + chkbox.Width + 3;
                    Width = lblText.Left + lblText.PreferredWidth + 8;
                }
                else
                {
                    lblText.Left = 15;
                    Width = lblText.Left + lblText.PreferredWidth + 12;
                }
            }
        }

        
        public bool Checked
        {
            get { return chkbox.Checked; }
            set { chkbox.Checked = value; }
        }

        
        public bool HasCheckbox
        {
            get { return hasCheckbox; }
            set { chkbox.Visible = hasCheckbox = value; }
        }

        
        #endregion Public Properties

        #region Public Methods


        public void Hightlight()
        {
            _isHighlighted = true;
            this.BackgroundImage = pribera.Properties.Resources.button_75pixels_active;
        }

        public void DeHighlight()
        {
            _isHighlighted = false;
            this.BackgroundImage = pribera.Properties.Resources.button_75pixels;
        }


        #endregion Public Methods
        #endregion Public methods

        #region Private methods
        #region Private Properties

        bool _isHighlighted = false;
        bool hasCheckbox = false;

        #endregion Private Properties
        #region Private Methods

        // We don't need special onclick, just use the base since its already
        // implemented and raising an event

        #endregion Private Methods
        #endregion Private methods




        // Since field below is on generated code, take it as private. Pass
        // the events to onClick since onClick will call the overriden
        // onClick in this control.
        private void lblText_Click(object sender, EventArgs e)
        {
            // Fire the onclick for P0Button, any UI added to P0Button will not
            // cause call to base.OnClick unless sent on click event manually here to p0Button
            this.InvokeOnClick(this, null);

        }

        private void chkbox_CheckedChanged(object sender, EventArgs e)
        {
            CheckedChanged(sender, e);
        }

    }
}
