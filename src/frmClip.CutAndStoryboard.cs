/*
 * Turns the segment strip into command lines for an external encoder, runs a prepared process in a
 * background worker, and builds a thumbnail storyboard of the loaded video. generateSegmentsList
 * picks segments by cut mode, and getCutArgumentsResult turns each segment into one argument
 * string, plus one join string when several pieces are joined, then stores the result in
 * LastCutArgs. Zoom fills StoryboardCache with one time per thumbnail and starts a background
 * thread. That thread adds controls and fills only the visible thumbnails through helpers that
 * marshal to the UI thread. stopThumbnailCreation must finish before a new thread starts, because
 * both threads share the cache lists and the stop flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace VideoCutterJoinerExpert
{
    public partial class frmClip : CustomForm
    {
        /// <summary>
        /// Runs on the worker thread. nextProcess must already be configured with standard error
        /// redirected, since its output is read from StandardError, and the progress is sent to the
        /// UI through ReportProgress.
        /// </summary>
        private void backgroundWorkerConvert_DoWork(object sender, DoWorkEventArgs e)
        {
            nextProcess.Start();
            // The short wait comes before the priority is set. The HasExited checks below skip a
            // process that has already ended, because setting PriorityClass on it would throw.
            Thread.Sleep(300);
            
            if (processPriority == ProcessPriority.High)
            {
                if (nextProcess != null && !nextProcess.HasExited)
                {
                    nextProcess.PriorityClass = ProcessPriorityClass.High;
                }
            }
            else if (processPriority == ProcessPriority.AboveNormal)
            {
                if (nextProcess != null && !nextProcess.HasExited)
                {
                    nextProcess.PriorityClass = ProcessPriorityClass.AboveNormal;
                }
            }
            else if (processPriority == ProcessPriority.Normal)
            {
                if (nextProcess != null && !nextProcess.HasExited)
                {
                    nextProcess.PriorityClass = ProcessPriorityClass.Normal;
                }
            }
            else if (processPriority == ProcessPriority.BelowNormal)
            {
                if (nextProcess != null && !nextProcess.HasExited)
                {
                    nextProcess.PriorityClass = ProcessPriorityClass.BelowNormal;
                }
            }
            else if (processPriority == ProcessPriority.Low)
            {
                if (nextProcess != null && !nextProcess.HasExited)
                {
                    // ProcessPriority.Low maps to Idle, the lowest class Process offers.
                    nextProcess.PriorityClass = ProcessPriorityClass.Idle;
                }
            }
            else if (processPriority == ProcessPriority.RealTime)
            {
                if (nextProcess != null && !nextProcess.HasExited)
                {
                    nextProcess.PriorityClass = ProcessPriorityClass.RealTime;
                }
            }

            // The outer loop ends only once the process has exited. If the stream ends or reading
            // is cancelled while the process still runs, another pass starts.
            while (true)
            {
                string line;
                string lastline = "";
                bool gotTime = false;
                // Time values in the output start from zero, so they are added to whatever
                // progressTenths held when this pass began.
                int progressTenthsStart = progressTenths;

                while ((line = nextProcess.StandardError.ReadLine()) != null)
                {
                    lastline = line;

                    Application.DoEvents();

                    // Cancelling stops this pass's reading but does not end the outer loop by
                    // itself.
                    if (backgroundWorkerConvert.CancellationPending)
                        break;

                    if (line != null && line.Contains("time="))
                    {
                        gotTime = true;
                        try
                        {
                            // r is the index just past the last "time=" and d is the next space,
                            // so timepart keeps that space. Hours are at offset 0, minutes at 3,
                            // seconds at 6 and the tenths digit at 9. If no space follows, d is -1
                            // and Substring throws, and the empty catch skips that line's report.
                            int r = line.LastIndexOf("time=") + "time=".Length;
                            int d = line.IndexOf(" ", r);
                            string timepart = line.Substring(r, d - r + 1);

                            TimeSpan ts = new TimeSpan(int.Parse(timepart.Substring(0, 2)), int.Parse(timepart.Substring(3, 2)), int.Parse(timepart.Substring(6, 2)));
                            int v = (int)ts.TotalSeconds;
                            int v2 = int.Parse(timepart.Substring(9, 1));
                            // Progress is counted in tenths of a second and added to the count
                            // held at the start of this pass. Example: "time=00:01:05.37 " gives
                            // 65 s and tenth digit 3, so progressTenths = progressTenthsStart + 653.
                            progressTenths = progressTenthsStart + (v * 10 + v2);

                            // The percentage argument is unused (0). The tenths count travels as
                            // UserState and is read back in ProgressChanged.
                            backgroundWorkerConvert.ReportProgress(0, progressTenths);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // Only lines starting with "error", in any case, are kept. They are
                        // appended with no separator.
                        if (line != null && line.ToLower().StartsWith("error"))
                        {
                            alloutput += line;
                        }
                    }
                }

                // A pass that saw no "time=" line keeps its final line, such as the last message
                // of a run that produced no encoding progress.
                if (!gotTime)
                    alloutput += lastline;
                // EOF.
                if (nextProcess.HasExited)
                    break;
            }
        }

        private void backgroundWorkerConvert_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int v = (int)e.UserState;
            // Values outside 0..Maximum are dropped, because setting Value out of range throws.
            if (!(v < 0 || v > toolStripProgressBar.Maximum))
            {
                toolStripProgressBar.Value = v;
            }
        }
        private void backgroundWorkerConvert_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
        }

        /// <summary>
        /// Copies each segment control's range, in tenths and in panel order. This is the Include
        /// cut: these ranges are kept.
        /// </summary>
        private List<Segment> getSegments()
        {
            List<Segment> listSegments = new List<Segment>();
            for (int i = 0; i < fplSegments.Controls.Count; i++)
            {
                Segment seg = new Segment();
                MediaSegment c = (MediaSegment)fplSegments.Controls[i];
                seg.RangeStart = c.msSegment.RangeStart;
                seg.RangeEnd = c.msSegment.RangeEnd;
                listSegments.Add(seg);
            }
            return listSegments;
        }

        /// <summary>
        /// Returns the gaps between segments, which is what an Exclude cut keeps. Example: length
        /// 1000 with segments [100,200] and [500,600] gives [0,99], [201,499] and [601,1000]. The
        /// controls must be sorted by start and must not overlap.
        /// </summary>
        private List<Segment> getInverseSegments()
        {
            List<Segment> listSegments = new List<Segment>();

            int lastendpoint = 0;
            for (int i = 0; i < fplSegments.Controls.Count; i++)
            {
                Segment seg = new Segment();
                MediaSegment c = (MediaSegment)fplSegments.Controls[i];
                seg.RangeStart = lastendpoint;
                seg.RangeEnd = c.msSegment.RangeStart - 1;

                // A first segment starting at 0 leaves no leading gap, so none is added.
                if (!(lastendpoint == 0 && c.msSegment.RangeStart == 0))
                {
                    // A gap of one tenth or less throws. This happens with adjacent or overlapping
                    // segments, or with a first segment starting at 1.
                    if (! (seg.RangeEnd > seg.RangeStart))
                    {
                        throw new Exception("Error Segments are invalid !");
                    }

                    listSegments.Add(seg);
                }
                // The next gap starts one tenth after this segment's end.
                lastendpoint = c.msSegment.RangeEnd + 1;
            }

            Segment lastSeg = new Segment();
            lastSeg.RangeStart = lastendpoint;
            lastSeg.RangeEnd = this.LengthTotalTenths;

            // The trailing gap is dropped when the last segment reaches the end of the clip.
            if (lastSeg.RangeEnd > lastSeg.RangeStart)
            {
                listSegments.Add(lastSeg);
            }

            return listSegments;
        }

        /// <summary>
        /// Builds the full timeline in order: the same gaps as getInverseSegments, each followed by
        /// its segment marked Silence. Example: length 1000 with one segment [100,200] gives
        /// [0,99], then [100,200] silent, then [201,1000]. Invalid gaps throw as they do there.
        /// </summary>
        private List<Segment> GetSilenceSegments()
        {
            List<Segment> listSegments = new List<Segment>();

            int lastendpoint = 0;
            for (int i = 0; i < fplSegments.Controls.Count; i++)
            {
                Segment seg = new Segment();
                MediaSegment c = (MediaSegment)fplSegments.Controls[i];
                seg.RangeStart = lastendpoint;
                seg.RangeEnd = c.msSegment.RangeStart - 1;

                if (!(lastendpoint == 0 && c.msSegment.RangeStart == 0))
                {
                    if (!(seg.RangeEnd > seg.RangeStart))
                    {
                        throw new Exception("Error Segments are invalid !");
                    }

                    listSegments.Add(seg);
                }

                Segment s = new Segment();
                s.RangeStart = c.msSegment.RangeStart;
                s.RangeEnd = c.msSegment.RangeEnd;
                s.Silence = true;
                listSegments.Add(s);

                lastendpoint = c.msSegment.RangeEnd + 1;
            }

            Segment lastSeg = new Segment();
            lastSeg.RangeStart = lastendpoint;
            lastSeg.RangeEnd = this.LengthTotalTenths;

            if (lastSeg.RangeEnd > lastSeg.RangeStart)
            {
                listSegments.Add(lastSeg);
            }

            return listSegments;
        }

        /// <summary>
        /// Returns null for any mode other than the three handled here.
        /// </summary>
        internal List<Segment> generateSegmentsList()
        {
            if (this.CurrentCutMode == CutMode.Incude)
                return getSegments();
            if (this.CurrentCutMode == CutMode.Exclude)
                return getInverseSegments();
            if (this.CurrentCutMode == CutMode.Silence)
                return GetSilenceSegments();
            return null;
        }

        /// <summary>
        /// Builds one argument string per segment in ClipArgs and adds up the work in
        /// TotalDuration. When several pieces are joined, it also builds JoinArgs. outputFilenames
        /// is indexed by segment, so it needs an entry for every segment.
        /// </summary>
        private GetCutArgsResult getCutArgumentsResult()
        {
            List<string> outputFilenames = Shared.generateOutputFilepaths(cbkJoinFiles.Checked);

            GetCutArgsResult gr = new GetCutArgsResult();
            gr.FirstOutputFile = outputFilenames[0];
            FirstOutputFile = outputFilenames[0];

            List<Segment> list = generateSegmentsList();
            
            string output_format_text = cmbOutputFormat.Text.Trim();
            
            // Cuts the format label at " - ", so "MP4 - anything" becomes "MP4". The trimmed text
            // is used in the format checks and as the temp file extension.
            int spos = output_format_text.IndexOf(" - ");
            
            if (spos >= 0)
            {
                output_format_text = output_format_text.Substring(0, spos);
            }
            
            for (int i = 0; i < list.Count; i++)
            {                
                string args = "";                
                if (list[i].Silence)
                {
                    // A silent piece adds a second input of generated zero audio. It copies video
                    // from input 0, takes audio from input 1, and uses -shortest to stop the
                    // endless silent source when the video ends.
                    args += " -y -i \"" + filepath + "\" -f lavfi -i aevalsrc=0 -c:v copy   -map 0:v -map 1:a -shortest";
                }
                else
                {
                    args += " -y -i \"" + filepath + "\" " ;
                }

                string sms = HelperFunctions.TenthsToTimeText(list[i].RangeStart);
                int durTenths = list[i].RangeEnd - list[i].RangeStart;

                int durTenthsDiv10 = durTenths / 10;
                int durTenthsMod10 = (durTenths % 10);
                
                if (this.cbkJoinFiles.Checked && list.Count > 1)
                {
                    // When several pieces are joined, each piece is processed twice: once when it
                    // is cut to a temp file and once in the concat pass. Its length therefore
                    // counts twice toward the total.
                    gr.TotalDuration += durTenths * 2;
                }
                else
                {
                    gr.TotalDuration += durTenths;
                }

                // -ss and -t follow the inputs, so they act on the output. The length is written
                // as durTenths/10, a point, durTenths%10 and a 0, so durTenths 12345 becomes "1234.50".
                args += " -ss " + sms + " -t " + durTenthsDiv10.ToString() + "." + durTenthsMod10.ToString() + "0";

                // Fixed 3GP settings apply when 3GP is chosen, or when "keep format" is chosen and
                // the source is .3gp. The WMV block below follows the same rule.
                if ((output_format_text == "3GP" ||
                    (cmbOutputFormat.Text.Trim() == CUtils.Translate("Keep same Format as Source") && System.IO.Path.GetExtension(filepath).ToLower() == ".3gp")
                    ))
                {
                    args += " -r 20 -s 352x288 -b 400k -strict experimental -c:a aac -ac 1 -ar 8000 -ab 24k ";
                }
                if ((output_format_text == "WMV" ||
                  (cmbOutputFormat.Text.Trim() == CUtils.Translate("Keep same Format as Source") && System.IO.Path.GetExtension(filepath).ToLower() == ".wmv")
                  ))
                {
                    args += " -q:a 2 -q:v 2 -vcodec msmpeg4 -acodec wmav2 ";
                }

                
                // The old output is removed first, and any failure is ignored. The -y flag also
                // allows overwriting.
                try
                {
                    if (System.IO.File.Exists(outputFilenames[i]))
                        System.IO.File.Delete(outputFilenames[i]);
                }
                catch
                {
                }
                // With joining, each cut goes to a temp file. Only a single piece, or no joining,
                // writes straight to the output path.
                if (!(cbkJoinFiles.Checked && list.Count != 1))
                {
                    args += " \"" + outputFilenames[i] + "\" ";
                }
                else
                {
                    // GetTempFileName creates an empty file. It is deleted and its name is reused
                    // with an extension appended, such as "x.tmp" becoming "x.tmp.mp4", so the
                    // container follows the extension.
                    string temp = Path.GetTempFileName();

                    try
                    {
                        System.IO.File.Delete(temp);
                    }
                    catch
                    {
                    }

                    if (cmbOutputFormat.Text.Trim() == CUtils.Translate("Keep same Format as Source"))
                    {
                        temp = temp + Path.GetExtension(filepath);
                    }
                    else
                    {
                        temp = temp + "." + output_format_text.ToLower();
                    }
                    args += " \"" + temp + "\" ";

                    // The join pass takes every entry of AllTempFiles as input, in list order,
                    // including any entries added before this call.
                    AllTempFiles.Add(temp);
                }

                gr.ClipArgs.Add(args);
            }

            // The join command takes each temp file as an input and concatenates them into the
            // first output path.
            string arguments = " -y ";
            arguments += " -analyzeduration 10000000 ";
            if (this.cbkJoinFiles.Checked && list.Count > 1)
            {
                int count = this.AllTempFiles.Count;
                for (int i = 0; i < this.AllTempFiles.Count; i++)
                {
                    arguments += " -i \"" + AllTempFiles[i] + "\" ";
                }

                arguments += " -filter_complex \"";

                for (int i = 0; i < count; i++)
                {
                    // Each input contributes stream 0 as video and stream 1 as audio. For two
                    // files this gives "[0:0] [0:1] [1:0] [1:1] concat=n=2:v=1:a=1 [v] [a]".
                    arguments += "[" + i.ToString() + ":0] " + "[" + i.ToString() + ":1] ";
                }

                arguments += "concat=n=" + count.ToString() + ":v=1:a=1 [v] [a]\" -map \"[v]\" -map \"[a]\" ";

                if ((output_format_text == "3GP" ||
                   (cmbOutputFormat.Text.Trim() == CUtils.Translate("Keep same Format as Source") && System.IO.Path.GetExtension(filepath).ToLower() == ".3gp")
                    ))
                {
                    arguments += " -r 20 -s 352x288 -b 400k -strict experimental -c:a aac -ac 1 -ar 8000 -ab 24k ";
                }
                if ((output_format_text == "WMV" ||
                    (cmbOutputFormat.Text.Trim() == CUtils.Translate("Keep same Format as Source") && System.IO.Path.GetExtension(filepath).ToLower() == ".wmv")
                    ))
                {
                    arguments += " -q:a 2 -q:v 2 -vcodec msmpeg4 -acodec wmav2 ";
                }

                arguments += " \"" + outputFilenames[0] + "\" ";
                
                 // JoinArgs is only set here, when several pieces are joined.
                 gr.JoinArgs = arguments;
            }
            
            // LastCutArgs keeps the result for later use by the form.
            LastCutArgs = gr;
            return gr;
        }

        #region storyboard

        /// <summary>The zoom menu's intervals in milliseconds, in its order.</summary>
        static readonly int[] ZoomIntervals = { 30000, 10000, 5000, 1000, 100, 10 };

        /// <summary>More thumbnails than this make the storyboard zoom out.</summary>
        const int MaxThumbnails = 2000;

        /// <summary>
        /// Divides the scroll offset by a per-thumbnail stride of ThumbWidth + 4 pixels. With a
        /// stride of 100, an offset of 250 gives index 2.
        /// </summary>
        private int FirstVisibleControlInd
        {
            get { return fplStoryboard.HorizontalScroll.Value / (StoryboardThumbnail.ThumbWidth + 4); }
        }

        private int LastVisibleControlInd
        {
            // Adds one past the last partly visible index. PerformThumbLayout uses this as an
            // exclusive upper bound.
            get { return (fplStoryboard.HorizontalScroll.Value + fplStoryboard.ClientSize.Width) / (StoryboardThumbnail.ThumbWidth + 4) + 1; }
        }

        /// <summary>One thumbnail for each interval over the length (tenths), the last one partly filled.</summary>
        private static int ThumbnailCount(int lengthTenths, int interval)
        {
            // The length is converted to milliseconds (×100) and divided by the interval, rounding
            // up. It uses long so large lengths do not overflow. Example: 650 tenths at 10000 ms
            // gives (65000+9999)/10000 = 7 thumbnails, at 0 to 60 s.
            return (int)((lengthTenths * 100L + interval - 1) / interval);
        }

        /// <summary>Rebuilds the storyboard for the checked interval; a thread adds the thumbnails and fills them.</summary>
        private void Zoom()
        {
            // The old thread is stopped before the cache is cleared so it cannot write into lists
            // that are being rebuilt. Thumbnails is not cleared, so frames already grabbed stay
            // available. Each Time entry is i × interval in milliseconds.
            stopThumbnailCreation(null, null);
            ClearThumbControls();
            StoryboardCache.Time.Clear();
            StoryboardCache.HasImage.Clear();
            if (filepath == null) return;
            int interval = Globals.gs_user_dict.cgStoryBoardThumbSampleInterval;
            int count = ThumbnailCount(LengthTotalTenths, interval);
            for (int i = 0; i < count; i++)
            {
                StoryboardCache.Time.Add(i * interval);
                StoryboardCache.HasImage.Add(false);
            }
            string video = filepath;
            // video and interval are copied into locals so the thread keeps the values it was
            // started with.
            thumbnailThread = new Thread(delegate () { createThumbnails(video, interval); });
            thumbnailThread.IsBackground = true;
            thumbnailThread.Start();
        }

        /// <summary>
        /// Runs on the storyboard thread. Every UI change goes through the marshaling helpers. Too
        /// many thumbnails trigger a zoom out instead: a 10 ms interval on a 60 s clip gives 6000,
        /// which exceeds 2000, so the next coarser interval is applied and the storyboard is
        /// rebuilt.
        /// </summary>
        private void createThumbnails(string video, int interval)
        {
            int count = StoryboardCache.Time.Count;
            if (count > MaxThumbnails)
            {
                ZoomOut();
                return;
            }
            SetFormCursor(Cursors.WaitCursor);
            // Adding the controls and resuming layout are all posted with BeginInvoke. They run in
            // posting order, so layout resumes only after every thumbnail has been added.
            SuspendThumbLayout();
            List<StoryboardThumbnail> thumbs = new List<StoryboardThumbnail>();
            for (int i = 0; i < count; i++)
            {
                thumbs.Add(new StoryboardThumbnail(StoryboardCache.Time[i]));
                AddThumbControl(thumbs[i]);
            }
            fplStoryboard.BeginInvoke((MethodInvoker)delegate { fplStoryboard.ResumeLayout(true); });
            SetHScrollValue(0);
            SetFormCursor(Cursors.Default);

            // One temp JPEG path per process is reused for every grab. Each frame is loaded from
            // it right after it is written.
            string image = Path.Combine(Path.GetTempPath(), "thumb-" + Process.GetCurrentProcess().Id + ".jpg");
            // Fills the thumbnails between the left and right edges, again as the user scrolls.
            while (!stopThumbnails)
            {
                // The thumbnails under points 10 pixels in from each edge mark the visible range.
                // Where there is none, the range runs from 0 to count-1. Because Time equals i ×
                // interval, Time / interval gives the index back.
                List<StoryboardThumbnail> edges = getBeginEndControl();
                int first = edges[0] != null ? edges[0].Time / interval : 0;
                int last = edges[1] != null ? edges[1].Time / interval : count - 1;
                for (int i = first; i <= last && !stopThumbnails; i++)
                {
                    // Thumbnails already filled are skipped. The Thumbnails cache is keyed by time
                    // in ms, so zoom levels that share a time (5000 ms appears at both 5000 and
                    // 1000) reuse the same frame.
                    if (StoryboardCache.HasImage[i]) continue;
                    Image frame;
                    if (!StoryboardCache.Thumbnails.TryGetValue(StoryboardCache.Time[i], out frame))
                    {
                        Shared.GrabFrame(video, StoryboardCache.Time[i], image, StoryboardThumbnail.ThumbWidth + "x72").Dispose();
                        frame = Shared.LoadImage(image);
                        StoryboardCache.Thumbnails[StoryboardCache.Time[i]] = frame;
                    }
                    StoryboardThumbnail thumb = thumbs[i];
                    // thumb is a fresh local in each iteration, so each posted delegate sets its
                    // own thumbnail.
                    fplStoryboard.BeginInvoke((MethodInvoker)delegate { thumb.Image = frame; });
                    StoryboardCache.HasImage[i] = true;
                }
                PerformThumbLayout();
                // The loop polls every 200 ms and picks up new ranges as the user scrolls, until
                // stopThumbnails is set.
                Thread.Sleep(200);
            }
        }

        /// <summary>Stops the storyboard thread, letting the window run what it asked of it meanwhile.</summary>
        private void stopThumbnailCreation(object sender, EventArgs e)
        {
            // The worker can block in EndInvoke inside getBeginEndControl. Pumping messages here
            // lets that call finish, so the thread can see the flag and exit. The flag is reset
            // afterwards for the next thread.
            if (thumbnailThread == null) return;
            stopThumbnails = true;
            while (thumbnailThread.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            thumbnailThread = null;
            stopThumbnails = false;
        }

        /// <summary>Stops the storyboard; an item of the zoom menu is checked alone and its interval shown.</summary>
        private void prepareZoom_Click(object sender, EventArgs e)
        {
            stopThumbnailCreation(null, null);
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null) return;
            // Each item is cast to ToolStripMenuItem, and the menu order must match ZoomIntervals.
            foreach (ToolStripMenuItem mnu in cmsZoom.Items)
            {
                mnu.Checked = mnu == item;
            }
            Globals.gs_user_dict.cgStoryBoardThumbSampleInterval = ZoomIntervals[cmsZoom.Items.IndexOf(item)];
            Zoom();
        }

        #endregion

        private void msPosition_PositionChanged(object sender, EventArgs e)
        {
            // updateFromProcess keeps SeekPosition's own position updates from re-entering here.
            // The handler acts only when currProcess exists and has exited. The finally block
            // clears the flag even if the seek throws.
            if (updateFromProcess)
                return;

            if (currProcess != null && currProcess.HasExited)
            {
                updateFromProcess = true;
                try
                {
                    updateTextBoxTimeDisplayFromPostion();

                    SeekPosition();
                }
                finally
                {

                    updateFromProcess = false;
                }
            }
        }

        /// <summary>
        /// Gives focus back to the position control.
        /// </summary>
        private void differController_Click(object sender, EventArgs e)
        {
            msPosition.Focus();
        }

        /// <summary>
        /// Each mode button sets CurrentCutMode, highlights itself and clears the other two, which
        /// generateSegmentsList then reads.
        /// </summary>
        private void tsbtnClipExcludeMode_Click(object sender, EventArgs e)
        {
            CurrentCutMode = CutMode.Exclude;
            tsbtnClipExcludeMode.BackColor = Color.FromArgb(192, 192, 255);
            tsbtnClipIncludeMode.BackColor = Color.Transparent;
            tsbtnClipSilenceMode.BackColor = Color.Transparent;
        }

        private void tsbtnClipIncludeMode_Click(object sender, EventArgs e)
        {
            CurrentCutMode = CutMode.Incude;
            tsbtnClipIncludeMode.BackColor = Color.FromArgb(192, 192, 255);
            tsbtnClipExcludeMode.BackColor = Color.Transparent;
            tsbtnClipSilenceMode.BackColor = Color.Transparent;
        }

        private void tsbtnClipSilenceMode_Click(object sender, EventArgs e)
        {
            CurrentCutMode = CutMode.Silence;
            tsbtnClipSilenceMode.BackColor = Color.FromArgb(192, 192, 255);
            tsbtnClipIncludeMode.BackColor = Color.Transparent;
            tsbtnClipExcludeMode.BackColor = Color.Transparent;
        }
       
        /// <summary>
        /// Moves the check to the next finer item. The hard-coded values equal ZoomIntervals[i+1].
        /// When the last item or no item is checked, the interval stays the same, but the
        /// storyboard is still rebuilt.
        /// </summary>
        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            cmsZoom.Show(btnZoomIn, -cmsZoom.Width, btnZoomIn.Height);

            int currv = Globals.gs_user_dict.cgStoryBoardThumbSampleInterval;
            for (int i = 0; i < cmsZoom.Items.Count - 1; i++)
            {
                ToolStripMenuItem mnu = (ToolStripMenuItem)cmsZoom.Items[i];

                if (mnu.Checked)
                {
                    ToolStripMenuItem newmnu = (ToolStripMenuItem)cmsZoom.Items[i + 1];
                    newmnu.Checked = true;
                    mnu.Checked = false;
                    if (i == 0)
                    {
                        currv = 10000;
                    } 
                    else if (i == 1)
                    {
                        currv = 5000;
                    }
                    else if (i == 2)
                    {
                        currv = 1000;
                    }
                    else if (i == 3)
                    {
                        currv = 100;
                    }
                    else if (i == 4)
                    {
                        currv = 10;
                    }
                    break;
                }
            }

            Globals.gs_user_dict.cgStoryBoardThumbSampleInterval = currv;

            Zoom();
        }

        /// <summary>
        /// Calling prepareZoom_Click with a null sender only stops the storyboard thread, since it
        /// returns when there is no item. The check then moves to the next coarser item, whose
        /// value equals ZoomIntervals[i-1]. If the first item is checked, the interval is
        /// unchanged.
        /// </summary>
        public void btnZoomOut_Click(object sender, EventArgs e)
        {
            prepareZoom_Click(null, null);

            int currv = Globals.gs_user_dict.cgStoryBoardThumbSampleInterval;
            for (int i = 1; i < cmsZoom.Items.Count; i++)
            {
                ToolStripMenuItem mnu = (ToolStripMenuItem)cmsZoom.Items[i];
                if (mnu.Checked)
                {
                    ToolStripMenuItem newmnu = (ToolStripMenuItem)cmsZoom.Items[i - 1];
                    newmnu.Checked = true;
                    mnu.Checked = false;
                    if (i == 1)
                    {
                        currv = 30000;
                    }
                    else if (i == 2)
                    {
                        currv = 10000;
                    }
                    else if (i == 3)
                    {
                        currv = 5000;
                    }
                    else if (i == 4)
                    {
                        currv = 1000;
                    }
                    else if (i == 5)
                    {
                        currv = 100;
                    }

                    break;
                }
            }

             
            cmsZoom.Show(btnZoomOut, -cmsZoom.Width, btnZoomOut.Height);
             
            Globals.gs_user_dict.cgStoryBoardThumbSampleInterval = currv;

            Zoom();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // With no file loaded, the hint is centred horizontally and placed at half the form
            // height less half of differController's height.
            if (filepath == null) 
            {
                Font fn = new Font(FontFamily.GenericSansSerif, 18);
                SizeF szf = e.Graphics.MeasureString(CUtils.Translate("Drag and Drop Videos Here !"), fn);
                e.Graphics.DrawString(CUtils.Translate("Drag and Drop Videos Here !"), fn, Brushes.Black, new PointF(this.Width / 2 - (int)(szf.Width / 2), this.Height / 2 - differController.Height / 2));
                fn.Dispose();
            }
        }

        /// <summary>
        /// Called from another thread, this marshals the call to the UI thread and waits for the
        /// answer. GetChildAtPoint gives null where there is no child.
        /// </summary>
        public StoryboardThumbnail GetThumbChildAtPoint(Point p)
        {
            if (fplStoryboard.InvokeRequired)
            {
                return (StoryboardThumbnail)fplStoryboard.EndInvoke(fplStoryboard.BeginInvoke(new Func<Point, StoryboardThumbnail>(GetThumbChildAtPoint), p));
            }
            else
            {
                return (StoryboardThumbnail)fplStoryboard.GetChildAtPoint(p);
            }
        }

        /// <summary>
        /// These helpers post with BeginInvoke and return at once when called from another thread,
        /// so the change happens later on the UI thread.
        /// </summary>
        public void SetFormCursor(Cursor cu)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate { SetFormCursor(cu); });
            } 
            else
            {
                this.Cursor = cu;
            }
        }

        public void ClearThumbControls()
        {
            if (fplStoryboard.InvokeRequired)
            {
                fplStoryboard.BeginInvoke((MethodInvoker)delegate { ClearThumbControls(); });
            } 
            else
            {
                Instance.fplStoryboard.Controls.Clear();
            }
        }

        public void ZoomOut()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate { ZoomOut(); });
            }
            else
            {
                btnZoomOut_Click(null, null);
            }
        }

        public void PerformThumbLayout()
        {
            if (fplStoryboard.InvokeRequired)
            {
                fplStoryboard.BeginInvoke((MethodInvoker)delegate { PerformThumbLayout(); });
            }
            else
            {
                // Only the visible range is laid out. The checks skip indexes outside the panel's
                // control list.
                for (int i = FirstVisibleControlInd; i < LastVisibleControlInd; i++)
                {
                    if (i < Instance.fplStoryboard.Controls.Count && i >= 0 && Instance.fplStoryboard.Controls.Count > 0)
                    {
                        Instance.fplStoryboard.Controls[i].PerformLayout();
                    }
                }
            }
        }

        public void SuspendThumbLayout()
        {
            if (fplStoryboard.InvokeRequired)
            {
                fplStoryboard.BeginInvoke((MethodInvoker)delegate { SuspendThumbLayout(); });
            }
            else
            {
                Instance.fplStoryboard.SuspendLayout();
            }
        }

        public void AddThumbControl(StoryboardThumbnail thumb)
        {
            if (fplStoryboard.InvokeRequired)
            {
                fplStoryboard.BeginInvoke((MethodInvoker)delegate { AddThumbControl(thumb); });
            }
            else
            {
                Instance.fplStoryboard.Controls.Add(thumb);
            }
        }

        public void SetHScrollValue(int val)
        {
            if (fplStoryboard.InvokeRequired)
            {
                fplStoryboard.BeginInvoke((MethodInvoker) delegate { SetHScrollValue(val); });
            } 
            else
            {
                Instance.fplStoryboard.HorizontalScroll.Value = val;
            }
        }

        /// <summary>
        /// Blocks the calling thread until the UI thread returns the thumbnails under the left and
        /// right sample points. Either entry may be null.
        /// </summary>
        private List<StoryboardThumbnail> getBeginEndControl()
        {
            if (fplStoryboard.InvokeRequired)
            {
                IAsyncResult result = fplStoryboard.BeginInvoke(new Func<List<StoryboardThumbnail>>(getBeginEndControl));
                return (List<StoryboardThumbnail>)fplStoryboard.EndInvoke(result);
            }
            else
            {
                StoryboardThumbnail localthumb1 = (StoryboardThumbnail)Instance.fplStoryboard.GetChildAtPoint(new Point(10, 10));
                StoryboardThumbnail localthumb2 = (StoryboardThumbnail)Instance.fplStoryboard.GetChildAtPoint(new Point(fplStoryboard.Width - 10, 10));
                List<StoryboardThumbnail> listThumb = new List<StoryboardThumbnail>();
                listThumb.Add(localthumb1);
                listThumb.Add(localthumb2);
                return listThumb;
            }
        }
    }
}
