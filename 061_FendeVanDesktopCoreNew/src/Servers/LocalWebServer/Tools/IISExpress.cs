/*
 * Launches iisexpress.exe as a hidden child process and later stops it by posting a close message
 * to its window. The constructor builds the command line and starts the process immediately, so
 * creating an instance launches the server, whether directly or through Start or StartWithConfig.
 * Stop looks for a top-level window owned by that process id, posts WM_CLOSE to it, and then
 * releases the Process handle.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace FendeVan.Desktop.CoreNew.Servers.LocalWebServer.Tools
{
    public class IISExpress
    {
        /// <summary>
        /// Used only when the x86 path below does not exist, because the launch checks that path
        /// first.
        /// </summary>
        private const string IisExpress = "C:\\Program Files\\IIS Express\\iisexpress.exe";
        private const string IisExpressX86 = "C:\\Program Files (x86)\\IIS Express\\iisexpress.exe";

        /// <summary>
        /// Switch names, each written after a '/' on the command line.
        /// </summary>
        private const string ClrVersion = "clr";
        private const string Config = "config";
        private const string Path = "path";
        private const string Port = "port";
        private const string Site = "site";
        private const string Systray = "systray";

        /// <summary>
        /// Handle to the launched process; Stop reads its Id.
        /// </summary>
        private Process _process;

        /// <summary>
        /// Walks the top-level windows in z-order, starting from the first, and compares each
        /// window's owning process id with PID. The first match gets WM_CLOSE and the walk stops.
        /// If no window matches, nothing is sent, and any ArgumentException during the walk is
        /// swallowed.
        /// </summary>
        public static void SendStopMessageToProcess(int PID)
        {
            try
            {
                var WM_CLOSE = 0x0010;
                var hWnd = NativeMethods.GetTopWindow(IntPtr.Zero);
                while(hWnd != IntPtr.Zero)
                {
                    uint windowPid;
                    NativeMethods.GetWindowThreadProcessId(hWnd, out windowPid);
                    if(PID == windowPid)
                    {
                        var msg = new HandleRef(null, hWnd);
                        NativeMethods.PostMessage(msg, (uint)WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                        break;
                    }
                    // 2 is GW_HWNDNEXT, which moves to the next window in z-order. The loop ends
                    // when this returns IntPtr.Zero.
                    hWnd = NativeMethods.GetWindow(hWnd, (uint)2);
                }
            }
            catch(ArgumentException)
            {
            }
        }

        internal class NativeMethods
        {
            // GetTopWindow is used to find the first child window of the desktop window. This is important for SendStopMessageToProcess().
            // You can send any message to the hWnd that GetTopWindow returns. GetWindow traverses the list of child windows.
            [DllImport("user32.dll", SetLastError = true)]
            internal static extern IntPtr GetTopWindow(IntPtr hWnd);

            [DllImport("user32.dll", SetLastError = true)]
            internal static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

            // GetWindowThreadProcessId is used to get the process id given a hWnd
            [DllImport("user32.dll", SetLastError = true)]
            internal static extern uint GetWindowThreadProcessId(IntPtr hwnd, out uint lpdwProcessId);

            [DllImport("user32.dll", SetLastError = true)]
            internal static extern bool PostMessage(HandleRef hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        }

        /// <summary>
        /// Builds the command line from non-empty arguments only; config, path and site are quoted
        /// so paths and names with spaces survive. A path's trailing backslash is doubled, else it
        /// would escape the closing quote.
        /// </summary>
        public IISExpress(string config, string clrversion, string path, string port, string site,
            bool systray)
        {
            var arguments = new StringBuilder();
            if(!string.IsNullOrEmpty(config))
                arguments.AppendFormat("/{0}:\"{1}\" ", Config, config);
            if(!string.IsNullOrEmpty(clrversion))
                arguments.AppendFormat("/{0}:{1} ", ClrVersion, clrversion);
            if(!string.IsNullOrEmpty(path))
                arguments.AppendFormat("/{0}:\"{1}\" ", Path, path.EndsWith("\\") ? path + "\\" : path);
            if(!string.IsNullOrEmpty(port))
                arguments.AppendFormat("/{0}:{1} ", Port, port);
            if(!string.IsNullOrEmpty(site))
                arguments.AppendFormat("/{0}:\"{1}\" ", Site, site);
            // Systray is always passed, either as true or false.
            arguments.AppendFormat("/{0}:{1} ", Systray, systray ? "true" : "false");

            // With shell execute off and CreateNoWindow set, the process runs without a console
            // window.
            _process = Process.Start(new ProcessStartInfo
            {
                CreateNoWindow = true,
                FileName = File.Exists(IisExpressX86)
                    ? IisExpressX86
                    : IisExpress,
                Arguments = arguments.ToString(),
                RedirectStandardOutput = false,
                UseShellExecute = false,
                WindowStyle = ProcessWindowStyle.Hidden,
            });
        }

        /// <summary>
        /// Path-based launch with no config or site: IIS Express serves the given folder on the
        /// given port.
        /// </summary>
        public static IISExpress Start(string clrversion, string path, string port, bool systray)
        {
            return new IISExpress(string.Empty, clrversion, path, port, string.Empty, systray);
        }

        /// <summary>
        /// Config-based launch: the folder and binding come from the named site entry in the config
        /// file.
        /// </summary>
        public static IISExpress StartWithConfig(string configFilePath, string siteName, bool systray)
        {
            return new IISExpress(configFilePath, string.Empty, string.Empty, string.Empty, siteName, systray);
        }

        /// <summary>
        /// Posts the close message and then releases the Process object, without waiting for the
        /// process to exit.
        /// </summary>
        public void Stop()
        {
            SendStopMessageToProcess(_process.Id);
            _process.Close();
        }
    }
}
