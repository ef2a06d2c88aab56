/*
 * Runs a deep search of an iOS device from a window. The options pane is swapped for the progress
 * pane, the ticked services are gathered, and a background thread searches them one after another.
 * Each service gets an IOSDeepSearcher registered with the progress pane, and its SearchDone hands
 * the results to the main form and wakes the waiting thread. The static StopDeepSearch flag, which
 * closing the window sets, and the device's connection are polled to end the loop early.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using pribera.Loc;

namespace pribera
{
    /// <summary>
    /// The deep search window: P6DeepSearchPane picks what to look for, then each service ticked on
    /// the advanced tab (the media area and the apps) is searched in turn while
    /// P6DeepSearchProgressPane shows the progress. What each search finds joins the list panes.
    /// </summary>
    public class FrmDeepSearch : Form
    {
        /// <summary>
        /// Holds the last window constructed, since the constructor overwrites it, so GetInstance
        /// returns the newest window, or null before any is made.
        /// </summary>
        static FrmDeepSearch instance;
        public static FrmDeepSearch GetInstance()
        {
            return instance;
        }

        public FrmDeepSearch()
        {
            InitializeComponent();
            instance = this;
            this.Text = S.P6Deep_search;
        }

        public void StartDeepSearch(DeepSearchOptions deepSearchOptions)
        {
            p6DeepSearchPane.Visible = false;
            p6DeepSearchProgressPane.Visible = true;
            // Cleared here because an earlier search or a closed window may have left it set,
            // which would stop the new search at once.
            P6DeepSearchProgressPane.StopDeepSearch = false;

            // The key is the service name and the value is the app name handed to the searcher;
            // the media service uses its own name for both.
            Dictionary<string, string> services = new Dictionary<string, string>();
            if (P5DebugPane.GetInstance().IsServiceChecked(Globals.ComAppleAfc))
            {
                services.Add(Globals.ComAppleAfc, Globals.ComAppleAfc);
            }
            if (P6DeepSearchProgressPane.AppServices != null)
            {
                foreach (KeyValuePair<string, string> appService in P6DeepSearchProgressPane.AppServices)
                {
                    if (P5DebugPane.GetInstance().IsServiceChecked(appService.Key))
                    {
                        services.Add(appService.Key, appService.Value);
                    }
                }
            }

            // The search blocks on each service in turn, so it runs off the UI thread; as a
            // background thread it does not keep the process alive.
            new Thread(() => searchServices(services, deepSearchOptions))
            {
                Name = "Deep search",
                IsBackground = true
            }.Start();
        }

        /// <summary>
        /// Only the media area is searched whole: its picture folders were scanned when the device
        /// was connected. A stop or a disconnect ends the search after the current folder.
        /// </summary>
        private void searchServices(Dictionary<string, string> services, DeepSearchOptions deepSearchOptions)
        {
            // Strings loaded on this thread follow the culture chosen on the advanced tab rather
            // than the thread's default.
            Thread.CurrentThread.CurrentUICulture = CultureSwitcher.GetCulture();
            foreach (KeyValuePair<string, string> service in services)
            {
                IOSDeepSearcher searcher = new IOSDeepSearcher(service.Key, service.Value, "/", deepSearchOptions, service.Key == Globals.ComAppleAfc);
                ManualResetEvent searchDone = new ManualResetEvent(false);
                searcher.SearchDone += (sender, e) =>
                {
                    Form1.GetInstance().SearchDoneFromAFolder(searcher);
                    searchDone.Set();
                };
                p6DeepSearchProgressPane.AddSearcher(searcher);
                searcher.StartSearching();
                // Waits in half-second steps, so a stop or a disconnect is noticed within about
                // 500 ms even while SearchDone has not fired.
                while (!searchDone.WaitOne(500))
                {
                    if (isStopped)
                    {
                        break;
                    }
                }
                if (isStopped)
                {
                    break;
                }
            }
            // The find more buttons are removed only after every service has been searched; a
            // stopped search leaves them in place.
            if (!isStopped)
            {
                Form1.GetInstance().RemoveFindMoreButtons();
            }
            p6DeepSearchProgressPane.ShowSearchOver();
        }

        private static bool isStopped
        {
            get { return P6DeepSearchProgressPane.StopDeepSearch || !Form1.IOSDeviceForDeepSearch.IsConnected; }
        }

        private void FrmDeepSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            P6DeepSearchProgressPane.StopDeepSearch = true;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private P6DeepSearchPane p6DeepSearchPane;
        private P6DeepSearchProgressPane p6DeepSearchProgressPane;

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
            this.p6DeepSearchPane = new pribera.P6DeepSearchPane();
            this.p6DeepSearchProgressPane = new pribera.P6DeepSearchProgressPane();
            this.SuspendLayout();
            // 
            // p6DeepSearchPane
            // 
            this.p6DeepSearchPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p6DeepSearchPane.Name = "p6DeepSearchPane";
            // 
            // p6DeepSearchProgressPane
            // 
            this.p6DeepSearchProgressPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p6DeepSearchProgressPane.Name = "p6DeepSearchProgressPane";
            this.p6DeepSearchProgressPane.Visible = false;
            // 
            // FrmDeepSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(323, 271);
            this.Controls.Add(this.p6DeepSearchPane);
            this.Controls.Add(this.p6DeepSearchProgressPane);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmDeepSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDeepSearch_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
