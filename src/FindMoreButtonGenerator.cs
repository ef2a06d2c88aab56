using System.Drawing;
using System.Windows.Forms;

namespace pribera
{
    /// <summary>
    /// Makes the "find more" button that each list pane shows once the pictures of an iOS device
    /// are scanned, and the label shown instead when the device's apps could not be read.
    /// </summary>
    static class FindMoreButtonGenerator
    {
        public static Button GetFindMoreButton()
        {
            Button button = new Button();
            button.Text = Loc.S.P6Do_a_deep_search;
            button.Font = new Font("Arial", 9F);
            button.AutoSize = true;
            button.Anchor = AnchorStyles.None;
            button.UseVisualStyleBackColor = true;
            return button;
        }

        public static Label GetRetryLable()
        {
            Label label = new Label();
            label.Text = string.Format("{0} {1}", Loc.S.P6Device_not_ready, Loc.S.P6Device_reconnect);
            label.Font = new Font("Arial", 9F);
            label.ForeColor = Color.Red;
            label.AutoSize = true;
            return label;
        }
    }
}
