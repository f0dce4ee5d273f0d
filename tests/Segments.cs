using VideoCutterJoinerExpert;

namespace VideoCutter.Tests
{
    /// <summary>Marks segments as the user does: the position, then the slider's Set Start and Set End.</summary>
    static class Segments
    {
        public static void Mark(frmClip form, int start, int end)
        {
            form.msPosition.Value = start;
            Ui.Call(form, "MsPositionBeforeSetRangeStart", form.msPosition, System.EventArgs.Empty);
            form.msPosition.Value = end;
            Ui.Call(form, "MsPositionBeforeSetRangeEnd", form.msPosition, System.EventArgs.Empty);
        }

        public static void Add(frmClip form, int start, int end)
        {
            Ui.Click(null, "btnAddSegment_Click");
            Mark(form, start, end);
        }
    }
}
