/*
 * Starts the clip window, pumps its message loop, reaches its private handlers, fields and
 * properties by reflection, answers its modal dialogs and makes test videos with ffmpeg. Click
 * always targets frmClip.Instance, so Start must run first in each test. Parallel test runs are
 * switched off for the whole assembly because tests share that instance, static settings, the
 * environment and the cached videos.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VideoCutterJoinerExpert;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VideoCutter.Tests
{
    /// <summary>Drives the window as a user would: starts it as Main does, pumps its events, answers its dialogs.</summary>
    static class Ui
    {
        /// <summary>
        /// Lets Call and Get reach private and static members as well as public ones.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static frmClip Start()
        {
            frmClip.Instance = new frmClip();
            frmClip.Instance.Show();
            // Gives the form time to handle the events queued by Show.
            Pump(200);
            return frmClip.Instance;
        }

        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The do-while pumps at least once, even for 0 ms.
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (watch.ElapsedMilliseconds < milliseconds);
        }

        public static bool PumpUntil(Func<bool> done, int milliseconds = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Checks once more, so a condition met at the deadline still counts.
            return done();
        }

        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, Any).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception so a failing test shows it instead of the
                // reflection wrapper.
                throw e.InnerException;
            }
        }

        public static T Get<T>(object target, string name)
        {
            FieldInfo field = target.GetType().GetField(name, Any);
            // A field is tried first, then a property of that name.
            return (T)(field != null ? field.GetValue(target) : target.GetType().GetProperty(name, Any).GetValue(target));
        }

        public static void Click(object sender, string handler)
        {
            Call(frmClip.Instance, handler, sender, EventArgs.Empty);
        }

        /// <summary>Runs an action and answers each dialog it opens; returns their texts.</summary>
        public static List<string> Dialogs(Action action)
        {
            List<string> texts = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // Copying the open forms first keeps closing them from disturbing the loop; ticks
                // only arrive while the action pumps messages.
                foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (!form.Modal) continue;
                    FieldInfo text = form.GetType().GetField("msgbox_text", Any);
                    // Uses the dialog's msgbox_text field when it has one, otherwise its title.
                    texts.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>
        /// FormCollection is not generic; this yields its items as Form for the copy above.
        /// </summary>
        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms) yield return form;
        }

        /// <summary>A test-pattern video with a tone, made once per length.</summary>
        public static string Video(int seconds)
        {
            string dir = Path.Combine(Path.GetTempPath(), "videocutter-tests");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "pattern" + seconds + ".mp4");
            if (!File.Exists(path))
            {
                // Makes a 320×240, 25 fps test pattern with a 440 Hz tone; -g 25 puts a keyframe
                // every 25 frames, one per second.
                Run("ffmpeg", "-v error -y -f lavfi -i testsrc=duration=" + seconds + ":size=320x240:rate=25 -f lavfi -i sine=frequency=440:duration=" +
                    seconds + " -c:v libx264 -g 25 -pix_fmt yuv420p -c:a aac -shortest \"" + path + "\"");
            }
            return path;
        }

        /// <summary>A fresh folder holding a copy of a video, so that its outputs and bookmarks start empty.</summary>
        public static string FreshCopy(int seconds)
        {
            // A new GUID folder per call keeps each test's outputs and bookmarks apart, and the
            // copy is always named clip.mp4.
            string dir = Path.Combine(Path.GetTempPath(), "videocutter-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "clip.mp4");
            File.Copy(Video(seconds), path);
            return path;
        }

        public static string Run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(info))
            {
                // Stdout and stderr are read one after the other and returned as one string.
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
