using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Diagnostics;

namespace IQFinder.utilities
{
    public class netcommon
    {
        public static String mac { get; set; }

        public static String ip { get; set; }

        public static String mask { get; set; }

        public static String gateway { get; set; }

        public static String dhcp { get; set; }

        public static String hostIP { get; set; }
    }

    #region IPAddressExtensions

    /// <summary>
    /// Useful IPAddress extensions.
    /// </summary>
    public static class IPAddressExtensions
    {
        /// <summary>
        /// Gets the broadcast address from the 
        /// <code>address</code> and <code>subnetMask</code>.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="subnetMask">The subnet mask.</param>
        /// <returns>The broadcast address.</returns>
        /// <exception cref="System.ArgumentException">
        /// Lengths of IP address and subnet mask do not match. -  
        /// <code>address</code><code>subnetMask</code>
        /// </exception>
        public static IPAddress GetBroadcastAddress(this IPAddress address, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            // IPv4 and IPv6 values cannot be mixed, as their byte lengths differ.
            if (ipAdressBytes.Length != subnetMaskBytes.Length)
                throw new System.ArgumentException("Lengths of IP address and subnet mask do not match.");

            byte[] broadcastAddress = new byte[ipAdressBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAdressBytes[i] | (subnetMaskBytes[i] ^ 255));
            }
            return new IPAddress(broadcastAddress);
        }

        /// <summary>
        /// Gets the network address.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="subnetMask">The subnet mask.</param>
        /// <returns>The network address.</returns>
        /// <exception cref="System.ArgumentException">
        /// Lengths of IP address and subnet mask do not match. -  
        /// <code>address</code><code>subnetMask</code>
        /// </exception>
        public static IPAddress GetNetworkAddress(this IPAddress address, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            if (ipAdressBytes.Length != subnetMaskBytes.Length)
                throw new System.ArgumentException("Lengths of IP address and subnet mask do not match.");

            byte[] networkAddress = new byte[ipAdressBytes.Length];
            for (int i = 0; i < networkAddress.Length; i++)
            {
                networkAddress[i] = (byte)(ipAdressBytes[i] & (subnetMaskBytes[i]));
            }
            return new IPAddress(networkAddress);
        }

        /// <summary>
        /// Determines whether an IP address is in the same subnet as the iPAddress instance.
        /// </summary>
        /// <param name="address2">The second IP address.</param>
        /// <param name="address">The first IP address.</param>
        /// <param name="subnetMask">The subnet mask.</param>
        /// <returns>
        /// <c>true</c> if two IP addresses are in the same subnet; otherwise, <c>false</c> /> 
        /// </returns>
        public static bool IsInSameSubnet(this IPAddress address2, IPAddress address, IPAddress subnetMask)
        {
            // Both addresses are masked with the same mask, so the result depends on that one mask
            // only.
            IPAddress network1 = address.GetNetworkAddress(subnetMask);
            IPAddress network2 = address2.GetNetworkAddress(subnetMask);

            return network1.Equals(network2);
        }

        public static bool addroute(String hostaddress, String deviceaddress, String devicesubnetMask)
        {
            IPAddress parsed;
            // All three values must parse as IP addresses before any of them is put on the route
            // command line.
            if (!IPAddress.TryParse(hostaddress, out parsed) ||
                !IPAddress.TryParse(deviceaddress, out parsed) ||
                !IPAddress.TryParse(devicesubnetMask, out parsed))
            {
                return false;
            }

            String arguments = String.Format(" add {0} MASK {1} {2}", deviceaddress, devicesubnetMask, hostaddress);

            Process p = new Process();
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.FileName = "route";
            p.StartInfo.Arguments = arguments;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.StandardOutputEncoding = System.Text.Encoding.ASCII;
            // The output is read until route exits, but true means only that route ran, not that
            // the route was added.
            p.Start();
            p.StandardOutput.ReadToEnd();
            p.Dispose();

            return true;
        }

        public static string printroute()
        {
            Process p = new Process();
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.FileName = "route";
            p.StartInfo.Arguments = "PRINT";
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.StandardOutputEncoding = System.Text.Encoding.ASCII;
            p.Start();

            // Reading to the end waits until route exits and returns everything it printed.
            string output = p.StandardOutput.ReadToEnd();
            p.Dispose();

            return output;

        }

        public static String deleteroute(String deviceIP)
        {
            IPAddress parsed;
            // The address must parse before it is passed to the route command.
            if (!IPAddress.TryParse(deviceIP, out parsed))
            {
                return "Invalid IP address.";
            }

            string arguments = String.Format(" delete {0}", deviceIP);

            Process p = new Process();
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.FileName = "route";
            p.StartInfo.Arguments = arguments;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.StandardErrorEncoding = System.Text.Encoding.ASCII;
            p.StartInfo.StandardOutputEncoding = System.Text.Encoding.ASCII;
            p.Start();
            // Only the error output is returned, so an empty string means route printed no error.
            string error = p.StandardError.ReadToEnd();
            p.StandardOutput.ReadToEnd();
            p.Dispose();

            return error;
        }
    }


    #endregion







}
