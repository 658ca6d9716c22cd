using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IQFinder.Properties;
using IQFinder.utilities;
using NUnit.Framework;

namespace IQFinder.Tests
{
    /// <summary>
    /// Drives the program's own form inside stubs/lan, whose two stand-in cameras are these.
    /// </summary>
    static class Finder
    {
        public const string Adapter = "veth-pc", PcIp = "10.10.0.2";
        public const string LobbyIp = "10.20.0.12", LobbyIpv6 = "fe80::12", LobbyPassword = "secret1";
        public const string DockIp = "10.20.0.9", DockIpv6 = "fe80::9";

        /// <summary>Settings as on the first run of the program.</summary>
        public static void FirstRunSettings()
        {
            Settings.Default.FirstRun = false;
            Settings.Default.NicSelected.Clear();
            Settings.Default.SortCol = 0;
            Settings.Default.SortDir = ListSortDirection.Ascending;
            Settings.Default.Save();
        }

        /// <summary>
        /// A new start of the program: the statics a new process would have, then the form shown
        /// and its first scan waited for.
        /// </summary>
        public static IQFinderFrm Start()
        {
            ((IDictionary)typeof(IQFinderFrm).GetField("nitDictionary", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            typeof(utility).GetField("oldSortCol", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            var form = new IQFinderFrm();
            form.Show();
            WaitForScan(form);
            return form;
        }

        public static void WaitForScan(Form form)
        {
            Pump(() => Status(form).StartsWith("Discovered cameras"), 20000);
        }

        public static void Rescan(Form form)
        {
            Find<Button>(form, "btnScan").PerformClick();
            WaitForScan(form);
        }

        public static void Pump(Func<bool> done, int timeoutMs)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                {
                    Assert.Fail("Timed out after {0} ms", timeoutMs);
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static string Status(Form form)
        {
            return Find<StatusStrip>(form, "statusStrip").Items[0].Text;
        }

        public static DataGridView Grid(Form form)
        {
            return Find<DataGridView>(form, "dataCam");
        }

        public static string[] Column(Form form, string column)
        {
            return Grid(form).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        public static DataGridViewRow Row(Form form, string ip)
        {
            return Grid(form).Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["ipAddr"].Value) == ip);
        }

        /// <summary>A host route to ip through the PC's adapter, as the program adds one.</summary>
        public static void AddRoute(string ip)
        {
            IPAddressExtensions.addroute(PcIp, ip, "255.255.255.255");
            Pump(() => HasRoute(ip), 5000);
        }

        public static bool HasRoute(string ip)
        {
            return IPAddressExtensions.printroute().Split('\n').Any(l => l.StartsWith(ip + " "));
        }

        /// <summary>
        /// Runs act on the modal dialog of type T once it shows, then closes the dialog; message
        /// boxes that open meanwhile are closed and their captions kept in captions. (A timer is
        /// not fired again while its own Tick runs, so the message boxes get a timer of their own.)
        /// </summary>
        public static void OnDialog<T>(Action<T> act, ArrayList captions) where T : Form
        {
            var boxes = new System.Windows.Forms.Timer { Interval = 100 };
            boxes.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    captions.Add(box.Text);
                    box.Close();
                }
            };
            var dialogs = new System.Windows.Forms.Timer { Interval = 100 };
            dialogs.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                {
                    return;
                }
                dialogs.Dispose();
                boxes.Start();
                act(dialog);
                boxes.Dispose();
                dialog.Close();
            };
            dialogs.Start();
        }
    }
}
