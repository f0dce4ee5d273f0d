using System.Drawing;

namespace VideoCutterJoinerExpert.Properties
{
    /// <summary>Toolbar images. The art is missing: each is a blank placeholder.</summary>
    internal static class Resources
    {
        static readonly Bitmap blank = new Bitmap(16, 16);

        internal static Bitmap cut1
        {
            get { return blank; }
        }

        internal static Bitmap media_pause
        {
            get { return blank; }
        }
    }
}
