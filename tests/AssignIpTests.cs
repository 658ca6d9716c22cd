using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using IQFinder.utilities;
using NUnit.Framework;
using static IQFinder.Tests.Finder;

namespace IQFinder.Tests
{
    /// <summary>Assign IP through the program's button and NetworkFrm, against stubs/lan's camera Lobby.</summary>
    [TestFixture]
    public class AssignIpTests
    {
        const string NewIp = "10.20.0.30";

        [SetUp]
        public void SetUp()
        {
            FirstRunSettings();
        }

        /// <summary>
        /// Selects the camera's row, clicks Assign IP, lets fill work on the dialog, submits it if
        /// asked and returns the dialog's result text.
        /// </summary>
        static string AssignIp(Form form, string ip, Action<NetworkFrm> fill, ArrayList captions, bool submit = true)
        {
            string result = null;
            // Selecting a cell of Lobby's row makes the click on btnAssignIP below act on Lobby.
            Grid(form).CurrentCell = Row(form, ip).Cells[0];
            // This only arms timers; NetworkFrm opens modally inside the PerformClick below, and
            // that dialog's message loop fires them, so result is set before PerformClick returns.
            OnDialog<NetworkFrm>(dialog =>
            {
                fill(dialog);
                if (submit)
                {
                    Find<Button>(dialog, "btnNetCamSubmit").PerformClick();
                }
                result = Find<Label>(dialog, "lblNetCamResult").Text;
            }, captions);
            Find<Button>(form, "btnAssignIP").PerformClick();
            return result;
        }

        static TextBox Box(Form dialog, string name)
        {
            return Find<TextBox>(dialog, "txtNetCam" + name);
        }

        /// <summary>Puts Lobby back as stubs/lan started it, from wherever it is now.</summary>
        static void RestoreLobby(string ipNow)
        {
            AddRoute(ipNow);
            AddRoute(LobbyIp);
            string error;
            HttpClient.SetMultipleOids(ipNow, "OidTN3.6.10=" + LobbyIp + "&OidTN4.2=disabled&OidTR2.11=0", "root", LobbyPassword, out error);
            // error is ignored; getting LobbyIp back from 3.6.10 at LobbyIp, within 10 s, shows
            // the move has finished.
            Pump(() => HttpClient.GetOid(LobbyIp, "3.6.10", "root", LobbyPassword, out error) == LobbyIp, 10000);
            // The routes go away again, so the next test starts without them.
            IPAddressExtensions.deleteroute(ipNow);
            IPAddressExtensions.deleteroute(LobbyIp);
        }

        [Test]
        public void AssignIpGivesTheCameraANewStaticAddressAndARescanListsItThere()
        {
            try
            {
                using (var form = Start())
                {
                    string shown = null;
                    string result = AssignIp(form, LobbyIp, dialog =>
                    {
                        // Read before any edit, so it shows what the dialog filled in from the
                        // scan.
                        shown = string.Join(" ", new[] { "Mac", "IP", "Mask", "Gate", "UserName" }.Select(n => Box(dialog, n).Text));
                        Assert.IsTrue(Find<RadioButton>(dialog, "radiodhcpDisable").Checked);
                        Box(dialog, "IP").Text = NewIp;
                        Box(dialog, "Password").Text = LobbyPassword;
                    }, new ArrayList());
                    Assert.AreEqual("00:1A:2B:00:00:12 " + LobbyIp + " 255.255.255.0 10.20.0.1 root", shown);
                    Assert.AreEqual("Ok", result);

                    // After its reboot Lobby advertises NewIp, so the rescan lists that and its
                    // IPv6 row but no longer the old address.
                    Rescan(form);
                    CollectionAssert.IsSubsetOf(new[] { NewIp, LobbyIpv6 }, Column(form, "ipAddr"));
                    CollectionAssert.DoesNotContain(Column(form, "ipAddr"), LobbyIp);
                    form.Close();
                }
            }
            finally
            {
                // Runs even when an assertion fails, moving Lobby back from NewIp.
                RestoreLobby(NewIp);
            }
        }

