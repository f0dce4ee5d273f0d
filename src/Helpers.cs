/*
 * Helpers shared by the clip window: a user setting for the storyboard interval kept in one global
 * instance, conversion between "HH:MM:SS.t" text and tenths of a second, message boxes, output
 * path naming, and frame capture. Output paths are read from frmClip.Instance's folder, format and
 * segment list at the time of the call. GrabFrame runs ffmpeg to write a JPEG and waits for it;
 * LoadImage then reads that file into memory, returning null if nothing was written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace VideoCutterJoinerExpert
{
    public class UserDictionary
    {
        /// <summary>Storyboard sample interval in milliseconds: 30000, 10000, 5000, 1000, 100 or 10.</summary>
        public int cgStoryBoardThumbSampleInterval = 10000;
    }

    public static class Globals
    {
        /// <summary>
        /// One shared instance; the zoom handlers write the interval here and Zoom reads it back.
        /// </summary>
        public static UserDictionary gs_user_dict = new UserDictionary();
    }

    public static class CUtils
    {
        public const string ApplicationTitle = "Video Cutter and Joiner";

        /// <summary>Text shown to the user goes through here; the program's language is English.</summary>
        public static string Translate(string text)
        {
            return text;
        }

        public static void ShowMessage(string text)
        {
            MessageBox.Show(Translate(text), ApplicationTitle);
        }

        /// <summary>"HH:MM:SS.t" to tenths of a second, the inverse of HelperFunctions.TenthsToTimeText.</summary>
        public static int TimeTextToTenths(string time)
        {
            // Underscores and spaces become zeros, so a partly typed "00:0_:05.4" parses as
            // "00:00:05.4". Example: "00:02:05.4" splits into 00, 02, 05 and 4, giving
            // ((0*60+2)*60+5)*10+4 = 1254.
            string[] parts = time.Replace('_', '0').Replace(' ', '0').Split(':', '.');
            // Only the first fraction digit counts, so ".47" gives 4; a missing fraction gives 0.
            int tenths = parts.Length > 3 && parts[3].Length > 0 ? int.Parse(parts[3].Substring(0, 1)) : 0;
            return ((int.Parse(parts[0]) * 60 + int.Parse(parts[1])) * 60 + int.Parse(parts[2])) * 10 + tenths;
        }

        public static void DisplayAboutWindow(bool modal)
        {
            using (frmAbout about = new frmAbout())
            {
                about.ShowDialog();
            }
        }
    }

    public static class Module
    {
        public const string DownloadURL = "http://www.vendor.example/download";

        public const string OpenFilesFilter = "Video Files|*.mp4;*.m4v;*.avi;*.mkv;*.mov;*.wmv;*.asf;*.flv;*.webm;*.mpg;*.mpeg;*.vob;*.ts;*.mts;*.m2ts;*.3gp;*.3g2;*.ogv;*.divx;*.rm;*.rmvb|All Files|*.*";
    }

    public static class HelperFunctions
    {
        /// <summary>Tenths of a second to "HH:MM:SS.t": 1254 gives "00:02:05.4".</summary>
        public static string TenthsToTimeText(int tenths)
        {
            int seconds = tenths / 10;
            // Hours are not wrapped, so 100 hours or more print with three or more digits.
            return (seconds / 3600).ToString("D2") + ":" + (seconds / 60 % 60).ToString("D2") + ":" +
                   (seconds % 60).ToString("D2") + "." + (tenths % 10);
        }
    }

    public static class Shared
    {
        /// <summary>
        /// One new, unused path for each piece that the current cut mode makes, in the output
        /// folder and named after the video.
        /// </summary>
        public static List<string> generateOutputFilepaths(bool join)
        {
            frmClip form = frmClip.Instance;
            // The choice is matched against the translated label text.
            string folder = form.cmbOutputFolder.Text == CUtils.Translate("Same as Video Folder")
                ? Path.GetDirectoryName(form.filepath) : form.cmbOutputFolder.Text;
            string format = form.cmbOutputFormat.Text.Trim();
            string extension = format == CUtils.Translate("Keep same Format as Source")
                ? Path.GetExtension(form.filepath) : "." + format.Split(' ')[0].ToLowerInvariant();
            string name = Path.Combine(folder, Path.GetFileNameWithoutExtension(form.filepath) + (join ? "_joined_" : "_cut_"));

            List<string> paths = new List<string>();
            // One path is made for each entry in the current cut mode's segment list.
            int pieces = form.generateSegmentsList().Count;
            // The counter skips numbers whose file already exists. If "_cut_1" exists, the first
            // path returned is "_cut_2".
            for (int n = 1; paths.Count < pieces; n++)
            {
                string path = name + n + extension;
                if (!File.Exists(path))
                {
                    paths.Add(path);
                }
            }
            return paths;
        }

        /// <summary>Writes the frame at a time (milliseconds) to a JPEG file and waits for it.</summary>
        public static Process GrabFrame(string video, int milliseconds, string image, string size)
        {
            // The old image is removed first, so a failed grab leaves no file and LoadImage
            // returns null.
            File.Delete(image);
            Process process = new Process();
            process.StartInfo.FileName = "ffmpeg";
            // The invariant culture keeps a decimal point in the seek time, so 1500 ms becomes
            // "1.5". Because -ss comes before -i, ffmpeg seeks the input.
            process.StartInfo.Arguments = "-nostdin -v error -y -ss " + (milliseconds / 1000.0).ToString(CultureInfo.InvariantCulture) +
                                          " -i \"" + video + "\" -frames:v 1 " + (size == null ? "" : "-s " + size + " ") + "\"" + image + "\"";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.Start();
            process.WaitForExit();
            // The process has exited when it is returned, and the caller disposes it.
            return process;
        }

        /// <summary>Loads an image without keeping its file open; null when there is none.</summary>
        public static System.Drawing.Image LoadImage(string path)
        {
            if (!File.Exists(path) || new FileInfo(path).Length == 0) return null;
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(path))
            {
                // Copying into a new Bitmap lets the file's image be disposed, which releases the
                // file so it can be deleted or overwritten.
                return new System.Drawing.Bitmap(image);
            }
        }
    }
}
