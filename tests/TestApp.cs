/*
 * Hosts the program's main window for the tests and gives them ways to act on it. Static setup
 * starts the window on its own STA background thread and blocks until it is shown. Ui runs code on
 * that thread through Invoke. WaitFor polls a condition there, and Connect drives the connection
 * view. Device starts a Python script with a temporary link path and JSON data, then disconnects
 * and removes both on Dispose. Test parallelization is turned off because every test shares this
 * one window and the database.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using GalroNex.Custom_Classes;
using QuaroTo.Custom_Classes;
using QuaroTo.Designs.Controllers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalroNex.Tests
{
    /// <summary>
    /// Starts the main window once, as Program.Main does, on a thread of its own that runs its
    /// message loop; tests act on it through Ui and wait with WaitFor.
    /// </summary>
    internal static class TestApp
    {
        /// <summary>
        /// Static initializers run in text order, so Root is set before start runs.
        /// </summary>
        public static readonly string Root = findRoot();
        public static readonly FormManager Form = start();

        private static FormManager start()
        {
            FormManager form = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            // The form is created on the thread that runs its message loop, as WinForms requires.
            Thread thread = new Thread(() =>
            {
                form = OBBENIAEnvironment.Instance.GetFormManager();
                form.Shown += (sender, e) => shown.Set();
                Application.Run(form);
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The form is assigned before Application.Run, so it is not null once Shown has fired.
            shown.WaitOne();
            return form;
        }

        public static T Ui<T>(Func<T> func)
        {
            // Invoke runs the delegate synchronously on the window's thread and returns its result
            // as object.
            return (T)Form.Invoke(func);
        }

        public static void Ui(Action action)
        {
            Form.Invoke(action);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants and takes the first match. If nothing matches, indexing the
            // empty array throws.
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Checks every 50 ms, so the default 15000 ms allows about 300 checks before returning
            // false.
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                if (Ui(condition))
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>
        /// Connects the connection view to the link, as a user types and clicks it.
        /// </summary>
        public static void Connect(string link)
        {
            Control dash = Ui(() => Form.GetConnectionDash());
            Ui(() =>
            {
                // The order matters: open the connection view, drop any earlier link, enter the
                // new one, then connect.
                Find<Button>(Form, "connection").PerformClick();
                Find<Button>(dash, "disconnect").PerformClick();
                Find<ComboBox>(dash, "port").Text = link;
                Find<Button>(dash, "connect").PerformClick();
            });
        }

        public static string Notification()
        {
            return Ui(() => Form.getNotificationLine().Text);
        }

        private static string findRoot()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "GalroNex.sln")))
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            return folder;
        }
    }

    /// <summary>
    /// The device stand-in on a link of its own, answering with the data given as JSON.
    /// </summary>
    internal sealed class Device : IDisposable
    {
        /// <summary>
        /// Each Device gets a unique path, and its JSON sits beside it with ".json" appended.
        /// </summary>
        public readonly string Link = Path.Combine(Path.GetTempPath(), "galronex-" + Guid.NewGuid().ToString("N"));
        private readonly Process process;

        public Device(string json)
        {
            // The file must exist before the script starts, because its path is passed as the
            // second argument.
            File.WriteAllText(Link + ".json", json);
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(TestApp.Root, "stubs", "device", "device.py") + "\" \"" + Link + "\" \"" + Link + ".json\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the script writes its first line of output.
            process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // The program's port is disconnected before the process is killed and its files are
            // deleted.
            SerialPort port = TestApp.Form.GetConnectionDash().getSerialPort();
            SerialDataProcessor.GetInstance().disconnect(ref port);
            process.Kill();
            process.WaitForExit();
            File.Delete(Link);
            File.Delete(Link + ".json");
        }
    }
}
