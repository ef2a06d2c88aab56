// Stand-in for the QuickTime type library's movie (not the real QuickTime): it keeps time as if
// playing, but makes no sound and shows no picture.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using AxQTOControlLib;

namespace QTOLibrary
{
    /// <summary>
    /// A loaded media file. Times are in TimeScale units (600 a second). While playing, Time moves
    /// on with the clock and stops at Duration.
    /// </summary>
    public class QTMovie
    {
        private const int UnitsPerSecond = 600;

        private static readonly Dictionary<string, string> VideoTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".mp4", "video/mp4" },
            { ".m4v", "video/x-m4v" },
            { ".mov", "video/quicktime" },
            { ".qt", "video/quicktime" },
            { ".avi", "video/x-msvideo" },
            { ".mkv", "video/x-matroska" },
            { ".3gp", "video/3gpp" },
            { ".3g2", "video/3gpp2" },
            { ".mpg", "video/mpeg" },
            { ".mpeg", "video/mpeg" },
            { ".wmv", "video/x-ms-wmv" }
        };

        private readonly AxQTControl control;
        private readonly QTEventListeners eventListeners = new QTEventListeners();
        private readonly Stopwatch clock = new Stopwatch();
        private readonly object timeLock = new object();
        private readonly int duration;
        private readonly string mimeType;

        // The time when the clock was last started (or the time itself while stopped).
        private int startTime;
        private float rate;
        private float audioVolume = 1f;

        /// <summary>
        /// Loads a file: its length comes from TagLibSharp. Throws when the file is missing or
        /// can't be read as media.
        /// </summary>
        internal QTMovie(AxQTControl control, string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("No such movie file.", fileName);
            }
            TimeSpan length;
            try
            {
                using (TagLib.File file = TagLib.File.Create(fileName))
                {
                    length = file.Properties != null ? file.Properties.Duration : TimeSpan.Zero;
                }
            }
            catch (Exception err)
            {
                throw new IOException("Can't open the movie " + fileName, err);
            }
            this.control = control;
            duration = (int)(length.Ticks * UnitsPerSecond / TimeSpan.TicksPerSecond);
            mimeType = MimeTypeOf(fileName);
        }

        /// <summary>
        /// The whole length, in TimeScale units.
        /// </summary>
        public int Duration
        {
            get { return duration; }
        }

        /// <summary>
        /// Units per second: 600.
        /// </summary>
        public int TimeScale
        {
            get { return UnitsPerSecond; }
        }

        /// <summary>
        /// The position, from 0 to Duration, in TimeScale units. Setting it raises
        /// qtEventTimeWillChange (param qtEventParamMovieTime) when listened.
        /// </summary>
        public int Time
        {
            get
            {
                lock (timeLock)
                {
                    if (rate == 0)
                    {
                        return startTime;
                    }
                    double moved = clock.Elapsed.TotalSeconds * UnitsPerSecond * rate;
                    return (int)Math.Max(0, Math.Min(duration, startTime + moved));
                }
            }
            set
            {
                int time = Math.Max(0, Math.Min(duration, value));
                lock (timeLock)
                {
                    startTime = time;
                    clock.Restart();
                }
                RaiseEvent(QTEventIDsEnum.qtEventTimeWillChange, QTEventObjectParametersEnum.qtEventParamMovieTime, time);
            }
        }

        /// <summary>
        /// The volume, 0 to 1; only kept. Setting it raises qtEventAudioVolumeDidChange
        /// (param qtEventParamAudioVolume) when listened.
        /// </summary>
        public float AudioVolume
        {
            get { return audioVolume; }
            set
            {
                audioVolume = value;
                RaiseEvent(QTEventIDsEnum.qtEventAudioVolumeDidChange, QTEventObjectParametersEnum.qtEventParamAudioVolume, value);
            }
        }

        /// <summary>
        /// "video/..." for video files (.mp4 .m4v .mov .avi .mkv .3gp ...), else "audio/...".
        /// </summary>
        public string MIMEType
        {
            get { return mimeType; }
        }

        public QTEventListeners EventListeners
        {
            get { return eventListeners; }
        }

        /// <summary>
        /// Starts playing from Time. Raises qtEventRateWillChange with the new rate (param
        /// qtEventParamMovieRate, "1" for 1) on the calling thread.
        /// </summary>
        public void Play(float playRate = 1)
        {
            SetRate(playRate);
        }

        /// <summary>
        /// Stops at the current Time. Raises qtEventRateWillChange with rate 0.
        /// </summary>
        public void Pause()
        {
            SetRate(0);
        }

        /// <summary>
        /// Called by the control's timer: at the end, sets Time = Duration, stops and raises the
        /// rate 0 event.
        /// </summary>
        internal void CheckEnd()
        {
            bool ended;
            lock (timeLock)
            {
                ended = rate != 0 && Time >= duration;
                if (ended)
                {
                    startTime = duration;
                    rate = 0;
                    clock.Reset();
                }
            }
            if (ended)
            {
                RaiseEvent(QTEventIDsEnum.qtEventRateWillChange, QTEventObjectParametersEnum.qtEventParamMovieRate, 0f);
            }
        }

        /// <summary>
        /// Stops without raising events (when the control loads another file).
        /// </summary>
        internal void Unload()
        {
            lock (timeLock)
            {
                startTime = Time;
                rate = 0;
                clock.Reset();
            }
        }

        private void SetRate(float newRate)
        {
            lock (timeLock)
            {
                startTime = Time;
                rate = newRate;
                clock.Restart();
            }
            RaiseEvent(QTEventIDsEnum.qtEventRateWillChange, QTEventObjectParametersEnum.qtEventParamMovieRate, newRate);
        }

        private void RaiseEvent(QTEventIDsEnum eventId, QTEventObjectParametersEnum parameter, object value)
        {
            if (eventListeners.Contains(eventId) && control.Movie == this)
            {
                control.RaiseQTEvent(eventId, new QTEventObject(parameter, value));
            }
        }

        private static string MimeTypeOf(string fileName)
        {
            string extension = Path.GetExtension(fileName);
            string type;
            if (VideoTypes.TryGetValue(extension, out type))
            {
                return type;
            }
            if (string.Equals(extension, ".mp3", StringComparison.OrdinalIgnoreCase))
            {
                return "audio/mpeg";
            }
            if (extension.Length > 1)
            {
                return "audio/x-" + extension.Substring(1).ToLowerInvariant();
            }
            return "audio/unknown";
        }
    }
}
