/*
 * A fixed-size panel for one segment shows a range-select slider spanning the whole length, with
 * the segment drawn as its range, and three read-only time fields beneath it. All values are in
 * tenths of a second, and the constructor sets them once. A click on the panel or on any of its
 * children makes it the active segment on the main form's static instance, which must already be
 * assigned.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VideoCutterJoinerExpert
{
    /// <summary>
    /// One marked segment in the segment list: its own slider showing the range within the whole
    /// length, and its start, end and duration. A click makes it the active segment.
    /// </summary>
    public class MediaSegment : UserControl
    {
        public global::MediaSlider.MediaSlider msSegment = new global::MediaSlider.MediaSlider();
        public MaskedTextBox mskStart = new MaskedTextBox();
        public MaskedTextBox mskEnd = new MaskedTextBox();
        public MaskedTextBox mskDuration = new MaskedTextBox();

        public MediaSegment(int length, int start, int end)
        {
            Size = new Size(350, 54);
            BorderStyle = BorderStyle.FixedSingle;
            msSegment.IsForRangeSelect = true;
            msSegment.Maximum = length;
            msSegment.LengthTenths = length;
            msSegment.SetRangeStart(start);
            msSegment.SetRangeEnd(end);
            msSegment.SetBounds(2, 2, 344, 18);
            Controls.Add(msSegment);
            AddField(CUtils.Translate("Start"), mskStart, 2, 34, start);
            AddField(CUtils.Translate("End"), mskEnd, 110, 28, end);
            // Duration is end minus start: for example, start 50 and end 170 give 120 tenths,
            // which is twelve seconds.
            AddField(CUtils.Translate("Duration"), mskDuration, 212, 62, end - start);
            // A click on a child control does not raise the panel's own Click, so each child
            // present at this point gets the same handler.
            foreach (Control c in Controls) c.Click += delegate { frmClip.Instance.ActiveMediaSegment = this; };
            Click += delegate { frmClip.Instance.ActiveMediaSegment = this; };
        }

        /// <summary>
        /// Places the caption at x and its box right after it at x + labelWidth, both on the row
        /// under the slider.
        /// </summary>
        void AddField(string caption, MaskedTextBox box, int x, int labelWidth, int tenths)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(x, 27, labelWidth, 18);
            box.Mask = "00:00:00.0";
            box.ReadOnly = true;
            box.Text = HelperFunctions.TenthsToTimeText(tenths);
            box.SetBounds(x + labelWidth, 24, 72, 20);
            Controls.Add(label);
            Controls.Add(box);
        }
    }
}
