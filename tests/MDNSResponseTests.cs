/*
 * Tests MDNSResponse.ProcessData on hand-built DNS packets. Response assembles a reply with one
 * TXT record for the _http._tcp.local service. The tests check that a camera's key=value strings
 * fill the parser's fields, and that each malformed or foreign packet yields false without
 * throwing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IQFinder.utilities;
using NUnit.Framework;

namespace IQFinder.Tests
{
    [TestFixture]
    public class MDNSResponseTests
    {
        /// <summary>
        /// The service name in DNS wire form: each label is preceded by its length, and a zero byte
        /// ends the name.
        /// </summary>
        static readonly byte[] ServiceName = Encoding.ASCII.GetBytes("\u0005_http\u0004_tcp\u0005local\0");

        // A response with one TXT record on _http._tcp.local carrying the given strings.
        static List<byte> Response(params string[] txt)
        {
            // Each TXT string is a length byte followed by its ASCII text.
            var rdata = txt.SelectMany(s => new[] { (byte)s.Length }.Concat(Encoding.ASCII.GetBytes(s))).ToArray();
            // Header: ID 0, flags 0x8400 (response, authoritative), no questions, one answer, no
            // other records.
            var m = new List<byte> { 0, 0, 0x84, 0, 0, 0, 0, 1, 0, 0, 0, 0 };
            m.AddRange(ServiceName);
            // Type 16 (TXT), class 1 (IN) and TTL 120 come next, then a two-byte length whose high
            // byte is zero, so the rdata must stay under 256 bytes.
            m.AddRange(new byte[] { 0, 16, 0, 1, 0, 0, 0, 120, 0, (byte)rdata.Length });
            m.AddRange(rdata);
            return m;
        }

        [Test]
        public void ACameraReplyFillsTheFieldsFromItsTxtStrings()
        {
            // The last string, which has no =, does not make the parse fail.
            var parser = new MDNSResponse(Response("servername=Lobby", "ipaddr=10.20.0.12", "dhcp=disabled", "boottime=5", "note").ToArray());
            Assert.IsTrue(parser.ProcessData());
            Assert.AreEqual("Lobby", parser.servername);
            Assert.AreEqual("10.20.0.12", parser.ipaddr);
            Assert.AreEqual("disabled", parser.dhcp);
            Assert.AreEqual("5", parser.boottime);
        }

        [Test]
        public void AnythingButACameraReplyIsFalseAndNeverThrows()
        {
            // A standard query: flags 0 and one question, then type 12 (PTR) and class IN.
            var query = new List<byte> { 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0 };
            query.AddRange(ServiceName);
            query.AddRange(new byte[] { 0, 12, 0, 1 });
            var camera = Response("servername=Lobby");
            var asQuery = camera.ToArray();
            // Clearing the high flags byte removes the response bit.
            asQuery[2] = 0;
            // The name is a pointer to offset 12, its own position, so following it would never
            // end.
            var pointerLoop = camera.Take(12).Concat(new byte[] { 0xC0, 12, 0, 16 }).ToArray();
            var badLabel = camera.ToArray();
            // 0x45 has top bits 01, a label type that is neither a length nor a pointer.
            badLabel[12] = 0x45;
            var txtOverrun = camera.ToArray();
            // Length - 17 is the length byte of servername=Lobby (16 characters plus that byte);
            // 200 reaches past the end of the record.
            txtOverrun[txtOverrun.Length - 17] = 200;

            var packets = new Dictionary<string, byte[]>
            {
                { "the program's own query", query.ToArray() },
                { "a query carrying a TXT record", asQuery },
                { "another service's reply", Response("path=/index.html").ToArray() },
                { "a short packet", new byte[] { 0, 0, 0x84, 0 } },
                { "a cut reply", camera.Take(camera.Count - 4).ToArray() },
                { "a compression pointer loop", pointerLoop },
                { "an unknown label type", badLabel },
                { "a TXT string past its record", txtOverrun },
            };
            foreach (var packet in packets)
            {
                // The key names the failing packet in the assert message; an exception here would
                // also fail the test.
                Assert.IsFalse(new MDNSResponse(packet.Value).ProcessData(), packet.Key);
            }
        }
    }
}
