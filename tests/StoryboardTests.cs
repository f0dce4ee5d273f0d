/*
 * Checks that zooming changes the storyboard's thumbnail interval and rebuilds it with one
 * thumbnail per interval of a 60 s video.
 */
using VideoCutterJoinerExpert;
using Xunit;

namespace VideoCutter.Tests
{
    public class StoryboardTests
    {
        static bool Shows(frmClip form, int count)
        {
            // Waits for the count and for the first thumbnail to have an image, because thumbnails
            // fill in while events are pumped.
            return Ui.PumpUntil(() => form.fplStoryboard.Controls.Count == count && ((StoryboardThumbnail)form.fplStoryboard.Controls[0]).Image != null);
        }

        [Fact]
        public void ZoomStepsThroughTheIntervalsAndRebuildsTheStoryboardWithFrames()
        {
            using (frmClip form = Ui.Start())
            {
                Globals.gs_user_dict.cgStoryBoardThumbSampleInterval = 10000;
                form.AddMediaFile(Ui.FreshCopy(60));
                // 60 000 ms / 10 000 ms = 6 thumbnails.
                Assert.True(Shows(form, 6));

                Ui.Click(null, "btnZoomIn_Click");
                Assert.Equal(5000, Globals.gs_user_dict.cgStoryBoardThumbSampleInterval);
                Assert.True(Shows(form, 12));

                Ui.Click(null, "btnZoomOut_Click");
                Ui.Click(null, "btnZoomOut_Click");
                Ui.Click(null, "btnZoomOut_Click");
                // Three zoom-outs from 5000 reach 30 000, so 60 s / 30 s = 2 thumbnails.
                Assert.Equal(30000, Globals.gs_user_dict.cgStoryBoardThumbSampleInterval);
                Assert.True(Shows(form, 2));

                // A hundredth of a second over a minute is too many thumbnails: the storyboard zooms out.
                Ui.Click(form.cmsZoom.Items[5], "prepareZoom_Click");
                Assert.True(Ui.PumpUntil(() => Globals.gs_user_dict.cgStoryBoardThumbSampleInterval == 100));
                // 60 000 ms / 100 ms = 600 thumbnails.
                Assert.True(Shows(form, 600));
                form.cmsZoom.Close();
                form.Close();
            }
        }
    }
}
