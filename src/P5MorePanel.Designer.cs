namespace pribera
{
    partial class P5MorePanel
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tabMore = new System.Windows.Forms.TabControl();
            this.tabPageDeviceInfo = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.tlpAttachDevice = new System.Windows.Forms.TableLayoutPanel();
            this.picAttachDevice = new System.Windows.Forms.PictureBox();
            this.lblAttachDevice = new System.Windows.Forms.Label();
            this.lblConnectionProblems = new System.Windows.Forms.Label();
            this.tabPageProductInfo = new System.Windows.Forms.TabPage();
            this.tabPageDebug = new System.Windows.Forms.TabPage();
            this.p5DeviceInfoPane = new pribera.P5DeviceInfoPane();
            this.p5ProductInfoPane = new pribera.P5ProductInfoPane();
            this.p5DebugPane = new pribera.P5DebugPane();
            this.tabMore.SuspendLayout();
            this.tabPageDeviceInfo.SuspendLayout();
            this.tlpAttachDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAttachDevice)).BeginInit();
            this.tabPageProductInfo.SuspendLayout();
            this.tabPageDebug.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMore
            // 
            this.tabMore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMore.Controls.Add(this.tabPageDeviceInfo);
            this.tabMore.Controls.Add(this.tabPageProductInfo);
            this.tabMore.Controls.Add(this.tabPageDebug);
            this.tabMore.Font = new System.Drawing.Font("Arial", 9F);
            this.tabMore.Location = new System.Drawing.Point(11, 12);
            this.tabMore.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.tabMore.Multiline = true;
            this.tabMore.Name = "tabMore";
            this.tabMore.SelectedIndex = 0;
            this.tabMore.Size = new System.Drawing.Size(896, 560);
            this.tabMore.TabIndex = 30;
            // 
            // tabPageDeviceInfo
            // 
            this.tabPageDeviceInfo.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDeviceInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tabPageDeviceInfo.Controls.Add(this.label1);
            this.tabPageDeviceInfo.Controls.Add(this.tlpAttachDevice);
            this.tabPageDeviceInfo.Controls.Add(this.p5DeviceInfoPane);
            this.tabPageDeviceInfo.Font = new System.Drawing.Font("Arial", 9F);
            this.tabPageDeviceInfo.Location = new System.Drawing.Point(4, 24);
            this.tabPageDeviceInfo.Name = "tabPageDeviceInfo";
            this.tabPageDeviceInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDeviceInfo.Size = new System.Drawing.Size(888, 532);
            this.tabPageDeviceInfo.TabIndex = 0;
            this.tabPageDeviceInfo.Text = "Device Info";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "p5DeviceInfoPane";
            this.label1.Visible = false;
            // 
            // tlpAttachDevice
            // 
            this.tlpAttachDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpAttachDevice.ColumnCount = 1;
            this.tlpAttachDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpAttachDevice.Controls.Add(this.picAttachDevice, 0, 1);
            this.tlpAttachDevice.Controls.Add(this.lblAttachDevice, 0, 0);
            this.tlpAttachDevice.Controls.Add(this.lblConnectionProblems, 0, 2);
            this.tlpAttachDevice.Location = new System.Drawing.Point(254, 70);
            this.tlpAttachDevice.Name = "tlpAttachDevice";
            this.tlpAttachDevice.RowCount = 3;
            this.tlpAttachDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpAttachDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 310F));
            this.tlpAttachDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpAttachDevice.Size = new System.Drawing.Size(380, 392);
            this.tlpAttachDevice.TabIndex = 1;
            // 
            // picAttachDevice
            // 
            this.picAttachDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picAttachDevice.Image = global::pribera.Properties.Resources.attach_device;
            this.picAttachDevice.Location = new System.Drawing.Point(3, 48);
            this.picAttachDevice.Name = "picAttachDevice";
            this.picAttachDevice.Size = new System.Drawing.Size(374, 304);
            this.picAttachDevice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picAttachDevice.TabIndex = 0;
            this.picAttachDevice.TabStop = false;
            // 
            // lblAttachDevice
            // 
            this.lblAttachDevice.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblAttachDevice.AutoSize = true;
            this.lblAttachDevice.Font = new System.Drawing.Font("Arial", 22F);
            this.lblAttachDevice.Location = new System.Drawing.Point(61, 3);
            this.lblAttachDevice.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.lblAttachDevice.Name = "lblAttachDevice";
            this.lblAttachDevice.Size = new System.Drawing.Size(258, 32);
            this.lblAttachDevice.TabIndex = 2;
            this.lblAttachDevice.Text = "Attach your device";
            // 
            // lblConnectionProblems
            // 
            this.lblConnectionProblems.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblConnectionProblems.AutoSize = true;
            this.lblConnectionProblems.ForeColor = System.Drawing.Color.Red;
            this.lblConnectionProblems.Location = new System.Drawing.Point(101, 361);
            this.lblConnectionProblems.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblConnectionProblems.Name = "lblConnectionProblems";
            this.lblConnectionProblems.Size = new System.Drawing.Size(177, 15);
            this.lblConnectionProblems.TabIndex = 3;
            this.lblConnectionProblems.Text = "Device not found by PribeRa?";
            this.lblConnectionProblems.Click += new System.EventHandler(this.lblConnectionProblems_Click);
            // 
            // tabPageProductInfo
            // 
            this.tabPageProductInfo.BackColor = System.Drawing.Color.Transparent;
            this.tabPageProductInfo.Controls.Add(this.p5ProductInfoPane);
            this.tabPageProductInfo.Location = new System.Drawing.Point(4, 24);
            this.tabPageProductInfo.Name = "tabPageProductInfo";
            this.tabPageProductInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProductInfo.Size = new System.Drawing.Size(888, 532);
            this.tabPageProductInfo.TabIndex = 2;
            this.tabPageProductInfo.Text = "Product Info & Registration";
            // 
            // tabPageDebug
            // 
            this.tabPageDebug.BackColor = System.Drawing.Color.Transparent;
            this.tabPageDebug.Controls.Add(this.p5DebugPane);
            this.tabPageDebug.Location = new System.Drawing.Point(4, 24);
            this.tabPageDebug.Name = "tabPageDebug";
            this.tabPageDebug.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDebug.Size = new System.Drawing.Size(888, 532);
            this.tabPageDebug.TabIndex = 3;
            this.tabPageDebug.Text = "Advanced Settings";
            this.tabPageDebug.Enter += new System.EventHandler(this.tabPageDebug_Enter);
            // 
            // p5DeviceInfoPane
            // 
            this.p5DeviceInfoPane.BackColor = System.Drawing.Color.Transparent;
            this.p5DeviceInfoPane.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.p5DeviceInfoPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.p5DeviceInfoPane.Location = new System.Drawing.Point(147, 17);
            this.p5DeviceInfoPane.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.p5DeviceInfoPane.Name = "p5DeviceInfoPane";
            this.p5DeviceInfoPane.Size = new System.Drawing.Size(121, 34);
            this.p5DeviceInfoPane.TabIndex = 0;
            this.p5DeviceInfoPane.Visible = false;
            // 
            // p5ProductInfoPane
            // 
            this.p5ProductInfoPane.BackColor = System.Drawing.SystemColors.Control;
            this.p5ProductInfoPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p5ProductInfoPane.Location = new System.Drawing.Point(3, 3);
            this.p5ProductInfoPane.Margin = new System.Windows.Forms.Padding(4);
            this.p5ProductInfoPane.Name = "p5ProductInfoPane";
            this.p5ProductInfoPane.Size = new System.Drawing.Size(882, 526);
            this.p5ProductInfoPane.TabIndex = 0;
            // 
            // p5DebugPane
            // 
            this.p5DebugPane.BackColor = System.Drawing.SystemColors.Control;
            this.p5DebugPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p5DebugPane.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.p5DebugPane.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.p5DebugPane.Location = new System.Drawing.Point(3, 3);
            this.p5DebugPane.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.p5DebugPane.Name = "p5DebugPane";
            this.p5DebugPane.Size = new System.Drawing.Size(882, 526);
            this.p5DebugPane.TabIndex = 9;
            // 
            // P5MorePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tabMore);
            this.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "P5MorePanel";
            this.Size = new System.Drawing.Size(919, 584);
            this.tabMore.ResumeLayout(false);
            this.tabPageDeviceInfo.ResumeLayout(false);
            this.tabPageDeviceInfo.PerformLayout();
            this.tlpAttachDevice.ResumeLayout(false);
            this.tlpAttachDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAttachDevice)).EndInit();
            this.tabPageProductInfo.ResumeLayout(false);
            this.tabPageDebug.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabMore;
        private System.Windows.Forms.TabPage tabPageDeviceInfo;
        private System.Windows.Forms.TabPage tabPageProductInfo;
        private System.Windows.Forms.TabPage tabPageDebug;
        public P5DebugPane p5DebugPane;
        private P5ProductInfoPane p5ProductInfoPane;
        private P5DeviceInfoPane p5DeviceInfoPane;
        private System.Windows.Forms.TableLayoutPanel tlpAttachDevice;
        private System.Windows.Forms.PictureBox picAttachDevice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAttachDevice;
        private System.Windows.Forms.Label lblConnectionProblems;
    }
}
