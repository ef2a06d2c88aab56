/*
 * Holds four independent flags, one per file kind, that a deep search takes when it starts.
 */
namespace pribera
{
    /// <summary>
    /// Which kinds of files a deep search looks for.
    /// </summary>
    public class DeepSearchOptions
    {
        public DeepSearchOptions(bool searchForAudio, bool searchForVideo, bool searchForPictures, bool searchForBooks)
        {
            SearchForAudio = searchForAudio;
            SearchForVideo = searchForVideo;
            SearchForPictures = searchForPictures;
            SearchForBooks = searchForBooks;
        }

        /// <summary>
        /// All four false is accepted; nothing here checks that at least one kind is chosen.
        /// </summary>
        public bool SearchForAudio { get; set; }
        public bool SearchForVideo { get; set; }
        public bool SearchForPictures { get; set; }
        public bool SearchForBooks { get; set; }
    }
}
