using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;

namespace ZentaNex.Tests
{
    /// <summary>
    /// Runs stubs/device/standin.py in one mode on a serial port name (and a loopback TCP port).
    /// </summary>
    public sealed class DeviceStandIn : IDisposable
    {
        public static readonly string Root = FindRoot();
        private readonly Process _process;
        public readonly string Port;

        public DeviceStandIn(string mode, string port, int tcp = 0, string extra = "")
        {
            Port = port;
            ProcessStartInfo info = new ProcessStartInfo("python3",
                "\"" + Path.Combine(Root, "stubs", "device", "standin.py") + "\" --mode " + mode + " --port " + port
                + (tcp != 0 ? " --tcp " + tcp : "") + " " + extra);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            _process = Process.Start(info);
            if (_process.StandardOutput.ReadLine() != "ready")
                throw new InvalidOperationException("stand-in did not start");
        }

        public void Dispose()
        {
            Process.Start("kill", _process.Id.ToString()).WaitForExit();
            _process.WaitForExit(3000);
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }

    /// <summary>
    /// A module or gateway that the test scripts, for replies the stand-in gives in one burst: it
    /// listens on a loopback port, takes one connection and runs the script on it in the
    /// background. Given a serial port name, socat links that name to it.
    /// </summary>
    public sealed class ScriptedPeer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly Process _socat;
        private Socket _link;

        public ScriptedPeer(int tcp, Action<Socket> script, string serialPort = null)
        {
            _listener = new TcpListener(IPAddress.Loopback, tcp);
            _listener.Start();
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                try
                {
                    using (_link = _listener.AcceptSocket())
                        script(_link);
                }
                catch (Exception)
                {
                    // the test has ended the link
                }
            });
            thread.IsBackground = true;
            thread.Start();
            if (serialPort != null)
            {
                _socat = Process.Start("socat", "pty,raw,echo=0,link=" + serialPort + " tcp:127.0.0.1:" + tcp);
                Ui.WaitFor(() => File.Exists(serialPort), 5000);
            }
        }

        /// <summary>Reads count bytes; the script's wait for a command of that length.</summary>
        public static byte[] Read(Socket link, int count)
        {
            byte[] data = new byte[count];
            for (int n = 0; n < count; )
            {
                int read = link.Receive(data, n, count - n, SocketFlags.None);
                if (read == 0)
                    throw new SocketException((int)SocketError.ConnectionReset);
                n += read;
            }
            return data;
        }

        /// <summary>Reads one Hayes command: "+++", or the bytes up to a carriage return.</summary>
        public static string Command(Socket link)
        {
            string command = "";
            while (command != "+++" && !command.EndsWith("\r"))
                command += (char)Read(link, 1)[0];
            return command;
        }

        public void Dispose()
        {
            if (_socat != null)
            {
                Process.Start("kill", _socat.Id.ToString()).WaitForExit();
                _socat.WaitForExit(3000);
            }
            if (_link != null)
                _link.Close();
            _listener.Stop();
        }
    }

    /// <summary>
    /// The GUI thread's helpers: wait while pumping messages, and answer message boxes.
    /// </summary>
    public static class Ui
    {
        /// <summary>Pumps the message loop until the condition holds or the time runs out.</summary>
        public static bool WaitFor(Func<bool> condition, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Runs the action, which waits for the thread given. Should it still run after 15 s, the
        /// thread is aborted so that the action ends and the test fails instead of hanging.
        /// Returns whether it had to be.
        /// </summary>
        public static bool HangsOn(System.Threading.Thread waitedFor, Action action)
        {
            System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
            bool hung = false;
            System.Threading.Thread watchdog = new System.Threading.Thread(() =>
            {
                if (!done.WaitOne(15000)) { hung = true; waitedFor.Abort(); }
            });
            watchdog.Start();
            try
            {
                action();
            }
            finally
            {
                done.Set();
                watchdog.Join();
            }
            return hung;
        }

        /// <summary>
        /// Runs the action and closes each message box it opens (answering with its default
        /// button); returns the texts of the boxes, title first. A box stays open up to
        /// interval ms (longer where the window goes on working while its box is open).
        /// </summary>
        public static List<string> AnswerMessageBoxes(Action action, int interval = 100)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = interval;
            timer.Tick += delegate
            {
                foreach (Form form in new List<Form>(FormsOpen()))
                {
                    if (form.GetType().Name != "MessageBoxForm")
                        continue;
                    texts.Add(form.Text + ": " + MessageText(form));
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
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>
        /// Runs the action, answering each file dialog it opens with the next of the given paths
        /// and closing each message box; returns the message boxes' texts.
        /// </summary>
        public static List<string> Answer(Action action, params string[] files)
        {
            BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            Queue<string> names = new Queue<string>(files);
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in new List<Form>(FormsOpen()))
                {
                    if (form.GetType().Name != "DialogForm" || names.Count == 0)
                        continue;
                    object dialog = form.GetType().GetField("owner", any).GetValue(form);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", any).GetValue(dialog)).Text = names.Dequeue();
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", any).Invoke(dialog, new object[] { null, EventArgs.Empty });
                }
            };
            timer.Start();
            try
            {
                return AnswerMessageBoxes(action);
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        private static IEnumerable<Form> FormsOpen()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        private static string MessageText(Form box)
        {
            System.Reflection.FieldInfo field = box.GetType().GetField("msgbox_text",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            return field == null ? "" : (string)field.GetValue(box);
        }
    }
}
