/*
 * Draws a horizontal progress track with a knob and maps between a value range and a knob position
 * of 0 to 211 pixels. The host sets the value through PositionAsMusicPlayingProgress, which allows
 * dragging, or PositionAsRecoveringProgress, which forbids it. The mouse handlers move the knob
 * only while dragging is allowed and raise PositionChanged once, on release. bSliding is set by a
 * press that is allowed to drag and cleared by the release; while it is set, the setters leave the
 * knob where the user put it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace pribera
{
    public partial class ScrubberControl : UserControl
    {
        private int minValue = 1;
        private int maxValue = 100;

        ColorMatrix colorMatrix = new ColorMatrix();
        ImageAttributes imageAttributes = new ImageAttributes();

        Rectangle slider_background_rect = new Rectangle(0, 0, 222, 5);
        Rectangle slider_background_active_rect = new Rectangle(0, 0, 222, 5);
        Rectangle slider_knob_rect = new Rectangle(0, 0, 11, 11);

        Bitmap slider_background = pribera.Properties.Resources.slider_background;
        Bitmap slider_background_active = pribera.Properties.Resources.slider_background_active;
        Bitmap slider_knob = pribera.Properties.Resources.slider_knob;

        static float imageOpacity = 1F;
        int slider_position = 5;

        public ScrubberControl()
        {
            InitializeComponent();
            // User painting with double buffering lets OnPaint draw its three images each time
            // without flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
            BackColor = Color.Transparent;
            allowDrag = false;
        }

        public event EventHandler PositionChanged;
        /// <summary>
        /// Raised only on mouse release, never by the setters or during a drag.
        /// </summary>
        private void signalPositionChanged()
        {
            if (PositionChanged != null)
                PositionChanged(this,
                    new EventArgs());
        }

        bool bSliding=false;

        /// <summary>
        /// The span cancels out, so maxValue always maps to 211 pixels, the full track. Like any
        /// music progress update, it also enables dragging.
        /// </summary>
        public void GotoTheEnd()
        {
            PositionAsMusicPlayingProgress = maxValue;
        }

        public int PositionAsMusicPlayingProgress
        {
            get
            {
                // Integer division truncates, so values don't round-trip. With the defaults
                // 1..100, 105 pixels reads back as 105 * 100 / 211 = 49. Position 0 reads as
                // minValue - 1.
                return slider_position * (maxValue - minValue + 1) / 211 + minValue - 1;
            }
            set
            {
                if (!bSliding)
                {
                    // (value - minValue + 1) * 211 must fit in an int, so it must stay below about
                    // 10.1 million. For example, 50 with span 100 gives 105 pixels.
                    slider_position = (value - minValue + 1) * 211 / (this.maxValue - minValue + 1);
                    this.Invalidate();
                }
                allowDrag = true;
            }
        }

        /// <summary>
        /// Same mapping as PositionAsMusicPlayingProgress, except that setting it turns dragging
        /// off.
        /// </summary>
        public int PositionAsRecoveringProgress
        {
            get
            {
                return slider_position * (maxValue - minValue + 1) / 211 + minValue - 1;
            }
            set
            {
                if (!bSliding)
                {
                    slider_position = (value - minValue + 1) * 211 / (this.maxValue - minValue + 1);
                    this.Invalidate();
                }
                allowDrag = false;
            }
        }

        /// <summary>
        /// Changing MinValue or MaxValue neither moves nor redraws the knob. MaxValue equal to
        /// MinValue - 1 makes the span zero, and both conversions then divide by zero.
        /// </summary>
        public int MinValue
        {
            get { return minValue; }
            set
            {
                minValue = value;
            }
        }

        public int MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Matrix33 scales alpha by imageOpacity, which stays 1, so the images are drawn
            // opaque.
            colorMatrix.Matrix33 = imageOpacity;

            imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            slider_background_rect.Width = slider_background.Width;
            slider_background_rect.Height = slider_background.Height;
            slider_background_rect.Location = new Point(6, 3);
            e.Graphics.DrawImage(slider_background, slider_background_rect, 0, 0, slider_background.Width, slider_background.Height, GraphicsUnit.Pixel, imageAttributes);

            slider_background_active_rect.Width = slider_position;
            slider_background_active_rect.Height = slider_background_active.Height;
            slider_background_active_rect.Location = new Point(6, 3);
            // The fill starts at (6, 3) like the track and shows only the left slider_position
            // pixels of the active image.
            e.Graphics.DrawImage(slider_background_active, slider_background_active_rect, 0, 0, slider_position, slider_background_active.Height, GraphicsUnit.Pixel, imageAttributes);

            slider_knob_rect.Width = slider_knob.Width;
            slider_knob_rect.Height = slider_knob.Height;
            // The 11-pixel knob is drawn at x = slider_position, so its center falls near the
            // fill's right end, at 6 + slider_position.
            slider_knob_rect.Location = new Point(slider_position, 0);
            e.Graphics.DrawImage(slider_knob, slider_knob_rect, 0, 0, slider_knob.Width, slider_knob.Height, GraphicsUnit.Pixel, imageAttributes);
        }

        bool allowDrag;

        private void ScrubberControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (allowDrag)
            {
                // Outside x 5..216 the knob stays where it was until the release clamps it.
                if ((e.X > 5) && (e.X < 216))
                    this.slider_position = e.X - 5;
                // Set even when the press is outside the track. The knob is not redrawn until the
                // next move or release.
                bSliding = true;
            }
        }

        private void ScrubberControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (allowDrag && bSliding)
            {
                // With slider_position = e.X - 5, the knob's center stays under the pointer.
                if ((e.X > 5) && (e.X < 216))
                {
                    this.slider_position = e.X - 5;
                    this.Invalidate();
                }
            }
        }

        private void ScrubberControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (allowDrag)
            {
                if (bSliding)
                {
                    int x = e.X;

                    // Clamping maps any release to 0..211 pixels. For example, x = 300 becomes
                    // 216, giving 211 pixels, which reads back as maxValue.
                    if (x < 5)
                        x = 5;
                    if (x > 216)
                        x = 216;

                    this.slider_position = x - 5;
                    signalPositionChanged();
                    this.Invalidate();
                }
            }
            // A release always ends the drag, also when recovery progress turned dragging off.
            bSliding = false;
        }
    }
}
