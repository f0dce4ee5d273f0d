using System.Collections.Generic;

using System.Drawing;


using System.Windows.Forms;

namespace VideoCutterJoinerExpert
{
    /// <summary>
    /// The frmClip class.
    /// </summary>
    /// <seealso cref="VideoCutterJoinerExpert.CustomForm" />
    public partial class frmClip : CustomForm
    {
        /// <summary>
        /// These signatures exist so that interface updates can be handed to Control.Invoke and run
        /// on the thread that owns the window's controls.
        /// </summary>
        delegate void ActionCallback();

        delegate void IntCallback(int val);

        delegate void ThumbnailCallback(global::VideoCutterJoinerExpert.StoryboardThumbnail thumb);

        delegate List<VideoCutterJoinerExpert.StoryboardThumbnail> ThumbnailListCallback();

        delegate void RefreshCallback();

        delegate VideoCutterJoinerExpert.StoryboardThumbnail ThumbnailAtPointCallback(Point p);

        delegate void UpdateCallback();

        delegate void CursorCallback(Cursor cu);

        delegate void ClearCallback();

        /// <summary>
        /// None comes first and so has value zero, which makes it the value a field of this type
        /// holds until it is assigned.
        /// </summary>
        private enum DragState
        {
            None,
            First,
            Second,
            Third,
            Fourth,
            Fifth,
        }

        /// <summary>
        /// As with DragState, None is zero and is the default.
        /// </summary>
        private enum HitState
        {
            None,
            First,
            Second,
            Third,
            Fourth,
            Fifth,
        }

        /// <summary>
        /// Defines the cut modes
        /// </summary>
        public enum CutMode
        {
            /// <summary>
            /// The incude
            /// </summary>
            Incude,
            /// <summary>
            /// The exclude
            /// </summary>
            Exclude,
            /// <summary>
            /// The silence
            /// </summary>
            Silence
        }
    }
}
