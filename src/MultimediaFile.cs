/*
 * Sorts a device file path into a media category by its extension. A static constructor fills four
 * extension lists once, and every instance reads them. Each instance holds one path, and
 * CheckFileType tries audio, then video, then pictures, then books, skipping any category the
 * search options turn off. It returns the first category whose list matches, or Non. Matching
 * lowercases the whole path and tests whether it ends with a listed extension, so upper-case
 * extensions on the device also match.
 */
using System.Collections.Generic;



namespace pribera
{
    class MultimediaFile
    {
        private static List<string> _audioFileExtensions = new List<string>();
        private static List<string> _videoFileExtensions = new List<string>();
        private static List<string> _pictureFileExtensions = new List<string>();
        private static List<string> _bookFileExtensions = new List<string>();

        /// <summary>
        /// Set once by the constructor. A null path makes the first extension check throw when
        /// ToLower is called.
        /// </summary>
        private string _filePathOnDevice;

        /// <summary>
        /// Runs once, before the type is first used; after this the lists are only read, never
        /// changed.
        /// </summary>
        static MultimediaFile()
        {
            _audioFileExtensions.Add(".mpa");
            _audioFileExtensions.Add(".mp3");
            _audioFileExtensions.Add(".aac");
            _audioFileExtensions.Add(".m4a");
            _audioFileExtensions.Add(".ra");
            _audioFileExtensions.Add(".wav");
            _audioFileExtensions.Add(".mid");
            _audioFileExtensions.Add(".wma");
            _audioFileExtensions.Add(".m4r");
            _audioFileExtensions.Add(".tm3");


            _videoFileExtensions.Add(".mp4");
            _videoFileExtensions.Add(".m4v");
            _videoFileExtensions.Add(".3gg");
            _videoFileExtensions.Add(".3gp");
            _videoFileExtensions.Add(".3g2");
            _videoFileExtensions.Add(".mpeg");
            _videoFileExtensions.Add(".mpg");
            _videoFileExtensions.Add(".vob");
            _videoFileExtensions.Add(".mkv");
            _videoFileExtensions.Add(".rm");
            _videoFileExtensions.Add(".rmvb");
            _videoFileExtensions.Add(".swf");
            _videoFileExtensions.Add(".mov");
            _videoFileExtensions.Add(".wmv");
            _videoFileExtensions.Add(".asf");
            _videoFileExtensions.Add(".avi");
            _videoFileExtensions.Add(".flv");

            
            _pictureFileExtensions.Add(".bmp");
            _pictureFileExtensions.Add(".gif");
            _pictureFileExtensions.Add(".jpg");
            _pictureFileExtensions.Add(".jpeg");
            _pictureFileExtensions.Add(".png");


            _bookFileExtensions.Add(".pdf");
        }

        public MultimediaFile(string pathOnDevice)
        {
            _filePathOnDevice = pathOnDevice;
        }

        /// <summary>
        /// An option that is off skips its category entirely. For example, with SearchForAudio
        /// false, "Song.MP3" skips the audio test and then fails the video, picture and book lists,
        /// so the result is Non.
        /// </summary>
        public MultiMediaFileType CheckFileType(DeepSearchOptions deepSearchOptions)
        {
            if (deepSearchOptions.SearchForAudio && checkAudioFileTypeByExtension())
            {
                return MultiMediaFileType.Audio;
            }
            else if (deepSearchOptions.SearchForVideo && checkVideoFileTypeByExtension())
            {
                return MultiMediaFileType.Video;
            }
            else if (deepSearchOptions.SearchForPictures && checkPictureFileTypeByExtension())
            {
                return MultiMediaFileType.Pictures;
            }
            else if (deepSearchOptions.SearchForBooks && checkBookFileTypeByExtension())
            {
                return MultiMediaFileType.Books;
            }
            else
            {
                return MultiMediaFileType.Non;
            }
        }


        /// <summary>
        /// The path is lowercased before each comparison, so "IMG.JPEG" and "track.Mp3" match the
        /// lowercase entries. The loop stops at the first match.
        /// </summary>
        bool checkAudioFileTypeByExtension()
        {
            foreach (string extension in _audioFileExtensions)
            {
                if (_filePathOnDevice.ToLower().EndsWith(extension))
                {
                    return true;
                }
            }

            return false;
        }

        bool checkVideoFileTypeByExtension()
        {
            foreach (string extension in _videoFileExtensions)
            {
                if (_filePathOnDevice.ToLower().EndsWith(extension))
                {
                    return true;
                }
            }

            return false;
        }

        bool checkPictureFileTypeByExtension()
        {
            foreach (string extension in _pictureFileExtensions)
            {
                if (_filePathOnDevice.ToLower().EndsWith(extension))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only ".pdf" is listed, so this matches any path ending in ".pdf" regardless of case.
        /// </summary>
        bool checkBookFileTypeByExtension()
        {
            foreach (string extension in _bookFileExtensions)
            {
                if (_filePathOnDevice.ToLower().EndsWith(extension))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
