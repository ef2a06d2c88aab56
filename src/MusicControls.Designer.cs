namespace pribera
{
    partial class MusicControls
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picBack = new System.Windows.Forms.PictureBox();
            this.picForward = new System.Windows.Forms.PictureBox();
            this.picPlayPause = new System.Windows.Forms.PictureBox();
            this.picBackground = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picForward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlayPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBackground)).BeginInit();
            this.SuspendLayout();
            // 
            // picBack
            // 
            this.picBack.Image = global::pribera.Properties.Resources.button_back;
            this.picBack.Location = new System.Drawing.Point(3, 14);
            this.picBack.Name = "picBack";
            this.picBack.Size = new System.Drawing.Size(30, 30);
            this.picBack.TabIndex = 0;
            this.picBack.TabStop = false;
            this.picBack.Click += new System.EventHandler(this.picBack_Click);
            this.picBack.MouseEnter += new System.EventHandler(this.picBack_MouseEnter);
            this.picBack.MouseLeave += new System.EventHandler(this.picBack_MouseLeave);
            // 
            // picForward
            // 
            this.picForward.Image = global::pribera.Properties.Resources.button_forward;
            this.picForward.Location = new System.Drawing.Point(90, 14);
            this.picForward.Name = "picForward";
            this.picForward.Size = new System.Drawing.Size(30, 30);
            this.picForward.TabIndex = 1;
            this.picForward.TabStop = false;
            this.picForward.Click += new System.EventHandler(this.picForward_Click);
            this.picForward.MouseEnter += new System.EventHandler(this.picForward_MouseEnter);
            this.picForward.MouseLeave += new System.EventHandler(this.picForward_MouseLeave);
            // 
            // picPlayPause
            // 
            this.picPlayPause.Image = global::pribera.Properties.Resources.button_play;
            this.picPlayPause.Location = new System.Drawing.Point(36, 3);
            this.picPlayPause.Name = "picPlayPause";
            this.picPlayPause.Size = new System.Drawing.Size(50, 50);
            this.picPlayPause.TabIndex = 2;
            this.picPlayPause.TabStop = false;
            this.picPlayPause.Click += new System.EventHandler(this.picPlayPause_Click);
            this.picPlayPause.MouseEnter += new System.EventHandler(this.picPlayPause_MouseEnter);
            this.picPlayPause.MouseLeave += new System.EventHandler(this.picPlayPause_MouseLeave);
            // 
            // picBackground
            // 
            this.picBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBackground.Image = global::pribera.Properties.Resources.controls_background;
            this.picBackground.Location = new System.Drawing.Point(0, 0);
            this.picBackground.Name = "picBackground";
            this.picBackground.Size = new System.Drawing.Size(120, 52);
            this.picBackground.TabIndex = 3;
            this.picBackground.TabStop = false;
            // 
            // MusicControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.picPlayPause);
            this.Controls.Add(this.picForward);
            this.Controls.Add(this.picBack);
            this.Controls.Add(this.picBackground);
            this.Name = "MusicControls";
            this.Size = new System.Drawing.Size(120, 52);
            this.Load += new System.EventHandler(this.MusicControls_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picForward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlayPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBackground)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picBack;
        private System.Windows.Forms.PictureBox picForward;
        private System.Windows.Forms.PictureBox picPlayPause;
        private System.Windows.Forms.PictureBox picBackground;
    }
}
