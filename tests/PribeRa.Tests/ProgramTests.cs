/*
 * Drives the running program through a shared ProgramFixture. The tests read the panes filled from
 * the test device, copy tracks, books and pictures into the rip folder, and play a copied track.
 * They also sort the audio grid, count copies against a limit held in the registry, run a deep
 * search, unplug and replug the device by moving its folder, and upload zipped logs to a local
 * HTTP listener. Control work goes through program.OnUi, and clicks reach the protected WinForms
 * handlers by reflection. The panes are singletons shared by the tests, so several tests put back
 * the check marks, flags and settings they change before returning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using SharePodLib.Parsers.iTunesDB;
using Xunit;

namespace pribera.Tests
{
    /// <summary>
    /// The program's jobs, run through its main window over the test device.
    /// </summary>
    [Collection("Program")]
    public class ProgramTests
    {
        /// <summary>
        /// Supplied by xUnit through the constructor. It gives the main form, the folders in use
        /// (Root, DeviceDir, RipDir) and OnUi, through which the tests run their control work.
        /// </summary>
        private readonly ProgramFixture program;

        public ProgramTests(ProgramFixture program)
        {
            this.program = program;
        }

        /// <summary>
        /// Builds the expected path of a copied file from RipDir, then the device serial, then the
        /// given parts. For example, ripped("Picture", "DCIM", "IMG_0001.JPG") gives
        /// RipDir\&lt;serial&gt;\Picture\DCIM\IMG_0001.JPG.
        /// </summary>
        private string ripped(params string[] path)
        {
            return Path.Combine(new[] { program.RipDir, ProgramFixture.Serial }.Concat(path).ToArray());
        }

        /// <summary>
        /// Searches the whole tree under parent, nested children included, and takes the first
        /// match. A missing name throws IndexOutOfRangeException rather than returning null, and a
        /// control of another type throws InvalidCastException.
        /// </summary>
        private static T find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Raises the Click event by invoking the protected OnClick through reflection, so the
        /// handlers run without a mouse. Each use in this class runs inside program.OnUi.
        /// </summary>
        private static void click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void ConnectedDevice_FillsEveryPane()
        {
            // Checks the state the fixture's device leaves after connecting: its serial, one audio
            // track with its artist, one video, one book, and the DCIM folder with two pictures.
            Assert.Equal(ProgramFixture.Serial, Form1.IPod.DeviceInfo.SerialNumber);
            Assert.Equal(new[] { "Morning" }, P11AudioListsPane.GetInstance().SelectedTracklist.Select(t => t.Title));
            Assert.Equal("Test Band", P11AudioListsPane.GetInstance().SelectedTracklist[0].Artist);
            Assert.Equal(new[] { "clip" }, P12VideoListsPane.GetInstance().SelectedVideoList.Select(t => t.Title));
            // IsNew is false for a source the pane already holds, so the .MOV under DCIM sits in
            // the video list, while the picture list below holds only the two JPGs.
            Assert.False(P12VideoListsPane.GetInstance().IsNew("/DCIM/100APPLE/IMG_0003.MOV"));
            Assert.Equal(new[] { "manual" }, P14BookListsPane.GetInstance().SelectedBookList.Select(t => t.Title));
            P13PictureListControl dcim = P13PictureListsPane.GetInstance().SelectedP13PictureListControl;
            Assert.Equal("DCIM", dcim.FolderName);
            Assert.Equal(new[] { "IMG_0001.JPG", "IMG_0002.JPG" }, dcim.PictureList.Select(p => p.FileNameForDisplay));
        }

        [Fact]
        public void CopiedTrack_IsAtItsDestinationAndReadsRecovered()
        {
            TrackAbstractBase track = P11AudioListsPane.GetInstance().SelectedTracklist[0];
            // Limits.Total counts the copies made, and one successful rip must add exactly one.
            int copiesBefore = Limits.Total;

            FrmRipOneFile.RipTrack(track);

            // The destination is Audio\iTunes\artist\album\title under the serial folder, with the
            // byte size in parentheses before the extension.
            Assert.Equal(ripped("Audio", "iTunes", "Test Band", "First Album", string.Format("Morning({0}).mp3", track.FileSize)), track.Destination);
            Assert.True(File.Exists(track.Destination));
            Assert.Equal(RecoveryResult.RecoveredSuccessfullyInPCFileSystem, track.Recovery);
            Assert.Equal(copiesBefore + 1, Limits.Total);

            // A copy of another size does not count as the track.
            File.WriteAllText(track.Destination, "cut short");
            // The status has to be read again after the overwrite. The rip that follows replaces
            // the short file, and IsOnPC is true again.
            track.RecheckRecoveryStatus();
            Assert.Equal(RecoveryResult.NotRecovered, track.Recovery);
            FrmRipOneFile.RipTrack(track);
            Assert.True(track.IsOnPC);
        }

        [Fact]
        public void CopiedTrack_PlaysInThePlayer()
        {
            TrackAbstractBase track = P11AudioListsPane.GetInstance().SelectedTracklist[0];
            FrmRipOneFile.RipTrack(track);
            // The player is created and driven inside OnUi like the other control objects here.
            // PlayTrack without a path only resumes whatever is loaded.
            P21QuickTimeWrapper player = program.OnUi(() => new P21QuickTimeWrapper());
            program.OnUi(() => player.PlayTrack()); // nothing loaded yet: resuming does nothing
            Assert.False(player.IsPlaying);

            Assert.True(program.OnUi(() => player.PlayTrack(track.Destination)));
            Assert.True(player.IsPlaying);
            Assert.Equal(4, player.MusicLength); // 3.1 seconds, rounded up
            program.OnUi(() => player.PauseTrack());
            Assert.True(player.IsPaused);
            // A missing file makes PlayTrack return false rather than throw.
            Assert.False(program.OnUi(() => player.PlayTrack(Path.Combine(program.Root, "missing.mp3"))));

            // Forward and back do nothing while the track list is empty.
            MusicControls controls = find<MusicControls>(program.Form, "musicControls");
            program.OnUi(() =>
            {
                // With an empty track list, neither click may throw. The button is put back to
                // Play afterwards.
                P31AudioPane.GetInstance().SetTracks(new TrackAbstractBase[0]);
                controls.ShowPauseButton();
                click(find<Control>(controls, "picForward"));
                click(find<Control>(controls, "picBack"));
                controls.ShowPlayButton();
            });

            // A volume set by the program repaints the slider.
            VolumeControl volume = find<VolumeControl>(program.Form, "volumeControl");
            bool repainted = false;
            program.OnUi(() =>
            {
                // The handler is attached before both sets. Setting 80 and then 50 means at least
                // one set changes the value, whatever the volume was before.
                volume.Invalidated += (sender, e) => repainted = true;
                volume.Volume = 80;
                volume.Volume = 50;
            });
            Assert.True(repainted);
        }

        [Fact]
        public void Details_ShowOverThePictureOfEveryPane()
        {
            // A second pane in its own form shows that toggling the flag on the main window's pane
            // changes what the other pane does on its next UpdateContent, so the flag is shared
            // between instances.
            P22DetailsOverPicturePane mainPane = find<P22DetailsOverPicturePane>(program.Form, "p22DetailsOverPicturePane");
            List<string> details = new List<string> { "Title: alpha", "File size: 1 KB" };
            bool[] shown = program.OnUi(() =>
            {
                P22DetailsOverPicturePane otherPane = new P22DetailsOverPicturePane();
                Form host = new Form();
                host.Controls.Add(otherPane);
                host.Show();
                // The first UpdateContent fills pnlDetails. Its first label is kept so the test
                // can see that the second call disposes it.
                otherPane.UpdateContent(null, details);
                Control panel = find<Control>(otherPane, "pnlDetails");
                Control oldLabel = panel.Controls[0];
                mainPane.ToggleShowDetailsFlag();
                otherPane.UpdateContent(null, details);
                bool[] result = { panel.Visible, oldLabel.IsDisposed };
                // Toggling again restores the shared flag for later tests before the host form is
                // closed.
                mainPane.ToggleShowDetailsFlag();
                host.Close();
                return result;
            });

            Assert.Equal(new[] { true, true }, shown);
        }

        [Fact]
        public void ClickOnTheTitleHeader_SortsByTitleAndAgainReversed()
        {
            P31AudioPane pane = P31AudioPane.GetInstance();
            DataGridView grid = (DataGridView)pane.Controls.Find("dgvTracks", true)[0];
            // One video and one audio track, so the grid holds rows of both kinds.
            TrackAbstractBase[] tracks = P12VideoListsPane.GetInstance().SelectedVideoList.Concat(P11AudioListsPane.GetInstance().SelectedTracklist).ToArray();
            // Reads the titles in the current row order from the bound items each time it is
            // called.
            Func<string[]> titles = () => program.OnUi(() => grid.Rows.Cast<DataGridViewRow>().Select(r => ((TrackAbstractBase)r.DataBoundItem).Title).ToArray());
            Action clickTitleHeader = () => program.OnUi(() =>
            {
                // Row index -1 gives the header cell of the column bound to Title. Single throws
                // if no column, or more than one, is bound to it.
                Rectangle header = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "Title").Index, -1, false);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, header.X + 5, header.Y + 5, 0);
                // DataGridView sorts from its own mouse handling, so down, click and up go to the
                // protected handlers in the order a real click produces, at a point 5 pixels
                // inside the header.
                foreach (string handler in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
                    typeof(DataGridView).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { click });
            });
            program.OnUi(() => pane.SetTracks(tracks));
            // The expected order comes from SortTitle, not Title. The second click must give
            // exactly the reverse.
            string[] ascending = tracks.OrderBy(t => t.SortTitle).Select(t => t.Title).ToArray();

            clickTitleHeader();
            Assert.Equal(ascending, titles());
            clickTitleHeader();
            Assert.Equal(Enumerable.Reverse(ascending), titles());
        }

        [Fact]
        public void DemoLimit_IsReachedAt200CopiesAndTheCountLasts()
        {
            // The count is the value Total under DemoKey in the current user's registry. Starting
            // it at 199 leaves one copy before the limit.
            Registry.CurrentUser.CreateSubKey(ProgramFixture.DemoKey).SetValue("Total", 199);
            Assert.False(Limits.LimitReached);
            // SetPrompt returns the prompt with the limit note appended, and 200 - 199 gives "1
            // left".
            Assert.EndsWith("Demo mode: 200 copies in all, 1 left.", program.Form.SetPrompt("Ready", false));

            Limits.BumpTotal();

            Assert.True(Limits.LimitReached);
            // BumpTotal writes the new count back to the registry, so the count is kept outside
            // the process.
            Assert.Equal(200, Registry.CurrentUser.OpenSubKey(ProgramFixture.DemoKey).GetValue("Total"));
            Limits.BumpTotal();
            // Another bump at the limit must still report 0 left, with no negative remainder. With
            // an empty base prompt, the note is the whole text.
            Assert.Equal("Demo mode: 200 copies in all, 0 left.", program.Form.SetPrompt("", false));
        }

        [Fact]
        public void DeepSearch_SortsWhatItFindsIntoTheListPanes()
        {
            // The form is built and shown on the UI thread and returned so it can be closed once
            // the search ends.
            FrmDeepSearch deepSearch = program.OnUi(() =>
            {
                FrmDeepSearch form = new FrmDeepSearch();
                form.Show();
                // Unticking every row disables Start; ticking a box itself enables it again.
                foreach (Control caption in form.Controls.Find("lblDigOption", true))
                    click(caption);
                Assert.False(find<Button>(form, "btnStartDeepSearch").Enabled);
                click(find<CheckBox>(form, "chkDigOption"));
                Assert.True(find<Button>(form, "btnStartDeepSearch").Enabled);
                // All four kinds are searched. The search goes on after StartDeepSearch returns,
                // which is why the test then waits on the audio pane.
                form.StartDeepSearch(new DeepSearchOptions(true, true, true, true));
                return form;
            });
            // The audio pane's find-more button is gone while no search runs. WaitFor polls the
            // condition, and the text names what is awaited.
            ProgramFixture.WaitFor(() => !ProgramFixture.HasFindMoreButton(P11AudioListsPane.GetInstance()), "the deep search to end");
            program.OnUi(() => deepSearch.Close());

            P11AudioListsPane audio = P11AudioListsPane.GetInstance();
            P14BookListsPane books = P14BookListsPane.GetInstance();
            // Found files land by kind: the two recordings go to audio and not to books, the two
            // PDFs go to books, and guide.pdf is not in audio. tiny.mp3 is in no audio list.
            Assert.False(audio.IsNew("/Recordings/memo.mp3"));
            Assert.False(audio.IsNew("/Recordings/old.tm3"));
            Assert.True(audio.IsNew("/Recordings/tiny.mp3"));
            Assert.True(books.IsNew("/Recordings/memo.mp3"));
            Assert.False(books.IsNew("/Books/guide.pdf"));
            Assert.False(books.IsNew("/Documents/novel.pdf"));
            Assert.True(audio.IsNew("/Books/guide.pdf"));
            // The media area's DCIM pictures were listed at connect time, so the deep search leaves them out.
            P13PictureListControl found = P13PictureListsPane.GetInstance().Controls[0].Controls.OfType<P13PictureListControl>().Single(l => l.FolderName == Globals.ComAppleAfc);
            Assert.Equal(new[] { "poster.png" }, found.PictureList.Select(p => p.FileNameForDisplay));

            TrackAbstractBase oldRecording = audio.Controls[0].Controls.OfType<P12TrackListControl>().SelectMany(l => l.TrackList).Single(t => t.Source == "/Recordings/old.tm3");
            // old.tm3 is copied as .mp3 into Audio\<ComAppleAfc>, with its 4000-byte size in the
            // name.
            Assert.Equal(ripped("Audio", Globals.ComAppleAfc, "old(4000).mp3"), oldRecording.Destination);
        }

        [Fact]
        public void CopiedPicture_IsInItsAlbumFolder_AndAnUnreadableOneIsLeftOut()
        {
            var pictures = P13PictureListsPane.GetInstance().SelectedP13PictureListControl.PictureList;
            PictureAbstractBase photo = pictures[0];
            PictureAbstractBase broken = pictures[1];

            // The first copy returns Recovered, and a repeat returns AlreadyInPC.
            Assert.Equal(RecoveryResult.Recovered, program.OnUi(() => photo.CopyPictureToPC()));
            Assert.True(File.Exists(ripped("Picture", "DCIM", "IMG_0001.JPG")));
            Assert.Equal(RecoveryResult.AlreadyInPC, program.OnUi(() => photo.CopyPictureToPC()));
            // The second picture yields NotValid_Removed, is unticked, and leaves no file in the
            // album folder.
            Assert.Equal(RecoveryResult.NotValid_Removed, program.OnUi(() => broken.CopyPictureToPC()));
            Assert.False(broken.Checked);
            Assert.False(File.Exists(ripped("Picture", "DCIM", "IMG_0002.JPG")));
        }

        [Fact]
        public void CopiedBook_IsAtItsDestination()
        {
            TrackAbstractBase book = P14BookListsPane.GetInstance().SelectedBookList[0];
            TrackAbstractBase song = P11AudioListsPane.GetInstance().SelectedTracklist[0];
            // The song is copied before its progress handler is attached, so the handler could
            // only fire from the book copy. Zero calls shows the book's progress does not reach
            // the song.
            song.CopyToDestinationAndRecheckRecoveryStatus();
            int songProgress = 0;
            song.FileCopyProgress += (length, done) => songProgress++;

            book.CopyToDestinationAndRecheckRecoveryStatus();

            Assert.Equal(0, songProgress);

            Assert.Equal(ripped("Book", "iTunes", "manual(2000).pdf"), book.Destination);
            // The copy must hold the full 2000 bytes, the same size that is written into its name.
            Assert.Equal(2000, new FileInfo(book.Destination).Length);
            Assert.Equal(RecoveryResult.RecoveredSuccessfullyInPCFileSystem, book.Recovery);

            // A ticked book counts as selected in the books grid.
            bool selected = program.OnUi(() =>
            {
                // The books button is clicked first, so the books pane is the one shown when it is
                // filled.
                click(find<Control>(program.Form, "p0BtnBooks"));
                book.Checked = true;
                P34BooksPane.GetInstance().SetTracks(new[] { book });
                return P34BooksPane.GetInstance().AreBooksSelected;
            });
            // The tick is cleared again so later tests see the book unticked.
            book.Checked = false;
            Assert.True(selected);
        }

        [Fact]
        public void RipWindow_ShowsWhatIsLeftToCopyAndTheFreeSpace()
        {
            string[] labels = program.OnUi(() =>
            {
                // Every video is ticked before FrmRip opens and unticked again before returning,
                // so the shared pane is left as it was found.
                P12VideoListsPane.GetInstance().CheckUncheckAll(true);
                FrmRip rip = new FrmRip();
                rip.Show();
                string[] texts = new[] { "lblVideoFiles", "lblPictures", "lblDriveFreeSpace" }.Select(name => rip.Controls.Find(name, true)[0].Text).ToArray();
                rip.Close();
                P12VideoListsPane.GetInstance().CheckUncheckAll(false);
                return texts;
            });

            // The two videos are counted with their combined size shown in KB with two decimals.
            Assert.Equal("2 video files, 2 not recovered, in 4.88 KB", labels[0]);
            Assert.Equal("0 pictures", labels[1]);
            // The free-space line names the drive root of RipDir, such as "C:\ drive has ".
            Assert.StartsWith(Path.GetPathRoot(program.RipDir) + " drive has ", labels[2]);
        }

        [Fact]
        public void UnpluggingAndPluggingIn_EmptiesAndRefillsThePanes()
        {
            // Moving the device folder away acts as unplugging, and moving it back acts as
            // plugging in.
            string away = program.DeviceDir + ".away";
            Control playlist = P11AudioListsPane.GetInstance().Controls[0].Controls[0];
            Directory.Move(program.DeviceDir, away);
            // Both the iTunes device and the deep-search device must be gone. The panes are then
            // empty, so the song's path counts as new.
            ProgramFixture.WaitFor(() => Form1.IPod == null && !Form1.IOSDeviceForDeepSearch.IsConnected, "the device to go");
            Assert.True(P11AudioListsPane.GetInstance().IsNew("/iTunes_Control/Music/F00/song.mp3"));

            Directory.Move(away, program.DeviceDir);
            // After the move back the device is read again, and the find-more button marks the
            // audio pane as refilled.
            ProgramFixture.WaitFor(() => Form1.IPod != null && ProgramFixture.HasFindMoreButton(P11AudioListsPane.GetInstance()), "the device to come back");
            Assert.False(P11AudioListsPane.GetInstance().IsNew("/iTunes_Control/Music/F00/song.mp3"));
            // The pane rebuilt its playlist controls, disposing the one taken before the unplug.
            Assert.True(playlist.IsDisposed);
        }

        [Fact]
        public void LogUpload_PostsTheZippedLogsAndReadsTheServersAnswer()
        {
            // A closed log window no longer listens for new log lines.
            EventLog.ShowWindow();
            // The log window is fetched from the open forms and closed.
            EventLog logWindow = program.OnUi(() => Application.OpenForms.OfType<EventLog>().Single());
            program.OnUi(() => logWindow.Close());
            // NewLogAdded is a non-public static field of LogWriter, read by reflection. A null
            // delegate means no listeners at all.
            Delegate newLogAdded = (Delegate)typeof(LogWriter).GetField("NewLogAdded", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Assert.DoesNotContain(logWindow, newLogAdded == null ? new object[0] : newLogAdded.GetInvocationList().Select(handler => handler.Target));

            // A local HttpListener on port 8767 answers two uploads, first "true" and then
            // "false".
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:8767/");
            server.Start();
            string received = null;
            // Each request body is kept in received, and the reply body is just the answer text.
            Thread answering = new Thread(() =>
            {
                foreach (string answer in new[] { "true", "false" })
                {
                    HttpListenerContext context = server.GetContext();
                    received = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes(answer);
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            });
            answering.Start();
            // The upload URL setting points at the listener, and the prefix match accepts the
            // file_upload.php path under it.
            Properties.Settings.Default["LogUploadUrl"] = "http://127.0.0.1:8767/file_upload.php";
            try
            {
                long zipFileSize;
                // A "true" reply makes the upload succeed, and the out value gives the zip's size
                // in bytes.
                Assert.True(LogFileUploader.UploadZippedGRLogFiles("Test", out zipFileSize));
                Assert.True(zipFileSize > 0);
                // The multipart body names the zip from the registration state and the given tag.
                Assert.Contains("filename=\"Not Registered Test.zip\"", received);
                // The second reply, "false", makes the same call return false.
                Assert.False(LogFileUploader.UploadZippedGRLogFiles("Test", out zipFileSize));
            }
            finally
            {
                // The finally block stops the listener even when an assertion fails. Join waits at
                // most 5000 ms for the answering thread.
                answering.Join(5000);
                server.Stop();
            }
        }
    }
}
