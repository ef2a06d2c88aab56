using iTunesLib;
using SharePodLib.Export;

namespace pribera.ITunesImporters
{
    /// <summary>
    /// Adds each file the exporter copies to the iTunes library.
    /// </summary>
    public class ITunesSDKImporter : IFileImporter
    {
        private readonly iTunesApp itunes;

        public ITunesSDKImporter(iTunesApp itunes)
        {
            this.itunes = itunes;
        }

        public bool CanImport
        {
            get { return itunes != null; }
        }

        public void ImportFile(string filePath)
        {
            itunes.LibraryPlaylist.AddFile(filePath);
        }
    }
}
