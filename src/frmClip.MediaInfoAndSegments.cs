/*
 * Reads a media file's details and manages the list of cut segments for the opened video.
 * GetMediaInfo takes the text output of an identify run, walks it line by line, and builds a
 * MediaInfo that holds a translated, readable report plus parsed fields such as size, frame rate
 * and audio settings. Segments are MediaSegment controls inside fplSegments. The active one's
 * range is mirrored onto the msPosition bar, and the two range handlers push bar changes back into
 * that segment, its time boxes and the thumbnail. Segment ranges are kept in tenths and saved to a
 * bookmark file beside the video after each change; getVideoControls reads that file back when a
 * video is opened.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Data;
using System.Globalization;
using System.Collections.Generic;

namespace VideoCutterJoinerExpert
{
    public partial class frmClip : CustomForm
    {
        #region GetMediaInfo
        private MediaInfo GetMediaInfo(string filename, string outPut)
        {
            MediaInfo videoInfo = new MediaInfo();
            string info = "";
            // The long separator line of equals signs is cut to three and followed by a line
            // break, so any text that came after it on the same line is read by the reader below
            // as a line of its own.
            outPut = outPut.Replace("==========================================================================", "===\r\n");
            System.IO.StringReader sr = new System.IO.StringReader(outPut);
            string line = null;
            bool ClipInfoExist = false;
            // While moreInfo is true, every following line is copied into the report verbatim by
            // the check at the end of the loop. Only the ID_CLIP_INFO_VALUE branch sets it, and
            // each other recognised line resets it.
            bool moreInfo = false;
            System.IO.FileInfo fi = new System.IO.FileInfo(filename);

            info = info + CUtils.Translate("File Information") + "\r\n\r\n";

            info = info + CUtils.Translate("Filename") + " : " + filename + "\r\n";
            info = info + CUtils.Translate("Extension") + " : " + System.IO.Path.GetExtension(filename) + "\r\n";

            // Sizes come from dividing by 1024 once for KB and again for MB. For example,
            // 3,145,728 bytes gives 3072.00 KB and 3.00 MB. The "#.00" format drops the leading
            // zero, so 0.5 shows as ".50".
            decimal Length = (decimal)fi.Length / 1024;
            decimal MBLen = Length / 1024;
            info = info + CUtils.Translate("File Size (KB)") + " : " + Length.ToString("#.00") + "\r\n";
            info = info + CUtils.Translate("File Size (MB)") + " : " + MBLen.ToString("#.00") + "\r\n";

            info = info + CUtils.Translate("Last modified") + " : " + fi.LastWriteTime.ToString() + "\r\n";
            info = info + CUtils.Translate("Creation Date") + " : " + fi.CreationTime.ToString() + "\r\n";

            info += "\r\n\r\n";
            // These header flags make each section heading appear only once, however many matching
            // ID lines follow.
            bool videoInfoHeader = false;
            bool audioInfoHeader = false;
            // Audio bitrate, sampling rate and channel lines are used only after a line containing
            // "Opening audio decoder:" has been seen; matching lines before it fall through and
            // are ignored.
            bool AudioInfoStarted = false;
            // For each line, the heading checks run first and then at most one branch of the
            // else-if chain. Because of this order, a section heading is written just ahead of the
            // first field of its section.
            while ((line = sr.ReadLine()) != null)
            {
                if (line.Contains("Opening audio decoder:"))
                {
                    AudioInfoStarted = true;
                }

                if (line.StartsWith("ID_CLIP_INFO") && !ClipInfoExist)
                {
                    info = info + CUtils.Translate("Clip Info") + "\r\n\r\n";
                    moreInfo = false;
                    ClipInfoExist = true;
                }
                if (line.StartsWith("ID_VIDEO_FORMAT") && !videoInfoHeader)
                {
                    info = info + "\r\n" + CUtils.Translate("Video Stream Info") + "\r\n\r\n";
                    videoInfoHeader = true;
                }
                if (line.StartsWith("ID_AUDIO_FORMAT") && !audioInfoHeader)
                {
                    info = info + "\r\n" + CUtils.Translate("Audio Stream Info") + "\r\n\r\n";
                    audioInfoHeader = true;
                    moreInfo = false;
                }

                if (line.StartsWith("ID_CLIP_INFO_NAME"))
                {
                    int name = line.IndexOf("=");
                    // A NAME line writes "name : " with no line break, and the VALUE line that
                    // follows completes it. For example, ID_CLIP_INFO_NAME0=title followed by
                    // ID_CLIP_INFO_VALUE0=My clip gives "title : My clip".
                    info = info + line.Substring(name + 1) + " : ";
                    moreInfo = false;
                }
                else if (line.StartsWith("ID_CLIP_INFO_N="))
                {
                    moreInfo = false;
                }
                else if (line.StartsWith("ID_CLIP_INFO_VALUE"))
                {
                    int name = line.IndexOf("=");
                    info = info + line.Substring(name + 1) + "\r\n";
                    moreInfo = true;
                    // The continue skips the moreInfo copy at the end of the loop, so the value
                    // line is not added to the report a second time.
                    continue;
                }
                else if (line.StartsWith("Load subtitles"))
                {
                    info = info + line + "\r\n";
                    moreInfo = false;
                }
                else if (line.StartsWith("ID_DEMUXER"))
                {
                    int s = line.IndexOf("=");
                    info = info + CUtils.Translate("Demuxer") + " : " + line.Substring(s + 1) + "\r\n";
                    moreInfo = false;
                }

                else if (line.StartsWith("VIDEO:"))
                {
                    // The line is split on spaces. Format, size and colour depth are taken from
                    // fixed positions 1, 2 and 3, while fps and kbps are each taken from the token
                    // just before their unit word. For a line such as "VIDEO: [H264] 1280x720
                    // 24bpp 25.000 fps 1500.0 kbps", this gives [H264], 1280x720, 24bpp, 25.000
                    // and 1500.0.
                    string[] vinfo = line.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    string FPS = "";
                    string kbps = "";
                    for (int i = 0; i < vinfo.Length; i++)
                    {
                        if (vinfo[i] == "fps")
                        {
                            FPS = vinfo[i - 1];
                        }
                        if (vinfo[i] == "kbps")
                        {
                            kbps = vinfo[i - 1];
                        }
                    }
                    info = info + CUtils.Translate("Video Format") + " : " + vinfo[1] + "\r\n";
                    info = info + CUtils.Translate("Video Size") + " : " + vinfo[2] + "\r\n";
                    info = info + CUtils.Translate("Video Color Depth") + " : " + vinfo[3] + "\r\n";
                    info = info + CUtils.Translate("Video Frames Per Second") + " : " + FPS + " fps\r\n";
                    info = info + CUtils.Translate("Video Bitrate") + " : " + kbps + " kbps\r\n\r\n";
                    moreInfo = false;
                    try
                    {
                        // The last three characters are dropped before parsing, so "24bpp" becomes
                        // 24. If parsing fails, the exception is swallowed and ColorDepth keeps
                        // its earlier value. All numbers here use the en-US culture, so a period
                        // is the decimal point whatever the user's locale.
                        decimal val = decimal.Parse(vinfo[3].Substring(0, vinfo[3].Length - 3), new CultureInfo("en-US"));
                        videoInfo.ColorDepth = val;
                    }
                    catch { }
                    // A VIDEO: line without an "fps" or "kbps" token leaves that value unset.
                    if (FPS != "") videoInfo.FramesPerSecond = decimal.Parse(FPS, new CultureInfo("en-US"));
                    if (kbps != "") videoInfo.Bitrate = decimal.Parse(kbps, new CultureInfo("en-US"));
                    videoInfo.VideoFormat = vinfo[1];
                }
                else if (line.StartsWith("ID_VIDEO_FORMAT"))
                {
                    // The video codec is added only when the ID_VIDEO_FORMAT line is reached, so
                    // it appears right after the heading written for that same line.
                    int s = line.IndexOf("=");
                    // The codec is searched in the whole output, not the current line, and the
                    // first occurrence wins. Without an ID_VIDEO_CODEC= line no codec is shown.
                    int vcs = outPut.IndexOf("ID_VIDEO_CODEC=");
                    if (vcs >= 0)
                    {
                        int vce = outPut.IndexOf("\n", vcs);
                        if (vce < 0) vce = outPut.Length;
                        info = info + CUtils.Translate("Video Codec") + " : " + outPut.Substring(vcs + "ID_VIDEO_CODEC=".Length, vce - vcs - "ID_VIDEO_CODEC=".Length) + "\r\n\r\n";
                    }
                    moreInfo = false;
                }

                else if (line.StartsWith("ID_VIDEO_BITRATE"))
                {
                    moreInfo = false;
                    int v = line.IndexOf("=");
                    decimal val = decimal.Parse(line.Substring(v + 1), new CultureInfo("en-US"));
                }
                else if (line.StartsWith("ID_VIDEO_WIDTH"))
                {
                    moreInfo = false;
                    int v = line.IndexOf("=");
                    info = info + CUtils.Translate("Width") + " : " + line.Substring(v + 1) + "\r\n";
                    try
                    {
                        // If the width is not a plain integer, VideoWidth stays unset, but the raw
                        // text has already been added to the report.
                        videoInfo.VideoWidth = int.Parse(line.Substring(v + 1));
                    }
                    catch { }
                }
                else if (line.StartsWith("ID_VIDEO_HEIGHT"))
                {
                    moreInfo = false;
                    int v = line.IndexOf("=");
                    info = info + CUtils.Translate("Height") + " : " + line.Substring(v + 1) + "\r\n";
                    try
                    {
                        videoInfo.VideoHeight = int.Parse(line.Substring(v + 1));
                    }
                    catch { }
                }
                else if (line.StartsWith("ID_VIDEO_FPS"))
                {
                    moreInfo = false;
                    int v = line.IndexOf("=");
                    decimal val = decimal.Parse(line.Substring(v + 1), new CultureInfo("en-US"));
                }
                else if (line.StartsWith("ID_VIDEO_ASPECT"))
                {

                    moreInfo = false;
                    int v = line.IndexOf("=");
                    // The raw ratio gets ":1" appended, so a value of 1.7778 is shown and stored
                    // as "1.7778:1".
                    info = info + CUtils.Translate("Aspect") + " : " + line.Substring(v + 1) + ":1\r\n";
                    videoInfo.VideoAspect = line.Substring(v + 1) + ":1";
                }

                else if (line.StartsWith("ID_AUDIO_FORMAT"))
                {
                    moreInfo = false;
                    int v = line.IndexOf("=");
                    info = info + CUtils.Translate("Audio Format") + " : " + line.Substring(v + 1) + "\r\n";
                    // AudioFormat is stored as the raw text after "=", with no translation or
                    // parsing.
                    videoInfo.AudioFormat = line.Substring(v + 1);
                    // Same rule as the video codec: the first ID_AUDIO_CODEC= in the whole output
                    // is used, and none is shown when it is missing.
                    int s = outPut.IndexOf("ID_AUDIO_CODEC=");
                    if (s >= 0)
                    {
                        int e = outPut.IndexOf("\n", s);
                        if (e < 0) e = outPut.Length;
                        info = info + CUtils.Translate("Audio Codec") + " : " + outPut.Substring(s + "ID_AUDIO_CODEC=".Length, e - s - "ID_AUDIO_CODEC=".Length) + "\r\n\r\n";
                    }

                }
                else if (AudioInfoStarted && line.StartsWith("ID_AUDIO_BITRATE"))
                {
                    moreInfo = false;
                    int v = line.IndexOf("=");
                    decimal val = decimal.Parse(line.Substring(v + 1), new CultureInfo("en-US"));
                    // Bits per second are divided by 1000 to give kbps. For example, 128000
                    // becomes 128, shown as "128.0" and stored as 128.
                    decimal bt = val / 1000;
                    info = info + CUtils.Translate("Audio Bitrate (kbps)") + " : " + bt.ToString("#.0") + "\r\n";
                    videoInfo.AudioBitrate = bt;
                }
                else if (AudioInfoStarted && line.StartsWith("ID_AUDIO_RATE"))
                {
                    moreInfo = false;
                    int v = line.IndexOf("=");
                    decimal val = decimal.Parse(line.Substring(v + 1), new CultureInfo("en-US"));
                    // The "#.0" format shows a rate of 44100 as "44100.0"; the full value is
                    // stored unchanged.
                    info = info + CUtils.Translate("Audio Sampling Rate (Hz)") + " : " + val.ToString("#.0") + "\r\n";
                    videoInfo.AudioSamplingRate = val;
                }
                else if (AudioInfoStarted && line.StartsWith("ID_AUDIO_NCH"))
                {
                    moreInfo = false;
                    int v = line.IndexOf("=");
                    info = info + CUtils.Translate("Number Of Channels") + " : " + line.Substring(v + 1) + "\r\n";
                    // "2" is Stereo and "1" is Mono; any other count, such as 6, is kept as it is.
                    if (line.Substring(v + 1) == "2")
                    {
                        videoInfo.Channels = "Stereo";
                    }
                    else if (line.Substring(v + 1) == "1")
                    {
                        videoInfo.Channels = "Mono";
                    }
                    else
                    {
                        videoInfo.Channels = line.Substring(v + 1);
                    }
                }
                else if (line.StartsWith("ID_LENGTH"))
                {
                    moreInfo = false;
                    // An ID_LENGTH line opens the "Other Information" heading each time it is
                    // matched, before the length itself is written.
                    info = info + "\r\n" + CUtils.Translate("Other Information") + "\r\n\r\n";
                    int v = line.IndexOf("=");
                    // The cast drops the fraction, so 125.9 seconds becomes 125 and is shown as
                    // 00:02:05.
                    int seconds = (int)decimal.Parse(line.Substring(v + 1), new CultureInfo("en-US"));
                    TimeSpan tt = new TimeSpan(0, 0, seconds);

                    info = info + CUtils.Translate("Clip Length (time)") + " : " + tt.Hours.ToString("D2") + ":" + tt.Minutes.ToString("D2") + ":" + tt.Seconds.ToString("D2") + "\r\n";
                }
                else if (line.StartsWith("ID_SEEKABLE"))
                {
                    moreInfo = false;
                    int v = line.IndexOf("=");
                    // Only the exact value "1" counts as seekable; any other value shows the
                    // translated "False".
                    info = info + CUtils.Translate("Seekable") + " : " + (line.Substring(v + 1) == "1" ? CUtils.Translate("True") : CUtils.Translate("False")) + "\r\n";

                }
                else if (line.StartsWith("ID_CHAPTERS"))
                {
                    moreInfo = false;
                    int v = line.IndexOf("=");
                    info = info + CUtils.Translate("Chapters") + " : " + line.Substring(v + 1) + "\r\n";

                }

                if (moreInfo)
                {
                    info = info + line + "\r\n";
                }
            }

            // The finished report goes into Text. Fields whose lines never appeared keep whatever
            // MediaInfo starts with.
            videoInfo.Text = info;
            return videoInfo;
        }
        #endregion
        #region segments

        /// <summary>The segment that the position bar's range edits; setting it shows its range there.</summary>
        public MediaSegment ActiveMediaSegment
        {
            get { return activeMediaSegment; }
            set
            {
                // The field is assigned first. Then the control equal to the new value is
                // highlighted light blue and every other child of fplSegments is reset to the
                // system colour. Finally the segment's range is copied onto msPosition and the bar
                // is repainted.
                activeMediaSegment = value;
                foreach (Control c in fplSegments.Controls)
                {
                    c.BackColor = c == value ? Color.FromArgb(192, 192, 255) : SystemColors.Control;
                }
                msPosition.SetRangeStart(value.msSegment.RangeStart);
                msPosition.SetRangeEnd(value.msSegment.RangeEnd);
                msPosition.Invalidate();
            }
        }

        private string BookmarkFile
        {
            // The path is the video path with ".bookmarks" appended, so clip.mp4 becomes
            // clip.mp4.bookmarks.
            get { return filepath + ".bookmarks"; }
        }

        /// <summary>
        /// Builds the segment list of the opened video: the segments of its bookmark file, or one
        /// segment over the whole video. The first becomes the active segment.
        /// </summary>
        private void getVideoControls()
        {
            // Playback is stopped and the old segment controls are removed before the list is
            // rebuilt.
            mediaStop(null, null);
            fplSegments.Controls.Clear();
            if (File.Exists(BookmarkFile))
            {
                foreach (string line in File.ReadAllLines(BookmarkFile))
                {
                    // Each line must hold exactly two space-separated integers in tenths, with 0 ≤
                    // start < end ≤ LengthTotalTenths. Any other line is skipped silently. For a
                    // 600-tenth video, "0 150" is kept and "300 200" is dropped. Duplicate lines
                    // each become a segment.
                    string[] range = line.Split(' ');
                    int start, end;
                    if (range.Length == 2 && int.TryParse(range[0], out start) && int.TryParse(range[1], out end) &&
                        start >= 0 && start < end && end <= LengthTotalTenths)
                    {
                        AddSegment(start, end);
                    }
                }
            }
            // When the file is missing or none of its lines pass the checks, one segment covering
            // the whole video is added. This guarantees that Controls[0] below exists.
            if (fplSegments.Controls.Count == 0)
            {
                AddSegment(0, LengthTotalTenths);
            }
            ActiveMediaSegment = (MediaSegment)fplSegments.Controls[0];
            // shownFrame is cleared before the thumbnail for the new active segment's start is
            // shown.
            shownFrame = null;
            UpdateVideoThumbnail();
        }

        private MediaSegment AddSegment(int start, int end)
        {
            // Each segment is built with the video's total length and its own range, and its
            // duration box's LostFocus is wired to MskDurationLostFocus. Segments are added to the
            // end of fplSegments, so list order follows the order they are added.
            MediaSegment segment = new MediaSegment(LengthTotalTenths, start, end);
            segment.mskDuration.LostFocus += MskDurationLostFocus;
            fplSegments.Controls.Add(segment);
            return segment;
        }

        /// <summary>Adds a segment after the last one, to the end of the video, and makes it active.</summary>
        private void btnAddSegment_Click(object sender, EventArgs e)
        {
            // The new segment starts where the last segment in the list ends and runs to the end
            // of the video. It becomes active, is scrolled into view, and the bookmark file is
            // rewritten at once.
            MediaSegment last = (MediaSegment)fplSegments.Controls[fplSegments.Controls.Count - 1];
            ActiveMediaSegment = AddSegment(last.msSegment.RangeEnd, LengthTotalTenths);
            fplSegments.ScrollControlIntoView(ActiveMediaSegment);
            WriteBookmarkFile();
        }

        private void UpdateVideoThumbnail()
        {
            // The thumbnail shows the frame at the active segment's start, in tenths.
            ShowFrame(ActiveMediaSegment.msSegment.RangeStart);
        }

        private void UpdateVideoEndThumbnail()
        {
            // Same as UpdateVideoThumbnail, but for the active segment's end.
            ShowFrame(ActiveMediaSegment.msSegment.RangeEnd);
        }

        /// <summary>Writes the segments, a line "start end" in tenths each, beside the video.</summary>
        private void WriteBookmarkFile()
        {
            // Nothing is written while cc9ac4b3f39a57905e3e4d71bceb38d31 is false. Otherwise the
            // whole file is replaced, with one line per segment in list order, such as "0 150".
            // getVideoControls reads these lines back in the same format.
            if (!cc9ac4b3f39a57905e3e4d71bceb38d31) return;
            List<string> lines = new List<string>();
            foreach (MediaSegment segment in fplSegments.Controls)
            {
                lines.Add(segment.msSegment.RangeStart + " " + segment.msSegment.RangeEnd);
            }
            File.WriteAllLines(BookmarkFile, lines);
        }

        #endregion

        void MskDurationLostFocus(object sender, EventArgs e)
        {
        }

        void MsPositionBeforeSetRangeEnd(object sender, EventArgs e)
        {
            // The end must stay after the start, so a position at or before the start is ignored
            // and nothing changes. Otherwise the steps run in this order: the segment's range, a
            // repaint, Instance's position bar, a seek, the duration and end text, the end
            // thumbnail, and finally the bookmark file.
            if (msPosition.Value <= ActiveMediaSegment.msSegment.RangeStart)
            {
                return;
            }
            ActiveMediaSegment.msSegment.SetRangeEnd(msPosition.Value);
            this.Invalidate();
            Instance.msPosition.SetRangeEnd(msPosition.Value);
            Instance.msPosition.Invalidate();
            Instance.SeekPosition();
            // Duration is end minus start in tenths. For example, 450 − 150 = 300 tenths is handed
            // to TenthsToTimeText.
            ActiveMediaSegment.mskDuration.Text = HelperFunctions.TenthsToTimeText(ActiveMediaSegment.msSegment.RangeEnd - ActiveMediaSegment.msSegment.RangeStart);
            ActiveMediaSegment.mskEnd.Text = HelperFunctions.TenthsToTimeText(ActiveMediaSegment.msSegment.RangeEnd);
            UpdateVideoEndThumbnail();
            WriteBookmarkFile();
        }
        void EnableTool(bool ena)
        {
            // The same flag shows or hides one fixed group of controls, fplSegments and
            // fplStoryboard among them, and enables or disables another group. Passing true
            // restores all of them together.
            c45070eeb1dd293a5cbecbc4921b30506.Visible = ena;
            ca817be555afd33c051363995b5894e72.Visible = ena;
            c6594e7fb1386d844278702f855d7fa36.Visible = ena;
            c7384b7b449f863853bf05eed5f227873.Visible = ena;
            ca6725badde3fcd9c5939156ed892a66b.Visible = ena;
            c5e7c6b1848459c7eb5f8c9078d10357a.Visible = ena;
            c8fc763024debbf12a4077409ea5596c5.Visible = ena;
            c517efa39093f15a7cf3f7f96f297892e.Visible = ena;
            c48ffe32ad4f88a40810067fbefbaf7b0.Visible = ena;
            cbb6cf8d2b39bef9e93a4a471032c2af6.Visible = ena;
            c4aec9ecc35cbc0a86c1dbcbd666cfeb4.Visible = ena;
            cd6ef9562f792f5729d9bf427706172d1.Visible = ena;
            cf2574131e37f4cf889a31f1f2c9d41c8.Enabled = ena;
            c93520dc17c4f944e6df05acb2e72ec8b.Enabled = ena;
            c02d3f4e1e830554059bcc9c9afc44eea.Enabled = ena;
            ca356a902ce4d01987c83945c71e01824.Enabled = ena;
            c6fb6c6ecba52ca8a7f5a08bad2ce0afc.Enabled = ena;
            c13436733dad56ddac0bda080eab1c86a.Enabled = ena;
            c272324624cfdc1aa33c6faf48197adcd.Enabled = ena;
            c03d832e16acccae3499f9ae5e114556f.Enabled = ena;
            cfbe741092dde0ac17e292fef8bc9131e.Enabled = ena;
            c1ff12b9b54c59853f08de9ca182233c1.Visible = ena;
            ca1b5646839fadcc701d86a3cdcda4e7f.Enabled = ena;
            fplSegments.Visible = ena;
            fplStoryboard.Visible = ena;
            c85bb86d0be10042eb68fd201c4225a1e.Visible = ena;
            cac8cce803b9c7a6d6e16a678ebf67cc7.Visible = ena;
            c63f03f4981890f70502879c9c18044c2.Enabled = ena;
            c671d3f93c33e3936637332147661f7f5.Enabled = ena;
            c43f69fe64b98fb4971392ecb27c52ebc.Enabled = ena;
            cd9dad8a28adb269efe21bd7a2ff57150.Enabled = ena;
        }
        void MsPositionBeforeSetRangeStart(object sender, EventArgs e)
        {
            // The start must stay before the end, as in the end handler. The steps follow the
            // same order, and the bookmark file is written last.
            if (msPosition.Value >= ActiveMediaSegment.msSegment.RangeEnd)
            {
                return;
            }
            ActiveMediaSegment.msSegment.SetRangeStart(msPosition.Value);
            this.Invalidate();
            Instance.msPosition.SetRangeStart(msPosition.Value);
            Instance.msPosition.Invalidate();
            Instance.SeekPosition();
            ActiveMediaSegment.mskDuration.Text = HelperFunctions.TenthsToTimeText(ActiveMediaSegment.msSegment.RangeEnd - ActiveMediaSegment.msSegment.RangeStart);
            // Only the start box and the start thumbnail change here; the end box keeps its text.
            ActiveMediaSegment.mskStart.Text = HelperFunctions.TenthsToTimeText(ActiveMediaSegment.msSegment.RangeStart);
            UpdateVideoThumbnail();
            WriteBookmarkFile();
        }

        private void FrmClipDragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted. They set c5111bf49a8af1f050ad1e52e5180a4cb and allow
            // every drop effect. Any other data gets DragDropEffects.None and leaves that flag
            // unchanged.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                c5111bf49a8af1f050ad1e52e5180a4cb = true;
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        private void frmClip_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                // Every dropped path goes to AddMediaFile in drop order, with no filtering by extension
                // in this handler.
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                for (int i = 0; i < files.Length; i++)
                {
                    AddMediaFile(files[i]);
                }
            }
        }
    }
}
