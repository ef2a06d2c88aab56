/*
 * Hosts three tabs: device info, product info and registration, and advanced settings. The
 * constructor localizes the tab and label text and stores itself in a static field, so other code
 * can reach it through GetInstance. PromptPlugInDevice and ShowDeviceInfo switch the device tab
 * between the attach-device prompt and the info pane. Those public methods run their work on the
 * UI thread with Invoke. Clicking the connection-problems label writes localized read-me text to a
 * file and opens it.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace pribera
{
    public partial class P5MorePanel : UserControl
    {
        /// <summary>
        /// Null until a panel is constructed; each later construction replaces it.
        /// </summary>
        private static P5MorePanel instance;

        public static P5MorePanel GetInstance()
        {
            return instance;
        }

        public P5MorePanel()
        {
            InitializeComponent();
            instance = this;
            // The designer leaves the pane small, bordered and hidden; these lines make it fill
            // the tab once it is shown.
            p5DeviceInfoPane.BorderStyle = BorderStyle.None;
            p5DeviceInfoPane.Dock = DockStyle.Fill;

            tabPageDeviceInfo.Text = Loc.S.P5Device_info;
            tabPageProductInfo.Text = Loc.S.P5Product_info;
            tabPageDebug.Text = Loc.S.P5Advanced_settings;
            lblAttachDevice.Text = Loc.S.P5Attach_your_device;
			lblConnectionProblems.Text = Loc.S.P5Device_not_found;
        }

        public void ResetPanel()
        {
            this.p5DebugPane.ResetPane();
            this.p5DeviceInfoPane.ResetPane();
        }

        public void PromptPlugInDevice()
        {
            // Invoke throws when the control has no handle, so an early call is skipped and its
            // visibility change is lost.
            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)delegate
                {

                    p5DeviceInfoPane.Visible = false;
                    tlpAttachDevice.Visible = true;
                });
            }
        }

        public void ShowDeviceInfo()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    p5DeviceInfoPane.Visible = true;
                    tlpAttachDevice.Visible = false;
                });
            }
        }

        public void SwtichToDeviceInfoTab()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    tabMore.SelectedTab = tabPageDeviceInfo;
                });
            }
        }

        /// <summary>
        /// Refreshes the language selection each time the Advanced Settings tab is entered.
        /// </summary>
        private void tabPageDebug_Enter(object sender, EventArgs e)
        {
            p5DebugPane.UpdateLanguageSelection();
        }

        private void lblConnectionProblems_Click(object sender, EventArgs e)
        {
            try
            {
                // The relative path puts the file in the current working directory, and each click
                // overwrites it.
                String fileName = "PribeRa5 Read Me.txt";
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    writer.Write(Loc.S.P5Read_me);
                }
                Process.Start("explorer.exe", fileName);
            }
            catch (Exception ex)
            {
                // If writing or opening fails, the same text is shown in a message box instead.
                LogWriter.LogException("Failed to save or open PribeRa5 Connection Steps.txt", ex);
                MessageBox.Show(Loc.S.P5Read_me);
            }
        }
    }
}
