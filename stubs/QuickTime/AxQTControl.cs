// Stand-in for the QuickTime ActiveX control wrapper AxQTOControlLib (not the real QuickTime):
// a control that loads a media file as a QTMovie; it draws nothing and makes no sound.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QTOControlLib;
using QTOLibrary;

namespace AxQTOControlLib
{
    public delegate void _IQTControlEvents_QTEventEventHandler(object sender, _IQTControlEvents_QTEventEvent e);

    public delegate void _IQTControlEvents_StatusUpdateEventHandler(object sender, _IQTControlEvents_StatusUpdateEvent e);

    /// <summary>
    /// The arguments of AxQTControl.QTEvent.
    /// </summary>
    public class _IQTControlEvents_QTEventEvent
    {
        public int eventID;
        public QTEventObject eventObject;

        public _IQTControlEvents_QTEventEvent(int eventID, QTEventObject eventObject)
        {
            this.eventID = eventID;
            this.eventObject = eventObject;
        }
    }

    /// <summary>
    /// The arguments of AxQTControl.StatusUpdate.
    /// </summary>
    public class _IQTControlEvents_StatusUpdateEvent
    {
        public int statusCodeType;
        public int statusCode;

        public _IQTControlEvents_StatusUpdateEvent(int statusCodeType, int statusCode)
        {
            this.statusCodeType = statusCodeType;
            this.statusCode = statusCode;
        }
    }

    /// <summary>
    /// The player control. Setting URL loads a file into Movie. A timer on the UI thread stops a
    /// playing movie at its end.
    /// </summary>
    public class AxQTControl : Control, ISupportInitialize
    {
        private readonly Timer endTimer = new Timer();
        private QTMovie movie;
        private string url = "";

        public AxQTControl()
        {
            endTimer.Interval = 100;
            endTimer.Tick += EndTimer_Tick;
            endTimer.Start();
        }

        /// <summary>
        /// Raised by the movie for the event ids it listens to, on the thread that caused the
        /// event (the UI thread at the end of a movie).
        /// </summary>
        public event _IQTControlEvents_QTEventEventHandler QTEvent;

        /// <summary>
        /// Never raised by the stand-in.
        /// </summary>
#pragma warning disable 0067
        public event _IQTControlEvents_StatusUpdateEventHandler StatusUpdate;
#pragma warning restore 0067

        /// <summary>
        /// Only kept: the stand-in always throws on a failed load.
        /// </summary>
        public int ErrorHandling { get; set; }

        /// <summary>
        /// Only kept: the stand-in draws no controller.
        /// </summary>
        public bool MovieControllerVisible { get; set; }

        /// <summary>
        /// Only kept.
        /// </summary>
        public QTSizingModeEnum Sizing { get; set; }

        /// <summary>
        /// The loaded movie; null until a file loads.
        /// </summary>
        public QTMovie Movie
        {
            get { return movie; }
        }

        /// <summary>
        /// The file to play. Setting it unloads the current movie and loads the file (null or ""
        /// loads nothing); a missing or unreadable file throws and leaves Movie null.
        /// </summary>
        public string URL
        {
            get { return url; }
            set
            {
                if (movie != null)
                {
                    movie.Unload();
                    movie = null;
                }
                url = value ?? "";
                if (url != "")
                {
                    movie = new QTMovie(this, url);
                }
            }
        }

        /// <summary>
        /// Does nothing: the stand-in draws nothing.
        /// </summary>
        public void SetScale(float scale)
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void RaiseQTEvent(QTEventIDsEnum eventId, QTEventObject eventObject)
        {
            _IQTControlEvents_QTEventEventHandler handler = QTEvent;
            if (handler != null)
            {
                handler(this, new _IQTControlEvents_QTEventEvent((int)eventId, eventObject));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                endTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void EndTimer_Tick(object sender, EventArgs e)
        {
            if (movie != null)
            {
                movie.CheckEnd();
            }
        }
    }
}
