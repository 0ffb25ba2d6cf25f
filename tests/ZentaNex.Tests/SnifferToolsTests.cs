using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ZentaNex.Tests
{
    public class SnifferToolsTests
    {
        // ---------- helpers ----------

        private static object Field(object o, string name)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return f.GetValue(o);
            }
        }

        private static T Get<T>(object o, string name)
        {
            return (T)Field(o, name);
        }

        private static void Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (m != null)
                {
                    m.Invoke(o, args);
                    return;
                }
            }
        }

        /// <summary>Runs the action; each file dialog it opens is answered with the next path.</summary>
        private static void AnswerFileDialogs(Action action, params string[] paths)
        {
            Queue<string> next = new Queue<string>(paths);
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name != "DialogForm" || !form.Visible)
                        continue;
                    object dialog = Field(form, "owner");
                    if (!(dialog is FileDialog) || next.Count == 0)
                        continue;
                    Get<ComboBox>(dialog, "fileNameComboBox").Text = next.Dequeue();
                    Call(dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
                    break;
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
        }

        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "snifftools-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // ---------- WM-Bus network monitor ----------

        private static void FillTopology(NetworkTopology win, int[] other, int[][] meters)
        {
            string[] boxes = { "tbM_B0_Other", "tbM_B1_Other", "tbA_B0_Other", "tbA_B1_Other", "tbA_B2_Other", "tbA_B3_Other", "tbA_B4_Other", "tbA_B5_Other" };
            for (int i = 0; i < 8; i++)
                Get<TextBox>(win, boxes[i]).Text = other[i].ToString();
            DataGridView grid = Get<DataGridView>(win, "dataGridView1");
            grid.Rows.Clear();
            for (int r = 0; r < meters.Length; r++)
            {
                grid.Rows.Add(1);
                for (int c = 0; c < 9; c++)
                    grid.Rows[r].Cells[c].Value = meters[r][c].ToString();
            }
        }

        [Fact]
        public void WmBusMonitorEditsCreatesSavesAndLoadsTheTopology()
        {
            string dir = TempDir();
            NetworkTopology win = new NetworkTopology(Path.Combine(dir, "none.PCAP"), "tshark.exe");
            win.Show();
            Get<Button>(win, "bSliding").PerformClick();
            FillTopology(win, new[] { 1, 255, 1, 2, 3, 4, 5, 6 },
                new[] { new[] { 2, 3, 10, 20, 30, 40, 50, 60, 1 }, new[] { 2, 3, 11, 21, 31, 41, 51, 61, 2 } });
            Get<Button>(win, "bCreateTopology").PerformClick();
            TreeView tree = Get<TreeView>(win, "treeView1");
            Assert.Equal("M = 1-255  -  A = 1-2-3-4-5-6", tree.Nodes[0].Text);
            Assert.Equal("M = 2-3  -  A = 11-21-31-41-51-61", tree.Nodes[0].Nodes[1].Text);

            string file = Path.Combine(dir, "net.xml");
            AnswerFileDialogs(() => Get<Button>(win, "bSaveTopology").PerformClick(), file);
            Assert.Contains("<Device><M>2-3</M><A>10-20-30-40-50-60</A><TransmissionInterval>1</TransmissionInterval>", File.ReadAllText(file));

            FillTopology(win, new[] { 9, 9, 9, 9, 9, 9, 9, 9 }, new int[0][]);
            AnswerFileDialogs(() => Get<Button>(win, "bLoadTopology").PerformClick(), file);
            Assert.Equal("1", Get<TextBox>(win, "tbM_B0_Other").Text);
            Assert.Equal("61", Get<DataGridView>(win, "dataGridView1").Rows[1].Cells[7].Value);
            Assert.Equal(2, tree.Nodes[0].Nodes.Count);
            win.Close();
            Directory.Delete(dir, true);
        }
    }
}
