/*
 * Handles the clip form's toolbar and side controls: starting, pausing, resuming and aborting a
 * cut run, stepping the playback position, picking an output folder, taking dropped files, setting
 * process priority and running an after-finish action. tsbGo_Click passes each argument string
 * from getCutArgumentsResult to the process ceebeb41b7d774cd0167011f711f40093 through the worker
 * ccbcb8ceb2d49d16caeff186d740c8b49, one job at a time. Three flags are shared by tsbGo_Click,
 * tsbAbort_Click and CleanupOnClose to decide what a click does. c180d217fc872589aefd815684b873116
 * is set while a run is active, c338805e5b541c61d5e7b2cfff72b8fc0 while it is suspended, and
 * c71849b9939bcd5cf20eaf497ddcf8d14 once it is aborted. Menu check states set here are read back
 * by RunWhenFinishedAction and saved when the form closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VideoCutterJoinerExpert.Properties;
using System.Diagnostics;
using System.Runtime.InteropServices;
using MediaSlider;


namespace VideoCutterJoinerExpert
{
    public partial class frmClip : CustomForm
    {
        /// <summary>
        /// One button with three roles, chosen by the flags. While a run is active it suspends the
        /// process. While suspended it resumes it. Otherwise it starts a new run. A click during a
        /// run reaches this method again through the Application.DoEvents loops below, so the first
        /// two branches must come before any start logic.
        /// </summary>
        private void tsbGo_Click(object sender, EventArgs e)
        {
            MediaSegment seg;

            // If the process has already exited, nothing changes and the click is ignored. The
            // return still applies, so a second run can never start while the flag is set.
            if (c180d217fc872589aefd815684b873116 == true)
            {
                if (!ceebeb41b7d774cd0167011f711f40093.HasExited)
                {
                    ProcessHelper.SuspendProcess(ceebeb41b7d774cd0167011f711f40093.Id);
                    c338805e5b541c61d5e7b2cfff72b8fc0 = true;
                    c180d217fc872589aefd815684b873116 = false;
                    c2873e230faf683cfcb50e8871f1bba51.Enabled = false;
                    c6fb6c6ecba52ca8a7f5a08bad2ce0afc.Image = Resources.cut1;
                    c6fb6c6ecba52ca8a7f5a08bad2ce0afc.Text = CUtils.Translate("Resume");
                }
                return;
            }

            // Reverses the suspend branch: restores the running flag, re-enables
            // c2873e230faf683cfcb50e8871f1bba51 and switches the button back to its pause image
            // and text.
            if (c338805e5b541c61d5e7b2cfff72b8fc0 == true)
            {
                c180d217fc872589aefd815684b873116 = true;
                c338805e5b541c61d5e7b2cfff72b8fc0 = false;
                c2873e230faf683cfcb50e8871f1bba51.Enabled = true;
                ProcessHelper.ResumeProcess(ceebeb41b7d774cd0167011f711f40093.Id);
                c6fb6c6ecba52ca8a7f5a08bad2ce0afc.Image = Resources.media_pause;
                c6fb6c6ecba52ca8a7f5a08bad2ce0afc.Text = CUtils.Translate("Pause Cut");
                return;
            }

            // In Exclude mode, a single segment spanning 0 to LengthTotalTenths leaves nothing to
            // output. This run is refused before any state is touched.
            if (CurrentCutMode == CutMode.Exclude && fplSegments.Controls.Count == 1)
            {
                seg = fplSegments.Controls[0] as MediaSegment;
                if (seg.msSegment.RangeStart == 0 && seg.msSegment.RangeEnd == LengthTotalTenths)
                {
                    CUtils.ShowMessage("Cannot create a Clip when the whole Movie is excluded !");
                    return;
                }
            }

            try
            {
                // Resets per-run state: clears the abort flag, empties the error text
                // c5336cf33dc45db67322ff92b4e3bc0e6 and the list cfd010e4b7b4e45d5b746e20ea2a2188c
                // of files the finally block deletes, and zeroes the progress bar. The running
                // flag is set here so that clicks arriving during the loop take the suspend
                // branch.
                c71849b9939bcd5cf20eaf497ddcf8d14 = false;
                c180d217fc872589aefd815684b873116 = true;
                c5336cf33dc45db67322ff92b4e3bc0e6 = "";
                cba680d1806ffa8073730814b80304ffa.Value = 0;
                cc0d07ef6204e7bcfa038494491f8d20f = 0;
                cfd010e4b7b4e45d5b746e20ea2a2188c.Clear();

                GetCutArgsResult CutArgs = getCutArgumentsResult();
                // The progress bar spans the total duration reported by getCutArgumentsResult for
                // the whole run, not for a single clip.
                cba680d1806ffa8073730814b80304ffa.Maximum = CutArgs.TotalDuration;

                c2873e230faf683cfcb50e8871f1bba51.Enabled = true;
                c299c59623569cf28bb33a871aba3dcba.Visible = true;

                c6fb6c6ecba52ca8a7f5a08bad2ce0afc.Image = Resources.media_pause;
                cfbe741092dde0ac17e292fef8bc9131e.Visible = true;
                c6fb6c6ecba52ca8a7f5a08bad2ce0afc.Text = CUtils.Translate("Pause Cut");

                for (int i = 0; i < CutArgs.ClipArgs.Count; i++)
                {
                    // Renewed before every job, so each external process run, the join included,
                    // is covered.
                    PreventSleep();
                    ceebeb41b7d774cd0167011f711f40093.StartInfo.Arguments = CutArgs.ClipArgs[i];
                    ccbcb8ceb2d49d16caeff186d740c8b49.RunWorkerAsync();
                    // Busy-waits on the UI thread while pumping messages. This keeps Pause and
                    // Abort clickable and ensures the next job's Arguments are set only after the
                    // previous job has ended.
                    while (ccbcb8ceb2d49d16caeff186d740c8b49.IsBusy)
                    {
                        Application.DoEvents();
                    }
                    // tsbAbort_Click sets this flag during the wait. Returning here skips the
                    // remaining jobs, but the finally block still runs.
                    if (c71849b9939bcd5cf20eaf497ddcf8d14 == true)
                        return;
                }

                // The join runs only after every clip job has finished, and only when getCutArgumentsResult
                // supplied join arguments.
                if (CutArgs.JoinArgs != string.Empty)
                {
                    PreventSleep();
                    ceebeb41b7d774cd0167011f711f40093.StartInfo.Arguments = CutArgs.JoinArgs;
                    ccbcb8ceb2d49d16caeff186d740c8b49.RunWorkerAsync();
                    while (ccbcb8ceb2d49d16caeff186d740c8b49.IsBusy)
                    {
                        Application.DoEvents();
                    }
                    if (c71849b9939bcd5cf20eaf497ddcf8d14 == true)
                        return;
                }

            }
            finally
            {
                // Runs on normal completion, on abort and on an exception.
                // c18221d8a9e52b5c463ff02217192ba94 is the seconds counter that
                // tmrProgression_Tick displays, so resetting it makes the next run start from
                // 00:00:00. The suspended flag is not touched here; tsbAbort_Click clears it.
                c2873e230faf683cfcb50e8871f1bba51.Enabled = false;
                c18221d8a9e52b5c463ff02217192ba94 = 0;
                c180d217fc872589aefd815684b873116 = false;
                // cleanup
                for (int i = 0; i < cfd010e4b7b4e45d5b746e20ea2a2188c.Count; i++)
                {
                    // A failed delete does not stop the cleanup. It adds one line to the error
                    // text, so the remaining files are still tried and the run ends with the error
                    // dialog.
                    try
                    {
                        File.Delete(cfd010e4b7b4e45d5b746e20ea2a2188c[i]);
                    }
                    catch
                    {
                        c5336cf33dc45db67322ff92b4e3bc0e6 += CUtils.Translate("Error. Could not Delete File") + " : " + cfd010e4b7b4e45d5b746e20ea2a2188c[i] + "\n\n";
                    }
                }
                // After an abort, the after-finish action and every completion message are
                // skipped. After a completed run, the action runs before the message is shown.
                if (c71849b9939bcd5cf20eaf497ddcf8d14 == false)
                {
                    RunWhenFinishedAction();
                    if (c5336cf33dc45db67322ff92b4e3bc0e6 != string.Empty)
                    {
                        frmError f = new frmError(CUtils.Translate("Operation completed with Errors !"), c5336cf33dc45db67322ff92b4e3bc0e6);
                        f.ShowDialog();
                    }
                    else
                    {
                        CUtils.ShowMessage("Operation completed successfully !");
                    }
                }

                c6fb6c6ecba52ca8a7f5a08bad2ce0afc.Image = Resources.cut1;
                cfbe741092dde0ac17e292fef8bc9131e.Visible = false;
                c6fb6c6ecba52ca8a7f5a08bad2ce0afc.Text = CUtils.Translate("Cut Video");
            }

        }

        /// <summary>
        /// Flags for SetThreadExecutionState. Combining ES_CONTINUOUS with ES_SYSTEM_REQUIRED keeps
        /// the request in force for the calling thread until a later call replaces it.
        /// </summary>
        const uint ES_CONTINUOUS = 0x80000000;
        const uint ES_SYSTEM_REQUIRED = 0x00000001;

        [DllImport("kernel32.dll")]
        static extern uint SetThreadExecutionState(uint flags);

        /// <summary>Asks the system to stay awake while a job runs; the request may go unheard.</summary>
        private void PreventSleep()
        {
            // Any exception, such as a failed load of the native call, is ignored so that a job
            // still starts.
            try
            {
                SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>The after-finish items work like a radio group.</summary>
        private void tsbWhenFinished_Click(object sender, EventArgs e)
        {
            // Clicking an item that is already checked leaves it checked, so the group cannot be
            // emptied from here.
            foreach (ToolStripMenuItem item in c23a0976a6e40f994793b80e589061d31.DropDownItems)
            {
                item.Checked = item == sender;
            }
        }

        /// <summary>Ends the player, the converter and the storyboard thread, and deletes the temp files.</summary>
        private void CleanupOnClose()
        {
            // Playback and thumbnail creation are stopped before an active or suspended cut is
            // aborted. The abort kills the external process before the temp files are removed.
            mediaStop(null, null);
            stopThumbnailCreation(null, null);
            if (c180d217fc872589aefd815684b873116 || c338805e5b541c61d5e7b2cfff72b8fc0)
            {
                tsbAbort_Click(null, null);
            }
            // Only JPEG files whose names contain a dash followed by this process's id are
            // deleted. Other instances' files are left alone, and so are any other files in the
            // temp folder.
            string pid = Process.GetCurrentProcess().Id.ToString();
            foreach (string file in Directory.GetFiles(Path.GetTempPath(), "*-" + pid + "*.jpg"))
            {
                File.Delete(file);
            }
        }

        private void tsbMinimizeToTray_Click(object sender, EventArgs e)
        {
            // The tray icon is made visible before the form is hidden, so there is a way back.
            // notifyIcon1_MouseDoubleClick reverses both steps.
            ced4b5ca97db3567cbe626c4c7d84682e.Visible = true;
            this.Visible = false;
            ced4b5ca97db3567cbe626c4c7d84682e.Text = CUtils.ApplicationTitle;
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Visible = true;
            this.BringToFront();
            ced4b5ca97db3567cbe626c4c7d84682e.Visible = false;
        }

        private void tsbPriority_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            // Re-clicking the current level does nothing, so the process priority is not set
            // again.
            if (item.Checked) return;

            // Clears every item, then checks only the sender, so exactly one level stays checked.
            for (int i = 0; i < c792aaf892738120994403d9ebd54e9aa.DropDownItems.Count; i++)
            {
                ToolStripMenuItem tsmit = c792aaf892738120994403d9ebd54e9aa.DropDownItems[i] as ToolStripMenuItem;
                tsmit.Checked = false;
            }

            item.Checked = true;

            // Each branch stores the level in ca71878b79c6f1459a394ac1fdfb57eb2 for later runs and
            // applies it at once to the process, but only if that process exists and is still
            // running.
            if (sender == c0d72ab28b0e97959ce63d41ce9703d39)
            {
                ca71878b79c6f1459a394ac1fdfb57eb2 = ThreadPriorityClass.Realtime;
                if (ceebeb41b7d774cd0167011f711f40093 != null && !ceebeb41b7d774cd0167011f711f40093.HasExited)
                {
                    ceebeb41b7d774cd0167011f711f40093.PriorityClass = ProcessPriorityClass.RealTime;
                }
            }
            else if (sender == c5d82fc4564a0d6664cecd02daa5cbdd4)
            {
                ca71878b79c6f1459a394ac1fdfb57eb2 = ThreadPriorityClass.High;
                if (ceebeb41b7d774cd0167011f711f40093 != null && !ceebeb41b7d774cd0167011f711f40093.HasExited)
                {
                    ceebeb41b7d774cd0167011f711f40093.PriorityClass = ProcessPriorityClass.High;
                }
            }
            else if (sender == c263d866c3d123dedb7136d6d449b4252)
            {
                ca71878b79c6f1459a394ac1fdfb57eb2 = ThreadPriorityClass.Normal;
                if (ceebeb41b7d774cd0167011f711f40093 != null && !ceebeb41b7d774cd0167011f711f40093.HasExited)
                {
                    ceebeb41b7d774cd0167011f711f40093.PriorityClass = ProcessPriorityClass.Normal;
                }
            }
            else if (sender == c8d3df74cd414a1c74d432164c6b6729f)
            {
                ca71878b79c6f1459a394ac1fdfb57eb2 = ThreadPriorityClass.AboveNormal;
                if (ceebeb41b7d774cd0167011f711f40093 != null && !ceebeb41b7d774cd0167011f711f40093.HasExited)
                {
                    ceebeb41b7d774cd0167011f711f40093.PriorityClass = ProcessPriorityClass.AboveNormal;
                }
            }
            else if (sender == ce0c231fd5292e458b2ac87fcfbf80c83)
            {
                ca71878b79c6f1459a394ac1fdfb57eb2 = ThreadPriorityClass.BelowNormal;
                if (ceebeb41b7d774cd0167011f711f40093 != null && !ceebeb41b7d774cd0167011f711f40093.HasExited)
                {
                    ceebeb41b7d774cd0167011f711f40093.PriorityClass = ProcessPriorityClass.BelowNormal;
                }
            }
            else if (sender == cccbe310e021a9318757c3d3cc6c26fbd)
            {
                ca71878b79c6f1459a394ac1fdfb57eb2 = ThreadPriorityClass.Idle;
                if (ceebeb41b7d774cd0167011f711f40093 != null && !ceebeb41b7d774cd0167011f711f40093.HasExited)
                {
                    ceebeb41b7d774cd0167011f711f40093.PriorityClass = ProcessPriorityClass.Idle;
                }
            }
        }

        private void tsbAbout_Click(object sender, EventArgs e)
        {
            CUtils.DisplayAboutWindow(false);
        }

        private void tsbAbort_Click(object sender, EventArgs e)
        {
            // The abort flag is set first so that the wait loop in tsbGo_Click returns as soon as
            // the worker stops. It also makes that method's finally block skip the after-finish
            // action and the messages.
            c71849b9939bcd5cf20eaf497ddcf8d14 = true;
            c180d217fc872589aefd815684b873116 = false;
            c338805e5b541c61d5e7b2cfff72b8fc0 = false;
            cfbe741092dde0ac17e292fef8bc9131e.Visible = false;
            c6fb6c6ecba52ca8a7f5a08bad2ce0afc.Image = Resources.cut1;
            c6fb6c6ecba52ca8a7f5a08bad2ce0afc.Text = CUtils.Translate("Cut Video");
            // Kill can throw, for example when the process has already exited or was never
            // started. The error is ignored so the worker is still asked to cancel.
            try
            {
                ceebeb41b7d774cd0167011f711f40093.Kill();
            }
            catch
            {
            }
            ccbcb8ceb2d49d16caeff186d740c8b49.CancelAsync();
        }

        private void btnMoveBackFrame_Click(object sender, EventArgs e)
        {
            // Steps one unit and stays inside the range. cdf32a01fe9d67fc602eaf1121a0e4c40 is true
            // only while the direct call to msPosition_ValueChanged is running.
            if (msPosition.Value > 0)
            {
                msPosition.Value -= 1;
                cdf32a01fe9d67fc602eaf1121a0e4c40 = true;
                msPosition_ValueChanged(null, null);
                cdf32a01fe9d67fc602eaf1121a0e4c40 = false;
            }
        }

        private void btnMoveForwardFrame_Click(object sender, EventArgs e)
        {
            if (msPosition.Value < msPosition.Maximum )
            {
                msPosition.Value += 1;
                cdf32a01fe9d67fc602eaf1121a0e4c40 = true;
                msPosition_ValueChanged(null, null);
                cdf32a01fe9d67fc602eaf1121a0e4c40 = false;
            }
        }

        private void msPosition_Scroll(object sender, EventArgs e)
        {
        }

        private void mskPos_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void mskPos_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Moves the slider by iMove tenths of a second, clamped to 0..Maximum, then seeks. For
        /// example, Value 50 with iMove -300 gives 0, and Value 9900 with iMove 300 and Maximum
        /// 10000 gives 10000. An iMove of 0 changes nothing but still sets focus and seeks.
        /// </summary>
        private void MoveTenths(int iMove)
        {
            // Focus goes to the slider so that the toolbar button does not keep it.
            msPosition.Focus();
            if (iMove > 0)
            {
                if (msPosition.Value + iMove > msPosition.Maximum)
                {
                    msPosition.Value = msPosition.Maximum;
                }
                else
                {
                    msPosition.Value += iMove;
                }
            }
            else
            {
                if (iMove < 0)
                {
                    if (msPosition.Value + iMove < 0)
                    {
                        msPosition.Value = 0;
                    }
                    else
                    {
                        msPosition.Value += iMove;
                    }
                }
            }
            SeekPosition();
        }

        public void tsbMoveBackTenth_Click(object sender, EventArgs e)
        {
            MoveTenths(-1);
        }

        public void tsbMoveForwardTenth_Click(object sender, EventArgs e)
        {
            MoveTenths(1);
        }
        /// <summary>
        /// 10 tenths is one second; likewise 300 is 30 seconds and 1800 is 3 minutes.
        /// </summary>
        public void tsbMoveBack1Sec_Click(object sender, EventArgs e)
        {
            MoveTenths(-10);
        }

        public void tsbMoveForward1Sec_Click(object sender, EventArgs e)
        {
            MoveTenths(10);
        }

        public void tsbMoveBack30Sec_Click(object sender, EventArgs e)
        {
            MoveTenths(-300);
        }

        public void tsbMoveForward30Sec_Click(object sender, EventArgs e)
        {
            MoveTenths(300);
        }

        public void tsbMoveBack3Min_Click(object sender, EventArgs e)
        {
            MoveTenths(-1800);
        }

        public void tsbMoveForward3Min_Click(object sender, EventArgs e)
        {
            MoveTenths(1800);
        }

        private void mskPos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Only Return applies the typed time. The parsed tenths go straight to the slider
                // with no clamping here, unlike MoveTenths.
                msPosition.Value = CUtils.TimeTextToTenths(mskPos.Text);
                SeekPosition();
            }
        }

        private void btnBrowseOutputFolder_Click(object sender, EventArgs e)
        {
            // The current folder is used as the dialog's start only when it exists. Otherwise the
            // dialog keeps its previous SelectedPath.
            if (cmbOutputFolder.Text.Trim() != string.Empty && Directory.Exists(cmbOutputFolder.Text))
            {
                c0f50f88847f5fbfb0fa908d0087b2424.SelectedPath = cmbOutputFolder.Text;
            }
            if (c0f50f88847f5fbfb0fa908d0087b2424.ShowDialog() == DialogResult.OK)
            {
                bool bFound = false;
                // Exact, case-sensitive string comparison. A path that differs only in case or a
                // trailing separator is added as a new entry.
                for (int i = 0; i < cmbOutputFolder.Items.Count; i++)
                {
                    if (cmbOutputFolder.Items[i].ToString() == c0f50f88847f5fbfb0fa908d0087b2424.SelectedPath)
                    {
                        bFound = true;
                        cmbOutputFolder.SelectedIndex = i;
                        break;
                    }
                }
                if (bFound == false)
                {
                    cmbOutputFolder.Items.Add(c0f50f88847f5fbfb0fa908d0087b2424.SelectedPath);
                    cmbOutputFolder.SelectedIndex = cmbOutputFolder.Items.Count - 1;
                }
            }
        }

        private void btnOpenOutputFolder_Click(object sender, EventArgs e)
        {
            string sOpenFolder = "";
            // The translated placeholder entry means the loaded video's own folder, taken from
            // filepath, so it skips the existence check.
            if (cmbOutputFolder.Text == CUtils.Translate("Same as Video Folder"))
            {
                sOpenFolder = Path.GetDirectoryName(filepath);
            }
            else
            {
                if (cmbOutputFolder.Text.Trim() == string.Empty || !Directory.Exists(cmbOutputFolder.Text))
                {
                    CUtils.ShowMessage("Please specify a valid Output Folder !");
                    return;
                }
                sOpenFolder = cmbOutputFolder.Text;
            }
            // The path is quoted so that a folder name with spaces reaches explorer as one
            // argument.
            string args = string.Format("\"{0}\"", sOpenFolder);

            ProcessStartInfo pfi = new ProcessStartInfo();
            pfi.FileName = "explorer";
            pfi.UseShellExecute = true;
            pfi.Arguments = args;
            Process.Start(pfi);
        }

        private void frmMain_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
                for (int i = 0; i < filenames.Length; i++)
                {
                    try
                    {
                        // The finally resets the cursor even when AddMediaFile throws. Such an
                        // exception still escapes and skips the files after it.
                        this.Cursor = Cursors.WaitCursor;

                        AddMediaFile(filenames[i]);
                    }
                    finally
                    {
                        this.Cursor = null;
                    }
                }
            }
        }

        private void frmMain_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                // Only file drops are accepted. c5111bf49a8af1f050ad1e52e5180a4cb is set both here
                // and on DragEnter.
                c5111bf49a8af1f050ad1e52e5180a4cb = true;
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void frmMain_DragEnter(object sender, DragEventArgs e)
        {
            c5111bf49a8af1f050ad1e52e5180a4cb = true;
            if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                e.Effect = DragDropEffects.Copy;
        }

        private void RunWhenFinishedAction()
        {
            int i;
            int iSelectedIndex = -1;
            // The loop stops one short of Count, so the last drop-down item is never read. If no
            // earlier item is checked, iSelectedIndex stays -1 and no case matches.
            for (i = 0; i < c23a0976a6e40f994793b80e589061d31.DropDownItems.Count - 1; i++)
            {
                ToolStripMenuItem tsmit = (ToolStripMenuItem)c23a0976a6e40f994793b80e589061d31.DropDownItems[i];
                if (tsmit.Checked)
                {
                    iSelectedIndex = i;
                    break;
                }
            }
            // Actions follow menu positions 0 to 7. Reordering the drop-down items changes which
            // action runs.
            switch (iSelectedIndex)
            {
                case 0:
                    ShutdownHelper.Shutdown();
                    break;
                case 1:
                    ShutdownHelper.Sleep();
                    break;
                case 2:
                    ShutdownHelper.Hibernate();
                    break;
                case 3:
                    ShutdownHelper.Logoff();
                    break;
                case 4:
                    ShutdownHelper.Lock();
                    break;
                case 5:
                    ShutdownHelper.Restart();
                    break;
                case 6:
                    Application.Exit();
                    break;
                case 7:
                    // /select with /e opens explorer on the folder that contains FirstOutputFile,
                    // with that file highlighted.
                    string args = string.Format("/e, /select, \"{0}\"", FirstOutputFile);

                    ProcessStartInfo pfi = new ProcessStartInfo();
                    pfi.FileName = "explorer";
                    pfi.UseShellExecute = true;
                    pfi.Arguments = args;
                    Process.Start(pfi);
                    break;
            }
        }

        private void frmClip_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unlike RunWhenFinishedAction, this scan covers every item, the last included. It
            // saves -1 when none is checked.
            int i = -1;
            for (int k = 0; k < c23a0976a6e40f994793b80e589061d31.DropDownItems.Count; k++)
            {
                ToolStripMenuItem tsmit = (ToolStripMenuItem)c23a0976a6e40f994793b80e589061d31.DropDownItems[k];
                if (tsmit.Checked)
                {
                    i = k;
                    break;
                }
            }
            Settings.Default.WhenFinishedIndex = i;

            // 3 is the priority index saved when no priority item is checked.
            i = 3;
            for (int k = 0; k < c792aaf892738120994403d9ebd54e9aa.DropDownItems.Count; k++)
            {
                ToolStripMenuItem tsmit = (ToolStripMenuItem)c792aaf892738120994403d9ebd54e9aa.DropDownItems[k];
                if (tsmit.Checked)
                {
                    i = k;
                    break;
                }
            }
            Settings.Default.ThreadPriorityLevelIndex = i;
            Settings.Default.Save();
            // Settings are saved before cleanup, so the choices persist even if cleanup fails.
            CleanupOnClose();

        }

        private void tmrProgression_Tick(object sender, EventArgs e)
        {
            // Counts ticks and shows the count as seconds in hh:mm:ss form. For example, 3725
            // displays 01:02:05. At 86400 or more, whole days drop out of Hours, so 90000 displays
            // 01:00:00.
            c18221d8a9e52b5c463ff02217192ba94++;

            TimeSpan ts = new TimeSpan(0, 0, c18221d8a9e52b5c463ff02217192ba94);
            c299c59623569cf28bb33a871aba3dcba.Text = ts.Hours.ToString("D2") + ":" + ts.Minutes.ToString("D2") + ":" + ts.Seconds.ToString("D2");

        }
    }
}
