/*
 * Runs HttpClient's camera calls against the stub camera Lobby: OID reads and writes, page and
 * JPEG fetches, and how each one fails. Every test first adds a host route to the camera and
 * deletes it afterwards, since a camera without a route does not answer. Most calls come in two
 * error styles, either an out string or an ErrorInfo that keeps both the message and the
 * exception, and the tests check both styles.
 */
using System.Drawing;
using System.Net;
using IQFinder.utilities;
using NUnit.Framework;
using static IQFinder.Tests.Finder;

namespace IQFinder.Tests
{
    /// <summary>The camera HTTP calls, against stubs/lan's camera Lobby.</summary>
    [TestFixture]
    public class HttpClientTests
    {
        const string User = "root";

        [SetUp]
        public void AddRoute()
        {
            // Runs before every test, so each one starts with the route in place.
            Finder.AddRoute(LobbyIp);
        }

        [TearDown]
        public void DeleteRoute()
        {
            // TearDown runs even after a failing test, so no route is left behind for the next
            // test.
            IPAddressExtensions.deleteroute(LobbyIp);
        }

        [Test]
        public void OidCallsReadAndWriteTheCamera()
        {
            string error;
            // OID 3.6.10 reads back the camera's own address, and a successful read leaves error
            // null.
            Assert.AreEqual(LobbyIp, HttpClient.GetOid(LobbyIp, "3.6.10", User, LobbyPassword, out error));
            Assert.IsNull(error);
            // A range read returns the OIDs under the prefix as oid=value text, here including the
            // mask at 3.6.1.
            StringAssert.Contains("3.6.1=255.255.255.0", HttpClient.GetOidRange(LobbyIp, "3.6", User, LobbyPassword, out error));

            var info = new ErrorInfo();
            // One ErrorInfo is passed through several calls and must still be empty at the end.
            Assert.IsTrue(HttpClient.SetOid(LobbyIp, "3.6.2", "TN", "10.20.0.254", User, LobbyPassword, info));
            Assert.AreEqual("10.20.0.254", HttpClient.GetOidWithRetry(LobbyIp, "3.6.2", User, LobbyPassword, 2, 0, info));
            // SetMultipleOids takes OidTN-prefixed oid=value pairs joined by &; the later read of
            // 3.6.2 shows it replaced the value set just above.
            Assert.IsTrue(HttpClient.SetMultipleOids(LobbyIp, "OidTN3.6.2=10.20.0.1&OidTN3.6.1=255.255.255.0", User, LobbyPassword, out error));
            Assert.IsTrue(HttpClient.SetOidWithRetry(LobbyIp, "4.2", "TN", "disabled", User, LobbyPassword, 2, 0, out error));
            Assert.AreEqual("10.20.0.1", HttpClient.GetOidWithRetry(LobbyIp, "3.6.2", User, LobbyPassword, 2, 0, out error));
            Assert.IsNull(info.ErrMsg);
        }

        [Test]
        public void PagesAndImagesComeBackWithTheCamerasCredentials()
        {
            string error;
            StringAssert.Contains("<h1>Lobby</h1>", HttpClient.GetHttpResponse(LobbyIp, "", User, LobbyPassword, out error));
            using (Image image = HttpClient.GetNowJpg(LobbyIp, User, LobbyPassword, out error))
            {
                Assert.IsNull(error);
                // The stub serves a 160 by 120 JPEG.
                Assert.AreEqual(new Size(160, 120), image.Size);
            }
            Assert.IsTrue(HttpClient.GetImage("http://" + LobbyIp + "/now.jpg", User, LobbyPassword, new ErrorInfo()));
        }

        [Test]
        public void AWrongPasswordIsReportedInBothErrorStyles()
        {
            // In the out-string style each call words its failure differently, so each message is
            // checked against its own text.
            string error;
            Assert.IsNull(HttpClient.GetOid(LobbyIp, "3.6.10", User, "wrong", out error));
            StringAssert.Contains("ProtocolError", error);
            Assert.IsFalse(HttpClient.SetMultipleOids(LobbyIp, "OidTN3.6.2=10.20.0.1", User, "wrong", out error));
            StringAssert.StartsWith("Set oid OidTN3.6.2=10.20.0.1exception", error);
            Assert.IsNull(HttpClient.GetHttpResponse(LobbyIp, "", User, "wrong", out error));
            StringAssert.StartsWith("Unauthorized", error);

            var info = new ErrorInfo();
            // The ErrorInfo style keeps the WebException, whose response carries the 401 status.
            Assert.IsNull(HttpClient.GetOid(LobbyIp, "3.6.10", User, "wrong", info));
            Assert.AreEqual(HttpStatusCode.Unauthorized, ((HttpWebResponse)((WebException)info.Exception).Response).StatusCode);
            // A fresh ErrorInfo for each call keeps one failure's message out of the next check.
            info = new ErrorInfo();
            Assert.IsFalse(HttpClient.GetImage("http://" + LobbyIp + "/now.jpg", User, "wrong", info));
            StringAssert.Contains("Unauthorized", info.ErrMsg);
            Assert.IsNull(HttpClient.GetNowJpg(LobbyIp, User, "wrong", out error));
            StringAssert.StartsWith("Now.jpg exception", error);
        }

        [Test]
        public void AnUnknownOidFailsTheSetAndIsNamed()
        {
            var info = new ErrorInfo();
            // An OID the camera does not know fails the whole set with UnknownOidException, and
            // the message names that OID.
            Assert.IsFalse(HttpClient.SetMultipleOids(LobbyIp, "OidTN9.9.9=1", User, LobbyPassword, info));
            Assert.IsInstanceOf<UnknownOidException>(info.Exception);
            StringAssert.Contains("failed. Reason: Error: Unknown OID 9.9.9", info.ErrMsg);

            string error;
            Assert.IsFalse(HttpClient.SetOidWithRetry(LobbyIp, "9.9.9", "TN", "1", User, LobbyPassword, 2, 0, out error));
            StringAssert.Contains("Unknown OID 9.9.9", error);
        }
    }
}
