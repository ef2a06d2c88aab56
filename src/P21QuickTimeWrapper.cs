/*
 * Wraps a QuickTime ActiveX control inside a WinForms user control so callers can load a track by
 * URL, then play, pause, seek and set its volume. The constructor creates and docks the control;
 * if that throws, the field is set to null, and each member that touches the control checks for
 * null first. PlayTrack(string) must run before the parameterless PlayTrack, Position or Volume
 * have a movie to act on, and it registers the movie event listeners whose callbacks update
 * IsPlaying and MusicLength. State changes reach callers through PlayingStateChanged and
 * EndTimeChanged, raised from the property setters and the QuickTime event handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QTOLibrary;
using QTOControlLib;
using AxQTOControlLib;
using pribera.Loc;

namespace pribera
{
	public class P21QuickTimeWrapper : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components; // required designer variable

        /// <summary>
        /// Assigned to the control's ErrorHandling property during initialization; the catch blocks
        /// in PlayTrack(string) handle failures that surface as exceptions.
        /// </summary>
        private const int ErrorHandlingRaiseException = 2;
        /// <summary>
        /// Status type matched in the status update handler; updates of any other type are ignored
        /// there.
        /// </summary>
        private const int StatusCodeTypeControl = 0;
        /// <summary>
        /// Status code that makes the status handler hide the whole wrapper.
        /// </summary>
        private const int StatusMovieFileFormatNotSupported = 4097;
        private const int StatusIdle = 4098;

        /// <summary>
        /// Volume kept as a fraction, not a percentage, so it can be reapplied to each newly loaded
        /// movie in PlayTrack(string); starts at half.
        /// </summary>
        private float current_volume = 0.5f;

		private AxQTOControlLib.AxQTControl axQTControl;
        private bool isPlaying;
        private bool isPaused;
        /// <summary>
        /// Track length in whole seconds, rounded up; it is written only when a rate change event
        /// arrives and stays 0 until then.
        /// </summary>
        private int musicLength;

        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// P2QuickTimeWrapper
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 12);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Name = "P2QuickTimeWrapper";
			this.Size = new System.Drawing.Size(64, 68);
			this.ResumeLayout(false);

		}
		#endregion

		#region Init & Dispose
        // initialize quicktimeNET plattform independent
        // user of this class needs to listen to the qt events in order to show the movie correctly
        public P21QuickTimeWrapper()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // After this call, axQTControl is either a docked, hidden control or null if QuickTime
            // could not be created.
            initQuickTimeControl();
		}



        private void initQuickTimeControl()
        {
            try
            {
                axQTControl = new AxQTOControlLib.AxQTControl();

                // Kept hidden until PlayTrack(string) loads a track and calls Show.
                axQTControl.Visible = false;
                Controls.Add(axQTControl);
                ((System.ComponentModel.ISupportInitialize)(axQTControl)).BeginInit();
                axQTControl.Name = "axQTControl";
                axQTControl.Parent = this;
                axQTControl.Dock = System.Windows.Forms.DockStyle.Fill;
                axQTControl.Enabled = true;
                ((System.ComponentModel.ISupportInitialize)(axQTControl)).EndInit();

                // These subscriptions feed TheAxQTControl_QTEvent and
                // TheAxQTControl_StatusUpdateEventHandler, which keep the playing state and
                // visibility in sync.
                axQTControl.QTEvent += new AxQTOControlLib._IQTControlEvents_QTEventEventHandler(TheAxQTControl_QTEvent);
                axQTControl.StatusUpdate += new AxQTOControlLib._IQTControlEvents_StatusUpdateEventHandler(TheAxQTControl_StatusUpdateEventHandler);
                axQTControl.ErrorHandling = ErrorHandlingRaiseException;
                axQTControl.MovieControllerVisible = false;
            }
            catch (Exception)
            {
                // Null is the marker every other member checks to mean QuickTime is unavailable.
                axQTControl = null;

                LogWriter.LogHandledException("QuickTime not installed.");
            }
        }

        #endregion

        #region Provide custom events
        // EventHandler to signal that the playing state has changed
        public event EventHandler PlayingStateChanged;
        // EventHandler to signal that the end time of the movie has changed
        public event EventHandler EndTimeChanged;
        #endregion
        public bool IsPlaying
        {
            get { return isPlaying; }
            set
            {
                isPlaying = value;
                // Raised on every assignment, even when the value is unchanged.
                signalPlayingStateChanged();
            }
        }

        public bool IsPaused
        {
            get { return isPaused; }
            set
            {
                isPaused = value;
                signalPlayingStateChanged();
            }
        }

        public int MusicLength
        {
            get { return musicLength; }
        }

        public int Volume
        {
            set
            {
                // Converts a percentage to a fraction, e.g. 75 becomes 0.75; the float cast keeps
                // this from being integer division, which would give 0. The value is stored even
                // with no movie loaded, so the next PlayTrack(string) applies it.
                current_volume = ((float)value) / 100;
                if ((axQTControl != null) && (axQTControl.Movie != null))
                    axQTControl.Movie.AudioVolume = current_volume;
            }
        }

        public uint Position
        {
            get
            {
                if (axQTControl != null)
                {
                    // The TimeScale check avoids dividing by zero; with no movie or no control the
                    // position reads as 0.
                    if (axQTControl.Movie != null && axQTControl.Movie.TimeScale != 0)
                    {
                        // Movie time is counted in time-scale units, so 1800 units at a scale of
                        // 600 give 3 seconds.
                        return (uint)(axQTControl.Movie.Time / axQTControl.Movie.TimeScale);
                    }

                    return 0;
                }

                return 0;
            }
            set
            {
                if (axQTControl != null)
                {
                    if (axQTControl.Movie != null)
                    {
                        // Converts seconds back to time-scale units, e.g. 3 seconds at a scale of
                        // 600 sets the time to 1800.
                        axQTControl.Movie.Time = (int)(value * axQTControl.Movie.TimeScale);
                    }
                }
            }
        }

        #region Control the behavior of this QuickTimePlayer

        public void PauseTrack()
        {
            {
                if (axQTControl != null && axQTControl.Movie != null)
                    axQTControl.Movie.Pause();
            }

            // Both flags end up true, so listeners see a paused rather than stopped track; each
            // setter raises PlayingStateChanged, so two events fire, and they fire even when no
            // movie was paused.
            IsPlaying = true;
            IsPaused = true;
        }

        public void PlayTrack()
        {
            // This overload resumes the current movie. Without QuickTime or a loaded track it does
            // nothing.
            if (axQTControl == null || axQTControl.Movie == null)
                return;

            // Video tracks are brought in front of sibling controls; audio-only tracks are sent
            // behind them so the rest of the form stays visible.
            if (axQTControl.Movie.MIMEType.Contains("video"))
            {
                BringToFront();
            }
            else
            {
                SendToBack();
            }

            axQTControl.Movie.Play(1);
            // Sets both flags directly, raising PlayingStateChanged twice.
            IsPlaying = true;
            IsPaused = false;
        }

        // Play track and signal result
        public bool PlayTrack(string url)
        {
            // Loads the URL, registers movie listeners, shows the control, starts playback,
            // arranges the z-order by media type and applies the stored volume. IsPlaying is not
            // set here; it follows later from the rate change event.
            try
            {
                if (axQTControl != null)
                {
                    {
                        
                        try
                        {
                        axQTControl.URL = url;
                        }
                        catch(Exception)
                        {
                            LogWriter.LogHandledException("Failed to load track.");
                            // A failed load returns before any listener is registered or the
                            // control is shown.
                            return false;
                        }

                        axQTControl.Sizing = QTSizingModeEnum.qtMovieFitsControl;

                        // Listeners are attached to the movie object, so each newly loaded movie
                        // needs its own registration.
                        addMovieEventListeners(axQTControl.Movie);

                        axQTControl.Show();

                        axQTControl.Movie.Play(1);
                        IsPaused = false;

                        if (axQTControl.Movie.MIMEType.Contains("video"))
						{
                            // Video is resized to this control's current size; audio keeps its
                            // size since it is sent behind.
                            axQTControl.Height = Height;
                            axQTControl.Width = Width;

							BringToFront();
						}
						else
						{
							SendToBack();
						}
                    }

                    // Reapplies the stored volume to the newly loaded movie.
                    axQTControl.Movie.AudioVolume = current_volume;

                    return true;
                }
                else
                {
                    // if we need QuickTime for iPhone SC functionality: 
                    // just tell the user to install QuickTime and restart pribera
                    var frmNeed = new FrmNeediTunesQuickTime();
                    // Reached only when initialization left the control null; the dialog is modal
                    // and the method returns false afterwards.
                    frmNeed.SetTexts(S.P8Unable_to_locate_QuickTime, S.P8Need_QuickTime, "http://www.apple.com/quicktime/download/", S.P8Restart_pribera);
                    frmNeed.StartPosition = FormStartPosition.CenterParent;
                    frmNeed.ShowDialog(this);

                    return false;
                }
            }
            catch (Exception ex)
            {
                LogWriter.LogException("Failed to play track.", ex);
                return false;
            }
        }
        #endregion

        #region Private helper methods

        // invoke the EndTimeChanged event to inform listeners that the track length may have changed
        private void signalEndTimeChanged()
        {
            // The delegate is null when nobody has subscribed, so invoking it unchecked would
            // throw.
            if (EndTimeChanged != null)
                EndTimeChanged(this, new EventArgs());
        }

        // invoke the PlayingStateChanged event to inform listeners that the playing state has changed
        private void signalPlayingStateChanged()
        {
            if (PlayingStateChanged != null)
                PlayingStateChanged(this, new EventArgs());
        }

        // needed for quicktime plattform independet
        private void addMovieEventListeners(QTMovie myMovie)
        {
            // A null movie registers nothing and returns quietly.
            if (myMovie == null) return;
            {
                // These four registrations match the four event IDs handled in
                // TheAxQTControl_QTEvent; other movie events are not routed there.
                myMovie.EventListeners.Add(QTEventClassesEnum.qtEventClassApplicationRequest, QTEventIDsEnum.qtEventShowStatusStringRequest, 0, null);
                myMovie.EventListeners.Add(QTEventClassesEnum.qtEventClassStateChange, QTEventIDsEnum.qtEventRateWillChange, 0, null);
                myMovie.EventListeners.Add(QTEventClassesEnum.qtEventClassTimeChange, QTEventIDsEnum.qtEventTimeWillChange, 0, null);
                myMovie.EventListeners.Add(QTEventClassesEnum.qtEventClassAudio, QTEventIDsEnum.qtEventAudioVolumeDidChange, 0, null);
            }
        }
        #endregion
        #region Control custom end time of Track

        #endregion
        #region Needed for quicktime plattform independet

        /// <summary>
        /// Logs each registered event's parameter to the console; only the rate change case changes
        /// state.
        /// </summary>
        private void TheAxQTControl_QTEvent(object sender, AxQTOControlLib._IQTControlEvents_QTEventEvent e)
        {
            switch (e.eventID)
            {
                case (int)QTEventIDsEnum.qtEventShowStatusStringRequest:
                    string status = e.eventObject.GetParam(QTEventObjectParametersEnum.qtEventParamStatusString).ToString();
                    System.Console.WriteLine("qtEventShowStatusStringRequest : " + status + "\n");
                    break;

                case (int)QTEventIDsEnum.qtEventRateWillChange:
                    string rate = e.eventObject.GetParam(QTEventObjectParametersEnum.qtEventParamMovieRate).ToString();
                    System.Console.WriteLine("RateWillChange to: " + rate + "\n");

                    if (axQTControl != null)
                    {
                        axQTControl.BringToFront();

                        // A rate of zero means playback stopped; IsPlaying becomes false only when
                        // the time has reached the duration, so a mid-track pause leaves it true.
                        // Any nonzero rate sets it true.
                        if (rate == "0") 
                        {
                            if (axQTControl.Movie.Time == axQTControl.Movie.Duration)
                            {
                                IsPlaying = false;
							}
						}
						else
						{
							IsPlaying = true;
						}

                        // Calculate song length in seconds
                        musicLength = (int)Math.Ceiling((double)axQTControl.Movie.Duration / (double)axQTControl.Movie.TimeScale);
                    }
                    // Raised on every rate change, even when the control is null and the length
                    // was not recomputed.
                    signalEndTimeChanged();

                    break;

                case (int)QTEventIDsEnum.qtEventTimeWillChange:
                    string movieTime = e.eventObject.GetParam(QTEventObjectParametersEnum.qtEventParamMovieTime).ToString();
                    System.Console.WriteLine("TimeWillChange to:" + movieTime + "\n");

                    break;
                case (int)QTEventIDsEnum.qtEventAudioVolumeDidChange:
                    string audioVol = e.eventObject.GetParam(QTEventObjectParametersEnum.qtEventParamAudioVolume).ToString();
                    System.Console.WriteLine("AudioVolumeDidChange to: " + audioVol + "\n");

                    break;
                default:
                    break;
            }

        }


        /// <summary>
        /// Reacts only to control-type status updates: an unsupported format hides the wrapper, and
        /// idle resets the movie scale and shows it again.
        /// </summary>
        private void TheAxQTControl_StatusUpdateEventHandler(object sender, AxQTOControlLib._IQTControlEvents_StatusUpdateEvent e)
        {
            switch (e.statusCodeType)
            {
                case StatusCodeTypeControl:
                    switch (e.statusCode)
                    {
                        case StatusMovieFileFormatNotSupported:
                            Hide();
                            break;
                        case StatusIdle:
                            //activate our control again
                            {
                                // The scale is reset only when the control exists, but Show runs
                                // either way.
                                if (axQTControl != null) axQTControl.SetScale(1);
                            }

							Show();
                            break;
                        default:
                            break;
                    }
                    break;

                default:
                    break;
            }
        }
        #endregion

    }
}
