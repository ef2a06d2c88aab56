/*
 * Main borderless window of a media recovery tool. It builds the panes from the designer, listens
 * for device connect and disconnect through SharePodLib and the Manzana IOSDevice, and routes the
 * loaded device's playlists, videos, pictures and books into list panes on the left and content
 * panes on the right. The loaded device lives in the static IPod field, guarded by IPodLockObject:
 * updateIPod sets it, and a disconnect or a failed load clears it, and most pane handlers return
 * early while it is null. Background threads reach controls through Invoke, guarded by
 * IsHandleCreated, while the header and footer panels carry custom move, resize, maximize and
 * close behavior because the form has no border.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Manzana; // C# namespace for Mac Developer Library
using SharePodLib;
using SharePodLib.Parsers.iTunesDB;
using System.Runtime.InteropServices;

namespace pribera
{
	public partial class Form1 : Form
	{
		#region Fields and Constructor

		/// <summary>
		/// Assigned in Form1_Load, not in the constructor, so GetInstance returns null until the
		/// form has loaded.
		/// </summary>
		private static Form1 instance = null;

		// must synchronize to access IPod
		public static object IPodLockObject = new object();
		/// <summary>
		/// Null whenever no device is loaded; IsIPodConnected and IsIOSDevice read it, and every
		/// write below happens under IPodLockObject.
		/// </summary>
		public static IPod IPod = null;
		// Set when loading the connected device failed, so the iOS connect handler stops waiting
		// for it; cleared when the device goes.
		private volatile bool iPodLoadFailed = false;

		/// <summary>
		/// Cached splitter areas assigned in Form1_Load: _p1 and _p2 are the top and bottom halves
		/// of the left column, _p3 is the right content area.
		/// </summary>
		private SplitterPanel _p1;
		private SplitterPanel _p2;
		private SplitterPanel _p3;

		/// <summary>
		/// When a IPod is connected, "search the desitnation for recoverable files".
		/// </summary>
		private Thread iPodSearchThread;

		/// <summary>
		/// While moving, holds the cursor offset inside the pressed header panel; while resizing,
		/// holds the screen position where the drag began. Mouse up resets it to (-1, -1).
		/// </summary>
		private Point clickPoint;
		/// <summary>
		/// bMoving and bGrowing are the two drag modes; mouse down picks one and mouse up clears
		/// both.
		/// </summary>
		private bool bMoving = false;
		private bool bGrowing = false;
		/// <summary>
		/// Bounds saved by maximizeWindow before it fills the working area, and restored by the
		/// next toggle.
		/// </summary>
		private Rectangle oldBounds;

		/// <summary>
		/// Most recent rip dialog; closeForm asks it whether its registration form is on screen.
		/// </summary>
		private FrmRip frmRip;
		/// <summary>
		/// Keeps the rip label showing its active image while the dialog is open, because
		/// MouseLeave would otherwise restore the idle image.
		/// </summary>
		private bool frmRipIsOpen = false;

		/// <summary>
		/// Runs on the UI thread; Form1_Load sets a 250 ms interval, and the tick handler moves the
		/// scrubber and switches the timer off once playback stops.
		/// </summary>
		private System.Windows.Forms.Timer tmrUpdateScrubberBar = new System.Windows.Forms.Timer();

		/// <summary>
		/// Form size captured when a resize drag starts; the new size is this size plus the
		/// cursor's travel since the press.
		/// </summary>
		private int originalWidth = -1;
		private int originalHeight = -1;

		/// <summary>
		/// Starts at 646 (587 + 59) and is set to the form width minus 100 whenever a resize drag
		/// changes the width or ends.
		/// </summary>
		private int widthOffset = 587 + 59;

		/// <summary>
		/// Builds the designer layout and replaces designer captions with localized strings from
		/// Loc.S; events and pane placement are wired later in Form1_Load.
		/// </summary>
		public Form1()
		{
			InitializeComponent();

			// Must be set before the form is first shown to have any effect.
			this.StartPosition = FormStartPosition.CenterScreen;

			this.lblStatusMessage.Text = pribera.Loc.S.P8Need_iTunes;

			this.p0BtnAudio.Caption = pribera.Loc.S.P0Audio;
			this.p0BtnVideo.Caption = pribera.Loc.S.P0Video;
			this.p0BtnPictures.Caption = pribera.Loc.S.P0Pictures;
			this.p0BtnBooks.Caption = pribera.Loc.S.P0Books;
			this.p0BtnMore.Caption = pribera.Loc.S.P0More;

			this.chkDetails.Text = pribera.Loc.S.P4Detials;
			this.lblRipFiles.Text = pribera.Loc.S.P4Rip_files;
		}

		public static Form1 GetInstance()
		{
			return Form1.instance;
		}

		#endregion Fields and Constructor

		#region Form Load

		/// <summary>
		/// Order matters: panes are reparented and their events subscribed before the device
		/// listeners are configured at the end, so a device event never arrives before the panes
		/// that receive its data exist.
		/// </summary>
		private void Form1_Load( object sender, EventArgs e )
		{
			// Prepares the rip destination folder before any pane can ask for a rip.
			FrmRip.InitRipToFolder();

			_p1 = splitContainerUpDown.Panel1;
			_p2 = splitContainerUpDown.Panel2;
			_p3 = splitContainerLeftRight.Panel2;

			// From here on GetInstance returns this form.
			instance = this;

			splitContainerLeftRight.Dock = DockStyle.Fill;
			splitContainerLeftRight.BringToFront();

			// The form has no border, so thin black side lines are added to mark its edges.
			this.addWindowBorderLines();

			// Only the header panels get the drag-to-move handlers; the footer corner has its own
			// resize handlers from the designer.
			this.setMouseHandlers( this.panelHeaderLeft );
			this.setMouseHandlers( this.panelHeaderMiddle );
			this.setMouseHandlers( this.panelHeaderRight );

			// All four list panes share _p1 docked to Fill, so only the one brought to front is
			// seen; the show*Panes methods switch categories by z-order, not by Visible.
			p11AudioListsPane.Parent = _p1;
			p11AudioListsPane.Dock = DockStyle.Fill;
			p11AudioListsPane.BorderStyle = BorderStyle.None;
			p11AudioListsPane.SelectedTracklistChanged += new EventHandler( p11AudioListsPane_SelectedTracklistChanged );

			p12VideoListsPane.Parent = _p1;
			p12VideoListsPane.Dock = DockStyle.Fill;
			p12VideoListsPane.BorderStyle = BorderStyle.None;
			p12VideoListsPane.SelectedVideoListChanged += new EventHandler( p12VideoListsPane_SelectedVideoListChanged );

			p13PictureListsPane.Parent = _p1;
			p13PictureListsPane.Dock = DockStyle.Fill;
			p13PictureListsPane.BorderStyle = BorderStyle.None;
			p13PictureListsPane.SelectedPictureListIndexChanged += new EventHandler( p13PictureListsPane_SelectedPictureListIndexChanged );
			p13PictureListsPane.PreScanDone += new EventHandler( p13PictureListsPane_PreScanDone );

			p14BookListsPane.Parent = _p1;
			p14BookListsPane.Dock = DockStyle.Fill;
			p14BookListsPane.BorderStyle = BorderStyle.None;
			p14BookListsPane.SelectedBookListChanged += new EventHandler( p14BookListsPane_SelectedBookListChanged );

			// The details pane and the player share _p2 the same way; the player is brought over
			// the details only while a selected video is playing.
			p22DetailsOverPicturePane.Parent = _p2;
			p22DetailsOverPicturePane.Dock = DockStyle.Fill;
			p22DetailsOverPicturePane.BorderStyle = BorderStyle.None;

			p21QuickTimeWrapper.Parent = _p2;
			p21QuickTimeWrapper.Dock = DockStyle.Fill;
			p21QuickTimeWrapper.BorderStyle = BorderStyle.None;
			p21QuickTimeWrapper.PlayingStateChanged += new EventHandler( p2QuickTimeWrapper_PlayingStateChanged );
			p21QuickTimeWrapper.EndTimeChanged += new EventHandler( p2QuickTimeWrapper_EndTimeChanged );

			// Audio, pictures and books content panes are stacked in the right panel and switched
			// by BringToFront.
			p31AudioPane.Parent = splitContainerLeftRight.Panel2;
			p31AudioPane.Dock = DockStyle.Fill;
			p31AudioPane.BorderStyle = BorderStyle.None;
			p31AudioPane.SelectedTrackChanged += new EventHandler( p31AudioPane_SelectedTrackChanged );
			p31AudioPane.PlaySelectedTrack += new EventHandler( p31AudioPane_PlaySelectedTrack );
			p31AudioPane.PausePlaying += new EventHandler( p31AudioPane_PausePlaying );
			// Hands the footer play controls to the audio pane so it can drive them directly.
			p31AudioPane.MusicControls = this.musicControls;

			p33PicturesPane.Parent = splitContainerLeftRight.Panel2;
			p33PicturesPane.Dock = DockStyle.Fill;
			p33PicturesPane.BorderStyle = BorderStyle.None;
			p33PicturesPane.SelectedPictureChanged += new EventHandler( p33PicturesPane_SelectedImageChanged );

			p34BooksPane.Parent = splitContainerLeftRight.Panel2;
			p34BooksPane.Dock = DockStyle.Fill;
			p34BooksPane.BorderStyle = BorderStyle.None;
			p34BooksPane.SelectedBookChanged += p34BooksPane_SelectedBookChanged;

			p5MorePanel.Dock = DockStyle.Fill;
			p5MorePanel.BorderStyle = BorderStyle.None;

			// The handler is attached before the value is set, so if the control raises
			// VolumeChanged on assignment the starting volume of 50 reaches the player.
			this.volumeControl.VolumeChanged += new EventHandler( volumeControl_VolumeChanged );
			this.volumeControl.Volume = 50;

			this.lblRecoveryProgress.Text = string.Empty;
			this.tmrUpdateScrubberBar.Interval = 250;
			this.tmrUpdateScrubberBar.Tick += new EventHandler( tmrUpdateScrubberBar_Tick );

			this.scrubberControl.PositionChanged += new EventHandler( scrubberControl_PositionChanged );

			splitContainerLeftRight.Visible = true;

			// Header and footer heights follow their background bitmaps so the left, middle and
			// right tiles line up; the content stays hidden until a show method makes it visible.
			this.panelHeader.Height = this.panelHeaderLeft.Height = this.panelHeaderMiddle.Height = this.panelHeaderRight.Height = Properties.Resources.header_left_sqr.Height;
			this.panelFooter.Height = this.panelFooterLeft.Height = this.panelFooterMiddle.Height = this.panelFooterRight.Height = Properties.Resources.footer_left_sqr.Height;

			this.splitContainerLeftRight.Visible = false;

			// Logging and the SharePodLib licence are set up before either device listener, and
			// the iPod listener comes last because it starts the search thread at once.
			this.configureEventLog();
			this.configureSharePodLib();
			this.configureIOSListener();
			this.configureIpodListener();
		}

		private void configureEventLog()
		{
			// Gives the event log class a reference to this form.
			EventLog.MainForm = this;
		}

		private void configureSharePodLib()
		{
			// SharePodLib debug output goes to pribera.log; the licence is applied before any
			// device call.
			DebugLogger.StartLogging("pribera.log");
			SharePodLib.SharePodLib.SetLicence( "my name", "my licence key" );
		}

		#endregion Form Load

		#region Connect/Disconnect iPod

		/// <summary>
		/// Is an iPod connected? Thread-safe. You can call this method whether or not Form1 has been instantiated.
		/// </summary>
		public static bool IsIPodConnected
		{
			// Reads the static field without taking the lock; a reference read is atomic, so
			// callers see either the old or the new device.
			get
			{
				return Form1.IPod != null;
			}
		}

		/// <summary>
		/// Called once when the form loads
		/// </summary>
		private void configureIpodListener()
		{
			// Handlers are subscribed before ListenForDeviceChanges starts delivering events; any
			// exception here ends in promptToInstallITunes, which exits the application.
			LogWriter.LogProgress( "Form1.configureIpodListener()" );

			try
			{
				// Sign up for notification when a iPod is connected.
				SharePodLib.Device.IPodConnected += new SharePodLib.Device.IPodConnectedHandler( Device_IPodConnected );

				// Sign up for notification when a iPod is disconnected.
				SharePodLib.Device.IPodDisconnected += new SharePodLib.Device.IPodDisconnectedHandler( Device_IPodDisconnected );

				// Listen for device changes
				SharePodLib.Device.ListenForDeviceChanges( this.Handle );

				// Also picks up a device that is already attached when the program starts.
				this.startIPodSearch();
			}
			catch ( Exception ex )
			{
				promptToInstallITunes( ex );
			}
		}

		/// <summary>
		/// Start a thread to search connected iPod's for recoverable items
		/// </summary>
		private void startIPodSearch()
		{
			LogWriter.LogProgress( "Form1.startIPodSearch()" );

			// A background thread, so it does not keep the process alive once the window closes.
			this.iPodSearchThread = new Thread( this.searchIPod );
			this.iPodSearchThread.IsBackground = true;
			this.iPodSearchThread.Name = "Search iPod";
			this.iPodSearchThread.Start();
		}

		/// <summary>
		/// When a IPod is connected, "search the desitnation for recoverable files".
		/// </summary>
		private void searchIPod()
		{
			try
			{
				// UI culture is per thread, so each worker sets it for Loc.S strings to come out
				// in the chosen language.
				Thread.CurrentThread.CurrentUICulture = pribera.Loc.CultureSwitcher.GetCulture();

				SharePodLib.SharePodLib.SetLicence( "my name", "my licence key" );

				SetPrompt( pribera.Loc.S.P9Searching_for_iDevice );

				// Returns null when nothing is attached; only DeviceQueryException is caught here,
				// and its message becomes the status prompt.
				IPod iPod = IPod.GetConnectedIPod( default( IPodLoadAction ) );

				if ( iPod == null )
				{
					// No iPods are connected
					SetPrompt( pribera.Loc.S.P9No_device_found );
				}
				else
				{
					updateIPod( iPod );
				}
			}
			catch ( SharePodLib.Exceptions.DeviceQueryException ex )
			{
				SetPrompt( ex.Message );
			}
		}

		/// <summary>
		/// Raised by SharePodLib when a device appears, on the library's calling thread; it takes
		/// the same path as the startup search, and updateIPod drops the second call for the same
		/// device.
		/// </summary>
		private void Device_IPodConnected( IPod iPod )
		{
			LogWriter.LogProgress( "Form1.Device_IPodConnected()" );

			Thread.CurrentThread.CurrentUICulture = pribera.Loc.CultureSwitcher.GetCulture();

			updateIPod( iPod );
		}

		/// <summary>
		/// Shows device info, then, holding IPodLockObject for the whole load, publishes the
		/// device, checks that it is writable, takes its lock, logs its details, fills the list
		/// panes, starts picture loading and switches to the audio view. Because the lock is held
		/// until the panes are filled, iOSDeviceForDeepSearch_Connect can wait for the load by
		/// taking the same lock.
		/// </summary>
		private void updateIPod( IPod iPod )
		{
			try
			{
				this.p5MorePanel.ShowDeviceInfo();

				lock ( Form1.IPodLockObject )
				{
					// A device with the same serial number as the loaded one is ignored. Example:
					// the startup search loads serial X, then the connect event for X arrives and
					// returns here without reloading.
					if ( Form1.IPod != null && Form1.IPod.DeviceInfo.SerialNumber == iPod.DeviceInfo.SerialNumber )
					{
						return;
					}

					Form1.IPod = iPod;
					// Form1.IPod is already assigned when this can throw, so the catch below sees
					// it and resets the field to null.
					Form1.IPod.AssertIsWritable();   // throws an exception if it is not writable
					// The lock taken here is released in closeForm, after SaveChanges, or in the
					// catch below when loading fails. A disconnect does not release it.
					Form1.IPod.AcquireLock();

					var sb = new StringBuilder( "Form1.updateIPod()" );
					sb.AppendLine( "Connected: " + iPod );
					sb.AppendLine( "DB Version: " + iPod.DatabaseVersion );
					sb.AppendLine( "FileSystem: " + iPod.FileSystem.GetType().Name );
					sb.AppendLine( "FileSystem Name: " + iPod.FileSystem.Name );
					sb.AppendLine( "FileSystem TotalSize: " + iPod.FileSystem.TotalSize );
					sb.AppendLine( "FileSystem AvailableFreeSpace: " + iPod.FileSystem.AvailableFreeSpace );
					sb.AppendLine( "FamilyId: " + iPod.DeviceInfo.FamilyId );
					sb.AppendLine( "FirewireId: " + iPod.DeviceInfo.FirewireId );
					sb.AppendLine( "SerialNumber: " + iPod.DeviceInfo.SerialNumber );
					sb.AppendLine( "Version: " + iPod.DeviceInfo.Version );

					string prdoductType = iPod.ToString();
					// Reads the Form1.IPod just assigned above.
					if ( IsIOSDevice )
					{
						// At this time, iPod.ToString() returns "iPhone" or "iPad". Need to parse the productType ang get the marketing name
						// At this time, the event handler for IOSDeviceForDeepSearch is not finished. And may possibly run in parallel with this method.
						while ( !IOSDeviceForDeepSearch.IsConnected )
						{
							// Polls every 100 ms; there is no timeout, so the wait ends only when
							// the deep-search device reports connected.
							Thread.Sleep( 100 );
						}
						prdoductType = IOSDeviceForDeepSearch.ProductType[1];	// This line takes 200 milliseconds

						// Index 0 is the raw product type and index 1 the translated name; both go
						// to the log.
						sb.AppendLine( string.Format( "ProductType Ori=[{0}] Trans=[{1}]", IOSDeviceForDeepSearch.ProductType[0], prdoductType ) );
					}

					SetPrompt( string.Format( "{0}: {1}", pribera.Loc.S.P9Connected, prdoductType ) );

					LogWriter.LogProgress( sb.ToString() );

					// Refreshes the shared device info pane for the new device.
					P5DeviceInfoPane.GetInstance().UpdateIPod();

					this.logIPodFiles( Form1.IPod.Playlists );

					// Audio lists get every playlist, while video and books use only the master
					// playlist's video tracks and PDF files.
					this.p11AudioListsPane.Init( Form1.IPod.Playlists );

					this.p12VideoListsPane.Init( Form1.IPod.MasterPlaylist.VideoTracks );

					MethodInvoker m;
					// Pictures are loaded here only for non-iOS devices; iOS pictures arrive
					// through iOSDeviceForDeepSearch_Connect, which calls InitForIOSDevice.
					if ( !Form1.IsIOSDevice )
					{
						if ( Form1.IPod.Photos != null )
						{
							this.SetPrompt( pribera.Loc.S.P9Loading_pictures );

							// Picture loading runs on its own background thread so this method can
							// finish filling the other panes.
							Thread t = new Thread( loadIPodImages );
							t.Name = "Loading IPod Images";
							t.IsBackground = true;
							t.Start();
						}
						else
						{
							// With no photo database, the picture pane shows its no-picture prompt
							// instead.
							this.p13PictureListsPane.PromptNoPicture();
						}
					}

					this.p14BookListsPane.Init( Form1.IPod.MasterPlaylist.PDFFiles );

					m = delegate()
					{
						showAudioPanes();
					};

					// Invoke blocks until showAudioPanes has run on the UI thread, so the audio
					// view is shown before the lock is released.
					this.Invoke( m );
				}

			}
			catch ( Exception ex )
			{
				// Any failure while loading leaves no device set and releases its lock.
				// IsIPodConnected then reports false and the P0 buttons fall back to the device
				// info tab.
				lock ( Form1.IPodLockObject )
				{
					if ( IPod != null )
					{
						IPod.ReleaseLock();
					}
					IPod = null;
				}
				this.iPodLoadFailed = true;
				// The failure is only logged; the user sees whatever prompt was last set.
				LogWriter.LogException( "Failed to recognize the connected iPod", ex );
			}
		}

		/// <summary>
		/// Executed in a background thread
		/// </summary>
		private void loadIPodImages()
		{
			// Fills the picture list pane from the albums to recover, then selects the first album
			// on the UI thread only if the window handle exists; any failure is logged and the
			// pane keeps whatever state it reached.
			try
			{
				Thread.CurrentThread.CurrentUICulture = pribera.Loc.CultureSwitcher.GetCulture();

				this.p13PictureListsPane.InitForIPod( Form1.IPod.Photos.AlbumsToRecover );

				MethodInvoker m;
				if ( this.IsHandleCreated )
				{
					m = delegate()
					{
						this.p13PictureListsPane.SelectFirstIPodImageAlbum();
					};

					this.Invoke( m );
				}
			}
			catch ( Exception ex )
			{
				LogWriter.LogException( "Failed to load iPod images.", ex );
			}
		}

		/// <summary>
		/// Switches to the device info tab, builds a disconnect prompt, stops playback, clears
		/// every pane and the device serial, and only then sets Form1.IPod to null under the lock.
		/// The lock taken in updateIPod is not released here.
		/// </summary>
		private void Device_IPodDisconnected( EventArgs args )
		{
			LogWriter.LogProgress( "Form1.Device_IPodDisconnected()" );

			this.p5MorePanel.PromptPlugInDevice();	// Comment this to keep the iPod's information in panl 5

			this.showMorePanelDeviceInfoTab();

			// Stays empty when the arguments are neither disconnect type or the window handle does
			// not exist yet.
			string device = string.Empty;
			if ( args is IPhoneDisconnectEventArgs )
			{
				if ( this.IsHandleCreated )
				{
					// Invoke runs synchronously, so device holds the serial number before the
					// prompt below is built.
					this.Invoke( ( MethodInvoker )delegate { device = ( ( IPhoneDisconnectEventArgs )args ).Device.SerialNumber; } );
				}
			}
			else if ( args is StandardIPodDisconnectEventArgs )
			{
				if ( this.IsHandleCreated )
				{
					this.Invoke( ( MethodInvoker )delegate { device = ( ( StandardIPodDisconnectEventArgs )args ).DriveLetter; } );
				}
			}

			SetPrompt( string.Format( "{0}: {1}", pribera.Loc.S.P9Disconnected, device ) );

			// Called directly with nulls to pause the player and reset the audio pane's play
			// button.
			this.p31AudioPane_PausePlaying( null, null );

			this.p11AudioListsPane.ClearPane();
			this.p12VideoListsPane.ClearPane();
			this.p13PictureListsPane.ClearPane();
			this.p14BookListsPane.ClearPane();

			this.p22DetailsOverPicturePane.ClearPane();

			this.p31AudioPane.ClearPane();
			this.p33PicturesPane.ClearPane();
			this.p34BooksPane.ClearPane();

			this.p5MorePanel.ResetPanel();
			HelperMethods.ResetDeviceSerialNumber();

			lock ( Form1.IPodLockObject )
			{
				Form1.IPod = null;
			}
			// Cleared so the next device's connect handler waits for its load again.
			this.iPodLoadFailed = false;
			this.resetCheckboxes();
		}

		/// <summary>
		/// Builds one log entry listing every playlist, numbered from 1 across all lists, and under
		/// each its Tracks and BindingTrackList, each numbered from 1 again.
		/// </summary>
		private void logIPodFiles( PlaylistList lists )
		{
			var sb = new StringBuilder( "Form1.logIPodFiles(PlaylistList)" );

			int i;
			int j;

			i = 1;
			foreach ( Playlist list in lists )
			{
				sb.AppendLine( "Playlist:" );
				sb.AppendLine( string.Format( "Playlist {0}: {1}; IsMaster: {2}; IsPodcast: {3}; IsSmart: {4}; Track Count: {5}",
					i++, list.Name,
					list.IsMaster, list.IsPodcastPlaylist, list.IsSmartPlaylist, list.TrackCount ) );

				j = 1;
				sb.AppendLine( "Tracks:" );
				foreach ( Track track in list.Tracks )
				{
					sb.AppendLine( string.Format( "Track {0}: {1}; MediaType: {2}; FileType: {3}; FilePath: {4}; IsVideo: {5}",
						j++, track.Title, track.MediaType, track.FileType, track.FilePath, track.IsVideo ) );
				}

				j = 1;
				sb.AppendLine( "BindingTracks:" );
				foreach ( Track track in list.BindingTrackList )
				{
					sb.AppendLine( string.Format( "Track {0}: {1}; MediaType: {2}; FileType: {3}; FilePath: {4}; IsVideo: {5}",
						j++, track.Title, track.MediaType, track.FileType, track.FilePath, track.IsVideo ) );
				}
			}

			LogWriter.LogProgress( sb.ToString() );
		}

		#endregion Connect/Disconnect iPod

		#region "Apple Mac To Windows .NET Developer Library"

		/// <summary>
		/// True when SharePodLib reports the drive letter "/" rather than a Windows drive; it
		/// dereferences Form1.IPod, so a device must be loaded before it is read.
		/// </summary>
		public static bool IsIOSDevice
		{
			get
			{
				return Form1.IPod.FileSystem.DriveLetter == "/";
			}
		}

		/// <summary>
		/// Two separate IOSDevice instances: the deep-search one carries the connect and disconnect
		/// handlers, and the picture-browsing one gets no handlers here.
		/// </summary>
		public static IOSDevice IOSDeviceForDeepSearch { get; private set; }
		public static IOSDevice IOSDeviceForPictureBrowsing { get; private set; }

		/// <summary>
		/// If either IOSDevice cannot be created, the user is shown the prompt dialog and the
		/// application exits.
		/// </summary>
		private void configureIOSListener()
		{
			LogWriter.LogProgress( "Form1.configureIOSListener()" );

			// Applet Mac To Windows .NET Developer Library
			// Connects to the "Apple Mobile Device Service" and allows recovering media from iOS devices.
			try
			{
				Form1.IOSDeviceForDeepSearch = new IOSDevice();
				IOSDeviceForDeepSearch.Connect += new ConnectEventHandler( iOSDeviceForDeepSearch_Connect );
				IOSDeviceForDeepSearch.Disconnect += new ConnectEventHandler( iOSDeviceForDeepSearch_Disconnect );

				Form1.IOSDeviceForPictureBrowsing = new IOSDevice();
			}
			catch ( Exception ex )
			{
				promptToInstallITunes( ex );
			}
		}

		/// <summary>
		/// Shared by both listener setups: logs the error, shows a modal dialog with localized
		/// texts, and calls Application.Exit once the dialog closes.
		/// </summary>
		private static void promptToInstallITunes( Exception err )
		{
			LogWriter.LogHandledException( "Failed at configuring listeners. " + err.ToString() );

			FrmNeediTunesQuickTime frm = new FrmNeediTunesQuickTime();
			frm.SetTexts( pribera.Loc.S.P8Unable_to_locate_iTunes, pribera.Loc.S.P8Need_iTunes, "http://www.apple.com/itunes/download/", "" );
			frm.StartPosition = FormStartPosition.CenterScreen;
			frm.ShowDialog();
			Application.Exit();
		}

		/// <summary>
		/// Polls once a second until SharePodLib has published a device or reported a failed load;
		/// returns on failure, otherwise waits for updateIPod to finish and starts the iOS picture
		/// scan.
		/// </summary>
		private void iOSDeviceForDeepSearch_Connect( object sender, ConnectEventArgs args )
		{
			LogWriter.LogProgress( "Form1.iOSDeviceForDeepSearch_Connect()" );

			// For some reason, this event handler is called before the SharePodLib finishes. SharePodLib is required for IOSDeepSearcher to work.
			while ( Form1.IPod == null && !this.iPodLoadFailed )
			{
				Thread.Sleep( 1000 );
			}
			// A device that failed to load has nothing to search.
			if ( Form1.IPod == null )
			{
				return;
			}
			// Form1.IPod is set before updateIPod fills the panes, under IPodLockObject, so taking the
			// lock waits until it is done and the pictures found below are not cleared by it.
			lock ( Form1.IPodLockObject )
			{
			}

			// The static stop request is reset to false before the picture pane starts its iOS
			// work.
			P6DeepSearchProgressPane.StopDeepSearch = false;
			this.p13PictureListsPane.InitForIOSDevice();
		}

		private void iOSDeviceForDeepSearch_Disconnect( object sender, ConnectEventArgs args )
		{
			LogWriter.LogProgress( "Form1.iOSDeviceForDeepSearch_Disconnect()" );
			// Drops the model data the deep-search device cached for the device that left.
			Form1.IOSDeviceForDeepSearch.ClearCachedModelData();
		}

		#endregion "Developer Library: IPhoneConnector dll from iPhoneConnection.zip"

		#region Prompt

		/// <summary>
		/// Adds two 1-pixel black panels on the left and right edges, anchored top and bottom so
		/// they stretch as the form resizes. Example: on a 635-pixel-tall form each line starts at
		/// y=3 and is 625 pixels tall.
		/// </summary>
		private void addWindowBorderLines()
		{
			Panel bl = new Panel();
			Panel br = new Panel();

			bl.Parent = this;
			bl.BackColor = Color.Black;
			bl.Width = 1;
			bl.Height = this.Height - 10;
			bl.Top = 3;
			bl.Left = 0;
			bl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			bl.BringToFront();

			br.Parent = this;
			br.BackColor = Color.Black;
			br.Width = 1;
			br.Height = this.Height - 10;
			br.Top = 3;
			br.Left = this.Width - 1;
			br.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			br.BringToFront();
		}

		/// <summary>
		/// Called at the end of a disconnect, after Form1.IPod is cleared; the four category
		/// buttons are unchecked on the UI thread.
		/// </summary>
		private void resetCheckboxes()
		{
			if ( this.IsHandleCreated )
			{
				this.Invoke( ( MethodInvoker )delegate
				{
					p0BtnAudio.Checked = false;
					p0BtnVideo.Checked = false;
					p0BtnPictures.Checked = false;
					p0BtnBooks.Checked = false;
				} );
			}
		}

		/// <summary>
		/// Safe to call from any thread: the label is set through Invoke, and before the handle
		/// exists the prompt is only logged. For unregistered users a demo line with the limit and
		/// the remaining count is appended, or it stands alone when prompt is empty. Example: a
		/// limit of 20 with 23 used gives remaining -3, shown as 0. Returns the final text.
		/// </summary>
		public string SetPrompt( string prompt, bool logIt = true )
		{
			if ( !P5ProductInfoPane.GetInstance().IsRegistered )
			{
				int remaining = Globals.TotalLimit - Limits.Total;
				if ( remaining < 0 )
					remaining = 0;

				if ( string.IsNullOrEmpty( prompt ) )
				{
					prompt = string.Format( pribera.Loc.S.P9Demo_mode, Globals.TotalLimit, remaining );
				}
				else
				{
					prompt += Environment.NewLine + string.Format( pribera.Loc.S.P9Demo_mode, Globals.TotalLimit, remaining );
				}
			}

			if ( this.IsHandleCreated )
			{
				this.Invoke( ( MethodInvoker )delegate
				{
					this.lblStatusMessage.Text
					= prompt;

					// Forces a repaint so the message shows even while the UI thread is busy.
					this.Refresh();
				} );
			}

			if ( logIt )
			{
				LogWriter.LogPrompt( "Form1's prompt: " + prompt );
			}

			return prompt;
		}

		#endregion Prompt

		#region Recovery UI

		private void scrubberControl_PositionChanged( object sender, EventArgs e )
		{
			// Convert.ToUInt32 throws OverflowException for a negative value.
			this.p21QuickTimeWrapper.Position = Convert.ToUInt32( scrubberControl.PositionAsMusicPlayingProgress );
		}

		/// <summary>
		/// Updates only while a track plays unpaused; the label shows Position as seconds, so 75
		/// reads 00:01:15. When playback has stopped the timer disables itself.
		/// </summary>
		private void tmrUpdateScrubberBar_Tick( object sender, EventArgs e )
		{
			if ( this.p21QuickTimeWrapper.IsPlaying )
			{
				if ( !this.p21QuickTimeWrapper.IsPaused )
				{
					scrubberControl.PositionAsMusicPlayingProgress
						= Convert.ToInt32( this.p21QuickTimeWrapper.Position );
					this.lblRecoveryProgress.Text = TimeSpan.FromSeconds( this.p21QuickTimeWrapper.Position ).ToString();
				}
			}
			else
			{
				this.tmrUpdateScrubberBar.Enabled = false;
			}
		}

		/// <summary>
		/// Passes the slider value straight to the player.
		/// </summary>
		private void volumeControl_VolumeChanged( object sender, EventArgs e )
		{
			this.p21QuickTimeWrapper.Volume = volumeControl.Volume;
		}

		/// <summary>
		/// If the app services load, waits one second and adds a Find More button to all four list
		/// panes; otherwise each pane gets a retry label instead.
		/// </summary>
		private void p13PictureListsPane_PreScanDone( object sender, EventArgs e )
		{
			if ( P6DeepSearchProgressPane.LoadAppServices() )
			{
				Thread.CurrentThread.CurrentUICulture = pribera.Loc.CultureSwitcher.GetCulture();

				Thread.Sleep( 1000 );

				this.p11AudioListsPane.AddFindMoreButton();
				this.p12VideoListsPane.AddFindMoreButton();
				this.p13PictureListsPane.AddFindMoreButton();
				this.p14BookListsPane.AddFindMoreButton();
			}
			else
			{
				this.p11AudioListsPane.AddRetryLabel();
				this.p12VideoListsPane.AddRetryLabel();
				this.p13PictureListsPane.AddRetryLabel();
				this.p14BookListsPane.AddRetryLabel();
			}
		}

		#endregion Recovery UI

		#region p2 Method Handlers and Helpers

		#region Event Handler for P1 Command Buttons

		/// <summary>
		/// Ignored without a device; a null track list leaves the audio pane unchanged. The wait
		/// cursor covers SetTracks.
		/// </summary>
		private void p11AudioListsPane_SelectedTracklistChanged( object sender, EventArgs e )
		{
			if ( Form1.IPod == null )
				return;

			TrackAbstractBase[] list = p11AudioListsPane.SelectedTracklist;

			if ( list != null )
			{
				this.Cursor = Cursors.WaitCursor;

				p31AudioPane.SetTracks( list );

				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Videos are shown in the same p31AudioPane used for audio tracks.
		/// </summary>
		private void p12VideoListsPane_SelectedVideoListChanged( object sender, EventArgs e )
		{
			if ( Form1.IPod == null )
				return;

			this.Cursor = Cursors.WaitCursor;

			p31AudioPane.SetTracks( p12VideoListsPane.SelectedVideoList.ToArray() );

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Unlike the other list handlers this one does not check for a device; it only needs a
		/// selected album.
		/// </summary>
		private void p13PictureListsPane_SelectedPictureListIndexChanged( object sender, EventArgs e )
		{
			if ( p13PictureListsPane.SelectedP13PictureListControl != null )
			{
				p33PicturesPane.ShowPicturesForP13PLC( p13PictureListsPane.SelectedP13PictureListControl );
			}
		}

		private void p14BookListsPane_SelectedBookListChanged( object sender, EventArgs e )
		{
			if ( Form1.IPod == null )
				return;

			this.Cursor = Cursors.WaitCursor;

			p34BooksPane.SetTracks( p14BookListsPane.SelectedBookList );

			this.Cursor = Cursors.Default;
		}

		#endregion

		#region Event Handler for p2QuickTimeWrapper

		/// <summary>
		/// The scrubber's upper bound follows the length of the loaded track.
		/// </summary>
		private void p2QuickTimeWrapper_EndTimeChanged( object sender, EventArgs e )
		{
			this.scrubberControl.MaxValue = p21QuickTimeWrapper.MusicLength;
		}

		/// <summary>
		/// Keeps the scrubber timer in step with the player; tmrUpdateScrubberBar_Tick also turns
		/// the timer off once IsPlaying is false.
		/// </summary>
		private void p2QuickTimeWrapper_PlayingStateChanged( object sender, EventArgs e )
		{
			// When SelectedTrack is being played
			if ( this.p21QuickTimeWrapper.IsPlaying )
			{
				// And Pause button is clicked
				if ( this.p21QuickTimeWrapper.IsPaused )
				{
					// Pause the scrubber bar movement
					this.tmrUpdateScrubberBar.Enabled = false;
				}
				// When play button is clicked
				else
				{
					// Resume the scrubber bar movement
					this.tmrUpdateScrubberBar.Enabled = true;
				}
			}
			else
			{
				// Reset to initial state: inform user of the finish of the track and "player is now back at stop state": stop button becomes play button.
				this.scrubberControl.GotoTheEnd();
				musicControls.ShowPlayButton();
			}
		}

		#endregion

		#region Event Handler for P31AudioPane

		/// <summary>
		/// Also called directly with nulls from the disconnect handler and before a new track
		/// starts.
		/// </summary>
		private void p31AudioPane_PausePlaying( object sender, EventArgs e )
		{
			if ( null != p21QuickTimeWrapper )
			{
				// Stop playing any clip
				p21QuickTimeWrapper.PauseTrack();
			}

			p31AudioPane.ShowPlayButton();
		}

		/// <summary>
		/// Resumes if the selected track is already the playing one; otherwise checks the free-user
		/// limits, pauses the current track, copies the track to the PC if needed, and plays it
		/// from Destination. If the copy leaves it off the PC or PlayTrack returns false, nothing
		/// further happens.
		/// </summary>
		private void p31AudioPane_PlaySelectedTrack( object sender, EventArgs e )
		{
			TrackAbstractBase selectedTrack = p31AudioPane.SelectedTrack;

			if ( selectedTrack == null )
			{
				return;
			}

			// If the selected track is being played
			if ( p31AudioPane.TrackBeingPlayed == selectedTrack )
			{
				// Resume playing. Don't change any UIs.
				p21QuickTimeWrapper.PlayTrack();
				p31AudioPane.ShowPauseButton();
				this.tmrUpdateScrubberBar.Start();
				return;
			}

			if ( !P5ProductInfoPane.GetInstance().IsRegistered )
			{
				// Is quick registration needed?
				if ( Limits.LimitReached
					|| ( selectedTrack.FileCategory == FileCategories.Audio && selectedTrack.FileSize > Globals.FreeUserRipAudioFileSizeLimit )
					|| ( selectedTrack.FileCategory == FileCategories.Video && selectedTrack.FileSize > Globals.FreeUserRipVideoFileSizeLimit ) )
				{
					RegistrationForm r = new RegistrationForm();
					r.ShowCountdown = false;
					r.ShowDialog( this );
					return;
				}
			}

			p31AudioPane_PausePlaying( null, null );	// pause playing any file

			if ( !selectedTrack.IsOnPC )
			{
				// Large files are copied through a dialog with a progress bar; smaller ones are
				// copied directly without one.
				if ( selectedTrack.FileSize > Globals.ShowRipProgressBarLimit )
				{
					FrmRipOneFile frm = new FrmRipOneFile();
					frm.AssignTrack( selectedTrack );
					frm.ShowDialog( this );
				}
				else
				{
					FrmRipOneFile.RipTrack( selectedTrack );
				}
			}

			// If the track is on computer
			if ( selectedTrack.IsOnPC && p21QuickTimeWrapper.PlayTrack( selectedTrack.Destination ) )
			{
				p31AudioPane.TrackBeingPlayed = selectedTrack;

				p31AudioPane.ShowPauseButton();

				string prompt = pribera.Loc.S.P9Playing + " \"" + selectedTrack.Title + "\"";
				// A file above TrackPlaySizeLimit still plays; the prompt only adds a note.
				if ( selectedTrack.FileSize > Globals.TrackPlaySizeLimit )
				{
					SetPrompt( prompt + "   " + pribera.Loc.S.P9File_too_big );
				}
				else
				{
					SetPrompt( prompt );
				}

				this.tmrUpdateScrubberBar.Start();
			}
		}

		/// <summary>
		/// Shows the selected track's artwork and details, and when the selection is the video now
		/// playing, brings the player in front of the details pane.
		/// </summary>
		private void p31AudioPane_SelectedTrackChanged( object sender, EventArgs e )
		{
			if ( Form1.IPod == null )
				return;

			if ( p31AudioPane.SelectedTrack != null )
			{
				this.p22DetailsOverPicturePane.UpdateContent( p31AudioPane.SelectedTrack.ArtworkImage, p31AudioPane.SelectedTrack.Details );

				if ( p31AudioPane.SelectedTrack.FileCategory == FileCategories.Video && p31AudioPane.SelectedTrack == p31AudioPane.TrackBeingPlayed )
				{
					p21QuickTimeWrapper.BringToFront();
				}
			}
		}

		#endregion Event Handler for P31AudioPane

		#region Event Handler for P33PicturesPane

		/// <summary>
		/// Any exception or null from the full-sized picture is replaced by the large no-picture
		/// placeholder, so the details pane always gets an image.
		/// </summary>
		private void p33PicturesPane_SelectedImageChanged( object sender, EventArgs e )
		{
			if ( Form1.IPod == null )
				return;

			if ( p33PicturesPane.SelectedPictureThumbnailControl != null )
			{
				Image selectedImage = null;
				try
				{
					selectedImage = this.p33PicturesPane.SelectedPictureThumbnailControl.GRPicture.FullSizedPicture;
				}
				catch ( Exception )
				{
				}

				if ( selectedImage == null )
				{
					selectedImage = Properties.Resources.no_picture_found_large;
				}

				this.p22DetailsOverPicturePane.UpdateContent( selectedImage, p33PicturesPane.SelectedPictureThumbnailControl.PictureInfoAndRecoveryStatus );
			}
		}

		#endregion Event Handler for P33PicturesPane

		#region Event Handler for P34BooksPane

		/// <summary>
		/// Books carry no image, so the details pane gets null and text only.
		/// </summary>
		private void p34BooksPane_SelectedBookChanged( object sender, EventArgs e )
		{
			if ( Form1.IPod == null )
				return;

			if ( p34BooksPane.SelectedBook != null )
			{
				this.p22DetailsOverPicturePane.UpdateContent( null, p34BooksPane.SelectedBook.Details );
			}
		}

		#endregion Event Handler for P34BooksPane

		#endregion p2 Method Handlers and Helpers

		#region show Panels according to P0 button state

		/// <summary>
		/// Hides the split view and shows the More panel. The empty prompt leaves registered users
		/// a blank status line and unregistered users the demo line alone, and it is not logged.
		/// </summary>
		private void showMorePanel()
		{
			if ( this.IsHandleCreated )
			{
				this.Invoke( ( MethodInvoker )delegate
				{
					this.highlightP0Button( this.p0BtnMore );
					this.splitContainerLeftRight.Visible = false;
					this.p5MorePanel.Visible = true;
				} );
			}

			this.SetPrompt( "", false );
		}

		/// <summary>
		/// Must run on the UI thread; it is reached through Invoke from updateIPod or from button
		/// handlers. Like the other show methods, it brings its list and content panes to front,
		/// then calls their selection handlers directly so the content matches the current
		/// selection.
		/// </summary>
		private void showAudioPanes()
		{
			this.highlightP0Button( this.p0BtnAudio );
			this.splitContainerLeftRight.Visible = true;
			this.p5MorePanel.Visible = false;

			// Left Panel: p11AudioListsPane;

			this.p11AudioListsPane.BringToFront();

			// p22DetailsOverPicturePane
			this.p31AudioPane.BringToFront();

			// Fire events to force data to be reloaded
			this.p11AudioListsPane_SelectedTracklistChanged( null, null );
			this.p31AudioPane_SelectedTrackChanged( null, null );
			this.SetPrompt( pribera.Loc.S.P9Double_click_copy_audio, false );
		}

		/// <summary>
		/// Reuses p31AudioPane as the content pane for video tracks.
		/// </summary>
		private void showVideoPanes()
		{
			this.highlightP0Button( this.p0BtnVideo );
			this.splitContainerLeftRight.Visible = true;
			this.p5MorePanel.Visible = false;

			// Left Panel: p12VideoListsPane
			this.p12VideoListsPane.BringToFront();

			// p22DetailsOverPicturePane

			this.p31AudioPane.BringToFront();

			// Fire events to force data to be reloaded
			this.p12VideoListsPane_SelectedVideoListChanged( null, null );
			this.p31AudioPane_SelectedTrackChanged( null, null );
			this.SetPrompt( pribera.Loc.S.P9Double_click_copy_video, false );
		}

		private void showPhotosPanes()
		{
			this.highlightP0Button( this.p0BtnPictures );
			this.splitContainerLeftRight.Visible = true;
			this.p5MorePanel.Visible = false;

			// Left Pane: p13PictureListsPane;

			this.p13PictureListsPane.BringToFront();

			// p22DetailsOverPicturePane

			this.p33PicturesPane.BringToFront();

			// Without this code, if the album has not been seleat yet and the user goes to Books section first, picture section will have scrambled thumbnails.
			if ( this.p33PicturesPane.SelectedPictureThumbnailControl == null )
			{
				this.p33PicturesPane.SelectFirstP33PictureThumbnailControl();
			}

			// Fire events to force data to be reloaded
			this.p33PicturesPane_SelectedImageChanged( null, null );
			this.SetPrompt( pribera.Loc.S.P9Double_click_copy_picture, false );
		}

		private void showBooksPanes()
		{
			this.highlightP0Button( this.p0BtnBooks );
			this.splitContainerLeftRight.Visible = true;
			this.p5MorePanel.Visible = false;

			// Left Panel: p14BookListsPane;

			this.p14BookListsPane.BringToFront();

			// p22DetailsOverPicturePane

			this.p34BooksPane.BringToFront();

			// Fire events to force data to be reloaded
			this.p14BookListsPane_SelectedBookListChanged( null, null );
			this.p34BooksPane_SelectedBookChanged( null, null );
			this.SetPrompt( pribera.Loc.S.P9Double_click_copy_book, false );
		}

		/// <summary>
		/// Used where more button should be highlighted, more more panel should be shown, and the more panel shows device info tab
		/// </summary>
		private void showMorePanelDeviceInfoTab()
		{
			// The tab is switched after the panel is shown.
			this.showMorePanel();
			this.p5MorePanel.SwtichToDeviceInfoTab();
		}

		#endregion show Panels according to P0 button state

		#region Audio Button, Video Button, Picture Button and Books Button

		/// <summary>
		/// More needs no device, so unlike the category buttons it has no connection check.
		/// </summary>
		private void p0BtnMore_Click( object sender, EventArgs e )
		{
			this.showMorePanel();
		}

		/// <summary>
		/// Click only switches the view; the matching CheckedChanged handler also checks or
		/// unchecks every list in the pane. Without a device both fall back to the device info tab.
		/// </summary>
		private void p0BtnAudio_Click( object sender, EventArgs e )
		{
			if ( IsIPodConnected )
			{
				this.showAudioPanes();
			}
			else
			{
				this.showMorePanelDeviceInfoTab();
			}
		}

		private void chkAudio_CheckedChanged( object sender, EventArgs e )
		{
			if ( IsIPodConnected )
			{
				this.p11AudioListsPane.CheckUncheckAll( this.p0BtnAudio.Checked );
				this.showAudioPanes();
			}
			else
			{
				// Without a device the box cannot stay checked.
				this.p0BtnAudio.Checked = false;
				this.showMorePanelDeviceInfoTab();
			}
		}

		private void p0BtnVideo_Click( object sender, EventArgs e )
		{
			if ( IsIPodConnected )
			{
				this.showVideoPanes();
			}
			else
			{
				this.showMorePanelDeviceInfoTab();
			}
		}

		private void chkVideo_CheckedChanged( object sender, EventArgs e )
		{
			if ( IsIPodConnected )
			{
				this.p12VideoListsPane.CheckUncheckAll( this.p0BtnVideo.Checked );
				this.showVideoPanes();
			}
			else
			{
				this.p0BtnVideo.Checked = false;
				this.showMorePanelDeviceInfoTab();
			}
		}

		private void p0BtnPictures_Click( object sender, EventArgs e )
		{
			if ( IsIPodConnected )
			{
				// Pictures refresh the content pane from the selected album first, since
				// showPhotosPanes only refreshes the selected picture.
				this.p13PictureListsPane_SelectedPictureListIndexChanged( null, null );
				this.showPhotosPanes();
			}
			else
			{
				this.showMorePanelDeviceInfoTab();
			}
		}

		private void chkPictures_CheckedChanged( object sender, EventArgs e )
		{
			if ( IsIPodConnected )
			{
				this.p13PictureListsPane.CheckUncheckAll( this.p0BtnPictures.Checked );
				this.p13PictureListsPane_SelectedPictureListIndexChanged( null, null );
				this.showPhotosPanes();
			}
			else
			{
				this.p0BtnPictures.Checked = false;
				this.showMorePanelDeviceInfoTab();
			}
		}

		private void p0BtnBooks_Click( object sender, EventArgs e )
		{
			if ( IsIPodConnected )
			{
				this.showBooksPanes();
			}
			else
			{
				this.showMorePanelDeviceInfoTab();
			}
		}

		private void chkBooks_CheckedChanged( object sender, EventArgs e )
		{
			if ( IsIPodConnected )
			{
				this.p14BookListsPane.CheckUncheckAll( this.p0BtnBooks.Checked );
				this.showBooksPanes();
			}
			else
			{
				this.p0BtnBooks.Checked = false;
				this.showMorePanelDeviceInfoTab();
			}
		}

		/// <summary>
		/// De-highlights all five buttons, then highlights one, so one button at most shows
		/// highlighted; it also empties the details pane. Nothing happens before the handle exists.
		/// </summary>
		private void highlightP0Button( P0Button buttonToHighlight )
		{
			if ( this.IsHandleCreated )
			{
				this.Invoke( ( MethodInvoker )delegate
				{
					this.p0BtnAudio.DeHighlight();
					this.p0BtnVideo.DeHighlight();
					this.p0BtnPictures.DeHighlight();
					this.p0BtnBooks.DeHighlight();
					this.p0BtnMore.DeHighlight();

					buttonToHighlight.Hightlight();

					// Done to clean pane because switching default more from Audio to something else causes audio to be logn lost and retain incorrect information
					this.p22DetailsOverPicturePane.ClearPane();
				} );
			}
		}

		#endregion Audio, Videos, Photos and Books Button

		#region Title Bar Buttons

		/// <summary>
		/// Compares the exact runtime type, so a control derived from Panel is not wired.
		/// </summary>
		private void setMouseHandlers( object target )
		{
			if ( target.GetType() == typeof( System.Windows.Forms.Panel ) )
			{
				// We have to do this with a panel - handlers don't work on a form for mouse events submitted from sub-controls on the form

				( ( System.Windows.Forms.Panel )target ).MouseMove +=
					new System.Windows.Forms.MouseEventHandler( this.form_MouseMove );

				( ( System.Windows.Forms.Panel ) target ).MouseUp +=
					new System.Windows.Forms.MouseEventHandler( this.form_MouseUp );

				( ( System.Windows.Forms.Panel ) target ).MouseDown +=
					new System.Windows.Forms.MouseEventHandler( this.form_MouseDown );
			}
		}

		private void minimizeWindow()
		{
			this.WindowState = FormWindowState.Minimized;
		}

		/// <summary>
		/// Toggles against the primary screen's working area: the first call saves the bounds and
		/// fills the area, and a call while filling it restores the saved bounds.
		/// </summary>
		private void maximizeWindow()
		{
			if ( this.Bounds != Screen.PrimaryScreen.WorkingArea )
			{
				// Save the current size and location
				oldBounds = this.Bounds;

				// Set the Maximized bounds to Maximized form
				this.Bounds = Screen.PrimaryScreen.WorkingArea;
			}
			else
			{
				// Return the Form to its old size and position and state(normal)
				this.Bounds = oldBounds;
			}
		}

		private void panelHeaderMiddle_DoubleClick( object sender, EventArgs e )
		{
			maximizeWindow();
		}

		private void panelHeaderLeft_DoubleClick( object sender, EventArgs e )
		{
			maximizeWindow();
		}

		/// <summary>
		/// A press anywhere on the footer corner starts a resize, recording the form size and the
		/// screen cursor position.
		/// </summary>
		private void panelFooterRight_MouseDown( object sender, MouseEventArgs e )
		{
			this.bMoving = true;

			if ( sender.GetType() == typeof( System.Windows.Forms.Panel ) )
			{
				Panel p = ( System.Windows.Forms.Panel ) sender;
				if ( p.Name == "panelFooterRight" )
				{
					this.bMoving = false;
					this.bGrowing = true;
					this.originalWidth = this.Width;
					this.originalHeight = this.Height;

					Point mousepos = Control.MousePosition;
					this.clickPoint.X = mousepos.X;
					this.clickPoint.Y = mousepos.Y;
				}
			}
		}

		/// <summary>
		/// New size is the original size plus the cursor's travel, applied per axis only above 900
		/// wide and 580 tall. Example: from 1123x635, a drag of (-300, +20) gives width 823, which
		/// is ignored, and height 655, which is applied.
		/// </summary>
		private void panelFooterRight_MouseMove( object sender, MouseEventArgs e )
		{
			if ( bGrowing )
			{
				if ( sender.GetType() == typeof( System.Windows.Forms.Panel ) )
				{
					Panel p = ( System.Windows.Forms.Panel ) sender;
					if ( p.Name == "panelFooterRight" )
					{
						Point mousepos = Control.MousePosition;
						int uwidth = originalWidth + ( mousepos.X - clickPoint.X );
						int uheight = originalHeight + ( mousepos.Y - clickPoint.Y );

						if ( uwidth > 900 )
						{
							this.Width = uwidth;
							this.widthOffset = this.Width - 100;
						}

						if ( uheight > 580 )
						{
							this.Height = uheight;
						}

						// Repaint while resizing
						this.Update();
					}
				}
			}
		}

		/// <summary>
		/// Ends either drag mode and records the final width in widthOffset.
		/// </summary>
		private void panelFooterRight_MouseUp( object sender, MouseEventArgs e )
		{
			if ( this.bGrowing )
			{
				this.widthOffset = this.Width - 100;
			}

			this.bMoving = false;
			this.bGrowing = false;
			this.clickPoint.X = -1;
			this.clickPoint.Y = -1;
		}

		/// <summary>
		/// While moving, the form's location is the screen cursor minus the press offset; for the
		/// middle and right header panels their x position within the header is also subtracted.
		/// Example: a press at (20, 10) in the middle panel with the cursor at (700, 300) moves the
		/// form to (93, 290).
		/// </summary>
		private void form_MouseMove( object sender, MouseEventArgs e )
		{
			if ( bMoving )
			{
				Point mousepos = Control.MousePosition;
				mousepos.X -= this.clickPoint.X;
				mousepos.Y -= this.clickPoint.Y;

				if ( sender.GetType() == typeof( System.Windows.Forms.Panel ) )
				{
					Panel p = ( System.Windows.Forms.Panel ) sender;
					if ( p.Name == "panelHeaderMiddle" )
					{
						mousepos.X -= 587;
					}

					if ( p.Name == "panelHeaderRight" )
					{
						mousepos.X -= ( 587 + panelHeaderMiddle.Width );
					}
				}

				this.Location = mousepos;
			}
			else
			{
				if ( bGrowing )
				{
					if ( sender.GetType() == typeof( System.Windows.Forms.Panel ) )
					{
						Panel p = ( System.Windows.Forms.Panel ) sender;
						if ( p.Name == "panelFooterRight" )
						{
							Point mousepos = Control.MousePosition;
							int uwidth = originalWidth + ( mousepos.X - clickPoint.X );
							int uheight = originalHeight + ( mousepos.Y - clickPoint.Y );
							if ( uwidth > 900 )
							{
								this.Width = uwidth;
								this.widthOffset = this.Width - 100;
							}
							// This path accepts any height above 200.
							if ( uheight > 200 )
							{
								this.Height = uheight;
							}
						}
					}
				}
				else
				{
					if ( sender.GetType() == typeof( System.Windows.Forms.Panel ) )
					{
						Panel p = ( System.Windows.Forms.Panel ) sender;
						if ( p.Name == "panelFooterRight" )
						{
							if ( e.X > 80 && e.Y > 356 )
							{
								this.Cursor = Cursors.SizeNWSE;
							}
							else
							{
								this.Cursor = Cursors.Default;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Starts a move by default; unless a resize began, the cursor position inside the pressed
		/// panel becomes the drag offset.
		/// </summary>
		private void form_MouseDown( object sender, MouseEventArgs e )
		{
			this.bMoving = true;

			if ( sender.GetType() == typeof( System.Windows.Forms.Panel ) )
			{
				Panel p = ( System.Windows.Forms.Panel ) sender;
				if ( p.Name == "panelFooterRight" )
				{
					if ( e.X > 80 && e.Y > 356 )
					{
						this.bMoving = false;
						this.bGrowing = true;
						this.originalWidth = this.Width;
						this.originalHeight = this.Height;

						Point mousepos = Control.MousePosition;
						this.clickPoint.X = mousepos.X;
						this.clickPoint.Y = mousepos.Y;
					}
				}
			}

			if ( !this.bGrowing )
			{
				this.clickPoint.X = e.X;
				this.clickPoint.Y = e.Y;
			}
		}

		/// <summary>
		/// Same reset as the footer's mouse up, for the header panels.
		/// </summary>
		private void form_MouseUp( object sender, MouseEventArgs e )
		{
			if ( this.bGrowing )
			{
				this.widthOffset = this.Width - 100;
			}

			this.bMoving = false;
			this.bGrowing = false;
			this.clickPoint.X = -1;
			this.clickPoint.Y = -1;
		}

		#endregion Title Bar Buttons

		#region Minimize Button

		/// <summary>
		/// Hover swaps in the active bitmap and leaving restores it; the title bar actions fire on
		/// left mouse up, not on click.
		/// </summary>
		private void buttonMinimize_MouseEnter( object sender, EventArgs e )
		{
			this.buttonMinimize.BackgroundImage = Properties.Resources.button_minimize_active;
		}

		private void buttonMinimize_MouseLeave( object sender, EventArgs e )
		{
			this.buttonMinimize.BackgroundImage = Properties.Resources.button_minimize;
		}

		private void buttonMinimize_MouseUp( object sender, MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left )
			{
				minimizeWindow();
			}
		}

		#endregion Minimize Button

		#region Magnify Button

		private void buttonMaximize_MouseEnter( object sender, EventArgs e )
		{
			this.buttonMaximize.BackgroundImage = Properties.Resources.button_maximize_active;
		}

		private void buttonMaximize_MouseLeave( object sender, EventArgs e )
		{
			this.buttonMaximize.BackgroundImage = Properties.Resources.button_maximize;
		}

		private void buttonMaximize_MouseUp( object sender, MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left )
			{
				maximizeWindow();
			}
		}

		#endregion Magnify Button

		#region Exit Button

		/// <summary>
		/// If the rip dialog's registration form is visible, it is activated and closing is
		/// abandoned. Otherwise pending device changes are saved and the device lock taken in
		/// updateIPod is released before the form closes.
		/// </summary>
		private void closeForm()
		{
			if ( frmRip != null )
			{
				// If Need new registration to proceed copy is up, then it is not safe to close Form IRecover since that will cause null pointer exception
				// And should not allow the person to change registration information.
				RegistrationForm regForm = frmRip.RegistrationFormPoppingUpDuringRip;
				if ( regForm != null
					&& regForm.Visible )
				{
					// Activation is marshalled to the registration form's own thread.
					regForm.Invoke( ( MethodInvoker )delegate()
					{
						regForm.Activate();
					} );

					return;
				}
			}

			if ( IPod != null )
			{
				IPod.SaveChanges();
				IPod.ReleaseLock();
			}

			SetPrompt( "Closing PribeRa..." );

			this.Close();
		}

		private void buttonExit_MouseUp( object sender, MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left )
			{
				closeForm();
			}
		}

		private void buttonExit_MouseEnter( object sender, EventArgs e )
		{
			this.buttonExit.BackgroundImage = Properties.Resources.button_exit_active;
		}

		private void buttonExit_MouseLeave( object sender, EventArgs e )
		{
			this.buttonExit.BackgroundImage = Properties.Resources.button_exit;
		}

		private void chkDetails_CheckedChanged( object sender, EventArgs e )
		{
			// Flips the pane's flag on each change rather than passing Checked.
			this.p22DetailsOverPicturePane.ToggleShowDetailsFlag();
		}

		#endregion Exit Button

		#region ShowBigP22

		/// <summary>
		/// Undoes the Find More buttons that p13PictureListsPane_PreScanDone adds to the four list
		/// panes.
		/// </summary>
		public void RemoveFindMoreButtons()
		{
			this.p11AudioListsPane.RemoveFindMoreButton();
			this.p12VideoListsPane.RemoveFindMoreButton();
			this.p13PictureListsPane.RemoveFindMoreButton();
			this.p14BookListsPane.RemoveFindMoreButton();
		}

		/// <summary>
		/// Adds deep-search results to each category's list pane only when that category found at
		/// least one file; empty categories leave their panes as they are.
		/// </summary>
		public void SearchDoneFromAFolder( IOSDeepSearcher iOSDeepSearcher )
		{
			if ( iOSDeepSearcher.FilesFinder.AudioFilesFound.Count > 0 )
				this.p11AudioListsPane.AddDeepSearchAudioLists( iOSDeepSearcher );

			if ( iOSDeepSearcher.FilesFinder.VideoFilesFound.Count > 0 )
				this.p12VideoListsPane.AddDeepSearchVideoLists( iOSDeepSearcher );

			if ( iOSDeepSearcher.FilesFinder.PicturesFound.Count > 0 )
				this.p13PictureListsPane.AddDeepSearchPictureLists( iOSDeepSearcher );

			if ( iOSDeepSearcher.FilesFinder.BooksFound.Count > 0 )
				this.p14BookListsPane.AddDeepSearchBookLists( iOSDeepSearcher );
		}

		#endregion

		#region Rip Files

		private void lblRipFiles_MouseEnter( object sender, EventArgs e )
		{
			this.lblRipFiles.Image = Properties.Resources.button_rip_files_active_v2;
		}

		private void lblRipFiles_MouseLeave( object sender, EventArgs e )
		{
			// While the dialog is open the label keeps its active image.
			if ( !frmRipIsOpen )
				this.lblRipFiles.Image = Properties.Resources.button_rip_files_v2;
		}

		/// <summary>
		/// ShowDialog is modal and blocks until the dialog closes; FrmRipClosed clears the flag and
		/// restores the idle image.
		/// </summary>
		private void lblRipFiles_Click( object sender, EventArgs e )
		{
			frmRipIsOpen = true;

			this.lblRipFiles.Image = Properties.Resources.button_rip_files_active_v2;

			frmRip = new FrmRip();
			frmRip.ShowDialog( this );
		}

		public void FrmRipClosed()
		{
			frmRipIsOpen = false;

			this.lblRipFiles.Image = Properties.Resources.button_rip_files_v2;
		}

		public void UpdateRipResults()
		{
			// Forwards rip results to the audio pane so its list shows the new copy state.
			this.p31AudioPane.UpdateRipResults();
		}

		#endregion

		#region Close and Dispose

		private void Form1_FormClosing( object sender, FormClosingEventArgs e )
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, not during
			// finalization.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Close and Dispose
	}
}
