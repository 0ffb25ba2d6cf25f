/*
 * Opens the commissioning, sniffer or flashing window for the technology and connection chosen
 * here. Each button passes its tool name, the combo's selected index as the technology, and the
 * remote flag to OpenWindow. OpenWindow keeps at most one window per tool and technology in
 * _openWindows. For a remote connection it opens the TCP socket before CreateWindow builds the
 * window. A window leaves the dictionary when it closes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Sockets;
using System.Windows.Forms;

namespace ZentaNex
{
    /// <summary>
    /// The start: picks a technology and a connection and opens the commissioning, sniffer or
    /// flashing window for it. One window per tool and technology (the queues are process-wide).
    /// </summary>
    public partial class LauncherForm : Form
    {
        public const string COMMISSIONING = "Commissioning";
        public const string SNIFFER = "Sniffer";
        public const string FLASHING = "Flashing";

        private Dictionary<string, Form> _openWindows = new Dictionary<string, Form>();

        public LauncherForm()
        {
            InitializeComponent();
            this.Icon = Properties.Resources.JalvemexIco;
            // The selected index is used directly as the technology number, so the combo's item
            // order must match the TypeTechnology values.
            cbTechnology.SelectedIndex = TypeTechnology.ZIGBEE;
            tbHost.Text = ConfigurationManager.AppSettings["RemoteHost"];
            tbPort.Text = ConfigurationManager.AppSettings["RemotePort"];
        }

        /// <summary>
        /// The connected socket of a REMOTE window, with the receive timeout that ends the
        /// windows' read loops; null (and a message) when the connection fails.
        /// </summary>
        public Socket OpenSocket()
        {
            Socket sock = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                // A non-numeric port makes int.Parse throw, and a failed connect throws too. Both
                // land in the catch, which reports the error and returns null.
                sock.Connect(tbHost.Text, int.Parse(tbPort.Text));
                sock.ReceiveTimeout = 100;
                return sock;
            }
            catch (Exception ex)
            {
                // The socket that failed to connect is closed here, so no caller receives it.
                sock.Close();
                MessageBox.Show("Unable to connect to " + tbHost.Text + ":" + tbPort.Text + "\r" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Shows the window of a tool for a technology, unless one is open already.
        /// </summary>
        public Form OpenWindow(string tool, int tech, bool remote)
        {
            // The key joins the tool name and the technology index: Sniffer with WM-Bus (index 2)
            // gives "Sniffer2".
            string key = tool + tech;
            Form window;
            if (_openWindows.TryGetValue(key, out window))
            {
                window.Activate();
                return window;
            }
            Socket sock = null;
            // Remote commissioning needs a socket only for ZigBee. The other commissioning windows
            // are built without one, so no connection is tried for them.
            if (remote && (tool != COMMISSIONING || tech == TypeTechnology.ZIGBEE))
            {
                sock = OpenSocket();
                if (sock == null)
                    return null;
            }
            window = CreateWindow(tool, tech, sock);
            // CreateWindow returns null for a pair it has no window for. Sniffer with S-One is one
            // such pair, since the sniffer switch has no S-One case. The socket opened for it is
            // closed, because no window took it.
            if (window == null)
            {
                if (sock != null)
                    sock.Close();
                MessageBox.Show(tool + " is not available for " + cbTechnology.Items[tech], "Alert", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            _openWindows[key] = window;
            // The delegate captures key, so closing the window frees its slot and the next click
            // builds a new one.
            window.FormClosed += delegate { _openWindows.Remove(key); };
            window.Show();
            return window;
        }

        private Form CreateWindow(string tool, int tech, Socket sock)
        {
            if (tool == COMMISSIONING)
            {
                switch (tech)
                {
                    case TypeTechnology.ZIGBEE:
                        if (sock != null)
                            return new ZigBeeCommissioning.ZigBeeCommissioningMain(TypeConnection.REMOTE, sock);
                        return new ZigBeeCommissioning.ZigBeeCommissioningMain();
                    case TypeTechnology.MESHLITE:
                        return new MeshCommissioning.MeshCommissioningMain();
                    case TypeTechnology.MBUS:
                        return new MBusCommissioning.MBusCommissioningMain();
                    case TypeTechnology.SONE:
                        return new SOneCommissioning.SOneCommissioningMain();
                }
            }
            if (tool == FLASHING)
                return sock == null ? new FlashingManagerWindow(tech) : new FlashingManagerWindow(tech, TypeConnection.REMOTE, sock);
            if (tool == SNIFFER)
            {
                switch (tech)
                {
                    case TypeTechnology.ZIGBEE:
                    case TypeTechnology.MESHLITE:
                    case TypeTechnology.MBUS:
                        // ZigBee, MeshLite and WM-Bus are the only technologies with a sniffer
                        // window.
                        return sock == null ? new SnifferWindow(tech) : new SnifferWindow(tech, TypeConnection.REMOTE, sock);
                }
            }
            return null;
        }

        private void bCommissioning_Click(object sender, EventArgs e)
        {
            OpenWindow(COMMISSIONING, cbTechnology.SelectedIndex, rbRemote.Checked);
        }

        private void bSniffer_Click(object sender, EventArgs e)
        {
            OpenWindow(SNIFFER, cbTechnology.SelectedIndex, rbRemote.Checked);
        }

        private void bFlashing_Click(object sender, EventArgs e)
        {
            OpenWindow(FLASHING, cbTechnology.SelectedIndex, rbRemote.Checked);
        }

        private void rbRemote_CheckedChanged(object sender, EventArgs e)
        {
            // Host and port are editable only while Remote is checked.
            tbHost.Enabled = rbRemote.Checked;
            tbPort.Enabled = rbRemote.Checked;
        }
    }
}
