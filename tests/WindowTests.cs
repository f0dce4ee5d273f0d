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
                Assert.Null(form.filepath_);
                Assert.False(form.fplSegments.Visible);
                Assert.False(form.fplStoryboard.Visible);
                Assert.False(Ui.Get<Panel>(form, "c45070eeb1dd293a5cbecbc4921b30506").Visible);
                Assert.False(Ui.Get<ToolStripButton>(form, "c6fb6c6ecba52ca8a7f5a08bad2ce0afc").Enabled);
                Assert.False(Ui.Get<ToolStripButton>(form, "cf2574131e37f4cf889a31f1f2c9d41c8").Enabled);
            }
        }
    }
}
