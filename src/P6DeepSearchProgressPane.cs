/*
 * Follows a deep search run by several searchers by polling them on a 500 ms UI timer. The
 * searchers do not call back. Each tick shows the service and folder progress of the most recently
 * added searcher and sums the found-file counts over all of them, under the same lock that
 * AddSearcher takes. Stopping uses a static flag. ShowSearchOver only sets a field, which the next
 * tick turns into the done state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using pribera.Loc;

namespace pribera
{
    /// <summary>
    /// Shows how far a deep search has come: the service being scanned, folders and files scanned
    /// and what was found, refreshed twice a second. Its button stops the search, and closes the
    /// window once the search is over.
    /// </summary>
    public class P6DeepSearchProgressPane : UserControl
    {
        /// <summary>
        /// Set to stop every running deep search; searchers check it after each file.
        /// </summary>
        public static bool StopDeepSearch { get; set; }

        /// <summary>
        /// The services of the connected device's apps, by service, with each app's name.
        /// </summary>
        public static Dictionary<string, string> AppServices { get; private set; }

        /// <summary>
        /// Lists the apps of the connected device on the advanced tab. False when the device can't
        /// tell them yet.
        /// </summary>
        public static bool LoadAppServices()
        {
            // When GetAppServices gives null, AppServices keeps its previous value and nothing is
            // added to the debug pane.
            Dictionary<string, string> appServices = Form1.IOSDeviceForDeepSearch.GetAppServices();
            if (appServices == null)
            {
                return false;
            }
            AppServices = appServices;
            foreach (KeyValuePair<string, string> appService in appServices)
            {
                // P5DebugPane.GetInstance() must already return a pane here, since its result is
                // used without a check.
                P5DebugPane.GetInstance().AddAppService(appService.Key, appService.Value);
            }
            return true;
        }

        private readonly List<IOSDeepSearcher> searchers = new List<IOSDeepSearcher>();
        /// <summary>
        /// Set by ShowSearchOver and read by the tick and the button; nothing in this pane clears
        /// it again.
        /// </summary>
        private bool searchOver;

        public P6DeepSearchProgressPane()
        {
            InitializeComponent();
            btnStopOrClose.Text = S.P6Stop_deep_search;
        }

        public void AddSearcher(IOSDeepSearcher searcher)
        {
            lock (searchers)
            {
                searchers.Add(searcher);
            }
        }

        public void ShowSearchOver()
        {
            // The labels and button change only on the next timer tick, up to 500 ms later.
            searchOver = true;
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            lock (searchers)
            {
                // The newest searcher is treated as the current one. Before any searcher is added
                // it is null, and the two progress lines are blank.
                IOSDeepSearcher current = searchers.LastOrDefault();
                lblTitle.Text = searchOver ? S.P6Deep_search_done : S.P6Deep_search_in_progress;
                lblScanning.Text = current == null ? string.Empty : string.Format("{0}: {1} ({2})", S.P6Scanning, current.AppName, current.Service);
                lblFolders.Text = current == null ? string.Empty : string.Format("{0}: {1} / {2}", S.P6Folders_scanned, current.FoldersScanned, current.FolderCount);
                // Totals count every searcher, finished ones included. For example, two searchers
                // with 120 and 30 files found show 150.
                lblFound.Text = string.Join(Environment.NewLine, new string[] {
                    string.Format("{0}: {1}", S.P6Files_scanned, searchers.Sum(s => s.FilesFinder.FilesFound.Count)),
                    string.Format("{0}: {1}", S.P6Audio_files_found, searchers.Sum(s => s.FilesFinder.AudioFilesFound.Count)),
                    string.Format("{0}: {1}", S.P6Video_files_found, searchers.Sum(s => s.FilesFinder.VideoFilesFound.Count)),
                    string.Format("{0}: {1}", S.P6Pictures_found, searchers.Sum(s => s.FilesFinder.PicturesFound.Count)),
                    string.Format("{0}: {1}", S.P6Books_found, searchers.Sum(s => s.FilesFinder.BooksFound.Count)) });
            }
            // This is checked after the labels are refreshed, so the final counts are drawn once
            // more before the timer stops.
            if (searchOver)
            {
                btnStopOrClose.Text = S.P6Done;
                tmrRefresh.Enabled = false;
            }
        }

        private void btnStopOrClose_Click(object sender, EventArgs e)
        {
            if (searchOver)
            {
                // After the search is over, the same button closes the form that hosts this pane.
                ParentForm.Close();
            }
            else
            {
                // This only sets the static flag. Searchers stop at their next check, and the
                // title reads in progress until ShowSearchOver is called.
                StopDeepSearch = true;
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private Label lblTitle;
        private Label lblScanning;
        private Label lblFolders;
        private Label lblFound;
        private Button btnStopOrClose;
        private Timer tmrRefresh;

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
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblScanning = new System.Windows.Forms.Label();
            this.lblFolders = new System.Windows.Forms.Label();
            this.lblFound = new System.Windows.Forms.Label();
            this.btnStopOrClose = new System.Windows.Forms.Button();
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(27, 19);
            this.lblTitle.Name = "lblTitle";
            // 
            // lblScanning
            // 
            this.lblScanning.AutoEllipsis = true;
            this.lblScanning.Location = new System.Drawing.Point(27, 50);
            this.lblScanning.Name = "lblScanning";
            this.lblScanning.Size = new System.Drawing.Size(270, 18);
            // 
            // lblFolders
            // 
            this.lblFolders.AutoSize = true;
            this.lblFolders.Location = new System.Drawing.Point(27, 74);
            this.lblFolders.Name = "lblFolders";
            // 
            // lblFound
            // 
            this.lblFound.AutoSize = true;
            this.lblFound.Location = new System.Drawing.Point(27, 98);
            this.lblFound.Name = "lblFound";
            // 
            // btnStopOrClose
            // 
            this.btnStopOrClose.Location = new System.Drawing.Point(86, 229);
            this.btnStopOrClose.Name = "btnStopOrClose";
            this.btnStopOrClose.Size = new System.Drawing.Size(151, 30);
            this.btnStopOrClose.UseVisualStyleBackColor = true;
            this.btnStopOrClose.Click += new System.EventHandler(this.btnStopOrClose_Click);
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Enabled = true;
            this.tmrRefresh.Interval = 500;
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            // 
            // P6DeepSearchProgressPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblScanning);
            this.Controls.Add(this.lblFolders);
            this.Controls.Add(this.lblFound);
            this.Controls.Add(this.btnStopOrClose);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Name = "P6DeepSearchProgressPane";
            this.Size = new System.Drawing.Size(323, 271);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
