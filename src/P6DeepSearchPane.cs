/*
 * Offers four deep-search media choices, all checked by default, plus a start button. The
 * constructor swaps the designer captions for localized strings. Each checkbox change enables the
 * button only while at least one choice is on. A click packs the four flags into
 * DeepSearchOptions, stores them and passes them to the FrmDeepSearch instance.
 */
using pribera.Loc;
using System;
using System.Windows.Forms;

namespace pribera
{
    public partial class P6DeepSearchPane : UserControl
    {
        public P6DeepSearchPane()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized text overwrites the captions set
            // there.
            this.p23DeepSearchOptionAudio.Caption = S.P6Find_more_audio_files;
            this.p23DeepSearchOptionVideo.Caption = S.P6Find_more_video_files;
            this.p23DeepSearchOptionPictures.Caption = S.P6Find_more_pictures;
            this.p23DeepSearchOptionBooks.Caption = S.P6Find_more_books;
            this.btnStartDeepSearch.Text = S.P6Start_deep_search;
        }

        public DeepSearchOptions DeepSearchOptions { get; private set; }

        private void btnStartDeepSearch_Click(object sender, EventArgs e)
        {
            bool anyOneChecked = this.p23DeepSearchOptionAudio.Checked || this.p23DeepSearchOptionVideo.Checked || this.p23DeepSearchOptionPictures.Checked || this.p23DeepSearchOptionBooks.Checked;
            // With no choice checked the click does nothing, and DeepSearchOptions keeps its
            // previous value.
            if (!anyOneChecked)
            {
                return;
            }

            this.DeepSearchOptions = new DeepSearchOptions(this.p23DeepSearchOptionAudio.Checked, this.p23DeepSearchOptionVideo.Checked, this.p23DeepSearchOptionPictures.Checked, this.p23DeepSearchOptionBooks.Checked);
            FrmDeepSearch.GetInstance().StartDeepSearch(this.DeepSearchOptions);
        }

        private void p23DeepSearchOptions_CheckedChanged(object sender, EventArgs e)
        {
            bool anyOneChecked = this.p23DeepSearchOptionAudio.Checked || this.p23DeepSearchOptionVideo.Checked || this.p23DeepSearchOptionPictures.Checked || this.p23DeepSearchOptionBooks.Checked;
            // Invoke needs a window handle, so changes made before the handle exists leave the
            // button's Enabled state unchanged.
            if (IsHandleCreated)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    this.btnStartDeepSearch.Enabled = anyOneChecked;
                }));
            }
        }
    }
}
