using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;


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

        delegate void ThumbnailCallback(StoryboardThumbnail thumb);

        delegate List<StoryboardThumbnail> ThumbnailListCallback();

        delegate void RefreshCallback();

        delegate StoryboardThumbnail ThumbnailAtPointCallback(Point p);

        delegate void UpdateCallback();

        delegate void CursorCallback(Cursor cu);

        delegate void ClearCallback();

        /// <summary>The running window, set by Main.</summary>
        public static frmClip Instance;

        // Playback: the state, the play list and its index, the player.
        private MediaState c80091ac9906d660ef342f9d3c68cd8d7;
        private List<SegmentPlay> c570381bc679e406c79fb69ba1e8a31f6 = new List<SegmentPlay>();
        private int c39b180f3ddafae89406c1a17af427973;
        private Process player;

        // The open video: its quoted path, its length as text and in tenths.
        internal string filepath;
        private string c3b09b4c0e98cade1f307f209d26507d8;
        private string cf02982b8a80dbd30c4381d209b2a4a63 = "00:00:00.0";
        internal int LengthTotalTenths;
        private int LengthISecs;
        private int LengthIMSecs;
        private int secs;

        /// <summary>False only while getVideoControls builds the segment list.</summary>
        private bool cc9ac4b3f39a57905e3e4d71bceb38d31 = true;
        /// <summary>True while a frame step asks msPosition_ValueChanged to seek.</summary>
        private bool cdf32a01fe9d67fc602eaf1121a0e4c40;
        /// <summary>True once files are dragged over the window.</summary>
        private bool c5111bf49a8af1f050ad1e52e5180a4cb;

        /// <summary>The last frame-grab process; updateFromProcess guards against re-entry.</summary>
        private Process currProcess;
        /// <summary>The video and position of the still frame in the video area.</summary>
        private string shownFrame;
        private bool updateFromProcess;
        private MediaSegment activeMediaSegment;
        internal CutMode CurrentCutMode = CutMode.Incude;

        // A cut run: running, paused, aborted, elapsed seconds, and what the worker reports.
        private bool c180d217fc872589aefd815684b873116;
        private bool c338805e5b541c61d5e7b2cfff72b8fc0;
        private bool c71849b9939bcd5cf20eaf497ddcf8d14;
        private int c18221d8a9e52b5c463ff02217192ba94;
        internal ConverterProcess nextProcess = new ConverterProcess();
        private ProcessPriority processPriority = ProcessPriority.Normal;
        internal string alloutput = "";
        private int progressTenths;
        internal List<string> AllTempFiles = new List<string>();
        internal string FirstOutputFile;
        internal GetCutArgsResult LastCutArgs;

        // The storyboard's thread.
        private Thread thumbnailThread;
        private volatile bool stopThumbnails;

        private ConverterProcess ceebeb41b7d774cd0167011f711f40093
        {
            get { return nextProcess; }
        }

        private BackgroundWorker ccbcb8ceb2d49d16caeff186d740c8b49
        {
            get { return backgroundWorkerConvert; }
        }

        private System.Windows.Forms.ToolStripProgressBar cba680d1806ffa8073730814b80304ffa
        {
            get { return toolStripProgressBar; }
        }

        private string c5336cf33dc45db67322ff92b4e3bc0e6
        {
            get { return alloutput; }
            set { alloutput = value; }
        }

        private int cc0d07ef6204e7bcfa038494491f8d20f
        {
            get { return progressTenths; }
            set { progressTenths = value; }
        }

        private List<string> cfd010e4b7b4e45d5b746e20ea2a2188c
        {
            get { return AllTempFiles; }
        }

        private ProcessPriority ca71878b79c6f1459a394ac1fdfb57eb2
        {
            get { return processPriority; }
            set { processPriority = value; }
        }

        /// <summary>
        /// The converter (ffmpeg), one process object started again for each job. Before its first
        /// start it counts as exited, so the priority menu and the Cut button can ask it.
        /// </summary>
        internal class ConverterProcess : Process
        {
            public ConverterProcess()
            {
                StartInfo.FileName = "ffmpeg";
                StartInfo.UseShellExecute = false;
                StartInfo.CreateNoWindow = true;
                StartInfo.RedirectStandardError = true;
            }

            public new bool HasExited
            {
                get
                {
                    try
                    {
                        return base.HasExited;
                    }
                    catch (System.InvalidOperationException)
                    {
                        return true;
                    }
                }
            }
        }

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
