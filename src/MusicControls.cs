/*
 * Draws a back, a play/pause and a forward button as picture boxes over a background image, and
 * turns their clicks into four events for the host. The host reports playback state by calling
 * ShowPlayButton or ShowPauseButton. That flag gates the back and forward buttons, while a
 * play/pause click picks its event from the image currently shown. Hover handlers swap each button
 * between a light and a dark bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pribera
{
    public partial class MusicControls : UserControl
    {
        public EventLog eventLog;

        public MusicControls()
        {
            InitializeComponent();
        }

        public event EventHandler PlayButtonPressed;
        public event EventHandler PauseButtonPressed;
        public event EventHandler ForwardButtonPressed;
        public event EventHandler BackButtonPressed;

        /// <summary>
        /// Image checks below compare by reference, so only the bitmap instances held in these
        /// fields count as a match.
        /// </summary>
        Bitmap bmpPauseLight = pribera.Properties.Resources.button_pause_active;
            
        Bitmap bmpPauseDark = pribera.Properties.Resources.button_pause_active;

        Bitmap bmpPlayLight = pribera.Properties.Resources.button_play_active;
        
        Bitmap bmpPlayDark = pribera.Properties.Resources.button_play;
        
        Bitmap bmpBackLight = pribera.Properties.Resources.button_back_active;
        
        Bitmap bmpBackDark = pribera.Properties.Resources.button_back;
        
        Bitmap bmpForwardLight = pribera.Properties.Resources.button_forward_active;
        
        Bitmap bmpForwardDark = pribera.Properties.Resources.button_forward;

        private void MusicControls_Load(object sender, EventArgs e)
        {
            picPlayPause.Image = bmpPlayDark;
            picBack.Image = bmpBackDark;
            picForward.Image = bmpForwardDark;

            // Moving the buttons into the background box makes them draw over its image; the box
            // sits at 0,0, so their locations keep their meaning.
            picPlayPause.Parent = picBackground;
            picBack.Parent = picBackground;
            picForward.Parent = picBackground;
        }

        /// <summary>
        /// Called when stopped: shows the lit play image and turns off back, forward and their
        /// hover highlight.
        /// </summary>
        public void ShowPlayButton()
        {
            picPlayPause.Image = bmpPlayLight;
            isPlaying = false;
        }

        public void ShowPauseButton()
        {
            picPlayPause.Image = bmpPauseLight;
            isPlaying = true;
        }

        private void picBack_Click(object sender, EventArgs e)
        {
            if (isPlaying)
                BackButtonPressed(null, null);
        }

        private void picForward_Click(object sender, EventArgs e)
        {
            if (isPlaying)
                ForwardButtonPressed(null, null);
        }

        /// <summary>
        /// A pause image asks to pause; any other image, including both play images, asks to play.
        /// Events carry a null sender and null arguments.
        /// </summary>
        private void picPlayPause_Click(object sender, EventArgs e)
        {
            if (picPlayPause.Image == bmpPauseLight || picPlayPause.Image == bmpPauseDark)
                PauseButtonPressed(null, null);
            else
                PlayButtonPressed(null, null);
        }

        private void picBack_MouseEnter(object sender, EventArgs e)
        {
            if (isPlaying)
                picBack.Image = bmpBackLight;
        }

        private void picBack_MouseLeave(object sender, EventArgs e)
        {
            picBack.Image = bmpBackDark;
        }

        private void picForward_MouseEnter(object sender, EventArgs e)
        {
            if (isPlaying)
                picForward.Image = bmpForwardLight;
        }

        private void picForward_MouseLeave(object sender, EventArgs e)
        {
            picForward.Image = bmpForwardDark;
        }

        private void picPlayPause_MouseEnter(object sender, EventArgs e)
        {
            // Only a dark image is lit here, and MouseLeave undoes the same pairs, so a lit image
            // set by ShowPlayButton or ShowPauseButton turns dark on the first leave.
            if (picPlayPause.Image == bmpPlayDark)
                picPlayPause.Image = bmpPlayLight;
            else if (picPlayPause.Image == bmpPauseDark)
                picPlayPause.Image = bmpPauseLight;
        }

        private void picPlayPause_MouseLeave(object sender, EventArgs e)
        {
            if (picPlayPause.Image == bmpPlayLight)
                picPlayPause.Image = bmpPlayDark;
            else if (picPlayPause.Image == bmpPauseLight)
                picPlayPause.Image = bmpPauseDark;
        }

        private bool isPlaying = false;
    }
}
