/*
 * Checks run control in the clip window: pausing and resuming the converter process, aborting, the
 * action chosen for after a run, and saving menu choices in settings. Process state is read from
 * /proc, so these tests need Linux. The after-finish test puts a recording script named explorer
 * first on PATH and reads back the arguments it received. The settings test closes one window,
 * reloads the settings and opens another to see what was restored.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using VideoCutterJoinerExpert;
using Xunit;

namespace VideoCutter.Tests
{
    public class RunControlTests
    {
        static char State(int pid)
        {
            string stat = File.ReadAllText("/proc/" + pid + "/stat");
            // The command name in parentheses may itself contain ')', so the last one is used; two
            // characters on, past the space, is the state letter, where 'T' means stopped.
            return stat[stat.LastIndexOf(')') + 2];
        }

        [Fact]
        public void PauseStopsTheConverterResumeContinuesItAndAbortEndsTheRunSilently()
        {
            using (frmClip form = Ui.Start())
            {
                form.AddMediaFile(Ui.FreshCopy(60));
                // Two segments of about 30 s each in a 60 s video give a run long enough for both
                // clicks to land while it is going.
                Segments.Mark(form, 0, 290);
                Segments.Add(form, 300, 600);
                form.cbkJoinFiles.Checked = true;
                Timer timer = Ui.Get<Timer>(form, "c2873e230faf683cfcb50e8871f1bba51");
                List<char> states = new List<char>();
                List<bool> timerOn = new List<bool>();
                Timer clicks = new Timer { Interval = 200 };
                // Windows Forms timers tick on the UI thread, so each tick clicks Go again while
                // the run started below is in progress; the first click should pause and the
                // second should resume.
                clicks.Tick += delegate
                {
                    if (form.nextProcess.HasExited) return;
                    Ui.Click(null, "tsbGo_Click");
                    // Gives the process time to change state before /proc is read.
                    System.Threading.Thread.Sleep(50);
                    states.Add(State(form.nextProcess.Id));
                    timerOn.Add(timer.Enabled);
                    if (states.Count == 2)
                    {
                        clicks.Stop();
                        Ui.Click(null, "tsbAbort_Click");
                    }
                };
                clicks.Start();
                List<string> messages = Ui.Dialogs(() => Ui.Click(null, "tsbGo_Click"));
                clicks.Dispose();

                Assert.Equal('T', states[0]);
                Assert.NotEqual('T', states[1]);
                // The form's own timer is off while paused and on again after resuming.
                Assert.Equal(new[] { false, true }, timerOn);
                // An abort shows no dialog, removes every temp piece and leaves no output file.
                Assert.Empty(messages);
                Assert.NotEmpty(form.AllTempFiles);
                Assert.All(form.AllTempFiles, temp => Assert.False(File.Exists(temp)));
                Assert.False(File.Exists(form.FirstOutputFile));
            }
        }

        [Fact]
        public void TheCheckedAfterFinishItemRunsItsActionByPositionAndDoNothingRunsNone()
        {
            string bin = Path.GetDirectoryName(Ui.FreshCopy(5)), record = Path.Combine(bin, "explorer.txt");
            // The script writes all its arguments, joined by spaces, to explorer.txt.
            File.WriteAllText(Path.Combine(bin, "explorer"), "#!/bin/sh\necho \"$*\" > \"" + record + "\"\n");
            Ui.Run("chmod", "+x \"" + Path.Combine(bin, "explorer") + "\"");
            string path = System.Environment.GetEnvironmentVariable("PATH");
            // With the folder first on PATH, a launch of explorer finds this script; the finally
            // block puts PATH back.
            System.Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (frmClip form = Ui.Start())
                {
                    ToolStripItemCollection items = Ui.Get<ToolStripDropDownButton>(form, "c23a0976a6e40f994793b80e589061d31").DropDownItems;
                    form.FirstOutputFile = "/videos/clip_cut_1.mp4";
                    // Item 8 runs nothing: after half a second of pumping there is still no
                    // record.
                    Ui.Click(items[8], "tsbWhenFinished_Click");
                    Ui.Call(form, "RunWhenFinishedAction");
                    Ui.Pump(500);
                    Assert.False(File.Exists(record));

                    Ui.Click(items[7], "tsbWhenFinished_Click");
                    // Checking item 7 unchecks item 8, so only one choice is active.
                    Assert.False(((ToolStripMenuItem)items[8]).Checked);
                    Ui.Call(form, "RunWhenFinishedAction");
                    Assert.True(Ui.PumpUntil(() => File.Exists(record) && File.ReadAllText(record).Length > 0));
                    Assert.Equal("/e, /select, /videos/clip_cut_1.mp4\n", File.ReadAllText(record));
                }
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void TheCheckedItemsAreSavedOnClosingAndRestoredAtTheNextStart()
        {
            frmClip form = Ui.Start();
            Ui.Click(Ui.Get<ToolStripDropDownButton>(form, "c23a0976a6e40f994793b80e589061d31").DropDownItems[6], "tsbWhenFinished_Click");
            Ui.Click(Ui.Get<ToolStripMenuItem>(form, "cccbe310e021a9318757c3d3cc6c26fbd"), "tsbPriority_Click");
            form.Close();
            // Reload drops the in-memory values, so the next window reads what closing saved.
            VideoCutterJoinerExpert.Properties.Settings.Default.Reload();

            using (form = Ui.Start())
            {
                Assert.True(((ToolStripMenuItem)Ui.Get<ToolStripDropDownButton>(form, "c23a0976a6e40f994793b80e589061d31").DropDownItems[6]).Checked);
                Assert.True(Ui.Get<ToolStripMenuItem>(form, "cccbe310e021a9318757c3d3cc6c26fbd").Checked);
                Assert.Equal(ProcessPriority.Idle, Ui.Get<ProcessPriority>(form, "processPriority"));
                // Checks item 8 again and another priority item, so later tests do not start with
                // these choices.
                Ui.Click(Ui.Get<ToolStripDropDownButton>(form, "c23a0976a6e40f994793b80e589061d31").DropDownItems[8], "tsbWhenFinished_Click");
                Ui.Click(Ui.Get<ToolStripMenuItem>(form, "c263d866c3d123dedb7136d6d449b4252"), "tsbPriority_Click");
                form.Close();
            }
        }
    }
}
