/*
 * A WinForms pane that shows an array of tracks in a grid. It lets the user sort by clicking a
 * column header, pick and play tracks, and open a track's file on the PC in Windows Explorer.
 * SetTracks stores the array and binds a sorted copy to the grid. CellFormatting draws the type
 * icon and the star images for each row. Cell entry, double-click and the MusicControls buttons
 * set SelectedTrack and raise SelectedTrackChanged, PlaySelectedTrack or PausePlaying for the host
 * to act on. The public update methods marshal onto the UI thread with Invoke, but only once the
 * control's handle exists.
 */
namespace pribera
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using SharePodLib.Parsers.iTunesDB;
	using SharePodLib.DataTypes;


	public class P31AudioPane : UserControl
	{

		private IContainer components;

		private DataGridView dgvTracks;
		/// <summary>
		/// Holds the most recently constructed pane, which GetInstance returns; it is null until a
		/// pane has been constructed.
		/// </summary>
		private static P31AudioPane instance;

		private MusicControls musicControls;

		/// <summary>
		/// One direction flag per sortable column, each starting true, so the first click on a
		/// header sorts ascending and later clicks on that header alternate.
		/// </summary>
		private bool sortByTypeAsc = true;
		private bool sortByTitleAsc = true;
		private bool sortByArtistAsc = true;
		private bool sortByAlbumAsc = true;
		private bool sortByRatingAsc = true;
		private bool sortByFileSizeAsc = true;
		private bool sortByRecoveryAsc = true;
		private IPodRating iPodRating0 = new IPodRating(0);
		private IPodRating iPodRating1 = new IPodRating(1);
		private IPodRating iPodRating2 = new IPodRating(2);
		private IPodRating iPodRating3 = new IPodRating(3);
		private IPodRating iPodRating4 = new IPodRating(4);
		private IPodRating iPodRating5 = new IPodRating(5);

		private DataGridViewCheckBoxColumn colChecked;
		private DataGridViewImageColumn colFileTypeIcon;
		private DataGridViewTextBoxColumn colTitle;
		private DataGridViewTextBoxColumn colArtist;
		private DataGridViewTextBoxColumn colAlbum;
		private DataGridViewImageColumn colRating;
		private DataGridViewTextBoxColumn colFileSize;
		private DataGridViewTextBoxColumn colRecovery;
		private DataGridViewTextBoxColumn colDestination;

		/// <summary>
		/// Releases the designer container only when called from Dispose() rather than a finalizer,
		/// then lets the base class release the grid and the handle.
		/// </summary>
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
            this.dgvTracks.Size = new System.Drawing.Size(576, 381);
            this.dgvTracks.TabIndex = 0;
            this.dgvTracks.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTracks_CellDoubleClick);
            this.dgvTracks.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTracks_CellEnter);
            this.dgvTracks.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvTracks_CellFormatting);
            this.dgvTracks.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTracks_ColumnHeaderMouseClick);
            this.dgvTracks.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvTracks_CurrentCellDirtyStateChanged);
            this.dgvTracks.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvTracks_DataError);
            // 
            // P31AudioPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvTracks);
            this.Name = "MusicPanel";
            this.Size = new System.Drawing.Size(576, 381);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTracks)).EndInit();
            this.ResumeLayout(false);

		}


		public static P31AudioPane GetInstance()
		{
			return instance;
		}

		/// <summary>
		/// initDgvTracks must run after InitializeComponent, because the grid it configures is
		/// created there.
		/// </summary>
		public P31AudioPane()
		{
			InitializeComponent();
			instance = this;
			initDgvTracks();
		}

		/// <summary>
		/// Invoke blocks the caller until the UI thread has repainted the pane and the grid; before
		/// the handle exists the call does nothing.
		/// </summary>
		public void UpdateRipResults()
		{
			if (this.IsHandleCreated)
			{
				this.Invoke(new MethodInvoker(() =>
				{
					handleUpdateRipResults();
					dgvTracks.Refresh();
				}));
			}
		}


		/// <summary>
		/// The grid stays hidden until SetTracks binds data, and only the columns added here are
		/// shown because AutoGenerateColumns is off.
		/// </summary>
		private void initDgvTracks()
		{
			dgvTracks.Visible = false;
			dgvTracks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dgvTracks.ColumnHeadersHeight = 25;
			dgvTracks.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

			dgvTracks.RowHeadersVisible = false;
			dgvTracks.BackgroundColor = Color.White;
			dgvTracks.DefaultCellStyle.SelectionBackColor = Color.WhiteSmoke;
			dgvTracks.DefaultCellStyle.SelectionForeColor = Color.Black;

			dgvTracks.BackgroundColor = Color.WhiteSmoke;
			dgvTracks.BorderStyle = BorderStyle.None;
			dgvTracks.CellBorderStyle = DataGridViewCellBorderStyle.None;
			dgvTracks.ScrollBars = ScrollBars.Vertical;
			dgvTracks.MultiSelect = false;
			dgvTracks.AllowUserToResizeRows = false;
			dgvTracks.AutoGenerateColumns = false;

			

			// The check box column is the only editable bound column; its edits reach the track's
			// Checked property through the commit in dgvTracks_CurrentCellDirtyStateChanged.
			colChecked = new DataGridViewCheckBoxColumn();
			colChecked.Resizable = DataGridViewTriState.False;
			colChecked.Width = 25;
			colChecked.DataPropertyName = "Checked";
			dgvTracks.Columns.Add(colChecked);

			// This column has no DataPropertyName, so its image comes entirely from
			// dgvTracks_CellFormatting.
			colFileTypeIcon = new DataGridViewImageColumn();
			colFileTypeIcon.Resizable = DataGridViewTriState.False;
			colFileTypeIcon.HeaderText = Loc.S.P31Type;// "Type";
			colFileTypeIcon.Width = 50;
			dgvTracks.Columns.Add(colFileTypeIcon);

			colTitle = new DataGridViewTextBoxColumn();
			colTitle.HeaderText = Loc.S.P31Title;// "Title";
			colTitle.DataPropertyName = "Title";
			colTitle.ReadOnly = true;
			dgvTracks.Columns.Add(colTitle);

			colArtist = new DataGridViewTextBoxColumn();
			colArtist.HeaderText = Loc.S.P31Artist;// "Artist";
			colArtist.DataPropertyName = "Artist";
			colArtist.ReadOnly = true;
			dgvTracks.Columns.Add(colArtist);

			colAlbum = new DataGridViewTextBoxColumn();
			colAlbum.HeaderText = Loc.S.P31Album;// "Album";
			colAlbum.DataPropertyName = "Album";
			colAlbum.ReadOnly = true;
			dgvTracks.Columns.Add(colAlbum);

			// The rating column is also unbound; CellFormatting maps StarRating to one of the star
			// images.
			colRating = new DataGridViewImageColumn();
			colRating.HeaderText = Loc.S.P31Rating;// "Rating";
			dgvTracks.Columns.Add(colRating);
			colRating.Width = 84;
			colRating.Resizable = DataGridViewTriState.False;

			colFileSize = new DataGridViewTextBoxColumn();
			colFileSize.HeaderText = Loc.S.P31FileSize;// "File size";
			dgvTracks.Columns.Add(colFileSize);
			colFileSize.DataPropertyName = "FileSizeString";
			colFileSize.ReadOnly = true;
			colFileSize.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			colFileSize.Resizable = DataGridViewTriState.False;

			colRecovery = new DataGridViewTextBoxColumn();
			colRecovery.HeaderText = Loc.S.P31Recovery;// "Recovery";
			dgvTracks.Columns.Add(colRecovery);
			colRecovery.DataPropertyName = "RecoveryString";
			colRecovery.ReadOnly = true;
			colRecovery.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			colRecovery.Resizable = DataGridViewTriState.False;

			// Destination must stay the last column: dgvTracks_CellDoubleClick treats every column
			// with a lower index as a request to play.
			colDestination = new DataGridViewTextBoxColumn();
			colDestination.HeaderText = Loc.S.P31File_on_PC_double_click;// "File on PC (double click)";
			colDestination.DataPropertyName = "DestinationShownOnGUI";
			dgvTracks.Columns.Add(colDestination);
			colDestination.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

		}






		public EventLog eventLog;

		private TrackAbstractBase[] _tracks;

		/// <summary>
		/// SelectedTrack is cleared first, so the host sees no selection until a row is entered
		/// again.
		/// </summary>
		public void SetTracks(TrackAbstractBase[] trackList)
		{
			SelectedTrack = null;

			if (this.IsHandleCreated)
			{
				// If the handle is not yet created, the array is not stored and the grid is not
				// rebound.
				this.Invoke(new MethodInvoker(() =>
				{
					_tracks = trackList;
					// Resetting the flag before sortByType gives an ascending sort by MediaType
					// and leaves the flag false, so the next click on the Type header sorts
					// descending.
					sortByTypeAsc = true;
					sortByType();
					dgvTracks.Visible = true;
				}));
			}

			//Check the selected track based on TrackBeingPlayed
			for (int i = 0; i < dgvTracks.Rows.Count; i++)
			{
				// Rows are compared with TrackBeingPlayed to select again the track that is
				// playing after the list is rebound.
				DataGridViewRow dgvRow = dgvTracks.Rows[i];
				TrackAbstractBase track = dgvRow.DataBoundItem as TrackAbstractBase;
				if (track == TrackBeingPlayed)
				{
					handlerCellEnterByRowIndex(i);
					break;
				}
			}
		}

		public event EventHandler SelectedTrackChanged;

		/// <summary>
		/// Unbinding and hiding run on the UI thread, but SelectedTrack is cleared whether or not
		/// the handle exists.
		/// </summary>
		public void ClearPane()
		{
			if (this.IsHandleCreated)
			{
				this.Invoke(new MethodInvoker(() =>
				{
					dgvTracks.DataSource = null;
					dgvTracks.Visible = false;
				}));
			}
			SelectedTrack = null;
		}

		public TrackAbstractBase SelectedTrack { get; private set; }

		/// <summary>
		/// Every sortByX method follows the same pattern. It rebinds the grid to a new sorted List
		/// built from _tracks and flips its own flag, leaving the flags of the other columns alone.
		/// For example, two clicks on Title give OrderBy on SortTitle and then OrderByDescending on
		/// SortTitle. Nothing happens before SetTracks has stored an array.
		/// </summary>
		private void sortByType()
		{
			if (_tracks != null)
			{
				if (sortByTypeAsc)
				{
					dgvTracks.DataSource = _tracks.OrderBy((x) => x.MediaType).ToList();
					sortByTypeAsc = false;
				}
				else
				{
					dgvTracks.DataSource = _tracks.OrderByDescending(x => x.MediaType).ToList();
					sortByTypeAsc = true;
				}
			}
		}

		private void sortByTitle()
		{
			if (_tracks != null)
			{
				if (sortByTitleAsc)
				{
					dgvTracks.DataSource = _tracks.OrderBy(x => x.SortTitle).ToList();
					sortByTitleAsc = false;
				}
				else
				{
					dgvTracks.DataSource = _tracks.OrderByDescending(x => x.SortTitle).ToList();
					sortByTitleAsc = true;
				}
			}
		}

		private void sortByArtist()
		{
			if (_tracks != null)
			{
				if (sortByArtistAsc)
				{
					dgvTracks.DataSource = _tracks.OrderBy(x => x.SortArtist).ToList();
					sortByArtistAsc = false;
				}
				else
				{
					dgvTracks.DataSource = _tracks.OrderByDescending(x => x.SortArtist).ToList();
					sortByArtistAsc = true;
				}
			}
		}

		private void sortByAlbum()
		{
			if (_tracks != null)
			{
				if (sortByAlbumAsc)
				{
					dgvTracks.DataSource = _tracks.OrderBy(x => x.SortAlbum).ToList();
					sortByAlbumAsc = false;
				}
				else
				{
					dgvTracks.DataSource = _tracks.OrderByDescending(x => x.SortAlbum).ToList();
					sortByAlbumAsc = true;
				}
			}
		}

		private void sortByRating()
		{
			if (_tracks != null)
			{
				if (sortByRatingAsc)
				{
					dgvTracks.DataSource = _tracks.OrderBy(x => x.StarRating).ToList();
					sortByRatingAsc = false;
				}
				else
				{
					dgvTracks.DataSource = _tracks.OrderByDescending(x => x.StarRating).ToList();
					sortByRatingAsc = true;
				}
			}
		}

		private void sortByFileSize()
		{
			if (_tracks != null)
			{
				if (sortByFileSizeAsc)
				{
					dgvTracks.DataSource = _tracks.OrderBy(x => x.FileSize).ToList();
					sortByFileSizeAsc = false;
				}
				else
				{
					dgvTracks.DataSource = _tracks.OrderByDescending(x => x.FileSize).ToList();
					sortByFileSizeAsc = true;
				}
			}
		}

		private void sortByRecovery()
		{
			if (_tracks != null)
			{
				if (sortByRecoveryAsc)
				{
					dgvTracks.DataSource = _tracks.OrderBy(x => x.Recovery).ToList();
					sortByRecoveryAsc = false;
				}
				else
				{
					dgvTracks.DataSource = _tracks.OrderByDescending(x => x.Recovery).ToList();
					sortByRecoveryAsc = true;
				}
			}
		}

		public void ShowPauseButton()
		{
			musicControls.ShowPauseButton();
		}

		public void ShowPlayButton()
		{
			musicControls.ShowPlayButton();
		}

		/// <summary>
		/// Each assignment subscribes the pane to the four button events; ShowPauseButton and
		/// ShowPlayButton need this property set before they are called.
		/// </summary>
		public MusicControls MusicControls
		{
			set
			{
				musicControls = value;
				musicControls.PlayButtonPressed += MusicControls_PlayButtonPressed;
				musicControls.PauseButtonPressed += MusicControls_PauseButtonPressed;
				musicControls.BackButtonPressed += MusicControls_BackButtonPressed;
				musicControls.ForwardButtonPressed += MusicControls_ForwardButtonPressed;
			}
		}

		public event EventHandler PlaySelectedTrack;
		public event EventHandler PausePlaying;

		public TrackAbstractBase TrackBeingPlayed { get; set; }

		/// <summary>
		/// SelectedTrackChanged is raised only when the bound item differs from the current
		/// selection, so entering the same row again does not raise it a second time. It is invoked
		/// directly, so a handler must already be attached.
		/// </summary>
		private void setSelectedTrackAccordingToRowIndex(int rowIndex)
		{
			if (dgvTracks.Rows != null && rowIndex >= 0)
			{
				DataGridViewRow dgvRow = dgvTracks.Rows[rowIndex];
				TrackAbstractBase track = dgvRow.DataBoundItem as TrackAbstractBase;
				if (SelectedTrack != track)
				{
					SelectedTrack = track;
					this.SelectedTrackChanged(null, null);
				}
			}
		}

		private void dgvTracks_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Columns are matched by reference to the column objects created in initDgvTracks, so
			// reordering columns does not affect this check.
			if (object.ReferenceEquals(dgvTracks.Columns[e.ColumnIndex], colFileTypeIcon))
			{
				DataGridViewRow dgvRow = dgvTracks.Rows[e.RowIndex];
				TrackAbstractBase track = dgvRow.DataBoundItem as TrackAbstractBase;
				if (track != null)
				{
					// Media types fall into video, podcast or audiobook, and song groups; any type
					// not listed gets the generic icon.
					if (track.MediaType == MediaType.Movie ||
						track.MediaType == MediaType.RentalMovie ||
						track.MediaType == MediaType.OtherVideo ||
						track.MediaType == MediaType.MusicVideo ||
						track.MediaType == MediaType.TVShow)
					{

						e.Value = Properties.Resources.type_video;
					}
					else if (track.MediaType == MediaType.Podcast ||
							track.MediaType == MediaType.Audiobook)
					{

						e.Value = Properties.Resources.type_podcast;
					}
					else if (track.MediaType == MediaType.Audio ||
						track.MediaType == MediaType.AudioVideo ||
						track.MediaType == MediaType.AACp ||
						track.MediaType == MediaType.Ringtone)
					{

						e.Value = Properties.Resources.type_song;
					}
					else
					{
						e.Value = Properties.Resources.type_generic;
					}
				}
			}
			if (object.ReferenceEquals(dgvTracks.Columns[e.ColumnIndex], colRating))
			{
				DataGridViewRow dgvRow = dgvTracks.Rows[e.RowIndex];
				TrackAbstractBase track = dgvRow.DataBoundItem as TrackAbstractBase;
				int rating = track.StarRating;

				// Ratings 1 to 5 pick the matching star image; every other value, including 0,
				// shows stars0.
				switch (rating)
				{
					case 1:
						e.Value = Properties.Resources.stars1;
						break;
					case 2:
						e.Value = Properties.Resources.stars2;
						break;
					case 3:
						e.Value = Properties.Resources.stars3;
						break;
					case 4:
						e.Value = Properties.Resources.stars4;
						break;
					case 5:
						e.Value = Properties.Resources.stars5;
						break;
					default:
						e.Value = Properties.Resources.stars0;
						break;
				}

			}
		}

		private void dgvTracks_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			handlerCellEnterByRowIndex(e.RowIndex);
		}

		/// <summary>
		/// Besides selecting the row, this sets that row's own selection colour to LightGray,
		/// overriding the grid-wide WhiteSmoke for that row only.
		/// </summary>
		private void handlerCellEnterByRowIndex(int rowIndex)
		{
			if (dgvTracks.Rows != null && rowIndex >= 0)
			{
				dgvTracks.Rows[rowIndex].Selected = true;
				dgvTracks.Rows[rowIndex].DefaultCellStyle.SelectionBackColor = Color.LightGray;
				setSelectedTrackAccordingToRowIndex(rowIndex);
			}
		}



		private void dgvTracks_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (dgvTracks.Rows != null && e.RowIndex >= 0)
			{
				// Any column left of Destination plays the row: the track is selected first so
				// PlaySelectedTrack handlers read the right SelectedTrack.
				if (e.ColumnIndex < colDestination.Index)
				{
					if (dgvTracks.Rows != null && e.RowIndex >= 0)
					{
						setSelectedTrackAccordingToRowIndex(e.RowIndex);
						PlaySelectedTrack(null, null);
					}
				}
				else if (e.ColumnIndex == colDestination.Index) //Destination on PC. Done a bit different: Always open in Windows Explorer (select destination)
				{
					string destinationPath = dgvTracks.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;
					// SelectedTrack was set when the clicked cell was entered, so IsOnPC refers to
					// this row's track.
					if (!string.IsNullOrEmpty(destinationPath) && SelectedTrack.IsOnPC)
					{
						string dir = System.IO.Path.GetDirectoryName(destinationPath);
						// The explorer "/select," switch opens the containing folder with the file
						// highlighted; the quotes keep a path with spaces as one argument.
						string arg = @"/select, " + "\"" + destinationPath + "\"";
						System.Diagnostics.Process.Start("explorer.exe", arg);
					}
				}
			}
		}


		private void dgvTracks_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A header click reports RowIndex -1; the check box and Destination columns have no
			// branch, so clicking them does not sort.
			if (dgvTracks.Rows != null && e.RowIndex == -1)
			{
				if (e.ColumnIndex == colFileTypeIcon.Index)
				{
					sortByType();
				}
				else if (e.ColumnIndex == colTitle.Index)
				{
					sortByTitle();
				}
				else if (e.ColumnIndex == colArtist.Index)
				{
					sortByArtist();
				}
				else if (e.ColumnIndex == colAlbum.Index)
				{
					sortByAlbum();
				}
				else if (e.ColumnIndex == colRating.Index)
				{
					sortByRating();
				}
				else if (e.ColumnIndex == colFileSize.Index)
				{
					sortByFileSize();
				}
				else if (e.ColumnIndex == colRecovery.Index)
				{
					sortByRecovery();
				}
			}
		}

		/// <summary>
		/// Sets the direction before the toggle runs: passing true gives OrderBy on Recovery and
		/// leaves the flag false.
		/// </summary>
		private void sortByRecovery(bool asc)
		{
			sortByRecoveryAsc = asc;
			this.sortByRecovery();
		}

		private void dgvTracks_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// A check box change otherwise stays pending until the cell is left, so committing
			// here pushes the new value to the bound Checked property at once.
			if (dgvTracks.CurrentCell is DataGridViewCheckBoxCell)
			{
				//Important
				dgvTracks.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		private void dgvTracks_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// The log line casts the row's bound item to Track, so this handler expects rows bound
			// to Track objects.
			LogWriter.LogProgress("Error happened " + e.Context.ToString()+ " in column \"" + ((SharePodLib.Parsers.iTunesDB.Track) dgvTracks.Rows[e.RowIndex].DataBoundItem).Title + "\" (" + e.ColumnIndex + ")");
			if (e.Context == DataGridViewDataErrorContexts.Commit)
			{
				LogWriter.LogProgress("Commit error");
			}
			if (e.Context == DataGridViewDataErrorContexts.CurrentCellChange)
			{
				LogWriter.LogProgress("Cell change");
			}
			if (e.Context == DataGridViewDataErrorContexts.Parsing)
			{
				LogWriter.LogProgress("parsing error");
			}
			if (e.Context == DataGridViewDataErrorContexts.LeaveControl)
			{
				LogWriter.LogProgress("leave control error");
			}

			// For a ConstraintException the row and the cell are marked with error text and the
			// exception is not rethrown; other errors are only logged.
			if (e.Exception is ConstraintException)
			{
				DataGridView view = (DataGridView)sender;
				view.Rows[e.RowIndex].ErrorText = "an error";
				view.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "an error";

				e.ThrowException = false;
			}
		}

		/// <summary>
		/// Moves the current cell to the first column of the next row and plays it; on the last row
		/// nothing happens. Setting CurrentCell can also enter the cell, but
		/// setSelectedTrackAccordingToRowIndex raises SelectedTrackChanged only once per change.
		/// </summary>
		private void MusicControls_ForwardButtonPressed(object sender, EventArgs e)
		{
			if (dgvTracks.CurrentRow == null)
				return;
			int nextIndex = dgvTracks.CurrentRow.Index + 1;
			if (nextIndex < dgvTracks.Rows.Count)
			{
				dgvTracks.CurrentCell = dgvTracks.Rows[nextIndex].Cells[0];
				dgvTracks.Rows[nextIndex].Selected = true;
				setSelectedTrackAccordingToRowIndex(nextIndex);
				this.PlaySelectedTrack(null, null);
			}
		}

		private void MusicControls_BackButtonPressed(object sender, EventArgs e)
		{
			if (dgvTracks.CurrentRow == null)
				return;
			// On the first row previousIndex is -1 and the button does nothing.
			int previousIndex = dgvTracks.CurrentRow.Index - 1;
			if (previousIndex >= 0)
			{
				dgvTracks.CurrentCell = dgvTracks.Rows[previousIndex].Cells[0];
				dgvTracks.Rows[previousIndex].Selected = true;
				setSelectedTrackAccordingToRowIndex(previousIndex);
				this.PlaySelectedTrack(null, null);
			}
		}

		private void MusicControls_PauseButtonPressed(object sender, EventArgs e)
		{
			this.PausePlaying(null, null);
		}

		private void MusicControls_PlayButtonPressed(object sender, EventArgs e)
		{
			this.PlaySelectedTrack(null, null);
		}

		/// <summary>
		/// Repaints the whole pane; UpdateRipResults then refreshes the grid as well so the
		/// Recovery and destination values are drawn again.
		/// </summary>
		private void handleUpdateRipResults()
		{
			this.Refresh();
		}
	}
}
