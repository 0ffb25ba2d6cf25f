/*
 * Handles the graph, log and command controls of the network discovery form. The graph handler
 * reads a chosen XML topology file through Graph and writes graph.txt and graph.bat into the
 * folder of a chosen dot.exe. It then runs the batch file, polls on the UI thread until it has
 * exited, and shows the resulting Graph.png in a GraphForm. The remaining handlers clear or load
 * the log console, clear the command list, and keep bSendCommand enabled only when the trees and
 * the command list have content, with the offline check box also disabling it. Static flags and an
 * AutoResetEvent are shared by every instance of the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Threading;

using ZentaNex.SOURCE.CommonCommissioning;
using ZentaNex.GUI.Commissioning.ZigBee;

using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;


namespace ZigBeeCommissioning
{
    public partial class NetDiscWin : Form
    {
        #region GRAPH
        private void bGraph_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "xml files (*.xml)|*.xml";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Title = "Load the Topology from a XML formatted file";

            string[] lines = new string[2048];

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                OpenFileDialog MyOpenFileDialog = new OpenFileDialog();
                MyOpenFileDialog.Filter = "Exe files (dot.exe)|dot.exe";
                MyOpenFileDialog.FilterIndex = 2;
                MyOpenFileDialog.RestoreDirectory = true;
                MyOpenFileDialog.Title = "Load DOT and generate Graph";
                if (MyOpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The folder holding dot.exe becomes the working folder for every generated
                    // file and for the batch process. filedot keeps only the executable's file
                    // name.
                    FileInfo fileInfo = new FileInfo(MyOpenFileDialog.FileName);
                    string str = fileInfo.DirectoryName;
                    string stringa2 = "graph.txt";
                    filedot = fileInfo.Name;

                    // Any earlier graph.txt, Graph.png and graph.bat are removed first, so the
                    // following steps never pick up output left from a previous run.
                    if (System.IO.File.Exists(str + "\\graph.txt"))
                    {
                        System.IO.File.Delete(str + "\\graph.txt");
                    }

                    if (System.IO.File.Exists(str + "\\Graph.png"))
                    {
                        System.IO.File.Delete(str + "\\Graph.png");
                    }

                    if (System.IO.File.Exists(str + "\\graph.bat"))
                    {
                        System.IO.File.Delete(str + "\\graph.bat");
                    }
                    
                    Graph graph = new Graph(stringa2, str);
                    string aggregatoTmp = str + "\\" + stringa2;

                    Stopwatch stopWatch = new Stopwatch();

                    try
                    {
                        
                        FileInfo fileInfo1 = new FileInfo(openFileDialog1.FileName);

                        string DirectoryName = fileInfo1.DirectoryName;
                        string FullName = fileInfo1.Name;
                        // sFile rebuilds the selected XML path from its directory and file name.
                        string sFile = DirectoryName + "\\" + FullName;

                        lines = graph.readGraph(sFile);

                        // The lines read from the topology are written to graph.txt in the dot
                        // folder, and the batch file is then created in that same folder.
                        graph.createGraph(aggregatoTmp, lines);

                        string FileNameBat = "graph.bat";

                        graph.CreateBatchFile(str, FileNameBat);

                        string str3 = str + "\\" + FileNameBat;

                        Process proc = new Process();
                        proc.StartInfo.WorkingDirectory = str;
                        proc.StartInfo.FileName = str3;
                        // UseShellExecute must be false for RedirectStandardOutput to be allowed,
                        // and CreateNoWindow keeps the batch console hidden.
                        proc.StartInfo.UseShellExecute = false;
                        proc.StartInfo.RedirectStandardOutput = true;
                        proc.StartInfo.CreateNoWindow = true;
                        proc.Start();

                        stopWatch.Start();

                        bool flag = true;

                        // The loop ends only once more than 3000 ms have elapsed and the batch
                        // process has exited, so Graph.png is complete if rendering succeeded.
                        while (flag)
                        {
                            if (!System.IO.File.Exists(str + "\\Graph.png"))
                                flag = true;

                            // The bar advances by elapsed time, not by real progress. At 1200 ms
                            // it shows 65. At exactly 500, 1000 or 1500 ms no branch matches, and
                            // the bar keeps its last value. Refresh is needed because this loop
                            // runs on the UI thread without pumping messages, so the controls
                            // would otherwise not repaint.
                            if (stopWatch.ElapsedMilliseconds < 500)
                            {
                                progressBarNew.Value = 15;
                                progressBarNew.Refresh();
                                LbLevel.Text = "Create .PNG graph";
                                LbLevel.Refresh();
                            }
                            if (stopWatch.ElapsedMilliseconds > 500 && stopWatch.ElapsedMilliseconds < 1000)
                            {
                                progressBarNew.Value = 35;
                                progressBarNew.Refresh();
                                LbLevel.Text = "Create .PNG graph";
                                LbLevel.Refresh();
                            }
                            if (stopWatch.ElapsedMilliseconds > 1000 && stopWatch.ElapsedMilliseconds < 1500)
                            {
                                progressBarNew.Value = 65;
                                progressBarNew.Refresh();
                                LbLevel.Text = "Create .PNG graph";
                                LbLevel.Refresh();
                            }
                            if (stopWatch.ElapsedMilliseconds > 1500 && stopWatch.ElapsedMilliseconds < 3000)
                            {
                                progressBarNew.Value = 85;
                                progressBarNew.Refresh();
                                LbLevel.Text = "Create .PNG graph";
                                LbLevel.Refresh();
                            }
                            if (stopWatch.ElapsedMilliseconds > 3000 && proc.HasExited)
                            {
                                progressBarNew.Value = 90;
                                progressBarNew.Refresh();
                                LbLevel.Text = "Create .PNG graph";
                                LbLevel.Refresh();
                                flag = false;
                            }
                        }

                        // Show is non-modal, so the handler resets the bar and returns while the
                        // graph window stays open.
                        GraphForm f2 = new GraphForm();

                        string sImage = str + "\\Graph.png";
                        f2.ShowMyImage(sImage);
                        f2.Show();

                        progressBarNew.Value = 0;
                        progressBarNew.Refresh();
                        LbLevel.Text = "";
                        LbLevel.Refresh();

                    }
                    catch
                    {
                            // Any failure while reading the topology, writing files, starting the
                            // batch or showing the image ends here and resets the progress
                            // display.
                            MessageBox.Show("WARNING: There is a problem to design graph. Control XML topology file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            progressBarNew.Value = 0;
                            progressBarNew.Refresh();
                            LbLevel.Text = "";
                            LbLevel.Refresh();
                    }
                }
            }
        } 
        #endregion

        #region logMenu            
        /// <summary>
        /// The current date and time become the first text of the emptied log.
        /// </summary>
        private void bclearlog_Click(object sender, EventArgs e)
        {
            richTextBox1.Clear();
            richTextBox1.AppendText(System.DateTime.Now.ToString());
        }
        #endregion

        #region Comamndmenu
        private void bclearcommand_Click(object sender, EventArgs e)
        {
            // With the command list empty, sending stays disabled until another handler re-enables
            // it.
            listBox1.Items.Clear();
            bSendCommand.Enabled = false;
        }
        #endregion

        #region Offline check
        /// <summary>
        /// Checked means offline: sending is disabled and checkoffline is set. Unchecked re-enables
        /// sending only if either tree has at least one node, counted with all descendants, and the
        /// command list is not empty. For example, three nodes in treeView1, none in treeView2 and
        /// two commands enable it.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                bSendCommand.Enabled = false;
                checkoffline = true;
            }

            if (checkBox1.Checked == false)
            {
                checkoffline = false;
                if ((treeView1.GetNodeCount(true) == 0 && treeView2.GetNodeCount(true) == 0) || listBox1.Items.Count == 0)
                    bSendCommand.Enabled = false;
                else
                    bSendCommand.Enabled = true;
            }
        }
        #endregion

        #region ALL CONSOLE
        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            // Runs after every change, including the Clear and AppendText calls in this file, so
            // the view follows the caret.
            richTextBox1.ScrollToCaret();
        }
        #endregion

        #region COMMANDS A CONSOLE
        /// <summary>
        /// Applies the same tree and list rule as the check-box handler but reads neither
        /// checkoffline nor checkBox1. So a selection change can enable bSendCommand while the
        /// offline box is checked.
        /// </summary>
        private void listBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            if ((treeView1.GetNodeCount(true) != 0 || treeView2.GetNodeCount(true) != 0) && listBox1.Items.Count != 0)
                bSendCommand.Enabled = true;
            else
                bSendCommand.Enabled = false;       
        }
        #endregion

        #region Load Log
        private void bLoadLog_Click(object sender, EventArgs e)
        {
            OpenFileDialog MyOpenFileDialog = new OpenFileDialog();
            MyOpenFileDialog.Filter = "rtf files (*.rtf)|*.rtf";
            MyOpenFileDialog.FilterIndex = 2;
            MyOpenFileDialog.RestoreDirectory = true;
            MyOpenFileDialog.Title = "Load the Command Report from a .rtf formatted file";

            try
            {
                if (MyOpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    richTextBox1.Clear();
                    FileInfo fiInput = new FileInfo(MyOpenFileDialog.FileName);
                    // The whole file is read as text and appended to the already emptied console.
                    // A read error after Clear therefore leaves the console empty and shows the
                    // warning.
                    StreamReader sr = new StreamReader(fiInput.DirectoryName + "\\" + fiInput.Name);
                    richTextBox1.AppendText(sr.ReadToEnd());
                    sr.Close();
                }               
            }
            catch
            {
                MessageBox.Show("WARNING: it's not possible to open the report file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion
        
        #region ALTRI MENU (ADR-REPCON)
        /// <summary>
        /// Joins the parts before and after the first dash and drops anything after a second dash:
        /// 12-34-56 gives 1234 and AB-CD gives ABCD. A string with no dash leaves ss with one
        /// element, so ss[1] throws IndexOutOfRangeException.
        /// </summary>
        public string remove_dash(string aString)
        {
            string tmp = aString;
            string[] ss;

            ss = tmp.Split('-');
            aString = ss[0] + ss[1];

            return aString;
        } 
        #endregion

        /// <summary>
        /// Static, so a single value is shared by every NetDiscWin instance and by any thread that
        /// reads it. Nothing in this file changes them after initialization.
        /// </summary>
        public static Boolean is_aborted = false;
        public static Boolean close_abort_window = false;

        /// <summary>
        /// Created unsignaled. Each Set releases one waiting thread, and the event then resets
        /// itself.
        /// </summary>
        public static AutoResetEvent event_1 = new AutoResetEvent(false);
    }
}
