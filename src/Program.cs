/*
 * Stores the main form in frmClip.Instance before running it, since segment controls reach the
 * form through that field.
 */
using System;
using System.Windows.Forms;

namespace VideoCutterJoinerExpert
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmClip.Instance = new frmClip();
            Application.Run(frmClip.Instance);
        }
    }
}
