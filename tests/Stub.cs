using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using XperiFirm.Properties;

// Two forms built at once crash Mono's Windows Forms.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FileTransfer.Tests
{
    /// <summary>
    /// Starts the stand-in server of stubs/ once on a free port of 127.0.0.1, points ServerUrl at
    /// it, and helps the tests reach the forms' private parts and wait on their message loop.
    /// </summary>
    internal static class Stub
    {
        public static readonly string Root = FindRoot();
        public static readonly string Url = Start();

        private static string FindRoot()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "stubs", "firmware_server.py")))
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            return folder;
        }

        private static string Start()
        {
            int port = ClosedPort();
            Process server = Process.Start(new ProcessStartInfo("python3", "stubs/firmware_server.py " + port)
            {
                WorkingDirectory = Root,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            server.ErrorDataReceived += (sender, e) => { };
            server.BeginErrorReadLine();
            server.BeginOutputReadLine();
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => server.Kill();

            string url = "http://127.0.0.1:" + port + "/";
            WaitFor(() => { try { new WebClient().DownloadString(url + "catalogue"); return true; } catch (WebException) { return false; } });
            Settings.Default["ServerUrl"] = url;
            return url;
        }

        public static void UseServer(string url)
        {
            Settings.Default["ServerUrl"] = url ?? Url;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// A left click at a client point, as the window messages that the control receives.
        /// </summary>
        public static void Click(Control control, Point point)
        {
            MethodInfo wndProc = control.GetType().GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (int message in new[] { 0x201, 0x202 })
                wndProc.Invoke(control, new object[] { Message.Create(control.Handle, message, (IntPtr)1, (IntPtr)((point.Y << 16) | point.X)) });
        }

        /// <summary>
        /// A port of 127.0.0.1 that nothing listens on.
        /// </summary>
        public static int ClosedPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Runs the body while a timer closes each message box that opens (they are modal, so the
        /// body waits inside their loop), and gives their captions.
        /// </summary>
        public static List<string> ClosingMessageBoxes(Action<List<string>> body)
        {
            var captions = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                body(captions);
            }
            return captions;
        }

        /// <summary>
        /// Pumps the message loop until the condition holds; fails after 20 seconds.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed.TotalSeconds < 20, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