        [Test]
        public void SubmitAnswersAWrongPasswordAnUnchangedIpATakenIpAndAnEmptyIpBox()
        {
            using (var form = Start())
            {
                var captions = new ArrayList();
                // captions accumulates across calls, so it is cleared after each expected caption.
                Assert.AreEqual("Not Set", AssignIp(form, LobbyIp, d => { Box(d, "IP").Text = NewIp; Box(d, "Password").Text = "wrong"; }, captions));
                CollectionAssert.IsEmpty(captions);

                // The IP box is left unchanged, so the address is the camera's own.
                Assert.AreEqual("", AssignIp(form, LobbyIp, d => Box(d, "Password").Text = LobbyPassword, captions));
                CollectionAssert.AreEqual(new[] { "Duplicate IP" }, captions);

                captions.Clear();
                Assert.AreEqual("IP address already taken.", AssignIp(form, LobbyIp, d => { Box(d, "IP").Text = DockIp; Box(d, "Password").Text = LobbyPassword; }, captions));
                CollectionAssert.AreEqual(new[] { "Duplicate IP" }, captions);

                captions.Clear();
                // An empty IP box gives an empty result and no message box.
                Assert.AreEqual("", AssignIp(form, LobbyIp, d => { Box(d, "IP").Text = ""; Box(d, "Password").Text = LobbyPassword; }, captions));
                CollectionAssert.IsEmpty(captions);

                // None of them changed the camera.
                string error;
                // Lobby still reports its own IP, so no restore is needed here.
                Assert.AreEqual(LobbyIp, HttpClient.GetOid(LobbyIp, "3.6.10", "root", LobbyPassword, out error));
                form.Close();
            }
        }

        [Test]
        public void DisableGivesTheNetworkAddressAndEnablingDhcpLocksTheBoxesAndIsSent()
        {
            try
            {
                using (var form = Start())
                {
                    string networkAddress = null, restored = null;
                    bool unlocked = false, locked = false, badBoxThrew = false;
                    string result = AssignIp(form, LobbyIp, dialog =>
                    {
                        // A bad value in each box in turn: an empty IP, then a mask that does not
                        // parse. badBoxThrew records whether Disable lets a FormatException out of
                        // PerformClick; the text is restored afterwards.
                        foreach (var box in new[] { "IP", "Mask" })
                        {
                            string text = Box(dialog, box).Text;
                            Box(dialog, box).Text = box == "IP" ? "" : "255.255.x.0";
                            try { Find<RadioButton>(dialog, "radiodhcpDisable").PerformClick(); }
                            catch (FormatException) { badBoxThrew = true; }
                            Box(dialog, box).Text = text;
                        }
                        Find<RadioButton>(dialog, "radiodhcpDisable").PerformClick();
                        networkAddress = Box(dialog, "IP").Text;
                        unlocked = Box(dialog, "IP").Enabled && Box(dialog, "Mask").Enabled && Box(dialog, "Gate").Enabled;
                        // Enable brings back the camera's IP and locks the three boxes; the dialog
                        // is then submitted with DHCP enabled.
                        Find<RadioButton>(dialog, "radiodhcpEnable").PerformClick();
                        restored = Box(dialog, "IP").Text;
                        locked = !Box(dialog, "IP").Enabled && !Box(dialog, "Mask").Enabled && !Box(dialog, "Gate").Enabled;
                        Box(dialog, "Password").Text = LobbyPassword;
                    }, new ArrayList());
                    Assert.IsFalse(badBoxThrew);
                    Assert.AreEqual("10.20.0.0", networkAddress);
                    Assert.IsTrue(unlocked);
                    Assert.AreEqual(LobbyIp, restored);
                    Assert.IsTrue(locked);
                    Assert.AreEqual("Ok", result);

                    // After its reboot the camera advertises DHCP, and the dialog opens locked.
                    Rescan(form);
                    // submit is false: the dialog is only inspected, then closed by OnDialog.
                    AssignIp(form, LobbyIp, dialog =>
                    {
                        Assert.IsTrue(Find<RadioButton>(dialog, "radiodhcpEnable").Checked);
                        Assert.IsFalse(Box(dialog, "IP").Enabled);
                    }, new ArrayList(), false);
                    form.Close();
                }
            }
            finally
            {
                // Lobby's IP is unchanged here, but its DHCP must be set back to disabled, and
                // RestoreLobby's reboot does that.
                RestoreLobby(LobbyIp);
            }
        }
    }
}
