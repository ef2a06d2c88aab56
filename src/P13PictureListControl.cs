using System;
using System.Collections.Generic;
using System.Drawing;
using SharePodLib.Parsers.Artwork;

namespace pribera
{
    /// <summary>
    /// One picture album in the picture list pane; its tick box ticks every picture in it.
    /// </summary>
    public class P13PictureListControl : P1ListControlBase
    {
        public P13PictureListControl()
        {
            PictureList = new List<PictureAbstractBase>();
            chkbox.CheckedChanged += chkbox_CheckedChanged;
        }

        public List<PictureAbstractBase> PictureList { get; private set; }

        /// <summary>
        /// The album's name, which is also the name of its folder on the PC.
        /// </summary>
        public string FolderName { get; private set; }

        public void SetEmptyImageAlbum()
        {
            FolderName = string.Empty;
            lblCaption.Text = Loc.S.P39No_photo_found;
            picIcon.BackgroundImage = Properties.Resources.find_picture;
        }

        public void SetIPodImageAlbum(ImageAlbum album)
        {
            FolderName = album.Name;
            foreach (IPodImageFormat image in album.Images)
            {
                PictureList.Add(new PictureIPod(image, album.Name));
            }
            setCaption(Properties.Resources.find_picture);
        }

        /// <summary>
        /// The pictures found by a deep search of one service; like the other deep search lists,
        /// it takes the state of the home-screen Pictures box.
        /// </summary>
        public void SetIOSPictureList(string service, string appName, Dictionary<string, ulong> pictures, Image icon)
        {
            FolderName = appName;
            foreach (KeyValuePair<string, ulong> picture in pictures)
            {
                PictureList.Add(new PictureIOS(service, appName, picture.Key, picture.Value));
            }
            setCaption(icon ?? Properties.Resources.find_picture);
            chkbox.Checked = Form1.GetInstance().p0BtnPictures.Checked;
        }

        private void setCaption(Image icon)
        {
            lblCaption.Text = string.Format("{0} ({1} {2})", FolderName, PictureList.Count, Loc.S.P13Pictures);
            picIcon.BackgroundImage = icon;
        }

        private void chkbox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (PictureAbstractBase picture in PictureList)
            {
                picture.Checked = chkbox.Checked;
            }
        }
    }
}
