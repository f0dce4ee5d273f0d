/*
 * Checks marking a segment on a ten-second copy and keeping segments in a bookmarks file next to
 * the video. Marks go through the slider's Set Start and Set End handlers, with values in tenths
 * of a second.
 */
using VideoCutterJoinerExpert;
using Xunit;

namespace VideoCutter.Tests
{
    public class SegmentTests
    {
        [Fact]
        public void MarkingSetsTheActiveSegmentAndAnEndBeforeTheStartOrAStartAfterTheEndIsRefused()
        {
            using (frmClip form = Ui.Start())
            {
                form.AddMediaFile(Ui.FreshCopy(10));
                Segments.Mark(form, 10, 25);

                MediaSegment segment = form.ActiveMediaSegment;
                Assert.Equal("00:00:01.0", segment.mskStart.Text);
                Assert.Equal("00:00:02.5", segment.mskEnd.Text);
                // The duration is 25 − 10 = 15 tenths.
                Assert.Equal("00:00:01.5", segment.mskDuration.Text);
                Assert.Equal(25, form.msPosition.RangeEnd);

                form.msPosition.Value = 5;
                // Position 5 is before the start at 10, so Set End is refused and the end stays at
                // 25.
                Ui.Call(form, "MsPositionBeforeSetRangeEnd", form.msPosition, System.EventArgs.Empty);
                Assert.Equal(25, segment.msSegment.RangeEnd);
                Assert.Equal("00:00:02.5", segment.mskEnd.Text);

                form.msPosition.Value = 30;
                // Position 30 is after the end at 25, so Set Start is refused.
                Ui.Call(form, "MsPositionBeforeSetRangeStart", form.msPosition, System.EventArgs.Empty);
                Assert.Equal(10, segment.msSegment.RangeStart);
                Assert.Equal("00:00:01.0", segment.mskStart.Text);
                // The bookmarks file holds each kept range as its start and end in tenths.
                Assert.Equal("10 25", System.IO.File.ReadAllText(form.filepath + ".bookmarks").Trim());
            }
        }

        [Fact]
        public void SegmentsComeBackWhenTheVideoIsOpenedAgain()
        {
            string video = Ui.FreshCopy(10);
            using (frmClip form = Ui.Start())
            {
                form.AddMediaFile(video);
                Segments.Mark(form, 10, 25);
                Segments.Add(form, 50, 70);
                // Add makes the new segment the active one.
                Assert.Same(form.fplSegments.Controls[1], form.ActiveMediaSegment);
            }
            using (frmClip form = Ui.Start())
            {
                form.AddMediaFile(video);
                // A new window opening the same file reads both segments back from its bookmarks.
                Assert.Equal(2, form.fplSegments.Controls.Count);
                MediaSegment first = (MediaSegment)form.fplSegments.Controls[0], second = (MediaSegment)form.fplSegments.Controls[1];
                Assert.Equal(new[] { 10, 25, 50, 70 }, new[] { first.msSegment.RangeStart, first.msSegment.RangeEnd, second.msSegment.RangeStart, second.msSegment.RangeEnd });
                // 70 tenths is 7.0 s.
                Assert.Equal("00:00:07.0", second.mskEnd.Text);
            }
        }
    }
}
