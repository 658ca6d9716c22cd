/*
 * Unit tests for the static helpers in Common, utility and IPAddressExtensions: text and number
 * conversions, subnet arithmetic on IPAddress, and the route and ping helpers, which run against
 * the stub network.
 */
using System;
using System.Net;
using IQFinder.utilities;
using NUnit.Framework;

namespace IQFinder.Tests
{
    [TestFixture]
    public class HelperTests
    {
        [Test]
        public void CommonConvertsCredentialsMacAddressesAndUptime()
        {
            Assert.AreEqual("cm6rkPefXCEbNRUe", Common.EncodeTo64("root:secret1"));
            Assert.AreEqual("root:secret1", Common.DecodeFrom64("cm6rkPefXCEbNRUe"));
            // Colons, hyphens and runs of spaces are all accepted between the six hex octets.
            CollectionAssert.AreEqual(new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E }, Common.GetMacBytesFromString("00:1A-2B  3C:4D:5E"));
            // Five octets raise an argument error; a non-hex octet raises a format error.
            Assert.Throws<ArgumentException>(() => Common.GetMacBytesFromString("00:1A:2B:3C:4D"));
            Assert.Throws<FormatException>(() => Common.GetMacBytesFromString("00:1A:2B:3C:4D:GG"));

            // 40000 s is 11 h 6 min 40 s, with no day part.
            Assert.AreEqual("11:06:40", Common.ChangeTimeFromSec(40000));
            Assert.AreEqual("1 Day 00:00:00", Common.ChangeTimeFromSec(86400));
            Assert.AreEqual("1 Day 01:00:00", Common.ChangeTimeFromSec(90000));
            // 200000 s is 2 days (172800 s) plus 27200 s, which is 07:33:20; from two days on the
            // plural Days is used.
            Assert.AreEqual("2 Days 07:33:20", Common.ChangeTimeFromSec(200000));
        }

        [Test]
        public void CommonConvertsAddressesBetweenTextAndNumbers()
        {
            uint ip = Common.IPToInt("10.20.0.12");
            // The integer round-trips through the network-order reader, while the host-order
            // reader prints its bytes reversed.
            Assert.AreEqual("10.20.0.12", Common.GetIPStringFromNetworkOrder(ip));
            Assert.AreEqual("12.0.20.10", Common.GetIPStringFromHostOrder(ip));
            // 258 is 0x0102, so its two low bytes become the last two parts.
            Assert.AreEqual("0.0.1.2", Common.ToIPAddr(258));
        }

        [Test]
        public void SubnetArithmetic()
        {
            var ip = IPAddress.Parse("10.20.0.12");
            // ClassC acts as a /24 mask here: the broadcast address ends in .255 and the network
            // address in .0.
            Assert.AreEqual(IPAddress.Parse("10.20.0.255"), ip.GetBroadcastAddress(utility.ClassC));
            Assert.AreEqual(IPAddress.Parse("10.20.0.0"), ip.GetNetworkAddress(utility.ClassC));
            Assert.IsTrue(IPAddress.Parse("10.20.0.9").IsInSameSubnet(ip, utility.ClassC));
            Assert.IsFalse(IPAddress.Parse(Finder.PcIp).IsInSameSubnet(ip, utility.ClassC));
            // PcIp lies outside the camera's ClassC subnet but inside the wider ClassA one.
            Assert.IsTrue(IPAddress.Parse(Finder.PcIp).IsInSameSubnet(ip, utility.ClassA));
            Assert.Throws<ArgumentException>(() => IPAddress.Parse("fe80::12").GetNetworkAddress(utility.ClassC));
        }

        [Test]
        public void RouteHelpersRefuseWhatIsNotAnAddressAndIsIpTakenPings()
        {
            // A non-numeric octet makes addroute return false and deleteroute return a message.
            Assert.IsFalse(IPAddressExtensions.addroute(Finder.PcIp, "10.20.0.x", "255.255.255.255"));
            Assert.AreEqual("Invalid IP address.", IPAddressExtensions.deleteroute("10.20.0.x"));

            // Run inside stubs/lan: the PC answers its own ping, a camera without a route does not.
            Assert.IsTrue(Common.IsIpTaken(Finder.PcIp, false));
            Assert.IsFalse(Common.IsIpTaken(Finder.LobbyIp, false));
        }
    }
}
