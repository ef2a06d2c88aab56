namespace pribera
{
    partial class P6DeepSearchPane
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
            this.flpBase = new System.Windows.Forms.FlowLayoutPanel();
            this.btnStartDeepSearch = new System.Windows.Forms.Button();
            this.p23DeepSearchOptionAudio = new P6DeepSearchOptionControl();
            this.p23DeepSearchOptionVideo = new P6DeepSearchOptionControl();
            this.p23DeepSearchOptionPictures = new P6DeepSearchOptionControl();
            this.p23DeepSearchOptionBooks = new P6DeepSearchOptionControl();
            this.flpBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpBase
            // 
            this.flpBase.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.flpBase.Controls.Add(this.p23DeepSearchOptionAudio);
            this.flpBase.Controls.Add(this.p23DeepSearchOptionVideo);
            this.flpBase.Controls.Add(this.p23DeepSearchOptionPictures);
            this.flpBase.Controls.Add(this.p23DeepSearchOptionBooks);
            this.flpBase.Location = new System.Drawing.Point(27, 19);
            this.flpBase.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.flpBase.Name = "flpBase";
            this.flpBase.Size = new System.Drawing.Size(269, 202);
            this.flpBase.TabIndex = 0;
            // 
            // btnStartDeepSearch
            // 
            this.btnStartDeepSearch.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnStartDeepSearch.AutoSize = true;
            this.btnStartDeepSearch.Font = new System.Drawing.Font("Arial", 9F);
            this.btnStartDeepSearch.Location = new System.Drawing.Point(86, 229);
            this.btnStartDeepSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnStartDeepSearch.Name = "btnStartDeepSearch";
            this.btnStartDeepSearch.Size = new System.Drawing.Size(151, 30);
            this.btnStartDeepSearch.TabIndex = 2;
            this.btnStartDeepSearch.Text = "Start Deep Search";
            this.btnStartDeepSearch.UseVisualStyleBackColor = true;
            this.btnStartDeepSearch.Click += new System.EventHandler(this.btnStartDeepSearch_Click);
            // 
            // p23DeepSearchOptionAudio
            // 
            this.p23DeepSearchOptionAudio.Caption = "Find more audio files";
            this.p23DeepSearchOptionAudio.Checked = true;
            this.p23DeepSearchOptionAudio.Font = new System.Drawing.Font("Arial", 9F);
            this.p23DeepSearchOptionAudio.Image = global::pribera.Properties.Resources.playlist;
            this.p23DeepSearchOptionAudio.Location = new System.Drawing.Point(0, 4);
            this.p23DeepSearchOptionAudio.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.p23DeepSearchOptionAudio.Name = "p23DeepSearchOptionAudio";
            this.p23DeepSearchOptionAudio.Size = new System.Drawing.Size(250, 44);
            this.p23DeepSearchOptionAudio.TabIndex = 0;
            this.p23DeepSearchOptionAudio.CheckedChanged += new System.EventHandler(this.p23DeepSearchOptions_CheckedChanged);
            // 
            // p23DeepSearchOptionVideo
            // 
            this.p23DeepSearchOptionVideo.Caption = "Find more video files";
            this.p23DeepSearchOptionVideo.Checked = true;
            this.p23DeepSearchOptionVideo.Font = new System.Drawing.Font("Arial", 9F);
            this.p23DeepSearchOptionVideo.Image = global::pribera.Properties.Resources.find_video;
            this.p23DeepSearchOptionVideo.Location = new System.Drawing.Point(0, 52);
            this.p23DeepSearchOptionVideo.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.p23DeepSearchOptionVideo.Name = "p23DeepSearchOptionVideo";
            this.p23DeepSearchOptionVideo.Size = new System.Drawing.Size(250, 44);
            this.p23DeepSearchOptionVideo.TabIndex = 0;
            this.p23DeepSearchOptionVideo.CheckedChanged += new System.EventHandler(this.p23DeepSearchOptions_CheckedChanged);
            // 
            // p23DeepSearchOptionPictures
            // 
            this.p23DeepSearchOptionPictures.Caption = "Find more pictures";
            this.p23DeepSearchOptionPictures.Checked = true;
            this.p23DeepSearchOptionPictures.Font = new System.Drawing.Font("Arial", 9F);
            this.p23DeepSearchOptionPictures.Image = global::pribera.Properties.Resources.find_picture;
            this.p23DeepSearchOptionPictures.Location = new System.Drawing.Point(0, 100);
            this.p23DeepSearchOptionPictures.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.p23DeepSearchOptionPictures.Name = "p23DeepSearchOptionPictures";
            this.p23DeepSearchOptionPictures.Size = new System.Drawing.Size(250, 44);
            this.p23DeepSearchOptionPictures.TabIndex = 0;
            this.p23DeepSearchOptionPictures.CheckedChanged += new System.EventHandler(this.p23DeepSearchOptions_CheckedChanged);
            // 
            // p23DeepSearchOptionBooks
            // 
            this.p23DeepSearchOptionBooks.Caption = "Find more books";
            this.p23DeepSearchOptionBooks.Checked = true;
            this.p23DeepSearchOptionBooks.Font = new System.Drawing.Font("Arial", 9F);
            this.p23DeepSearchOptionBooks.Image = global::pribera.Properties.Resources.find_book;
            this.p23DeepSearchOptionBooks.Location = new System.Drawing.Point(0, 148);
            this.p23DeepSearchOptionBooks.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.p23DeepSearchOptionBooks.Name = "p23DeepSearchOptionBooks";
            this.p23DeepSearchOptionBooks.Size = new System.Drawing.Size(250, 44);
            this.p23DeepSearchOptionBooks.TabIndex = 0;
            this.p23DeepSearchOptionBooks.CheckedChanged += new System.EventHandler(this.p23DeepSearchOptions_CheckedChanged);
            // 
            // P6DeepSearchPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnStartDeepSearch);
            this.Controls.Add(this.flpBase);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "P6DeepSearchPane";
            this.Size = new System.Drawing.Size(323, 271);
            this.flpBase.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpBase;
        private P6DeepSearchOptionControl p23DeepSearchOptionAudio;
        private P6DeepSearchOptionControl p23DeepSearchOptionVideo;
        private P6DeepSearchOptionControl p23DeepSearchOptionPictures;
        private P6DeepSearchOptionControl p23DeepSearchOptionBooks;
        private System.Windows.Forms.Button btnStartDeepSearch;
    }
}
