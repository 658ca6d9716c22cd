/*
 * Drives the finder's main form end to end against the stub cameras named by the Finder helpers.
 * Each test starts from first-run settings, opens the form with Start, and works on its grid,
 * adapter list and status through those helpers, or through protected DataGridView methods invoked
 * by reflection. The tests check the discovered camera list and the form's own sort comparison.
 * They also check that closing saves the selection, sort and window size for the next start, and
 * that a host route added by a double click is deleted on close. Each test closes its form itself,
 * since several checks depend on what closing does.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IQFinder.Properties;
using NUnit.Framework;
using static IQFinder.Tests.Finder;

namespace IQFinder.Tests
{
    [TestFixture]
    public class FinderFormTests
    {
        [SetUp]
        public void SetUp()
        {
            // Runs before every test, so each one starts from first-run settings whatever an
            // earlier test saved on close.
            FirstRunSettings();
        }

        [Test]
        public void StartTitlesTheWindowAndChecksEveryAdapterOnTheFirstRun()
        {
            // The program itself, as a user starts it: its window carries the name and version.
            string exe = Path.Combine(Path.GetDirectoryName(typeof(IQFinderFrm).Assembly.Location), "IQFinder.exe");
            var program = Process.Start(new ProcessStartInfo("mono", exe) { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // xwininfo prints each window name in double quotes, so including the quotes
                // matches the whole name rather than any name that merely contains this text.
                Pump(() => WindowNames().Contains("\"IQFinder 1.0\""), 30000);
            }
            finally
            {
                // Killed in finally so a wait that times out does not leave the program running
                // into later tests.
                program.Kill();
            }

            using (var form = Start())
            {
                // On a first run the adapter list comes up with Adapter checked and nothing else.
                CollectionAssert.AreEqual(new[] { Adapter }, Find<CheckedListBox>(form, "checkedListBox1").CheckedItems);
                // FirstRun is still set while this first form is open.
                Assert.IsTrue(Settings.Default.FirstRun);
                form.Close();
            }
        }

        static string WindowNames()
        {
            var xwininfo = Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true });
            // The whole output is read before WaitForExit so xwininfo cannot block on a full pipe
            // while the test waits for it to exit.
            string names = xwininfo.StandardOutput.ReadToEnd();
            xwininfo.WaitForExit();
            return names;
        }

        [Test]
        public void ScanListsEachCameraOncePerProtocolAndRescanListsThemAgain()
        {
            using (var form = Start())
            {
                AssertBothCamerasListed(form);
                // A rescan must replace the list, not add to it: the same four rows and the same
                // count are expected afterwards.
                Rescan(form);
                AssertBothCamerasListed(form);
                form.Close();
            }
        }

        static void AssertBothCamerasListed(Form form)
        {
            // Two cameras, each found once over IPv4 and once over IPv6, make four rows.
            Assert.AreEqual("Discovered cameras: 4", Status(form));
            CollectionAssert.AreEquivalent(new[] { LobbyIp, LobbyIpv6, DockIp, DockIpv6 }, Column(form, "ipAddr"));
            foreach (var ip in new[] { DockIp, DockIpv6 })
            {
                var cells = Row(form, ip).Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray();
                // The first five cells in column order are name, model, MAC, address and firmware
                // text.
                CollectionAssert.AreEqual(new[] { "Dock", "Model-B9", "00:1A:2B:00:00:09", ip, "V3.5/1" }, cells.Take(5));
                // Only the hour prefix is checked because the uptime keeps counting while the test
                // runs; 40000 s formats as 11:06:40.
                StringAssert.StartsWith("11:", cells[5]); // 40000 s at start
            }
            Assert.AreEqual("Model-A12", Row(form, LobbyIp).Cells["model"].Value);
        }

        [Test]
        public void SortComparesIpByNumberAndUptimeBySecondsAndKeepsTheSortOverARescan()
        {
            using (var form = Start())
            {
                // The grid's SortCompare event, raised as .NET's DataGridView raises it for each
                // pair (Mono 6.8's DataGridView sorts with its own comparer and never raises it).
                Assert.Less(Compare(form, "ipAddr", DockIp, LobbyIp), 0);
                // IPv4 addresses order before IPv6 ones.
                Assert.Less(Compare(form, "ipAddr", LobbyIp, DockIpv6), 0);
                Assert.Less(Compare(form, "ipAddr", DockIpv6, LobbyIpv6), 0);
                Assert.AreEqual(0, Compare(form, "ipAddr", LobbyIp, LobbyIp));
                // Uptime is compared by seconds, not by text: 11:06:40 is 40000 s and 1 Day
                // 01:00:00 is 90000 s, although as strings the space after the 1 would put the day
                // value first.
                Assert.Less(Compare(form, "bootTime", "11:06:40", "1 Day 01:00:00"), 0);
                // 200000 s against 90000 s.
                Assert.Greater(Compare(form, "bootTime", "2 Days 07:33:20", "1 Day 01:00:00"), 0);

                var grid = Grid(form);
                grid.Sort(grid.Columns["ipAddr"], ListSortDirection.Descending);
                Rescan(form);
                // Index 3 is the ipAddr column, the fourth cell of each row; the sort chosen
                // before the rescan is saved and applied again afterwards.
                Assert.AreEqual(3, Settings.Default.SortCol);
                Assert.AreEqual(ListSortDirection.Descending, Settings.Default.SortDir);
                Assert.AreEqual("ipAddr", grid.SortedColumn.Name);
                Assert.AreEqual(SortOrder.Descending, grid.SortOrder);

                // A grid with no sorted column leaves the saved sort as it is.
                utilities.utility.SaveSorting(new DataGridView());
                Assert.AreEqual(3, Settings.Default.SortCol);
                form.Close();
            }
        }

        static int Compare(Form form, string column, string value1, string value2)
        {
            var grid = Grid(form);
            var e = new DataGridViewSortCompareEventArgs(grid.Columns[column], value1, value2, 0, 1);
            // OnSortCompare is protected, so it is reached by reflection.
            typeof(DataGridView).GetMethod("OnSortCompare", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { e });
            // Handled shows that the form's own handler produced the result, not the grid's
            // default comparison.
            Assert.IsTrue(e.Handled);
            return e.SortResult;
        }

        [Test]
        public void CloseSavesSelectionSortAndSizeAndTheNextStartRestoresThem()
        {
            using (var form = Start())
            {
                // Sorting by uptime descending and resizing give close values other than the
                // defaults to save.
                Grid(form).Sort(Grid(form).Columns["bootTime"], ListSortDirection.Descending);
                form.Size = new System.Drawing.Size(900, 420);
                form.Close();
            }

            // Reload reads the stored settings again, so the asserts see what close wrote and not
            // values still held in memory.
            Settings.Default.Reload();
            CollectionAssert.AreEqual(new[] { Adapter }, Settings.Default.NicSelected);
            Assert.AreEqual(new System.Drawing.Size(900, 420), Settings.Default.WindowSize);

            // Not the first run any more: only the saved selection is checked.
            using (var form = Start())
            {
                CollectionAssert.AreEqual(new[] { Adapter }, Find<CheckedListBox>(form, "checkedListBox1").CheckedItems);
                Assert.AreEqual("bootTime", Grid(form).SortedColumn.Name);
                Assert.AreEqual(SortOrder.Descending, Grid(form).SortOrder);
                form.Close();
            }
        }

        [Test]
        public void DoubleClickAddsAHostRouteToTheCameraAndCloseDeletesIt()
        {
            using (var form = Start())
            {
                Assert.IsFalse(HasRoute(LobbyIp));
                var grid = Grid(form);
                // The method is protected and is invoked by reflection; column 3 is the address
                // cell of the Lobby row.
                var doubleClick = typeof(DataGridView).GetMethod("OnCellContentDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                // Reflection wraps the handler's exception in TargetInvocationException.
                var opened = Assert.Throws<TargetInvocationException>(() =>
                    doubleClick.Invoke(grid, new object[] { new DataGridViewCellEventArgs(3, Row(form, LobbyIp).Index) }));
                // Mono 6.8 cannot open a URL with Process.Start: the last step fails here only.
                Assert.IsInstanceOf<Win32Exception>(opened.InnerException);

                // Even though the handler threw, the route to the camera must still appear.
                Pump(() => HasRoute(LobbyIp), 5000);
                string error;
                // A page fetched over the new route shows the camera is reachable.
                StringAssert.Contains("<h1>Lobby</h1>", utilities.HttpClient.GetHttpResponse(LobbyIp, "", "root", LobbyPassword, out error));
                form.Close();
            }
            // Closing the form deletes the route the double click added.
            Assert.IsFalse(HasRoute(LobbyIp));
        }
    }
}
