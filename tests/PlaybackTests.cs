/*
 * Drives the playback controls of the clip window on a fresh ten-second copy and checks position,
 * shown frame and player state. Position values are tenths of a second, so the slider runs from 0
 * to 100 here. Shown frames are compared through Fingerprint against a frame grabbed separately by
 * Shared.GrabFrame. Preview is checked through the list of SegmentPlay ranges the form builds,
 * which is read by reflection along with the form's state and index fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VideoCutterJoinerExpert;
using Xunit;

namespace VideoCutter.Tests
{
    public class PlaybackTests
    {
        static frmClip Open(string path)
        {
            frmClip form = Ui.Start();
            form.AddMediaFile(path);
            return form;
        }

        [Fact]
        public void MoveButtonsStepAndStopAtBothEnds()
        {
            using (frmClip form = Open(Ui.FreshCopy(10)))
            {
                // Stepping back from 0 stays at 0; one second forward is 10 tenths, and a tenth
                // forward makes 11.
                Ui.Click(null, "tsbMoveBack1Sec_Click");
                Assert.Equal(0, form.msPosition.Value);
                Ui.Click(null, "tsbMoveForward1Sec_Click");
                Assert.Equal(10, form.msPosition.Value);
                Assert.Equal("00:00:01.0", form.mskPos.Text);
                Ui.Click(null, "tsbMoveForwardTenth_Click");
                Assert.Equal(11, form.msPosition.Value);
                // Three minutes forward clamps at the end, 100, and a frame step from the end
                // stays there.
                Ui.Click(null, "tsbMoveForward3Min_Click");
                Assert.Equal(100, form.msPosition.Value);
                Ui.Click(null, "btnMoveForwardFrame_Click");
                Assert.Equal(100, form.msPosition.Value);
                Ui.Click(null, "tsbMoveBack30Sec_Click");
                Assert.Equal(0, form.msPosition.Value);
            }
        }

        static string Fingerprint(Image image)
        {
            // Scaling to 32×24 and sampling every fourth pixel each way gives 8 × 6 = 48 digits,
            // each the red channel divided by 64, so 0–3; only coarse differences change a digit.
            Bitmap bitmap = new Bitmap(image, 32, 24);
            string print = "";
            for (int y = 0; y < 24; y += 4)
                for (int x = 0; x < 32; x += 4)
                    print += bitmap.GetPixel(x, y).R / 64;
            return print;
        }

        [Fact]
        public void ATypedTimeAndEnterShowsTheFrameThere()
        {
            using (frmClip form = Open(Ui.FreshCopy(10)))
            {
                Panel video = Ui.Get<Panel>(form, "c45070eeb1dd293a5cbecbc4921b30506");
                string atStart = Fingerprint(video.BackgroundImage);
                form.mskPos.Text = "00:00:03.0";
                // Return sent through the key handler commits the typed time, 3.0 s = 30 tenths.
                Ui.Call(form, "mskPos_KeyDown", form.mskPos, new KeyEventArgs(Keys.Return));

                Assert.Equal(30, form.msPosition.Value);
                string expected = System.IO.Path.GetTempFileName() + ".jpg";
                // 3000 ms matches the typed 00:00:03.0.
                Shared.GrabFrame(form.filepath, 3000, expected, null);
                Assert.Equal(Fingerprint(Shared.LoadImage(expected)), Fingerprint(video.BackgroundImage));
                Assert.NotEqual(atStart, Fingerprint(video.BackgroundImage));
            }
        }

        [Fact]
        public void PlayPausesAndPlaysOnAndStopEndsThePlayer()
        {
            using (frmClip form = Open(Ui.FreshCopy(10)))
            {
                Ui.Click(form, "mediaPlayStart");
                Assert.Equal(MediaState.Playing, Ui.Get<MediaState>(form, "c80091ac9906d660ef342f9d3c68cd8d7"));
                Ui.Pump(1500);
                int playedTo = form.msPosition.Value;
                // Playing for 1.5 s would reach 15 tenths; the range allows slack either way.
                Assert.InRange(playedTo, 8, 20);

                Ui.Click(form, "mediaPlayStart");
                Ui.Pump(600);
                Assert.Equal(MediaState.Paused, Ui.Get<MediaState>(form, "c80091ac9906d660ef342f9d3c68cd8d7"));
                // After 600 ms paused, the position has moved at most one tenth, and PlayerRunning
                // shows the player is still alive.
                Assert.InRange(form.msPosition.Value, playedTo, playedTo + 1);
                Assert.True(Ui.Get<bool>(form, "PlayerRunning"));

                Ui.Click(form, "mediaStop");
                // Stop resets the state field to its default value and ends the player.
                Assert.Equal(default(MediaState), Ui.Get<MediaState>(form, "c80091ac9906d660ef342f9d3c68cd8d7"));
                Assert.False(Ui.Get<bool>(form, "PlayerRunning"));
            }
        }

        static List<string> Plays(frmClip form)
        {
            List<string> plays = new List<string>();
            foreach (SegmentPlay play in Ui.Get<List<SegmentPlay>>(form, "c570381bc679e406c79fb69ba1e8a31f6"))
                plays.Add(play.StartTenths + "-" + play.EndTenths);
            return plays;
        }

        [Fact]
        public void PreviewPlaysTheSegmentsInIncludeModeAndTheGapsInExcludeMode()
        {
            using (frmClip form = Open(Ui.FreshCopy(10)))
            {
                Segments.Mark(form, 10, 30);
                Segments.Add(form, 50, 80);

                Ui.Click(null, "btnSegmentsPreview_Click");
                // Include mode previews the segments themselves and starts at the first segment's
                // start.
                Assert.Equal(new[] { "10-30", "50-80" }, Plays(form));
                Assert.Equal(10, form.msPosition.Value);
                Assert.Equal(MediaState.Repeating, Ui.Get<MediaState>(form, "c80091ac9906d660ef342f9d3c68cd8d7"));
                // A frame step from 29, the end of the first segment, jumps to 50, the start of
                // the second, and the index field moves to 1.
                form.msPosition.Value = 29;
                Ui.Click(null, "btnStepFrame_Click");
                Assert.Equal(50, form.msPosition.Value);
                Assert.Equal(1, Ui.Get<int>(form, "c39b180f3ddafae89406c1a17af427973"));

                Ui.Click(null, "tsbtnClipExcludeMode_Click");
                Ui.Click(null, "btnSegmentsPreview_Click");
                // Exclude mode previews the gaps, each one tenth inside the segment bounds, and
                // starts at 0.
                Assert.Equal(new[] { "0-9", "31-49", "81-100" }, Plays(form));
                Assert.Equal(0, form.msPosition.Value);
                form.Close();
            }
        }
    }
}
