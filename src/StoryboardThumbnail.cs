using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VideoCutterJoinerExpert
{
    /// <summary>One storyboard picture: the frame at Time (milliseconds), captioned with the time.</summary>
    public class StoryboardThumbnail : Control
    {
        public const int ThumbWidth = 96;
        Image image;

        public StoryboardThumbnail(int time)
        {
            Time = time;
            Size = new Size(ThumbWidth, 88);
            Margin = new Padding(2);
            DoubleBuffered = true;
        }

        public int Time { get; private set; }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.Black, 0, 0, Width, 72);
            if (image != null) e.Graphics.DrawImage(image, 0, 0, Width, 72);
            e.Graphics.DrawString(HelperFunctions.TenthsToTimeText(Time / 100), Font, Brushes.Black, 2, 73);
        }
    }

    /// <summary>
    /// The storyboard's caches: Thumbnails holds the frames fetched so far by time, Time the
    /// time of each thumbnail in the storyboard, HasImage whether that thumbnail has its frame.
    /// </summary>
    public static class StoryboardCache
    {
        public static Dictionary<int, Image> Thumbnails = new Dictionary<int, Image>();
        public static List<int> Time = new List<int>();
        public static List<bool> HasImage = new List<bool>();
    }
}
