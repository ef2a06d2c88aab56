/*
 * Checks two rules without the main window. The first is how a file's extension picks its media
 * type under the deep search options. The second is how the UI culture comes from the Culture
 * setting.
 */
using System.Globalization;
using System.Threading;
using Xunit;

namespace pribera.Tests
{
    public class RuleTests
    {
        [Fact]
        public void FileType_GoesByExtensionAndOnlyTheKindsSearchedFor()
        {
            DeepSearchOptions all = new DeepSearchOptions(true, true, true, true);
            Assert.Equal(MultiMediaFileType.Pictures, new MultimediaFile("/DCIM/PHOTO.JPG").CheckFileType(all));
            Assert.Equal(MultiMediaFileType.Video, new MultimediaFile("/a/clip.m4v").CheckFileType(all));
            Assert.Equal(MultiMediaFileType.Books, new MultimediaFile("/a/book.pdf").CheckFileType(all));
            // With only the first option false, an .mp3 gives Non, so that flag governs audio. A
            // .txt gives Non even with every kind on.
            Assert.Equal(MultiMediaFileType.Non, new MultimediaFile("/a/song.mp3").CheckFileType(new DeepSearchOptions(false, true, true, true)));
            Assert.Equal(MultiMediaFileType.Non, new MultimediaFile("/a/notes.txt").CheckFileType(all));
        }

        [Fact]
        public void Culture_IsTheChosenOneOrTheSystems()
        {
            string saved = Properties.Settings.Default.Culture;
            CultureInfo savedUICulture = Thread.CurrentThread.CurrentUICulture;
            // The setting and the thread's UI culture are shared with other tests, so finally
            // restores both.
            try
            {
                Properties.Settings.Default.Culture = "zh-CN";
                Thread.CurrentThread.CurrentUICulture = Loc.CultureSwitcher.GetCulture();
                Assert.Equal("zh-CN", Thread.CurrentThread.CurrentUICulture.Name);
                // Once the thread's UI culture is switched, Loc.S returns the zh-CN text for
                // P0Audio.
                Assert.Equal("音频", Loc.S.P0Audio);
                Properties.Settings.Default.Culture = Globals.AutoDetect;
                // With AutoDetect, the system's installed UI culture is returned.
                Assert.Equal(CultureInfo.InstalledUICulture, Loc.CultureSwitcher.GetCulture());
            }
            finally
            {
                Properties.Settings.Default.Culture = saved;
                Thread.CurrentThread.CurrentUICulture = savedUICulture;
            }
        }
    }
}
