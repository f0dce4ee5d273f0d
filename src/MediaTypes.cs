global using ThreadPriorityClass = VideoCutterJoinerExpert.ProcessPriority;

using System.Collections.Generic;

namespace VideoCutterJoinerExpert
{
    /// <summary>A marked range on the timeline, in tenths of a second.</summary>
    public class Segment
    {
        public int RangeStart;
        public int RangeEnd;
        public bool Silence;
    }

    /// <summary>A range to play, in tenths of a second.</summary>
    public class SegmentPlay
    {
        public int StartTenths;
        public int EndTenths;
    }

    /// <summary>The zero value is the stopped state.</summary>
    public enum MediaState
    {
        Stopped,
        Playing,
        Paused,
        Repeating
    }

    /// <summary>
    /// The converter's priority. The menu's names (ThreadPriorityClass) and the worker's names
    /// stand for the same levels.
    /// </summary>
    public enum ProcessPriority
    {
        RealTime,
        High,
        AboveNormal,
        Normal,
        BelowNormal,
        Low,
        Realtime = RealTime,
        Idle = Low
    }

    public class MediaInfo
    {
        public string Text = "";
        public int VideoWidth;
        public int VideoHeight;
        public decimal ColorDepth;
        public decimal FramesPerSecond;
        public decimal Bitrate;
        public string VideoFormat = "";
        public string VideoAspect = "";
        public string AudioFormat = "";
        public decimal AudioBitrate;
        public decimal AudioSamplingRate;
        public string Channels = "";
    }

    /// <summary>The converter's argument lines for one run; JoinArgs stays empty without a join.</summary>
    public class GetCutArgsResult
    {
        public string FirstOutputFile;
        public List<string> ClipArgs = new List<string>();
        public string JoinArgs = string.Empty;
        public int TotalDuration;
    }
}
