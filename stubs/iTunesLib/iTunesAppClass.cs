// Stand-in for iTunesLib's iTunesAppClass (not the real iTunes): every instance in the process
// sees the same in-memory library.
namespace iTunesLib
{
    /// <summary>
    /// The iTunes program; creating one always works.
    /// </summary>
    public class iTunesAppClass : iTunesApp
    {
        private static readonly LibraryPlaylist Library = new LibraryPlaylist();

        public IITLibraryPlaylist LibraryPlaylist
        {
            get { return Library; }
        }
    }
}
