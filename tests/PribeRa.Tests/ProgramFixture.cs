/*
 * Builds a throwaway iOS device folder under the temp directory, points the program at it through
 * STUB_DEVICE_DIR and its rip folder setting, then runs Form1 on a dedicated STA thread and polls
 * until the audio lists pane shows its button. Tests reach the form through OnUi, which marshals
 * work onto that thread. The registry count under DemoKey is read when the fixture is built and
 * written back on Dispose. The xunit collection shares one fixture across its tests, and tests
 * never run in parallel.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pribera.Tests
{
    /// <summary>
    /// Runs the program's main window on a UI thread of its own, over an iOS device folder made for
    /// the tests, and waits until the device is loaded and its pictures are scanned.
    /// </summary>
    public sealed class ProgramFixture : IDisposable
    {
        public const string Serial = "TESTSERIAL";
        /// <summary>
        /// Each fixture gets a fresh 32-hex-digit folder, so leftovers from an earlier run cannot
        /// collide with it.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "pribera-tests-" + Guid.NewGuid().ToString("N"));
        public string DeviceDir { get { return Path.Combine(Root, "device"); } }
        public string RipDir { get { return Path.Combine(Root, "rip"); } }
        public Form1 Form { get; private set; }
        /// <summary>
        /// This field initializer runs before the constructor body. CreateSubKey makes the key if
        /// it is missing. The value is null when no "Total" was stored.
        /// </summary>
        private readonly object savedCopyCount = Registry.CurrentUser.CreateSubKey(DemoKey).GetValue("Total");
        public const string DemoKey = @"Software\PribeRa Demo";

        public ProgramFixture()
        {
            string music = Path.Combine(DeviceDir, "iTunes_Control", "Music");
            Write(Path.Combine(DeviceDir, "iTunes_Control", "Device", "SysInfo"), "Name: Anna\nModel: iPhone\nFamily: iOS\nSerialNumber: " + Serial
                + "\nProductType: iPhone3,1\nMarketingName: iPhone 4\nDeviceClass: iPhone\n");
            MakeMp3(Path.Combine(music, "F00", "song.mp3"), "Morning", "Test Band", "First Album");
            MakeFile(Path.Combine(music, "F01", "clip.mp4"), 2000);
            MakeFile(Path.Combine(music, "F02", "manual.pdf"), 2000);
            // The line is a path relative to the device folder, so it matches song.mp3 above.
            Write(Path.Combine(DeviceDir, "iTunes_Control", "iTunes", "Playlists", "Road.m3u"), "iTunes_Control/Music/F00/song.mp3\n");
            MakePicture(Path.Combine(DeviceDir, "DCIM", "100APPLE", "IMG_0001.JPG"));
            MakeFile(Path.Combine(DeviceDir, "DCIM", "100APPLE", "IMG_0002.JPG"), 2000);
            MakeFile(Path.Combine(DeviceDir, "DCIM", "100APPLE", "IMG_0003.MOV"), 3000);
            MakeMp3(Path.Combine(DeviceDir, "Recordings", "memo.mp3"), "Memo", "Anna", "");
            // These files are filler bytes, not valid media, at chosen sizes.
            MakeFile(Path.Combine(DeviceDir, "Recordings", "old.tm3"), 4000);
            MakeFile(Path.Combine(DeviceDir, "Recordings", "tiny.mp3"), 1024);
            MakePicture(Path.Combine(DeviceDir, "Downloads", "poster.png"));
            MakeFile(Path.Combine(DeviceDir, "Books", "guide.pdf"), 3000);
            MakeFile(Path.Combine(DeviceDir, "Applications", "com.example.Reader", "Documents", "novel.pdf"), 5000);

            Environment.SetEnvironmentVariable("STUB_DEVICE_DIR", DeviceDir);
            Properties.Settings.Default.GR5RipToDirectory = RipDir;

            Thread uiThread = new Thread(() =>
            {
                Form = new Form1();
                Application.Run(Form);
            });
            // Windows Forms needs an STA thread. IsBackground keeps this thread from holding the
            // test process open.
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
            // The wait checks the form's static instance rather than Form, because Form is
            // assigned on the other thread.
            WaitFor(() => Form1.GetInstance() != null && HasFindMoreButton(P11AudioListsPane.GetInstance()), "the device to load");
        }

        public void OnUi(Action action)
        {
            // Invoke blocks until the action has run on the form's thread, and it passes
            // exceptions back to the caller.
            Form.Invoke(action);
        }

        public T OnUi<T>(Func<T> function)
        {
            return (T)Form.Invoke(function);
        }

        public static bool HasFindMoreButton(P1PaneBase pane)
        {
            // This is true once the pane's first child control holds any Button.
            return pane.Controls[0].Controls.OfType<Button>().Any();
        }

        public static void WaitFor(Func<bool> condition, string what, int seconds = 40)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (!condition())
            {
                if (waited.Elapsed.TotalSeconds > seconds)
                {
                    throw new TimeoutException("Timed out waiting for " + what);
                }
                // The condition is polled every 100 ms. With the default of 40 seconds that is
                // about 400 checks before the timeout.
                Thread.Sleep(100);
            }
        }

        public static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        public static void MakeFile(string path, int size)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Byte i is i*7 cut to 8 bits, so i=40 gives 280, stored as 24.
            File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)(i * 7)).ToArray());
        }

        /// <summary>
        /// About three seconds of silent MPEG audio frames, tagged.
        /// </summary>
        public static void MakeMp3(string path, string title, string artist, string album)
        {
            byte[] frame = new byte[417];
            frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0x64;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // 120 copies of the 417-byte frame give 50,040 bytes. TagLib then writes the tags into
            // that file.
            File.WriteAllBytes(path, Enumerable.Repeat(frame, 120).SelectMany(b => b).ToArray());
            using (TagLib.File file = TagLib.File.Create(path))
            {
                file.Tag.Title = title;
                file.Tag.Performers = new[] { artist };
                file.Tag.Album = album;
                file.Save();
            }
        }

        public static void MakePicture(string path)
        {
            // The fixed seed gives the same pixels on every run.
            Random random = new Random(1);
            using (Bitmap bitmap = new Bitmap(64, 48))
            {
                for (int x = 0; x < 64; x++)
                    for (int y = 0; y < 48; y++)
                        bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // The suffix check is case-sensitive, so "IMG_0001.JPG" is saved as JPEG.
                bitmap.Save(path, path.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
            }
        }

        public void Dispose()
        {
            // Closing the form on its own thread ends Application.Run there.
            OnUi(() => Form.Close());
            // If no count was stored before, 0 is written instead of the key being left without a
            // value.
            Registry.CurrentUser.CreateSubKey(DemoKey).SetValue("Total", savedCopyCount ?? 0);
            try
            {
                // An IOException, such as a file still held open, leaves the folder in place
                // rather than failing the run.
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// Tests marked with this collection name share this one fixture. It is created before the
    /// first of them and disposed after the last.
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
