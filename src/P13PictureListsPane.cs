/*
 * Fills tlpLists with picture-list controls, one per iPod image album or per iOS folder search
 * that found pictures, and keeps exactly one of them highlighted as the selection. On an iOS
 * device the scan is a chain: InitForIOSDevice searches /DCIM, that handler adds what it found and
 * starts a search of /PhotoData/Sync, and the Sync handler raises PreScanDone. A missing folder
 * skips its step and an exception ends the chain early, so PreScanDone is still raised. Each
 * control is added through Invoke so the change to tlpLists runs on the pane's own thread. A
 * static field keeps the most recently constructed pane for other code to reach.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SharePodLib.Parsers.iTunesDB;
using System.Drawing;
using SharePodLib;
using SharePodLib.Parsers.Artwork;
using Manzana;

namespace pribera
{
    public class P13PictureListsPane : P1PaneBase
    {
        /// <summary>
        /// Returns the pane built last, or null if none has been constructed yet.
        /// </summary>
        public static P13PictureListsPane GetInstance() { return instance; }
        static P13PictureListsPane instance;

        public P13PictureListsPane() { instance = this; }

        public event EventHandler PreScanDone;

        public P13PictureListControl SelectedP13PictureListControl { get; private set; }
        public event EventHandler SelectedPictureListIndexChanged;

        /// <summary>
        /// Handles a click on any list control. Focus first moves to tlpLists. Then HighLighted is
        /// cleared on every list control before the sender is highlighted, so only one stays
        /// highlighted. The sender is also recorded as SelectedP13PictureListControl before
        /// SelectedPictureListIndexChanged is raised.
        /// </summary>
        void p13PictureListControl_Selected(object sender, EventArgs e)
        {
            tlpLists.Focus();
            foreach (Control ctrl in tlpLists.Controls)
            {
                if (ctrl is P13PictureListControl)
                    (ctrl as P13PictureListControl).HighLighted = false;
            }
            // The sender must be a P13PictureListControl. SelectFirstIPodImageAlbum passes
            // tlpLists.Controls[0] here directly.
            P13PictureListControl ctl = sender as P13PictureListControl;
            SelectedP13PictureListControl = ctl;
            ctl.HighLighted = true;
            SelectedPictureListIndexChanged(null, null);
        }

        /// <summary>
        /// Returns one entry for each list control that has at least one checked picture, keyed by
        /// its folder name. Lists with nothing checked are left out, so with nothing checked at all
        /// the dictionary comes back empty.
        /// </summary>
        public Dictionary<string, List<PictureAbstractBase>> GetCheckedPictures()
        {
            Dictionary<string, List<PictureAbstractBase>> picLists = new Dictionary<string, List<PictureAbstractBase>>();
            foreach (Control ctl in tlpLists.Controls)
            {
                if (ctl is P13PictureListControl)
                {
                    P13PictureListControl pl = ctl as P13PictureListControl;
                    List<PictureAbstractBase> checkePics = new List<PictureAbstractBase>();
                    foreach (PictureAbstractBase pic in pl.PictureList)
                    {
                        if (pic.Checked) checkePics.Add(pic);
                    }
                    if (checkePics.Count > 0)
                    {
                        var initName = pl.FolderName;
                        var name = initName;
                        int index = 0;
                        // Duplicate folder names get a counter. Three lists named "Camera" become
                        // "Camera", "Camera (1)" and "Camera (2)": the third tries "Camera", then
                        // "Camera (1)", both taken, and stops at "Camera (2)".
                        while (picLists.ContainsKey(name))
                        {
                            name = string.Format("{0} ({1})", initName, ++index);
                        }
                        picLists.Add(name, checkePics);
                    }
                }
            }
            return picLists;
        }

        /// <summary>
        /// Recomputes the destination of every picture in every list. It then raises the selection
        /// event so that listeners redraw with the new values.
        /// </summary>
        public void UpdatePicturesRecoveryStatus()
        {
            foreach (Control ctl in tlpLists.Controls)
            {
                if (ctl is P13PictureListControl)
                {
                    P13PictureListControl pl = ctl as P13PictureListControl;
                    foreach (PictureAbstractBase pic in pl.PictureList)
                    {
                        pic.RebuildDestination();
                    }
                }
            }
            SelectedPictureListIndexChanged(null, null);
        }

        /// <summary>
        /// Adds a single placeholder row set up by SetEmptyImageAlbum. It is wired to the same
        /// selection handler as the real lists.
        /// </summary>
        public void PromptNoPicture()
        {
            P13PictureListControl emptyPictureList = new P13PictureListControl();
            emptyPictureList.Margin = new Padding(0);
            emptyPictureList.SetEmptyImageAlbum();
            // Caps each row at 36 pixels high, while Dock Fill lets it stretch to the width of its
            // cell.
            emptyPictureList.MaximumSize = new Size(2000, 36);
            emptyPictureList.Dock = DockStyle.Fill;
            emptyPictureList.Selected += new EventHandler(p13PictureListControl_Selected);
            this.Invoke((MethodInvoker)delegate() { 
                tlpLists.Controls.Add(emptyPictureList);
            });
        }

        /// <summary>
        /// Clears the pane, then adds one control per album in list order. An empty list leaves the
        /// pane empty.
        /// </summary>
        public void InitForIPod(List<ImageAlbum> list)
        {
            ClearPane();
            foreach (ImageAlbum ialbum in list)
            {
                P13PictureListControl ctrl = new P13PictureListControl();
                ctrl.Margin = new Padding(0);
                ctrl.SetIPodImageAlbum(ialbum);
                ctrl.MaximumSize = new Size(2000, 36);
                ctrl.Dock = DockStyle.Fill;
                ctrl.Selected += new EventHandler(p13PictureListControl_Selected);
                // Each control is marshalled in its own Invoke call, one per album.
                this.Invoke((MethodInvoker)delegate()
                {
                    tlpLists.Controls.Add(ctrl);
                });
            }
        }

        /// <summary>
        /// With no controls present, nothing is selected and no event is raised.
        /// </summary>
        public void SelectFirstIPodImageAlbum()
        {
            if (tlpLists.Controls.Count > 0)
            {
                p13PictureListControl_Selected(tlpLists.Controls[0], null);
            }
        }

        #region search pictures from iOS device

        /// <summary>
        /// First step of the iOS chain. When /DCIM does not exist, the DCIM handler is called
        /// directly with a null sender, which skips result handling and goes straight on to the
        /// Sync search.
        /// </summary>
        public void InitForIOSDevice()
        {
            try
            {
                ClearPane();
                string relativePath = null;
                if (Form1.IOSDeviceForDeepSearch.Exists("/DCIM")) relativePath = "/DCIM";
                if (relativePath != null)
                {
                    var deepSearcher = new IOSDeepSearcher(Globals.ComAppleAfc, "DCIM", relativePath, new DeepSearchOptions(false, true, true, false), false);
                    // The found files are handled in iOSDeepSearcherForDCIM_SearchDone once the
                    // searcher raises SearchDone.
                    deepSearcher.SearchDone += new EventHandler(iOSDeepSearcherForDCIM_SearchDone);
                    deepSearcher.StartSearching();
                }
                else
                {
                    iOSDeepSearcherForDCIM_SearchDone(null, null);
                }
            }
            catch (Exception err)
            {
                LogWriter.LogException("Searching for pictures from DCIM failed", err);
                // Raising PreScanDone here ends the chain without trying the Sync folder.
                PreScanDone(null, null); // try to move on with lowered expectation
            }
        }

        /// <summary>
        /// Second step. Pictures from DCIM become a list that is added and selected at once, and
        /// videos from the same search go to the video pane. It then starts the Sync search, or
        /// raises PreScanDone when /PhotoData/Sync is missing.
        /// </summary>
        void iOSDeepSearcherForDCIM_SearchDone(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    IOSDeepSearcher searcher = sender as IOSDeepSearcher;
                    if (searcher.FilesFinder.PicturesFound.Count > 0)
                    {
                        P13PictureListControl deepSearchPictureList = new P13PictureListControl();
                        deepSearchPictureList.Margin = new Padding(0);
                        deepSearchPictureList.SetIOSPictureList(searcher.Service, searcher.AppName, searcher.FilesFinder.PicturesFound, null);
                        deepSearchPictureList.MaximumSize = new Size(2000, 36);
                        deepSearchPictureList.Dock = DockStyle.Fill;
                        deepSearchPictureList.Selected += new EventHandler(p13PictureListControl_Selected);
                        // Without a handle the list is built but never added or selected, though
                        // the video and Sync steps still run.
                        if (this.IsHandleCreated)
                        {
                            this.Invoke((MethodInvoker)delegate()
                            {
                                tlpLists.Controls.Add(deepSearchPictureList);
                                p13PictureListControl_Selected(deepSearchPictureList, null);
                            });
                        }
                    }
                    if (searcher.FilesFinder.VideoFilesFound.Count > 0)
                    {
                        P12VideoListsPane.GetInstance().AddDeepSearchVideoLists(searcher);
                    }
                }
                string relativePath = null;
                if (Form1.IOSDeviceForDeepSearch.Exists("/PhotoData/Sync")) relativePath = "/PhotoData/Sync";
                if (relativePath != null)
                {
                    var deepSearcher = new IOSDeepSearcher(Globals.ComAppleAfc, "Sync", relativePath, new DeepSearchOptions(false, false, true, false), false);
                    deepSearcher.SearchDone += new EventHandler(iOSDeepSearcherForSync_SearchDone);
                    deepSearcher.StartSearching();
                }
                else
                {
                    PreScanDone(null, null);
                }
            }
            catch (Exception err)
            {
                LogWriter.LogException("Handling pictures found from DCIM folder or searching for pictures from Sync folder failed.", err);
                PreScanDone(null, null); // try to move on with lowered expectation
            }
        }

        /// <summary>
        /// Last step of the chain. Sync pictures are added without being selected, so the DCIM list
        /// keeps the selection. PreScanDone sits outside the try, so it is raised whether handling
        /// succeeds or fails.
        /// </summary>
        void iOSDeepSearcherForSync_SearchDone(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    IOSDeepSearcher searcher = sender as IOSDeepSearcher;
                    if (searcher.FilesFinder.PicturesFound.Count > 0)
                    {
                        P13PictureListControl deepSearchPictureList = new P13PictureListControl();
                        deepSearchPictureList.Margin = new Padding(0);
                        deepSearchPictureList.SetIOSPictureList(searcher.Service, searcher.AppName, searcher.FilesFinder.PicturesFound, null);
                        deepSearchPictureList.MaximumSize = new Size(2000, 36);
                        deepSearchPictureList.Dock = DockStyle.Fill;
                        deepSearchPictureList.Selected += new EventHandler(p13PictureListControl_Selected);
                        if (this.IsHandleCreated)
                        {
                            this.Invoke((MethodInvoker)delegate()
                            {
                                tlpLists.Controls.Add(deepSearchPictureList);
                            });
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogWriter.LogException("Handling pictures found from Sync folder failed.", err);
            }
            PreScanDone(null, null);
        }

        /// <summary>
        /// Builds a list from a finished searcher supplied by the caller. It passes the searcher's
        /// AppIcon, which the DCIM and Sync lists pass as null. The list is added but not selected,
        /// and not added at all before the handle exists.
        /// </summary>
        internal void AddDeepSearchPictureLists(IOSDeepSearcher iOSDeepSearcher)
        {
            P13PictureListControl deepSearchPictureList = new P13PictureListControl();
            deepSearchPictureList.Margin = new Padding(0);
            deepSearchPictureList.SetIOSPictureList(iOSDeepSearcher.Service, iOSDeepSearcher.AppName,
                iOSDeepSearcher.FilesFinder.PicturesFound, iOSDeepSearcher.AppIcon);
            deepSearchPictureList.MaximumSize = new Size(2000, 36);
            deepSearchPictureList.Dock = DockStyle.Fill;
            deepSearchPictureList.Selected += new EventHandler(p13PictureListControl_Selected);
            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)delegate()
                {
                    tlpLists.Controls.Add(deepSearchPictureList);
                });
            }
        }

        #endregion
    }
}
