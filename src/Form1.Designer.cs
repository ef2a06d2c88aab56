namespace pribera
{
	partial class Form1
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Form1 ) );
			this.splitContainerLeftRight = new System.Windows.Forms.SplitContainer();
			this.splitContainerUpDown = new System.Windows.Forms.SplitContainer();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panelFooter = new System.Windows.Forms.Panel();
			this.panelFooterLeft = new System.Windows.Forms.Panel();
			this.chkDetails = new System.Windows.Forms.CheckBox();
			this.lblRecoveryProgress = new System.Windows.Forms.Label();
			this.panelFooterMiddle = new System.Windows.Forms.Panel();
			this.lblRipFiles = new System.Windows.Forms.Label();
			this.picVolume = new System.Windows.Forms.PictureBox();
			this.panelFooterRight = new System.Windows.Forms.Panel();
			this.panelHeader = new System.Windows.Forms.Panel();
			this.panelHeaderMiddle = new System.Windows.Forms.Panel();
			this.buttonMinimize = new System.Windows.Forms.Panel();
			this.buttonMaximize = new System.Windows.Forms.Panel();
			this.buttonExit = new System.Windows.Forms.Panel();
			this.panelHeaderLeft = new System.Windows.Forms.Panel();
			this.flpP0FourButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.panelHeaderRight = new System.Windows.Forms.Panel();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.lblStatusMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.p5MorePanel = new pribera.P5MorePanel();
			this.p0BtnMore = new pribera.P0Button();
			this.p0BtnAudio = new pribera.P0Button();
			this.p0BtnVideo = new pribera.P0Button();
			this.p0BtnPictures = new pribera.P0Button();
			this.p0BtnBooks = new pribera.P0Button();
			this.musicControls = new pribera.MusicControls();
			this.scrubberControl = new pribera.ScrubberControl();
			this.volumeControl = new pribera.VolumeControl();
			this.p14BookListsPane = new pribera.P14BookListsPane();
			this.p12VideoListsPane = new pribera.P12VideoListsPane();
			this.p13PictureListsPane = new pribera.P13PictureListsPane();
			this.p11AudioListsPane = new pribera.P11AudioListsPane();
			this.p21QuickTimeWrapper = new pribera.P21QuickTimeWrapper();
			this.p22DetailsOverPicturePane = new pribera.P22DetailsOverPicturePane();
			this.p34BooksPane = new pribera.P34BooksPane();
			this.p31AudioPane = new pribera.P31AudioPane();
			this.p33PicturesPane = new pribera.P33PicturesPane();
			this.splitContainerLeftRight.Panel1.SuspendLayout();
			this.splitContainerLeftRight.Panel2.SuspendLayout();
			this.splitContainerLeftRight.SuspendLayout();
			this.splitContainerUpDown.Panel1.SuspendLayout();
			this.splitContainerUpDown.Panel2.SuspendLayout();
			this.splitContainerUpDown.SuspendLayout();
			this.panelFooter.SuspendLayout();
			this.panelFooterLeft.SuspendLayout();
			this.panelFooterMiddle.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.picVolume ) ).BeginInit();
			this.panelHeader.SuspendLayout();
			this.panelHeaderMiddle.SuspendLayout();
			this.panelHeaderLeft.SuspendLayout();
			this.flpP0FourButtons.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainerLeftRight
			// 
			this.splitContainerLeftRight.BackColor = System.Drawing.Color.LightGray;
			this.splitContainerLeftRight.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerLeftRight.Location = new System.Drawing.Point( 12, 56 );
			this.splitContainerLeftRight.Name = "splitContainerLeftRight";
			// 
			// splitContainerLeftRight.Panel1
			// 
			this.splitContainerLeftRight.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.splitContainerLeftRight.Panel1.Controls.Add( this.splitContainerUpDown );
			this.splitContainerLeftRight.Panel1MinSize = 250;
			// 
			// splitContainerLeftRight.Panel2
			// 
			this.splitContainerLeftRight.Panel2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.splitContainerLeftRight.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.splitContainerLeftRight.Panel2.Controls.Add( this.p34BooksPane );
			this.splitContainerLeftRight.Panel2.Controls.Add( this.label2 );
			this.splitContainerLeftRight.Panel2.Controls.Add( this.label13 );
			this.splitContainerLeftRight.Panel2.Controls.Add( this.label1 );
			this.splitContainerLeftRight.Panel2.Controls.Add( this.p31AudioPane );
			this.splitContainerLeftRight.Panel2.Controls.Add( this.p33PicturesPane );
			this.splitContainerLeftRight.Panel2MinSize = 100;
			this.splitContainerLeftRight.Size = new System.Drawing.Size( 722, 465 );
			this.splitContainerLeftRight.SplitterDistance = 300;
			this.splitContainerLeftRight.SplitterWidth = 1;
			this.splitContainerLeftRight.TabIndex = 10;
			this.splitContainerLeftRight.Visible = false;
			// 
			// splitContainerUpDown
			// 
			this.splitContainerUpDown.BackColor = System.Drawing.Color.LightGray;
			this.splitContainerUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerUpDown.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainerUpDown.Name = "splitContainerUpDown";
			this.splitContainerUpDown.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerUpDown.Panel1
			// 
			this.splitContainerUpDown.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.splitContainerUpDown.Panel1.Controls.Add( this.p14BookListsPane );
			this.splitContainerUpDown.Panel1.Controls.Add( this.p12VideoListsPane );
			this.splitContainerUpDown.Panel1.Controls.Add( this.p13PictureListsPane );
			this.splitContainerUpDown.Panel1.Controls.Add( this.p11AudioListsPane );
			this.splitContainerUpDown.Panel1.Controls.Add( this.label8 );
			this.splitContainerUpDown.Panel1.Controls.Add( this.label9 );
			this.splitContainerUpDown.Panel1.Controls.Add( this.label12 );
			this.splitContainerUpDown.Panel1.Controls.Add( this.label5 );
			// 
			// splitContainerUpDown.Panel2
			// 
			this.splitContainerUpDown.Panel2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.splitContainerUpDown.Panel2.Controls.Add( this.p21QuickTimeWrapper );
			this.splitContainerUpDown.Panel2.Controls.Add( this.p22DetailsOverPicturePane );
			this.splitContainerUpDown.Panel2.Controls.Add( this.label11 );
			this.splitContainerUpDown.Panel2.Controls.Add( this.label10 );
			this.splitContainerUpDown.Size = new System.Drawing.Size( 300, 465 );
			this.splitContainerUpDown.SplitterDistance = 272;
			this.splitContainerUpDown.SplitterWidth = 1;
			this.splitContainerUpDown.TabIndex = 0;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point( 130, 82 );
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size( 101, 12 );
			this.label8.TabIndex = 9;
			this.label8.Text = "p14BookListsPane";
			this.label8.Visible = false;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point( 6, 81 );
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size( 119, 12 );
			this.label9.TabIndex = 9;
			this.label9.Text = "p13PictureListsPane";
			this.label9.Visible = false;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point( 130, 11 );
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size( 107, 12 );
			this.label12.TabIndex = 9;
			this.label12.Text = "p12VideoListsPane";
			this.label12.Visible = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point( 6, 10 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 107, 12 );
			this.label5.TabIndex = 9;
			this.label5.Text = "p11AudioListsPane";
			this.label5.Visible = false;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point( 8, 12 );
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size( 119, 12 );
			this.label11.TabIndex = 9;
			this.label11.Text = "p21QuickTimeWrapper";
			this.label11.Visible = false;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point( 6, 63 );
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size( 155, 12 );
			this.label10.TabIndex = 9;
			this.label10.Text = "p22DetailsOverPicturePane";
			this.label10.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 16, 95 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 83, 12 );
			this.label2.TabIndex = 9;
			this.label2.Text = "p31AudioPanel";
			this.label2.Visible = false;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point( 20, 247 );
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size( 77, 12 );
			this.label13.TabIndex = 9;
			this.label13.Text = "p34BooksPane";
			this.label13.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 16, 168 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 95, 12 );
			this.label1.TabIndex = 9;
			this.label1.Text = "p33PicturesPane";
			this.label1.Visible = false;
			// 
			// panelFooter
			// 
			this.panelFooter.Controls.Add( this.panelFooterLeft );
			this.panelFooter.Controls.Add( this.panelFooterMiddle );
			this.panelFooter.Controls.Add( this.panelFooterRight );
			this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelFooter.Location = new System.Drawing.Point( 0, 573 );
			this.panelFooter.Name = "panelFooter";
			this.panelFooter.Size = new System.Drawing.Size( 1123, 62 );
			this.panelFooter.TabIndex = 11;
			// 
			// panelFooterLeft
			// 
			this.panelFooterLeft.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelFooterLeft.BackgroundImage = global::pribera.Properties.Resources.footer_left_sqr;
			this.panelFooterLeft.Controls.Add( this.chkDetails );
			this.panelFooterLeft.Controls.Add( this.lblRecoveryProgress );
			this.panelFooterLeft.Controls.Add( this.musicControls );
			this.panelFooterLeft.Controls.Add( this.scrubberControl );
			this.panelFooterLeft.Location = new System.Drawing.Point( -1, 0 );
			this.panelFooterLeft.Name = "panelFooterLeft";
			this.panelFooterLeft.Size = new System.Drawing.Size( 563, 62 );
			this.panelFooterLeft.TabIndex = 3;
			// 
			// chkDetails
			// 
			this.chkDetails.AutoSize = true;
			this.chkDetails.BackColor = System.Drawing.Color.Transparent;
			this.chkDetails.ForeColor = System.Drawing.Color.White;
			this.chkDetails.Location = new System.Drawing.Point( 14, 11 );
			this.chkDetails.Name = "chkDetails";
			this.chkDetails.Size = new System.Drawing.Size( 66, 16 );
			this.chkDetails.TabIndex = 7;
			this.chkDetails.Text = "Details";
			this.chkDetails.UseVisualStyleBackColor = false;
			this.chkDetails.CheckedChanged += new System.EventHandler( this.chkDetails_CheckedChanged );
			// 
			// lblRecoveryProgress
			// 
			this.lblRecoveryProgress.AutoSize = true;
			this.lblRecoveryProgress.BackColor = System.Drawing.Color.Transparent;
			this.lblRecoveryProgress.ForeColor = System.Drawing.Color.White;
			this.lblRecoveryProgress.Location = new System.Drawing.Point( 161, 9 );
			this.lblRecoveryProgress.Name = "lblRecoveryProgress";
			this.lblRecoveryProgress.Size = new System.Drawing.Size( 119, 12 );
			this.lblRecoveryProgress.TabIndex = 6;
			this.lblRecoveryProgress.Text = "lblRecoveryProgress";
			// 
			// panelFooterMiddle
			// 
			this.panelFooterMiddle.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
			| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.panelFooterMiddle.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelFooterMiddle.BackgroundImage = global::pribera.Properties.Resources.footer_tile_sqr;
			this.panelFooterMiddle.Controls.Add( this.lblRipFiles );
			this.panelFooterMiddle.Controls.Add( this.volumeControl );
			this.panelFooterMiddle.Controls.Add( this.picVolume );
			this.panelFooterMiddle.Location = new System.Drawing.Point( 560, 0 );
			this.panelFooterMiddle.Name = "panelFooterMiddle";
			this.panelFooterMiddle.Size = new System.Drawing.Size( 532, 62 );
			this.panelFooterMiddle.TabIndex = 4;
			// 
			// lblRipFiles
			// 
			this.lblRipFiles.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.lblRipFiles.BackColor = System.Drawing.Color.Transparent;
			this.lblRipFiles.Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.lblRipFiles.ForeColor = System.Drawing.Color.White;
			this.lblRipFiles.Image = global::pribera.Properties.Resources.button_rip_files_v2;
			this.lblRipFiles.Location = new System.Drawing.Point( 413, 10 );
			this.lblRipFiles.Name = "lblRipFiles";
			this.lblRipFiles.Size = new System.Drawing.Size( 106, 43 );
			this.lblRipFiles.TabIndex = 8;
			this.lblRipFiles.Text = "Rip Files";
			this.lblRipFiles.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblRipFiles.Click += new System.EventHandler( this.lblRipFiles_Click );
			this.lblRipFiles.MouseEnter += new System.EventHandler( this.lblRipFiles_MouseEnter );
			this.lblRipFiles.MouseLeave += new System.EventHandler( this.lblRipFiles_MouseLeave );
			// 
			// picVolume
			// 
			this.picVolume.BackgroundImage = global::pribera.Properties.Resources.volume_icon;
			this.picVolume.Location = new System.Drawing.Point( 117, 11 );
			this.picVolume.Name = "picVolume";
			this.picVolume.Size = new System.Drawing.Size( 14, 10 );
			this.picVolume.TabIndex = 6;
			this.picVolume.TabStop = false;
			// 
			// panelFooterRight
			// 
			this.panelFooterRight.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.panelFooterRight.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelFooterRight.BackgroundImage = global::pribera.Properties.Resources.footer_right_sqr;
			this.panelFooterRight.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
			this.panelFooterRight.Location = new System.Drawing.Point( 1091, 0 );
			this.panelFooterRight.Name = "panelFooterRight";
			this.panelFooterRight.Size = new System.Drawing.Size( 36, 62 );
			this.panelFooterRight.TabIndex = 4;
			this.panelFooterRight.MouseDown += new System.Windows.Forms.MouseEventHandler( this.panelFooterRight_MouseDown );
			this.panelFooterRight.MouseMove += new System.Windows.Forms.MouseEventHandler( this.panelFooterRight_MouseMove );
			this.panelFooterRight.MouseUp += new System.Windows.Forms.MouseEventHandler( this.panelFooterRight_MouseUp );
			// 
			// panelHeader
			// 
			this.panelHeader.Controls.Add( this.panelHeaderMiddle );
			this.panelHeader.Controls.Add( this.panelHeaderLeft );
			this.panelHeader.Controls.Add( this.panelHeaderRight );
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Location = new System.Drawing.Point( 0, 0 );
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size( 1123, 50 );
			this.panelHeader.TabIndex = 12;
			// 
			// panelHeaderMiddle
			// 
			this.panelHeaderMiddle.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
			| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.panelHeaderMiddle.BackgroundImage = global::pribera.Properties.Resources.header_tile_sqr;
			this.panelHeaderMiddle.Controls.Add( this.buttonMinimize );
			this.panelHeaderMiddle.Controls.Add( this.buttonMaximize );
			this.panelHeaderMiddle.Controls.Add( this.buttonExit );
			this.panelHeaderMiddle.Controls.Add( this.p0BtnMore );
			this.panelHeaderMiddle.Location = new System.Drawing.Point( 584, 0 );
			this.panelHeaderMiddle.Name = "panelHeaderMiddle";
			this.panelHeaderMiddle.Size = new System.Drawing.Size( 530, 50 );
			this.panelHeaderMiddle.TabIndex = 2;
			this.panelHeaderMiddle.DoubleClick += new System.EventHandler( this.panelHeaderMiddle_DoubleClick );
			// 
			// buttonMinimize
			// 
			this.buttonMinimize.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonMinimize.BackgroundImage = global::pribera.Properties.Resources.button_minimize;
			this.buttonMinimize.Location = new System.Drawing.Point( 416, 12 );
			this.buttonMinimize.Name = "buttonMinimize";
			this.buttonMinimize.Size = new System.Drawing.Size( 38, 24 );
			this.buttonMinimize.TabIndex = 5;
			this.buttonMinimize.MouseEnter += new System.EventHandler( this.buttonMinimize_MouseEnter );
			this.buttonMinimize.MouseLeave += new System.EventHandler( this.buttonMinimize_MouseLeave );
			this.buttonMinimize.MouseUp += new System.Windows.Forms.MouseEventHandler( this.buttonMinimize_MouseUp );
			// 
			// buttonMaximize
			// 
			this.buttonMaximize.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonMaximize.BackgroundImage = global::pribera.Properties.Resources.button_maximize;
			this.buttonMaximize.Location = new System.Drawing.Point( 455, 12 );
			this.buttonMaximize.Name = "buttonMaximize";
			this.buttonMaximize.Size = new System.Drawing.Size( 38, 24 );
			this.buttonMaximize.TabIndex = 5;
			this.buttonMaximize.MouseEnter += new System.EventHandler( this.buttonMaximize_MouseEnter );
			this.buttonMaximize.MouseLeave += new System.EventHandler( this.buttonMaximize_MouseLeave );
			this.buttonMaximize.MouseUp += new System.Windows.Forms.MouseEventHandler( this.buttonMaximize_MouseUp );
			// 
			// buttonExit
			// 
			this.buttonExit.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonExit.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "buttonExit.BackgroundImage" ) ) );
			this.buttonExit.Location = new System.Drawing.Point( 493, 12 );
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size( 38, 24 );
			this.buttonExit.TabIndex = 5;
			this.buttonExit.MouseEnter += new System.EventHandler( this.buttonExit_MouseEnter );
			this.buttonExit.MouseLeave += new System.EventHandler( this.buttonExit_MouseLeave );
			this.buttonExit.MouseUp += new System.Windows.Forms.MouseEventHandler( this.buttonExit_MouseUp );
			// 
			// panelHeaderLeft
			// 
			this.panelHeaderLeft.BackgroundImage = global::pribera.Properties.Resources.header_left_sqr;
			this.panelHeaderLeft.Controls.Add( this.flpP0FourButtons );
			this.panelHeaderLeft.Location = new System.Drawing.Point( 0, 0 );
			this.panelHeaderLeft.Name = "panelHeaderLeft";
			this.panelHeaderLeft.Size = new System.Drawing.Size( 587, 50 );
			this.panelHeaderLeft.TabIndex = 0;
			this.panelHeaderLeft.DoubleClick += new System.EventHandler( this.panelHeaderLeft_DoubleClick );
			// 
			// flpP0FourButtons
			// 
			this.flpP0FourButtons.BackColor = System.Drawing.Color.Transparent;
			this.flpP0FourButtons.Controls.Add( this.p0BtnAudio );
			this.flpP0FourButtons.Controls.Add( this.p0BtnVideo );
			this.flpP0FourButtons.Controls.Add( this.p0BtnPictures );
			this.flpP0FourButtons.Controls.Add( this.p0BtnBooks );
			this.flpP0FourButtons.Location = new System.Drawing.Point( 154, 7 );
			this.flpP0FourButtons.Name = "flpP0FourButtons";
			this.flpP0FourButtons.Size = new System.Drawing.Size( 398, 37 );
			this.flpP0FourButtons.TabIndex = 1;
			// 
			// panelHeaderRight
			// 
			this.panelHeaderRight.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.panelHeaderRight.BackgroundImage = global::pribera.Properties.Resources.header_right_sqr;
			this.panelHeaderRight.Location = new System.Drawing.Point( 1102, 0 );
			this.panelHeaderRight.Name = "panelHeaderRight";
			this.panelHeaderRight.Size = new System.Drawing.Size( 25, 50 );
			this.panelHeaderRight.TabIndex = 1;
			// 
			// statusStrip
			// 
			this.statusStrip.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.statusStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.lblStatusMessage} );
			this.statusStrip.Location = new System.Drawing.Point( 0, 551 );
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
			this.statusStrip.Size = new System.Drawing.Size( 1123, 22 );
			this.statusStrip.SizingGrip = false;
			this.statusStrip.TabIndex = 13;
			// 
			// lblStatusMessage
			// 
			this.lblStatusMessage.Name = "lblStatusMessage";
			this.lblStatusMessage.Size = new System.Drawing.Size( 47, 17 );
			this.lblStatusMessage.Text = "Prompt";
			this.lblStatusMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// p5MorePanel
			// 
			this.p5MorePanel.BackColor = System.Drawing.Color.Transparent;
			this.p5MorePanel.Font = new System.Drawing.Font( "Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.p5MorePanel.Location = new System.Drawing.Point( 758, 56 );
			this.p5MorePanel.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
			this.p5MorePanel.Name = "p5MorePanel";
			this.p5MorePanel.Size = new System.Drawing.Size( 235, 227 );
			this.p5MorePanel.TabIndex = 14;
			// 
			// p0BtnMore
			// 
			this.p0BtnMore.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.p0BtnMore.BackColor = System.Drawing.Color.Transparent;
			this.p0BtnMore.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "p0BtnMore.BackgroundImage" ) ) );
			this.p0BtnMore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.p0BtnMore.Caption = "More";
			this.p0BtnMore.Checked = false;
			this.p0BtnMore.HasCheckbox = false;
			this.p0BtnMore.Location = new System.Drawing.Point( 294, 7 );
			this.p0BtnMore.Name = "p0BtnMore";
			this.p0BtnMore.Size = new System.Drawing.Size( 75, 35 );
			this.p0BtnMore.TabIndex = 3;
			this.p0BtnMore.Click += new System.EventHandler( this.p0BtnMore_Click );
			// 
			// p0BtnAudio
			// 
			this.p0BtnAudio.BackColor = System.Drawing.Color.Transparent;
			this.p0BtnAudio.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "p0BtnAudio.BackgroundImage" ) ) );
			this.p0BtnAudio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.p0BtnAudio.Caption = "Audio";
			this.p0BtnAudio.Checked = false;
			this.p0BtnAudio.HasCheckbox = true;
			this.p0BtnAudio.Location = new System.Drawing.Point( 3, 0 );
			this.p0BtnAudio.Margin = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
			this.p0BtnAudio.Name = "p0BtnAudio";
			this.p0BtnAudio.Size = new System.Drawing.Size( 75, 35 );
			this.p0BtnAudio.TabIndex = 8;
			this.p0BtnAudio.CheckedChanged += new System.EventHandler( this.chkAudio_CheckedChanged );
			this.p0BtnAudio.Click += new System.EventHandler( this.p0BtnAudio_Click );
			// 
			// p0BtnVideo
			// 
			this.p0BtnVideo.BackColor = System.Drawing.Color.Transparent;
			this.p0BtnVideo.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "p0BtnVideo.BackgroundImage" ) ) );
			this.p0BtnVideo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.p0BtnVideo.Caption = "Video";
			this.p0BtnVideo.Checked = false;
			this.p0BtnVideo.HasCheckbox = true;
			this.p0BtnVideo.Location = new System.Drawing.Point( 81, 0 );
			this.p0BtnVideo.Margin = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
			this.p0BtnVideo.Name = "p0BtnVideo";
			this.p0BtnVideo.Size = new System.Drawing.Size( 75, 35 );
			this.p0BtnVideo.TabIndex = 1;
			this.p0BtnVideo.CheckedChanged += new System.EventHandler( this.chkVideo_CheckedChanged );
			this.p0BtnVideo.Click += new System.EventHandler( this.p0BtnVideo_Click );
			// 
			// p0BtnPictures
			// 
			this.p0BtnPictures.BackColor = System.Drawing.Color.Transparent;
			this.p0BtnPictures.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "p0BtnPictures.BackgroundImage" ) ) );
			this.p0BtnPictures.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.p0BtnPictures.Caption = "Pictures";
			this.p0BtnPictures.Checked = false;
			this.p0BtnPictures.HasCheckbox = true;
			this.p0BtnPictures.Location = new System.Drawing.Point( 159, 0 );
			this.p0BtnPictures.Margin = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
			this.p0BtnPictures.Name = "p0BtnPictures";
			this.p0BtnPictures.Size = new System.Drawing.Size( 80, 35 );
			this.p0BtnPictures.TabIndex = 2;
			this.p0BtnPictures.CheckedChanged += new System.EventHandler( this.chkPictures_CheckedChanged );
			this.p0BtnPictures.Click += new System.EventHandler( this.p0BtnPictures_Click );
			// 
			// p0BtnBooks
			// 
			this.p0BtnBooks.BackColor = System.Drawing.Color.Transparent;
			this.p0BtnBooks.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "p0BtnBooks.BackgroundImage" ) ) );
			this.p0BtnBooks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.p0BtnBooks.Caption = "Books";
			this.p0BtnBooks.Checked = false;
			this.p0BtnBooks.HasCheckbox = true;
			this.p0BtnBooks.Location = new System.Drawing.Point( 242, 0 );
			this.p0BtnBooks.Margin = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
			this.p0BtnBooks.Name = "p0BtnBooks";
			this.p0BtnBooks.Size = new System.Drawing.Size( 80, 35 );
			this.p0BtnBooks.TabIndex = 3;
			this.p0BtnBooks.CheckedChanged += new System.EventHandler( this.chkBooks_CheckedChanged );
			this.p0BtnBooks.Click += new System.EventHandler( this.p0BtnBooks_Click );
			// 
			// musicControls
			// 
			this.musicControls.BackColor = System.Drawing.Color.Transparent;
			this.musicControls.Location = new System.Drawing.Point( 406, 4 );
			this.musicControls.Name = "musicControls";
			this.musicControls.Size = new System.Drawing.Size( 120, 57 );
			this.musicControls.TabIndex = 0;
			// 
			// scrubberControl
			// 
			this.scrubberControl.BackColor = System.Drawing.Color.Transparent;
			this.scrubberControl.Location = new System.Drawing.Point( 156, 27 );
			this.scrubberControl.MaxValue = 100;
			this.scrubberControl.MinValue = 1;
			this.scrubberControl.Name = "scrubberControl";
			this.scrubberControl.PositionAsMusicPlayingProgress = 0;
			this.scrubberControl.PositionAsRecoveringProgress = 0;
			this.scrubberControl.Size = new System.Drawing.Size( 222, 10 );
			this.scrubberControl.TabIndex = 5;
			// 
			// volumeControl
			// 
			this.volumeControl.BackColor = System.Drawing.Color.Transparent;
			this.volumeControl.Location = new System.Drawing.Point( 8, 27 );
			this.volumeControl.Name = "volumeControl";
			this.volumeControl.Size = new System.Drawing.Size( 232, 10 );
			this.volumeControl.TabIndex = 1;
			this.volumeControl.Volume = 0;
			// 
			// p14BookListsPane
			// 
			this.p14BookListsPane.BackColor = System.Drawing.Color.WhiteSmoke;
			this.p14BookListsPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p14BookListsPane.Location = new System.Drawing.Point( 132, 97 );
			this.p14BookListsPane.Name = "p14BookListsPane";
			this.p14BookListsPane.Size = new System.Drawing.Size( 104, 42 );
			this.p14BookListsPane.TabIndex = 12;
			// 
			// p12VideoListsPane
			// 
			this.p12VideoListsPane.BackColor = System.Drawing.Color.WhiteSmoke;
			this.p12VideoListsPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p12VideoListsPane.Location = new System.Drawing.Point( 132, 24 );
			this.p12VideoListsPane.Name = "p12VideoListsPane";
			this.p12VideoListsPane.Size = new System.Drawing.Size( 104, 41 );
			this.p12VideoListsPane.TabIndex = 11;
			// 
			// p13PictureListsPane
			// 
			this.p13PictureListsPane.BackColor = System.Drawing.Color.WhiteSmoke;
			this.p13PictureListsPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p13PictureListsPane.Location = new System.Drawing.Point( 8, 96 );
			this.p13PictureListsPane.Name = "p13PictureListsPane";
			this.p13PictureListsPane.Size = new System.Drawing.Size( 99, 42 );
			this.p13PictureListsPane.TabIndex = 10;
			// 
			// p11AudioListsPane
			// 
			this.p11AudioListsPane.BackColor = System.Drawing.Color.WhiteSmoke;
			this.p11AudioListsPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p11AudioListsPane.Location = new System.Drawing.Point( 8, 25 );
			this.p11AudioListsPane.Name = "p11AudioListsPane";
			this.p11AudioListsPane.Size = new System.Drawing.Size( 99, 39 );
			this.p11AudioListsPane.TabIndex = 0;
			// 
			// p21QuickTimeWrapper
			// 
			this.p21QuickTimeWrapper.BackColor = System.Drawing.Color.WhiteSmoke;
			this.p21QuickTimeWrapper.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p21QuickTimeWrapper.IsPaused = false;
			this.p21QuickTimeWrapper.IsPlaying = false;
			this.p21QuickTimeWrapper.Location = new System.Drawing.Point( 8, 27 );
			this.p21QuickTimeWrapper.Name = "p21QuickTimeWrapper";
			this.p21QuickTimeWrapper.Position = 0u;
			this.p21QuickTimeWrapper.Size = new System.Drawing.Size( 147, 17 );
			this.p21QuickTimeWrapper.TabIndex = 5;
			// 
			// p22DetailsOverPicturePane
			// 
			this.p22DetailsOverPicturePane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p22DetailsOverPicturePane.Location = new System.Drawing.Point( 8, 78 );
			this.p22DetailsOverPicturePane.Name = "p22DetailsOverPicturePane";
			this.p22DetailsOverPicturePane.Size = new System.Drawing.Size( 147, 16 );
			this.p22DetailsOverPicturePane.TabIndex = 0;
			// 
			// p34BooksPane
			// 
			this.p34BooksPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p34BooksPane.Location = new System.Drawing.Point( 133, 219 );
			this.p34BooksPane.Name = "p34BooksPane";
			this.p34BooksPane.Size = new System.Drawing.Size( 126, 67 );
			this.p34BooksPane.TabIndex = 12;
			// 
			// p31AudioPane
			// 
			this.p31AudioPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p31AudioPane.Location = new System.Drawing.Point( 133, 70 );
			this.p31AudioPane.Name = "p31AudioPane";
			this.p31AudioPane.Size = new System.Drawing.Size( 126, 67 );
			this.p31AudioPane.TabIndex = 6;
			this.p31AudioPane.TrackBeingPlayed = null;
			// 
			// p33PicturesPane
			// 
			this.p33PicturesPane.BackColor = System.Drawing.Color.WhiteSmoke;
			this.p33PicturesPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p33PicturesPane.Location = new System.Drawing.Point( 133, 145 );
			this.p33PicturesPane.Name = "p33PicturesPane";
			this.p33PicturesPane.Size = new System.Drawing.Size( 126, 66 );
			this.p33PicturesPane.TabIndex = 6;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.ClientSize = new System.Drawing.Size( 1123, 635 );
			this.Controls.Add( this.p5MorePanel );
			this.Controls.Add( this.statusStrip );
			this.Controls.Add( this.panelHeader );
			this.Controls.Add( this.panelFooter );
			this.Controls.Add( this.splitContainerLeftRight );
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "Form1";
			this.Text = "PribeRa";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.Form1_FormClosing );
			this.Load += new System.EventHandler( this.Form1_Load );
			this.splitContainerLeftRight.Panel1.ResumeLayout( false );
			this.splitContainerLeftRight.Panel2.ResumeLayout( false );
			this.splitContainerLeftRight.Panel2.PerformLayout();
			this.splitContainerLeftRight.ResumeLayout( false );
			this.splitContainerUpDown.Panel1.ResumeLayout( false );
			this.splitContainerUpDown.Panel1.PerformLayout();
			this.splitContainerUpDown.Panel2.ResumeLayout( false );
			this.splitContainerUpDown.Panel2.PerformLayout();
			this.splitContainerUpDown.ResumeLayout( false );
			this.panelFooter.ResumeLayout( false );
			this.panelFooterLeft.ResumeLayout( false );
			this.panelFooterLeft.PerformLayout();
			this.panelFooterMiddle.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.picVolume ) ).EndInit();
			this.panelHeader.ResumeLayout( false );
			this.panelHeaderMiddle.ResumeLayout( false );
			this.panelHeaderLeft.ResumeLayout( false );
			this.flpP0FourButtons.ResumeLayout( false );
			this.statusStrip.ResumeLayout( false );
			this.statusStrip.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Panel panelHeaderLeft;
		private System.Windows.Forms.Panel panelHeaderRight;
		private System.Windows.Forms.Panel panelHeaderMiddle;
		private System.Windows.Forms.Panel panelFooterLeft;
		private System.Windows.Forms.Panel panelFooterRight;
		private System.Windows.Forms.Panel panelFooterMiddle;
		private System.Windows.Forms.Panel buttonExit;
		private System.Windows.Forms.Panel buttonMinimize;
		private System.Windows.Forms.Panel buttonMaximize;
		private MusicControls musicControls;
		private VolumeControl volumeControl;
		private ScrubberControl scrubberControl;
		private System.Windows.Forms.PictureBox picVolume;
		private P31AudioPane p31AudioPane;
		private P33PicturesPane p33PicturesPane;
		private System.Windows.Forms.SplitContainer splitContainerLeftRight;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblRecoveryProgress;
		private System.Windows.Forms.Panel panelFooter;
		private System.Windows.Forms.Panel panelHeader;
		private System.Windows.Forms.FlowLayoutPanel flpP0FourButtons;
		private P21QuickTimeWrapper p21QuickTimeWrapper;
		private P0Button p0BtnMore;
		private System.Windows.Forms.SplitContainer splitContainerUpDown;
		private P11AudioListsPane p11AudioListsPane;
		private System.Windows.Forms.Label label5;
		private P13PictureListsPane p13PictureListsPane;
		private System.Windows.Forms.Label label9;
		private P22DetailsOverPicturePane p22DetailsOverPicturePane;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private P12VideoListsPane p12VideoListsPane;
		private System.Windows.Forms.Label label12;
		private P14BookListsPane p14BookListsPane;
		private System.Windows.Forms.Label label8;
		private P34BooksPane p34BooksPane;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox chkDetails;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel lblStatusMessage;
		private P5MorePanel p5MorePanel;
		private System.Windows.Forms.Label lblRipFiles;
		public P0Button p0BtnAudio;
		public P0Button p0BtnVideo;
		public P0Button p0BtnPictures;
		public P0Button p0BtnBooks;
	}
}
