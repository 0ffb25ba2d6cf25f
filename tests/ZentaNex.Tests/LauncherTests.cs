/*
 * Tests the launcher's window opening: that a Mesh commissioning console is reused until it is
 * closed, and that a remote window with no gateway listening shows one error and returns no
 * window.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using MeshCommissioning;
using Xunit;

namespace ZentaNex.Tests
{
    public class LauncherTests
    {
        [Fact]
        public void CommissioningOpensOneMeshConsoleAtATime()
        {
            using (LauncherForm launcher = new LauncherForm())
            {
                Form window = launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.MESHLITE, false);
                Assert.IsType<MeshCommissioningMain>(window);
                // While the first console is still open, a second request returns that same
                // console.
                Assert.Same(window, launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.MESHLITE, false));
                window.Close();
                // DoEvents processes the pending close messages, so the next request sees the
                // console as closed and opens a new one.
                Application.DoEvents();
                Assert.NotSame(window, launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.MESHLITE, false));
            }
        }

        [Fact]
        public void ARemoteWindowWithNoGatewayOpensNothing()
        {
            using (LauncherForm launcher = new LauncherForm())
            {
                // Port 0 makes the system pick a free port. The listener is stopped straight away,
                // so connections to that port are refused.
                TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
                closed.Start();
                int port = ((IPEndPoint)closed.LocalEndpoint).Port;
                closed.Stop();
                ((TextBox)typeof(LauncherForm).GetField("tbPort", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(launcher)).Text = port.ToString();
                Form window = null;
                List<string> boxes = Ui.AnswerMessageBoxes(() =>
                    window = launcher.OpenWindow(LauncherForm.FLASHING, TypeTechnology.MESHLITE, true));
                // No window comes back, and exactly one message box is shown, reporting the failed
                // connection.
                Assert.Null(window);
                Assert.Single(boxes);
                Assert.Contains("Unable to connect", boxes[0]);
            }
        }
    }
}
