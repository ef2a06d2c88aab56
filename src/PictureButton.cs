/*
 * Combines an icon and a caption into one clickable control: Image and Caption read and write the
 * picture box's BackgroundImage and the label's text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pribera
{
    public partial class PictureButton : UserControl
    {
        public PictureButton()
        {
            InitializeComponent();
        }

        public Image Image
        {
            get
            {
                return picIcon.BackgroundImage;
            }
            set
            {
                picIcon.BackgroundImage = value;
            }
        }

        public string Caption
        {
            get
            {
                return lblCaption.Text;
            }
            set
            {
                lblCaption.Text = value;
            }
        }

        /// <summary>
        /// Clicks on either child are forwarded as this control's Click, with null event args.
        /// </summary>
        private void anywhere_Click(object sender, EventArgs e)
        {
            this.OnClick(null);
        }
    }
}
