namespace pribera
{
    partial class P5DeviceInfoPane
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
            this.panelBase = new System.Windows.Forms.Panel();
            this.deviceCapacityBar = new System.Windows.Forms.PictureBox();
            this.deviceSerialNumber = new System.Windows.Forms.Label();
            this.deviceName = new System.Windows.Forms.Label();
            this.picDeviceType = new System.Windows.Forms.PictureBox();
            this.deviceCapacity = new System.Windows.Forms.Label();
            this.deviceVersion = new System.Windows.Forms.Label();
            this.deviceType = new System.Windows.Forms.Label();
            this.deviceCapacityBackground = new System.Windows.Forms.PictureBox();
            this.panelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCapacityBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDeviceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCapacityBackground)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            this.panelBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBase.Controls.Add(this.deviceCapacityBar);
            this.panelBase.Controls.Add(this.deviceSerialNumber);
            this.panelBase.Controls.Add(this.deviceName);
            this.panelBase.Controls.Add(this.picDeviceType);
            this.panelBase.Controls.Add(this.deviceCapacity);
            this.panelBase.Controls.Add(this.deviceVersion);
            this.panelBase.Controls.Add(this.deviceType);
            this.panelBase.Controls.Add(this.deviceCapacityBackground);
            this.panelBase.Location = new System.Drawing.Point(51, 53);
            this.panelBase.Name = "panelBase";
            this.panelBase.Size = new System.Drawing.Size(347, 315);
            this.panelBase.TabIndex = 29;
            this.panelBase.Visible = false;
            // 
            // deviceCapacityBar
            // 
            this.deviceCapacityBar.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.deviceCapacityBar.BackgroundImage = global::pribera.Properties.Resources.device_bar_full;
            this.deviceCapacityBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.deviceCapacityBar.Location = new System.Drawing.Point(52, 213);
            this.deviceCapacityBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.deviceCapacityBar.Name = "deviceCapacityBar";
            this.deviceCapacityBar.Size = new System.Drawing.Size(240, 20);
            this.deviceCapacityBar.TabIndex = 27;
            this.deviceCapacityBar.TabStop = false;
            // 
            // deviceSerialNumber
            // 
            this.deviceSerialNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.deviceSerialNumber.AutoSize = true;
            this.deviceSerialNumber.Location = new System.Drawing.Point(166, 102);
            this.deviceSerialNumber.Name = "deviceSerialNumber";
            this.deviceSerialNumber.Size = new System.Drawing.Size(125, 12);
            this.deviceSerialNumber.TabIndex = 23;
            this.deviceSerialNumber.Text = "device serial number";
            // 
            // deviceName
            // 
            this.deviceName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.deviceName.AutoSize = true;
            this.deviceName.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceName.Location = new System.Drawing.Point(47, 6);
            this.deviceName.Name = "deviceName";
            this.deviceName.Size = new System.Drawing.Size(134, 25);
            this.deviceName.TabIndex = 19;
            this.deviceName.Text = "device name";
            // 
            // picDeviceType
            // 
            this.picDeviceType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picDeviceType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picDeviceType.Location = new System.Drawing.Point(52, 62);
            this.picDeviceType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picDeviceType.Name = "picDeviceType";
            this.picDeviceType.Size = new System.Drawing.Size(96, 96);
            this.picDeviceType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picDeviceType.TabIndex = 17;
            this.picDeviceType.TabStop = false;
            // 
            // deviceCapacity
            // 
            this.deviceCapacity.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.deviceCapacity.AutoSize = true;
            this.deviceCapacity.Location = new System.Drawing.Point(47, 191);
            this.deviceCapacity.Name = "deviceCapacity";
            this.deviceCapacity.Size = new System.Drawing.Size(95, 12);
            this.deviceCapacity.TabIndex = 18;
            this.deviceCapacity.Text = "device capacity";
            // 
            // deviceVersion
            // 
            this.deviceVersion.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.deviceVersion.AutoSize = true;
            this.deviceVersion.Location = new System.Drawing.Point(166, 121);
            this.deviceVersion.Name = "deviceVersion";
            this.deviceVersion.Size = new System.Drawing.Size(89, 12);
            this.deviceVersion.TabIndex = 25;
            this.deviceVersion.Text = "device version";
            // 
            // deviceType
            // 
            this.deviceType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.deviceType.AutoSize = true;
            this.deviceType.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceType.Location = new System.Drawing.Point(167, 69);
            this.deviceType.Name = "deviceType";
            this.deviceType.Size = new System.Drawing.Size(87, 18);
            this.deviceType.TabIndex = 20;
            this.deviceType.Text = "device type";
            // 
            // deviceCapacityBackground
            // 
            this.deviceCapacityBackground.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.deviceCapacityBackground.BackgroundImage = global::pribera.Properties.Resources.device_bar_empty;
            this.deviceCapacityBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.deviceCapacityBackground.Location = new System.Drawing.Point(52, 213);
            this.deviceCapacityBackground.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.deviceCapacityBackground.Name = "deviceCapacityBackground";
            this.deviceCapacityBackground.Size = new System.Drawing.Size(240, 33);
            this.deviceCapacityBackground.TabIndex = 26;
            this.deviceCapacityBackground.TabStop = false;
            // 
            // P5DeviceInfoPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.panelBase);
            this.Name = "P5DeviceInfoPane";
            this.Size = new System.Drawing.Size(465, 421);
            this.panelBase.ResumeLayout(false);
            this.panelBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCapacityBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDeviceType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCapacityBackground)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelBase;
        private System.Windows.Forms.PictureBox deviceCapacityBar;
        private System.Windows.Forms.Label deviceSerialNumber;
        private System.Windows.Forms.Label deviceName;
        private System.Windows.Forms.PictureBox picDeviceType;
        private System.Windows.Forms.Label deviceCapacity;
        private System.Windows.Forms.Label deviceVersion;
        private System.Windows.Forms.Label deviceType;
        private System.Windows.Forms.PictureBox deviceCapacityBackground;
    }
}
