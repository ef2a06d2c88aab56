/*
 * Shows a flat list of book tracks in a data grid with columns for a check box, title, size,
 * recovery state and destination, all bound to the tracks' own properties. SetTracks stores the
 * array and binds a title-sorted copy; header clicks rebind sorted copies of the same array, so
 * ticks stored on the tracks survive each resort. Moving between rows sets SelectedBook and raises
 * SelectedBookChanged. Double-clicking copies a book and opens it, or opens Explorer at its file.
 * Public methods that touch the grid marshal onto the UI thread with Invoke and do nothing before
 * the handle exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SharePodLib.Parsers.iTunesDB;


namespace pribera
{
    public class P34BooksPane : UserControl
    {
        #region initialize

        /// <summary>
        /// Last constructed pane; the double-click handler reaches UpdateRipResults through it.
        /// </summary>
        static P34BooksPane instance;
        public static P34BooksPane GetInstance()
        {
            return instance;
        }

        public EventLog eventLog;

        #endregion

        #region member obj

        /// <summary>
        /// _tracks[]: shown in gridview
        /// </summary>
        private TrackAbstractBase[] _tracks = null;

        /// <summary>
        /// Created in initDgvTracks; their Index values route header clicks and double-clicks, and
        /// colChecked, added first, is cell 0 of each row.
        /// </summary>
        private DataGridViewCheckBoxColumn colChecked;
        private DataGridViewTextBoxColumn colTitle;
        private DataGridViewTextBoxColumn colFileSize;
        private DataGridViewTextBoxColumn colRecovery;
        private DataGridViewTextBoxColumn colDestination;

        private System.ComponentModel.IContainer components = null;
        private DataGridView dgvTracks;

        #endregion

        #region public props & events

        public TrackAbstractBase SelectedBook { get; private set; }

        public event EventHandler SelectedBookChanged;

        #endregion

        #region properties

        /// <summary>
        /// Each flag holds the direction the next sort on that column will use and flips after
        /// every sort. For example, SetTracks sets sortByTitleAsc to true and sorts ascending,
        /// leaving the flag false, so the first title header click then sorts descending.
        /// </summary>
        private bool sortByTitleAsc = true;
        private bool sortBySizeAsc = true;
        private bool sortByRecoveryAsc = true;


        private SharePodLib.DataTypes.IPodRating iPodRating0 = new SharePodLib.DataTypes.IPodRating(0);
        private SharePodLib.DataTypes.IPodRating iPodRating1 = new SharePodLib.DataTypes.IPodRating(1);
        private SharePodLib.DataTypes.IPodRating iPodRating2 = new SharePodLib.DataTypes.IPodRating(2);
        private SharePodLib.DataTypes.IPodRating iPodRating3 = new SharePodLib.DataTypes.IPodRating(3);
        private SharePodLib.DataTypes.IPodRating iPodRating4 = new SharePodLib.DataTypes.IPodRating(4);
        private SharePodLib.DataTypes.IPodRating iPodRating5 = new SharePodLib.DataTypes.IPodRating(5);
        #endregion

        #region Constructor

        public P34BooksPane()
        {
            // InitializeComponent must run before initDgvTracks, which configures the grid it
            // creates.
            InitializeComponent();
            instance = this;

            initDgvTracks();
        }

        /// <summary>
        /// Repaints the pane and grid so changed recovery and destination values show; it does
        /// nothing before the handle exists.
        /// </summary>
        public void UpdateRipResults()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    RefreshPane();
                    dgvTracks.Refresh();
                }));
            }
        }

        private void initDgvTracks()
        {
            // The grid stays hidden until SetTracks binds data.
            this.dgvTracks.Visible = false;

            this.dgvTracks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTracks.ColumnHeadersHeight = 25;

            dgvTracks.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

            this.dgvTracks.RowHeadersVisible = false;    // 去除dgv最前面的空白行?
            this.dgvTracks.BackgroundColor = Color.White;
            this.dgvTracks.DefaultCellStyle.SelectionBackColor = Color.WhiteSmoke;
            this.dgvTracks.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dgvTracks.BackgroundColor = Color.WhiteSmoke;
            this.dgvTracks.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTracks.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvTracks.ScrollBars = ScrollBars.Vertical;

            this.dgvTracks.MultiSelect = false;
            this.dgvTracks.AllowUserToResizeRows = false;
            // With AutoGenerateColumns off, only the five columns added below appear; each
            // DataPropertyName names a property read from the bound track.
            this.dgvTracks.AutoGenerateColumns = false;

            colChecked = new DataGridViewCheckBoxColumn();
            colChecked.Resizable = DataGridViewTriState.False;
            colChecked.Width = 25;
            // Not read-only, so a tick writes back to the bound Checked property once committed.
            colChecked.DataPropertyName = "Checked";
            this.dgvTracks.Columns.Add(colChecked);

            colTitle = new DataGridViewTextBoxColumn();
            colTitle.HeaderText = Loc.S.P31Title;
            colTitle.Width = 300;
            colTitle.DataPropertyName = "Title";
            colTitle.ReadOnly = true;
            this.dgvTracks.Columns.Add(colTitle);


            colFileSize = new DataGridViewTextBoxColumn();
            colFileSize.HeaderText = Loc.S.P31FileSize;
            this.dgvTracks.Columns.Add(colFileSize);
            colFileSize.DataPropertyName = "FileSizeString";
            colFileSize.ReadOnly = true;
            // DisplayedCells sizes the column to the values in view, so its width can change as
            // the user scrolls.
            colFileSize.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            colFileSize.Resizable = DataGridViewTriState.False;

            colRecovery = new DataGridViewTextBoxColumn();
            colRecovery.HeaderText = Loc.S.P31Recovery;
            this.dgvTracks.Columns.Add(colRecovery);
            colRecovery.DataPropertyName = "RecoveryString";
            colRecovery.ReadOnly = true;
            colRecovery.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

            colDestination = new DataGridViewTextBoxColumn();
            colDestination.HeaderText = Loc.S.P31File_on_PC_double_click;
            colDestination.DataPropertyName = "DestinationShownOnGUI";
            this.dgvTracks.Columns.Add(colDestination);
            colDestination.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        }

        #endregion

        #region Public methods

        public void SetTracks(TrackAbstractBase[] trackList)
        {
            // Cleared at once without raising SelectedBookChanged; binding happens later on the UI
            // thread.
            SelectedBook = null;

            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    // Without a handle the array is not stored, so later header clicks still sort
                    // the previous array.
                    _tracks = trackList;
                    // Resetting the flag makes every new list load ascending by title, whatever
                    // the last header click was.
                    sortByTitleAsc = true;
                    sortByTitle();

                    dgvTracks.Visible = true;
                }));
            }
        }

        #endregion

        #region Sorts and private methods

        /// <summary>
        /// Unbinding empties the grid. _tracks is kept, and SelectedBook is cleared even when no
        /// handle exists, without raising SelectedBookChanged.
        /// </summary>
        public void ClearPane()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    dgvTracks.DataSource = null;
                    dgvTracks.Visible = false;
                }));
            }
            SelectedBook = null;
        }

        /// <summary>
        /// Builds a new ordered list from _tracks and binds it, so the grid rows are rebuilt while
        /// _tracks keeps its own order. LINQ orderby is stable, so equal sort titles keep their
        /// array order.
        /// </summary>
        private void sortByTitle()
        {
            if (_tracks != null)
            {
                if (sortByTitleAsc)
                {
                    dgvTracks.DataSource =
                        (from x in _tracks
                         orderby x.SortTitle ascending     // x.Title.ToLower() 会慢死
                         select x
                        ).ToList();

                    sortByTitleAsc = false;
                }
                else
                {
                    dgvTracks.DataSource =
                        (from x in _tracks
                         orderby x.SortTitle descending
                         select x
                        ).ToList();
                    sortByTitleAsc = true;
                }
            }
        }

        private void sortBySize()
        {
            if (_tracks != null)
            {
                if (sortBySizeAsc)
                {
                    dgvTracks.DataSource =
                        (from x in _tracks
                         orderby x.FileSize ascending
                         select x
                        ).ToList();
                    sortBySizeAsc = false;
                }
                else
                {
                    dgvTracks.DataSource =
                        (from x in _tracks
                         orderby x.FileSize descending
                         select x
                        ).ToList();
                    sortBySizeAsc = true;
                }
            }
        }

        /// <summary>
        /// Orders by the numeric values of the RecoveryResult enum.
        /// </summary>
        private void sortByRecovery()
        {
            if (_tracks != null)
            {
                if (sortByRecoveryAsc)
                {
                    dgvTracks.DataSource =
                        (from x in _tracks
                         orderby x.Recovery ascending
                         select x
                        ).ToList();
                    sortByRecoveryAsc = false;
                }
                else
                {
                    dgvTracks.DataSource =
                        (from x in _tracks
                         orderby x.Recovery descending
                         select x
                        ).ToList();
                    sortByRecoveryAsc = true;
                }
            }
        }

        /// <summary>
        /// Forces a direction: sortByRecovery(true) sorts ascending and leaves the flag false for
        /// the next header click.
        /// </summary>
        private void sortByRecovery(bool asc)
        {
            sortByRecoveryAsc = asc;
            sortByRecovery();
        }

        private void RefreshPane()
        {
            // Control.Refresh invalidates the pane and its children and repaints them at once.
            base.Refresh();
        }

        #endregion

        #region public methods

        /// <summary>
        /// A row counts when its bound check cell holds true.
        /// </summary>
        public bool AreBooksSelected
        {
            get
            {
                // Reads the grid cells rather than the tracks and stops at the first row whose
                // value is a boxed true; a null or false value does not count.
                bool anyChecked = false;
                foreach (DataGridViewRow dgvRow in dgvTracks.Rows)
                {
                    DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)dgvRow.Cells[0];
                    if (object.Equals(checkCell.Value, true))
                    {
                        anyChecked = true;
                        break;
                    }
                }
                return anyChecked;
            }
        }

        /// <summary>
        /// Walks the bound rows, so the result follows the current display order and is empty when
        /// nothing is bound. Each bound item is cast to Track, so every item passed to SetTracks
        /// must be a Track or the cast throws.
        /// </summary>
        public List<SharePodLib.Parsers.iTunesDB.Track> GetCheckedBooks()
        {
            List<Track> lstTracks = new List<Track>();
            foreach (DataGridViewRow dgvRow in dgvTracks.Rows)
            {
                Track track = (Track)dgvRow.DataBoundItem;
                if (track.Checked)
                    lstTracks.Add(track);
            }
            return lstTracks;
        }
        #endregion

        #region dgvTracks events

        /// <summary>
        /// Raises SelectedBookChanged only when the row's item differs by reference from the
        /// current SelectedBook, so entering other cells in the same row raises nothing.
        /// </summary>
        void setSelectedTrackAccordingToRowIndex(int rowIndex)
        {
            if (dgvTracks.Rows != null && rowIndex >= 0)
            {
                DataGridViewRow dgvRow = dgvTracks.Rows[rowIndex];
                TrackAbstractBase track = dgvRow.DataBoundItem as TrackAbstractBase;
                if (SelectedBook != track)
                {
                    SelectedBook = track;
                    SelectedBookChanged(null, null);
                }
            }
        }

        private void dgvTracks_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells give RowIndex -1 and are ignored.
            if (dgvTracks.Rows != null && e.RowIndex >= 0)
            {
                dgvTracks.Rows[e.RowIndex].Selected = true;
                // A row's own selection colour overrides the grid default, so an entered row shows
                // light gray while selected.
                dgvTracks.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Color.LightGray;
                setSelectedTrackAccordingToRowIndex(e.RowIndex);
            }
        }

        private void dgvTracks_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvTracks.Rows != null && e.RowIndex >= 0)
            {
                if (e.ColumnIndex == colTitle.Index)
                {
                    if (dgvTracks.Rows != null && e.RowIndex >= 0)
                    {
                        DataGridViewRow dgvRow = dgvTracks.Rows[e.RowIndex];
                        TrackAbstractBase cell = dgvRow.DataBoundItem as TrackAbstractBase;
                        // Unregistered users may open only books up to
                        // Globals.FreeUserRipBookFileSizeLimit; larger ones show the registration
                        // form and stop before any copy.
                        if (!P5ProductInfoPane.GetInstance().IsRegistered)
                            if (cell.FileSize > Globals.FreeUserRipBookFileSizeLimit)
                            {
                                RegistrationForm rf = new RegistrationForm();
                                rf.ShowCountdown = false;
                                rf.ShowDialog(this);
                                return;
                            }
                        // The copy comes first, so the destination exists and the refreshed grid
                        // shows the new recovery state before the shell opens the file.
                        cell.CopyToDestinationAndRecheckRecoveryStatus(); // 4.1.3
                        GetInstance().UpdateRipResults();               // 4.1.3

                        // Process.Start on a path opens it with the program Windows associates
                        // with its file type.
                        System.Diagnostics.Process.Start(cell.Destination);
                        Form1.GetInstance().SetPrompt(string.Format("\"{0}\" {1}", cell.Title, Loc.S.P9Is_copied), true);
                    }
                }
                else if (e.ColumnIndex == colDestination.Index)
                {
                    // Uses the cell's shown text, which comes from DestinationShownOnGUI, and does
                    // nothing when that text is empty.
                    string destinationPath = dgvTracks.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;
                    if (!string.IsNullOrEmpty(destinationPath))
                    {
                        string folder = System.IO.Path.GetDirectoryName(destinationPath);
                        // Explorer's /select switch opens the folder with the file highlighted;
                        // for D:\Books\a.m4b the arguments are /select, "D:\Books\a.m4b", and the
                        // quotes keep spaces intact.
                        string args = "/select, \"" + destinationPath + "\"";
                        System.Diagnostics.Process.Start("explorer.exe", args);
                    }
                }
            }
        }

        private void dgvTracks_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only header clicks (RowIndex -1) on title, size or recovery sort; the check and
            // destination headers do nothing.
            if (dgvTracks.Rows != null)
                if (e.RowIndex == -1)
                {
                    if (e.ColumnIndex == colTitle.Index)
                        sortByTitle();
                    else if (e.ColumnIndex == colFileSize.Index)
                        sortBySize();
                    else if (e.ColumnIndex == colRecovery.Index)
                        sortByRecovery();
                }
        }

        private void dgvTracks_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check box edit stays pending until committed. Committing on the dirty notice
            // pushes each tick to the bound track at once, so AreBooksSelected and GetCheckedBooks
            // see it without the user leaving the cell.
            if (dgvTracks.CurrentCell is DataGridViewCheckBoxCell)
            {
                dgvTracks.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }


        private void dgvTracks_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Logs the context, the row's track title and the column index; the row's bound item
            // must be a Track for the cast to work.
            LogWriter.LogProgress(string.Format("Error happened {0} in column \"{1}\" ({2})", e.Context.ToString(), ((Track)dgvTracks.Rows[e.RowIndex].DataBoundItem).Title, e.ColumnIndex));
            // Context is a flags value, so more than one of these lines can be logged for a single
            // error.
            if (e.Context == DataGridViewDataErrorContexts.Commit)
                LogWriter.LogProgress("Commit error");
            if (e.Context == DataGridViewDataErrorContexts.CurrentCellChange)
                LogWriter.LogProgress("Cell change");
            if (e.Context == DataGridViewDataErrorContexts.Parsing)
                LogWriter.LogProgress("parsing error");
            if (e.Context == DataGridViewDataErrorContexts.LeaveControl)
                LogWriter.LogProgress("leave control error");

            // For a ConstraintException, the row and cell get error text and the exception is not
            // thrown.
            if ((e.Exception) is ConstraintException)
            {
                DataGridView view = (DataGridView)sender;
                view.Rows[e.RowIndex].ErrorText = "an error";
                view.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "an error";
                e.ThrowException = false;
            }
        }
        #endregion

        #region designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: Arial 8.25 styles and the five grid event hooks; initDgvTracks later
        /// replaces the auto-sized header height with a fixed 25.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvTracks = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTracks)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvTracks
            // 
            this.dgvTracks.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTracks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTracks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTracks.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTracks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTracks.Location = new System.Drawing.Point(0, 0);
            this.dgvTracks.Name = "dgvTracks";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTracks.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTracks.RowTemplate.Height = 23;
            this.dgvTracks.Size = new System.Drawing.Size(370, 241);
            this.dgvTracks.TabIndex = 0;
            this.dgvTracks.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTracks_CellDoubleClick);
            this.dgvTracks.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTracks_CellEnter);
            this.dgvTracks.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTracks_ColumnHeaderMouseClick);
            this.dgvTracks.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvTracks_CurrentCellDirtyStateChanged);
            this.dgvTracks.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvTracks_DataError);
            // 
            // P34BooksPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvTracks);
            this.Name = "P34BooksPane";
            this.Size = new System.Drawing.Size(370, 241);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTracks)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
