/*
 * Opens one video, reads its length from an mplayer identify run, and then lets the user move a
 * position slider measured in tenths of a second, play from there, or play a list of segments one
 * after another. Playback runs mplayer as a child process in slave mode: it draws into a panel by
 * window handle and takes text commands on its standard input. When no player runs, still frames
 * come from Shared.GrabFrame instead. The play state in c80091ac9906d660ef342f9d3c68cd8d7, the
 * play list c570381bc679e406c79fb69ba1e8a31f6 and its index c39b180f3ddafae89406c1a17af427973 are
 * shared by the play, stop, step and segment methods. openFile must succeed before playback,
 * because it sets the filepath and quoted path the player starts from.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Web;
using System.Windows.Forms;

namespace VideoCutterJoinerExpert
{
    public partial class frmClip : CustomForm
    {
        public frmClip()
        {
            InitializeComponent();
            // Tools start disabled until a file opens. Each saved menu index is range-checked
            // against its drop-down, so a stale or negative setting is ignored.
            EnableTool(false);
            // The checked after-finish and priority items of the last run.
            int finished = Properties.Settings.Default.WhenFinishedIndex;
            if (finished >= 0 && finished < c23a0976a6e40f994793b80e589061d31.DropDownItems.Count)
            {
                ((ToolStripMenuItem)c23a0976a6e40f994793b80e589061d31.DropDownItems[finished]).Checked = true;
            }
            int priority = Properties.Settings.Default.ThreadPriorityLevelIndex;
            if (priority >= 0 && priority < c792aaf892738120994403d9ebd54e9aa.DropDownItems.Count)
            {
                // The priority goes through the click handler rather than just setting Checked, so
                // whatever that handler applies also takes effect at startup.
                tsbPriority_Click(c792aaf892738120994403d9ebd54e9aa.DropDownItems[priority], EventArgs.Empty);
            }
        }

        #region player

        private bool PlayerRunning
        {
            // Commands and seeks check this first, so nothing is written to a process that has
            // gone or exited.
            get { return player != null && !player.HasExited; }
        }

        /// <summary>
        /// Play starts mplayer in slave mode at the position, its picture drawn into the video
        /// area; while playing it pauses, while paused it plays on. A click on Play plays from the
        /// position to the end.
        /// </summary>
        private void mediaPlayStart(object sender, EventArgs e)
        {
            // A press while playing pauses. mplayer's pause command toggles, so the state field
            // must track it, and the timer stops so the slider no longer follows playback.
            if (c80091ac9906d660ef342f9d3c68cd8d7 == MediaState.Playing || c80091ac9906d660ef342f9d3c68cd8d7 == MediaState.Repeating)
            {
                playerSendCommand("pause");
                c80091ac9906d660ef342f9d3c68cd8d7 = MediaState.Paused;
                tmrPlayPosition.Enabled = false;
                return;
            }
            // A non-null sender is a user click, which resets the play list to one segment from
            // the slider position to the end. Calls from code with a filled list keep it, so
            // segment playback can reuse this method.
            if (sender != null || c570381bc679e406c79fb69ba1e8a31f6.Count == 0)
            {
                c39b180f3ddafae89406c1a17af427973 = 0;
                c570381bc679e406c79fb69ba1e8a31f6.Clear();
                c570381bc679e406c79fb69ba1e8a31f6.Add(new SegmentPlay { StartTenths = msPosition.Value, EndTenths = msPosition.Maximum });
            }
            // When paused with a live player, the same toggling command resumes playback instead
            // of starting a new process.
            if (c80091ac9906d660ef342f9d3c68cd8d7 == MediaState.Paused && PlayerRunning)
            {
                playerSendCommand("pause");
            }
            else
            {
                if (filepath == null) return;
                // Any old player is ended first. The new one starts at the slider position; a
                // value of 125 tenths, for example, gives "-ss 12.5". The invariant culture keeps
                // the decimal point a dot in every locale.
                mediaStop(null, null);
                player = new Process();
                player.StartInfo.FileName = "mplayer";
                // "-wid" passes the panel's window handle so the video is drawn inside the form.
                // Volume and mute come from the current controls.
                player.StartInfo.Arguments = "-slave -quiet -nolirc -nomouseinput -noconsolecontrols -zoom -wid " +
                    c45070eeb1dd293a5cbecbc4921b30506.Handle.ToInt64() + " -volume " + c36868b2db3dc810d955a98351767e3ab.Value +
                    (chkMute.Checked ? " -mute yes" : "") + " -ss " + (msPosition.Value / 10.0).ToString(CultureInfo.InvariantCulture) + " " + c3b09b4c0e98cade1f307f209d26507d8;
                player.StartInfo.UseShellExecute = false;
                player.StartInfo.CreateNoWindow = true;
                player.StartInfo.RedirectStandardInput = true;
                player.StartInfo.RedirectStandardOutput = true;
                player.StartInfo.RedirectStandardError = true;
                player.Start();
                // Output and error are read asynchronously so the redirected pipes keep draining
                // and the player does not stall on a full pipe.
                player.BeginOutputReadLine();
                player.BeginErrorReadLine();
            }
            // Both paths end in the Playing state with the position timer running.
            c80091ac9906d660ef342f9d3c68cd8d7 = MediaState.Playing;
            tmrPlayPosition.Enabled = true;
        }

        /// <summary>Ends the player; a click on Stop shows the still frame at the position.</summary>
        private void mediaStop(object sender, EventArgs e)
        {
            tmrPlayPosition.Enabled = false;
            c80091ac9906d660ef342f9d3c68cd8d7 = MediaState.Stopped;
            // The player is asked to quit and gets one second before a forced kill. It is then
            // disposed and cleared, so PlayerRunning turns false.
            if (player != null)
            {
                if (PlayerRunning)
                {
                    playerSendCommand("quit");
                    if (!player.WaitForExit(1000)) player.Kill();
                }
                player.Dispose();
                player = null;
            }
            // Repainting the panel clears the last picture the player drew.
            c45070eeb1dd293a5cbecbc4921b30506.Invalidate();
            // Only a user click shows the still frame. Internal calls pass a null sender and
            // usually start a new player right after.
            if (sender != null) ShowFrame(msPosition.Value);
        }

        /// <summary>Sends one slave-mode command to the running player.</summary>
        private void playerSendCommand(string command)
        {
            if (!PlayerRunning) return;
            // An IOException is swallowed because the process can exit between the running check
            // and the write.
            try
            {
                player.StandardInput.WriteLine(command);
                player.StandardInput.Flush();
            }
            catch (IOException)
            {
            }
        }

        /// <summary>Shows the picture at the position: the player seeks, or a still frame is fetched.</summary>
        public void SeekPosition()
        {
            if (PlayerRunning)
            {
                // The "pausing " prefix keeps mplayer paused after the seek. The trailing 2 makes
                // the seek an absolute time in seconds, so 250 tenths seeks to 25 seconds.
                string pauseExtra = c80091ac9906d660ef342f9d3c68cd8d7 == MediaState.Paused ? "pausing " : "";
                playerSendCommand(pauseExtra + "seek " + (msPosition.Value / 10.0).ToString(CultureInfo.InvariantCulture) + " 2");
            }
            else
            {
                ShowFrame(msPosition.Value);
            }
        }

        /// <summary>
        /// Puts the frame at a position (tenths) into the video area, through ffmpeg; the frame
        /// already shown is not fetched again (marking a start or end asks for it twice).
        /// </summary>
        private void ShowFrame(int tenths)
        {
            if (filepath == null) return;
            // The key joins the path and the position, so the same frame of another file still
            // counts as new.
            string key = filepath + "@" + tenths;
            if (key == shownFrame) return;
            // There is one temp image per process id, and it is overwritten on every call. Tenths
            // times 100 gives milliseconds, for example 37 tenths becomes 3700 ms. shownFrame
            // changes only after a successful load, so a failed grab is tried again next time.
            string image = Path.Combine(Path.GetTempPath(), "frame-" + Process.GetCurrentProcess().Id + ".jpg");
            currProcess = Shared.GrabFrame(filepath, tenths * 100, image, null);
            Image frame = Shared.LoadImage(image);
            if (frame != null)
            {
                c45070eeb1dd293a5cbecbc4921b30506.BackgroundImage = frame;
                shownFrame = key;
            }
        }

        private void msPosition_ValueChanged(object sender, EventArgs e)
        {
            // updateFromProcess suppresses the handler while the slider is moved by code. The flag
            // cdf32a01fe9d67fc602eaf1121a0e4c40 gates live seeking.
            if (updateFromProcess) return;
            updateTextBoxTimeDisplayFromPostion();
            if (cdf32a01fe9d67fc602eaf1121a0e4c40) SeekPosition();
        }

        private void updateTextBoxTimeDisplayFromPostion()
        {
            mskPos.Text = HelperFunctions.TenthsToTimeText(msPosition.Value);
            cd04100cc56d55876963aebc180141e3b.Text = " / " + cf02982b8a80dbd30c4381d209b2a4a63;
        }

        #endregion

        /// <summary>Opens a video, dropped or chosen; a drop from another program activates the window.</summary>
        internal void AddMediaFile(string path)
        {
            openFile(path);
            c46ac0d35624d8325ad86a3d5dd2e714d.Text = path;
            // The flag c5111bf49a8af1f050ad1e52e5180a4cb is cleared after one use, so later opens
            // do not activate the window again.
            if (c5111bf49a8af1f050ad1e52e5180a4cb)
            {
                c5111bf49a8af1f050ad1e52e5180a4cb = false;
                Activate();
            }
        }

        private void btnStepFrame_Click(object sender, EventArgs e)
        {
            // Stepping works when stopped (the default state), playing or repeating, but not when
            // paused. Each step adds one tenth of a second.
            if (c80091ac9906d660ef342f9d3c68cd8d7 == default(MediaState) ||
                c80091ac9906d660ef342f9d3c68cd8d7 == MediaState.Playing ||
                c80091ac9906d660ef342f9d3c68cd8d7 == MediaState.Repeating)
            {
                // The catch swallows any failure, for example an index outside the play list.
                try
                {
                    if (msPosition.Value + 1 <= msPosition.Maximum)
                    {
                        msPosition.Value = msPosition.Value + 1;

                        if (c80091ac9906d660ef342f9d3c68cd8d7 == MediaState.Playing)
                        {
                            // At the current segment's end, Playing calls mediaPlayStart with a
                            // null sender, which pauses because the state is still Playing.
                            if (c570381bc679e406c79fb69ba1e8a31f6[c39b180f3ddafae89406c1a17af427973].EndTenths <= msPosition.Value)
                            {
                                mediaPlayStart(null, null);
                            }
                        }
                        else if (c80091ac9906d660ef342f9d3c68cd8d7 == MediaState.Repeating)
                        {
                            if (c570381bc679e406c79fb69ba1e8a31f6[c39b180f3ddafae89406c1a17af427973].EndTenths <= msPosition.Value)
                            {
                                // In Repeating, reaching the segment's end moves on to the next
                                // listed segment.
                                playNextSegment();
                            }
                        }

                        mskPos.Text = HelperFunctions.TenthsToTimeText(msPosition.Value);
                        cd04100cc56d55876963aebc180141e3b.Text = " / " + cf02982b8a80dbd30c4381d209b2a4a63;
                    }
                    else
                    {
                        // Stepping past the slider maximum stops the player.
                        mediaStop(null, null);
                    }
                }
                catch
                {
                }
            }
        }

        private void tbVolume_ValueChanged(object sender, EventArgs e)
        {
            string pauseExtra = "";
            if (c80091ac9906d660ef342f9d3c68cd8d7 == MediaState.Paused) pauseExtra = "pausing ";

            playerSendCommand(pauseExtra + "mute");
        }

        private void tbVolume_ValueChanging(object sender, EventArgs e)
        {
            string pauseExtra = "";
            if (c80091ac9906d660ef342f9d3c68cd8d7 == MediaState.Paused) pauseExtra = "pausing ";

            // The volume is sent live while the bar is dragged. "pausing " keeps a paused player
            // paused.
            playerSendCommand(pauseExtra + "set_property volume " + c36868b2db3dc810d955a98351767e3ab.Value);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #region segment play

        /// <summary>
        /// Replaces the play list with a single segment. The position is set before starting, so
        /// playback begins at startTenths.
        /// </summary>
        public void PlaySegment(int startTenths, int endTenths)
        {
            // Stopping first makes mediaPlayStart start a fresh process at startTenths instead of
            // resuming a paused one.
            mediaStop(null, null);
            c39b180f3ddafae89406c1a17af427973 = 0;
            c570381bc679e406c79fb69ba1e8a31f6.Clear();
            c570381bc679e406c79fb69ba1e8a31f6.Add(
                new SegmentPlay
                {
                    StartTenths = startTenths,
                    EndTenths = endTenths
                });

            // The slider value is what mediaPlayStart passes as "-ss". The null sender keeps the
            // one-segment list just built.
            msPosition.Value = startTenths;
            mediaPlayStart(null, null);
            c80091ac9906d660ef342f9d3c68cd8d7 = MediaState.Playing;
        }

        private void playNextSegment()
        {
            // The index is advanced first. The preview sets it to -1, so the first call lands on
            // segment 0.
            c39b180f3ddafae89406c1a17af427973++;

            if (c39b180f3ddafae89406c1a17af427973 < c570381bc679e406c79fb69ba1e8a31f6.Count)
            {
                mediaStop(null, null);
                // Each segment gets a new player started at its start position.
                msPosition.Value = c570381bc679e406c79fb69ba1e8a31f6[c39b180f3ddafae89406c1a17af427973].StartTenths;

                mediaPlayStart(null, null);
                // Repeating marks list playback, so the step handler moves to the next segment at
                // each segment end.
                c80091ac9906d660ef342f9d3c68cd8d7 = MediaState.Repeating;
            }
            else
            {
                // When the list is used up, mediaPlayStart runs with a null sender. If the state
                // is still Playing or Repeating, this pauses. With an empty list and no playback,
                // it plays from the position to the end instead.
                mediaPlayStart(null, null);
            }
        }

        #endregion

        private void btnSegmentsPreview_Click(object sender, EventArgs e)
        {
            c39b180f3ddafae89406c1a17af427973 = -1;
            c570381bc679e406c79fb69ba1e8a31f6.Clear();

            List<Segment> segments = new List<Segment>();

            // Include mode plays the segments as marked, and Exclude plays their inverse. Any
            // other mode leaves the list empty.
            if (CurrentCutMode == CutMode.Incude)
            {
                segments = getSegments();
            }
            else if (CurrentCutMode == CutMode.Exclude)
            {
                segments = getInverseSegments();
            }

            // Each segment's range is copied unchanged as start and end tenths.
            for (int i = 0; i < segments.Count; i++)
            {
                c570381bc679e406c79fb69ba1e8a31f6.Add(
                    new SegmentPlay
                    {
                        StartTenths = segments[i].RangeStart,
                        EndTenths = segments[i].RangeEnd
                    });
            }

            playNextSegment();
        }

        #region menu handling function


        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }


        private void mnuMediaFileExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void showHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout aboutFrm = new frmAbout();
            aboutFrm.ShowDialog();
        }

        private void uninstallWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmUninstallQuestionnaire frm = new frmUninstallQuestionnaire(false);
            frm.ShowDialog();
        }

        private void twitterLinkLabel_LinkClicked(object sender, EventArgs e)
        {
            Process.Start("http://www.twitter.com/ExampleVendor");
        }

        private void linkLabel1_LinkClicked(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example");
        }


        private void linkLabel2_LinkClicked(object sender, EventArgs e)
        {
            Process.Start(Module.DownloadURL);
        }

        private void openFile(string path)
        {
            try
            {
                // Controls are enabled up front and switched off again for an unsupported file.
                // The finally block restores the cursor even if parsing throws.
                EnableTool(true);

                this.Cursor = Cursors.WaitCursor;

                fplSegments.Controls.Clear();

                Process process = new Process();
                process.StartInfo.FileName = "mplayer";
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardOutput = true;
                // With no audio or video output and zero frames, mplayer only prints its ID_
                // key=value report and exits. The path is quoted so spaces survive.
                process.StartInfo.Arguments = " -ao null -vo null -frames 0 -identify " +
                                              '"' + path + '"';

                process.Start();

                // The output is read before the wait, so a long report cannot fill the pipe and
                // block the player while this waits for it to exit.
                string result = process.StandardOutput.ReadToEnd();

                process.WaitForExit();

                MediaInfo videoi = GetMediaInfo(path, result);

                // A width of zero from GetMediaInfo marks the file as unsupported. Controls are
                // switched back off before leaving.
                if (videoi.VideoWidth == 0)
                {
                    CUtils.ShowMessage("Unsupported File Type !");
                    EnableTool(false);
                    process.Dispose();

                    return;
                }


                // The value after "ID_LENGTH=" is parsed; the 10 skipped characters are that key.
                // For "83.46", the seconds are 83 and the tenth is 4, so the total is 834; later
                // digits are dropped, not rounded.
                int j = result.IndexOf("ID_LENGTH=");

                if (j > 0)
                {
                    j = j + 10;
                    // The value runs up to the line feed that ends its output line.
                    int j1 = result.IndexOf("\n", j);
                    string val = result.Substring(j, j1 - j);
                    int nSep = val.LastIndexOf(".");
                    int intSeconds = int.Parse(val.Substring(0, nSep));
                    int intTenth = int.Parse(val.Substring(nSep + 1, 1));
                    int total = intSeconds*10 + intTenth;

                    LengthTotalTenths = total;
                    LengthISecs = intSeconds;
                    LengthIMSecs = intTenth*100;

                    secs = total;

                    msPosition.Value = 0;
                    msPosition.Maximum = total;

                    // For 83 seconds and 4 tenths, this builds "00:01:23.4", the total shown after
                    // the slash.
                    var ts = new TimeSpan(0, 0, 0, intSeconds, intTenth*100);
                    cf02982b8a80dbd30c4381d209b2a4a63 = ts.Hours.ToString("D2") + ":" + ts.Minutes.ToString("D2") + ":" +
                                        ts.Seconds.ToString("D2") + "." + intTenth;
                }

                if (!process.HasExited)
                {
                    process.Kill();
                }

                process.Dispose();


                // The slider is switched to range selection and given the length in tenths. Any
                // running thumbnail creation is stopped.
                msPosition.IsForRangeSelect = true;
                msPosition.Invalidate();
                cb665bb2330fdbaa5c2c99582e0ebaefd.Enabled = true;

                filepath = path;

                mskPos.Text = HelperFunctions.TenthsToTimeText(LengthIMSecs);
                cd04100cc56d55876963aebc180141e3b.Text = " / " + cf02982b8a80dbd30c4381d209b2a4a63;


                msPosition.Maximum = LengthTotalTenths;

                msPosition.LengthTenths = LengthTotalTenths;
                stopThumbnailCreation(null, null);
                mskPos.Text = "00:00:00.0";
                cd04100cc56d55876963aebc180141e3b.Text = " / " + cf02982b8a80dbd30c4381d209b2a4a63;


                // The quoted path is kept for the player's argument line.
                c3b09b4c0e98cade1f307f209d26507d8 = "\"" + path + "\"";
                // The flag cc9ac4b3f39a57905e3e4d71bceb38d31 is held false while getVideoControls
                // runs and set true afterwards.
                cc9ac4b3f39a57905e3e4d71bceb38d31 = false;
                getVideoControls();
                cc9ac4b3f39a57905e3e4d71bceb38d31 = true;

                // The storyboard caches are emptied and the scroll is reset, so images from the
                // previous file are not reused. GC.Collect then forces a collection after they are
                // dropped.
                StoryboardCache.Thumbnails.Clear();
                StoryboardCache.Time.Clear();
                StoryboardCache.HasImage.Clear();


                fplStoryboard.HorizontalScroll.Value = 0;

                Zoom();
                GC.Collect();

                cb665bb2330fdbaa5c2c99582e0ebaefd.Enabled = true;

                cc9ac4b3f39a57905e3e4d71bceb38d31 = true;
                msPosition.Invalidate();
                Invalidate();
            }
            finally
            {
                this.Cursor = null;
            }
        }

        private void buttonOpenClick(object sender, EventArgs e)
        {
            // The dialog is reset each time to a single file, the shared filter and an empty name.
            c859aa9e1ebe29bcc0e6fe1e27339de15.Filter = Module.OpenFilesFilter;
            c859aa9e1ebe29bcc0e6fe1e27339de15.Multiselect = false;
            c859aa9e1ebe29bcc0e6fe1e27339de15.FileName = "";
            if (c859aa9e1ebe29bcc0e6fe1e27339de15.ShowDialog() == DialogResult.OK)
            {
                openFile(c859aa9e1ebe29bcc0e6fe1e27339de15.FileName);
                c46ac0d35624d8325ad86a3d5dd2e714d.Text = c859aa9e1ebe29bcc0e6fe1e27339de15.FileName;
            }
        }
        #endregion
    }
}
