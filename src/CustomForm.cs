using System.Drawing;
using System.Windows.Forms;

namespace VideoCutterJoinerExpert
{
    /// <summary>The program's base form: its title and common look.</summary>
    public class CustomForm : Form
    {
        public CustomForm()
        {
            Text = CUtils.ApplicationTitle;
            Font = new Font(FontFamily.GenericSansSerif, 8.25f);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
