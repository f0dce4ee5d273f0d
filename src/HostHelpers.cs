/*
 * ProcessHelper pauses and resumes another process by its id, and ShutdownHelper starts system
 * programs for power and session actions. Pausing picks its path from Environment.OSVersion. On
 * Unix it sends SIGSTOP or SIGCONT through libc's kill; elsewhere it calls the ntdll suspend and
 * resume functions on the process handle. ShutdownHelper starts a hidden helper program and
 * returns at once, without waiting for it or reading its exit code.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace VideoCutterJoinerExpert
{
    /// <summary>Stops and continues a running process.</summary>
    public static class ProcessHelper
    {
        const int SIGSTOP = 19;
        const int SIGCONT = 18;

        [DllImport("libc", SetLastError = true)]
        static extern int kill(int pid, int signal);

        [DllImport("ntdll.dll")]
        static extern int NtSuspendProcess(IntPtr process);

        [DllImport("ntdll.dll")]
        static extern int NtResumeProcess(IntPtr process);

        static bool IsUnix
        {
            get { return Environment.OSVersion.Platform == PlatformID.Unix; }
        }

        public static void SuspendProcess(int id)
        {
            // The return values of kill and NtSuspendProcess are not checked, and
            // Process.GetProcessById throws if no process has that id.
            if (IsUnix) kill(id, SIGSTOP);
            else NtSuspendProcess(Process.GetProcessById(id).Handle);
        }

        public static void ResumeProcess(int id)
        {
            if (IsUnix) kill(id, SIGCONT);
            else NtResumeProcess(Process.GetProcessById(id).Handle);
        }
    }

    /// <summary>
    /// The after-finish actions, asked of the system as a Windows program asks it: through
    /// shutdown.exe and rundll32.exe (stand-ins in stubs/ here).
    /// </summary>
    public static class ShutdownHelper
    {
        static void Run(string program, string arguments)
        {
            // UseShellExecute false together with CreateNoWindow keeps a console window from
            // appearing, and the started Process is neither kept nor waited on.
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            Process.Start(info);
        }

        public static void Shutdown()
        {
            // /t 0 sets a zero-second delay, so the shutdown starts at once.
            Run("shutdown.exe", "/s /t 0");
        }

        public static void Restart()
        {
            Run("shutdown.exe", "/r /t 0");
        }

        public static void Hibernate()
        {
            Run("shutdown.exe", "/h");
        }

        public static void Logoff()
        {
            Run("shutdown.exe", "/l");
        }

        public static void Sleep()
        {
            Run("rundll32.exe", "powrprof.dll,SetSuspendState 0,1,0");
        }

        public static void Lock()
        {
            Run("rundll32.exe", "user32.dll,LockWorkStation");
        }
    }
}
