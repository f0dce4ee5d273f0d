/*
 * Checks the frmClip window right after Ui.Start, and that closing it during playback ends the
 * player process and leaves no frame image in the temp folder.
 */
using System.Diagnostics;
using System.Windows.Forms;
using VideoCutterJoinerExpert;
using Xunit;

namespace VideoCutter.Tests
{
    public class WindowTests
    {
        [Fact]
        public void StartsWithNoVideoAndTheToolsOff()
        {
            using (frmClip form = Ui.Start())
            {
                Assert.Same(form, frmClip.Instance);
                Assert.Null(form.filepath);
                Assert.False(form.fplSegments.Visible);
                Assert.False(form.fplStoryboard.Visible);
                // The panel and both toolbar buttons are looked up by their control names as they
                // stand.
                Assert.False(Ui.Get<Panel>(form, "c45070eeb1dd293a5cbecbc4921b30506").Visible);
                Assert.False(Ui.Get<ToolStripButton>(form, "c6fb6c6ecba52ca8a7f5a08bad2ce0afc").Enabled);
                Assert.False(Ui.Get<ToolStripButton>(form, "cf2574131e37f4cf889a31f1f2c9d41c8").Enabled);
            }
        }

        [Fact]
        public void ClosingWhilePlayingEndsThePlayerAndDeletesTheFrames()
        {
            frmClip form = Ui.Start();
            form.AddMediaFile(Ui.FreshCopy(10));
            Ui.Click(form, "mediaPlayStart");
            Ui.Pump(500);
            int player = Ui.Get<Process>(form, "player").Id;

            form.Close();

            // GetProcessById throws ArgumentException once no process with that id is running, so
            // this proves the player exited.
            Assert.Throws<System.ArgumentException>(() => Process.GetProcessById(player));
            // The pattern has no wildcard, so it matches only the frame file named with this test
            // process's id.
            Assert.Empty(System.IO.Directory.GetFiles(System.IO.Path.GetTempPath(), "frame-" + Process.GetCurrentProcess().Id + ".jpg"));
        }
    }
}
