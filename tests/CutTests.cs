/*
 * Checks how the clip window turns marked segments into converter command lines in include,
 * exclude and silence modes, and that a joined include run leaves one file of the expected length.
 * OpenWithTwoSegments gives each test a fresh ten-second copy with segments at 1.0–3.0 s and
 * 5.0–8.0 s, since positions are tenths of a second. The first two tests read the command lines
 * from getCutArgumentsResult without running anything. The last test clicks Go and checks the
 * files on disk.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using VideoCutterJoinerExpert;
using Xunit;

namespace VideoCutter.Tests
{
    public class CutTests
    {
        static frmClip OpenWithTwoSegments()
        {
            frmClip form = Ui.Start();
            form.AddMediaFile(Ui.FreshCopy(10));
            Segments.Mark(form, 10, 30);
            Segments.Add(form, 50, 80);
            return form;
        }

        static double Duration(string path)
        {
            // Run returns stdout and stderr together, so -v error keeps ffprobe quiet and only the
            // duration is parsed; the invariant culture reads the decimal point the same way on
            // any locale.
            return double.Parse(Ui.Run("ffprobe", "-v error -show_entries format=duration -of csv=p=0 \"" + path + "\"").Trim(), CultureInfo.InvariantCulture);
        }

        static string[] Outputs(frmClip form)
        {
            // The pattern needs the underscore, so the source copy clip.mp4 in the same folder is
            // not counted.
            string[] files = Directory.GetFiles(Path.GetDirectoryName(form.filepath), "clip_*");
            System.Array.Sort(files);
            return files;
        }

        [Fact]
        public void EachModeBuildsItsPiecesAndJoinAddsTheConcatPass()
        {
            using (frmClip form = OpenWithTwoSegments())
            {
                GetCutArgsResult include = (GetCutArgsResult)Ui.Call(form, "getCutArgumentsResult");
                Assert.Equal(2, include.ClipArgs.Count);
                // Segment 10–30 tenths starts at 1.0 s and lasts 20 tenths, written as -t 2.00.
                Assert.Contains("-ss 00:00:01.0 -t 2.00", include.ClipArgs[0]);
                Assert.Contains("-ss 00:00:05.0 -t 3.00", include.ClipArgs[1]);
                Assert.EndsWith("\"" + Path.Combine(Path.GetDirectoryName(form.filepath), "clip_cut_2.mp4") + "\" ", include.ClipArgs[1]);
                Assert.Equal(string.Empty, include.JoinArgs);
                Assert.Equal(50, include.TotalDuration);

                Ui.Click(null, "tsbtnClipExcludeMode_Click");
                GetCutArgsResult exclude = (GetCutArgsResult)Ui.Call(form, "getCutArgumentsResult");
                Assert.Equal(3, exclude.ClipArgs.Count);
                // Exclude mode cuts the gaps 0–9, 31–49 and 81–100; the middle one starts at 3.1 s
                // and lasts 49 − 31 = 18 tenths.
                Assert.Contains("-ss 00:00:03.1 -t 1.80", exclude.ClipArgs[1]);

                Ui.Click(null, "tsbtnClipSilenceMode_Click");
                form.cbkJoinFiles.Checked = true;
                form.cmbOutputFormat.SelectedItem = "3GP - Mobile Phone Video";
                GetCutArgsResult silence = (GetCutArgsResult)Ui.Call(form, "getCutArgumentsResult");
                // With silence mode and joining, two segments and three gaps give five pieces;
                // index 1 gets a silent audio source and index 2 does not.
                Assert.Equal(5, silence.ClipArgs.Count);
                Assert.Contains("aevalsrc=0", silence.ClipArgs[1]);
                Assert.DoesNotContain("aevalsrc=0", silence.ClipArgs[2]);
                Assert.Contains("-s 352x288", silence.ClipArgs[0]);
                Assert.Contains("concat=n=5:v=1:a=1", silence.JoinArgs);
                Assert.Contains("-s 352x288", silence.JoinArgs);
                Assert.EndsWith("clip_joined_1.3gp\" ", silence.JoinArgs);
                // When joining, every piece is a temp file in the chosen container, here .3gp.
                Assert.Equal(5, form.AllTempFiles.Count);
                Assert.All(form.AllTempFiles, temp => Assert.EndsWith(".3gp", temp));
            }
        }

        [Fact]
        public void ExcludeWithOneRangeJoinsTheTwoPiecesAroundIt()
        {
            using (frmClip form = Ui.Start())
            {
                form.AddMediaFile(Ui.FreshCopy(10));
                Segments.Mark(form, 30, 80);
                Ui.Click(null, "tsbtnClipExcludeMode_Click");
                form.cbkJoinFiles.Checked = true;
                GetCutArgsResult exclude = (GetCutArgsResult)Ui.Call(form, "getCutArgumentsResult");

                Assert.Equal(2, exclude.ClipArgs.Count);
                Assert.Contains("concat=n=2:v=1:a=1", exclude.JoinArgs);
                Assert.EndsWith("clip_joined_1.mp4\" ", exclude.JoinArgs);
            }
        }

        [Fact]
        public void IncludeWithJoinCutsThroughTheWorkerIntoOneFile()
        {
            using (frmClip form = OpenWithTwoSegments())
            {
                form.cbkJoinFiles.Checked = true;
                List<string> messages = Ui.Dialogs(() => Ui.Click(null, "tsbGo_Click"));

                Assert.Equal(new[] { "Operation completed successfully !" }, messages);
                string output = Assert.Single(Outputs(form));
                // Segments of 2 s and 3 s give about 5 s, with some slack either side.
                Assert.InRange(Duration(output), 4.8, 5.3);
                // Joining leaves no piece behind once the run has ended.
                Assert.All(form.AllTempFiles, temp => Assert.False(File.Exists(temp)));
                Assert.Equal(form.toolStripProgressBar.Maximum, form.toolStripProgressBar.Value, 20.0);
            }
        }
    }
}
