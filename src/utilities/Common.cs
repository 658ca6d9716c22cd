using System;
using System.Net;
using Config = IQFinder.Properties.Settings;
using net = System.Net.NetworkInformation;
using System.Text;
using System.Collections.Generic;
using System.Reflection;


namespace IQFinder.utilities
{
    public class Common
    {

        public static string GetAssemblyTitleAndVersion()
        {
            // Get the Assembly
            AssemblyName assemblyName = Assembly.GetEntryAssembly().GetName();
            if (assemblyName.Version.Revision > 0)
                return assemblyName.Name + " B" + assemblyName.Version;
            else
                return assemblyName.Name + " " + assemblyName.Version.ToString(2);
        }

        public static string DecodeFrom64(string encodedData)
        {
            // Throws FormatException for text that is not valid base64; bytes above 127 decode as
            // "?".
            byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedData);
            string returnValue =
               System.Text.Encoding.ASCII.GetString(encodedDataAsBytes);
            return returnValue;
        }

        public static string EncodeTo64(string toEncode)
        {
            byte[] toEncodeAsBytes = System.Text.Encoding.ASCII.GetBytes(toEncode);
            string returnValue = System.Convert.ToBase64String(toEncodeAsBytes);
            return returnValue;
        }


        /// <summary>
        /// Converts a MAC address from a string to bytes. Also validates the incoming MAC address.
        /// </summary>
        /// <param name="macStr">The MAC address.</param>
        /// <returns>Byte array of the MAC address</returns>
        public static byte[] GetMacBytesFromString(string macStr)
        {
            if (macStr == null)
                throw new ArgumentNullException("macStr");

            // Separators "-", space and ":" are accepted and runs of them collapse, so "00:1A-2B
            // 3C:4D:5E" still yields six parts.
            string[] values = macStr.Split(new char[] { '-', ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length != 6)
            {
                throw new ArgumentException("Invalid MAC address \"" + macStr + "\"", "macStr");
            }

            // Convert the byte values (represented as strings)
            byte[] mac = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                // Each part is read as hex; a part over FF or with non-hex digits throws.
                mac[i] = Convert.ToByte(values[i], 16);
            }

            return mac;
        }

        /// <summary>
        /// Converts an IP address from a 32-bit unsigned integer to a string.
        /// </summary>
        /// <param name="IPAddr">The IPAddr.</param>A string containing the IP address.
        /// <returns></returns>
        public static string GetIPStringFromNetworkOrder(uint IPAddr)
        {
            string result = string.Format(
                "{0:D}.{1:D}.{2:D}.{3:D}",
                (IPAddr >> 0 & 0xff), (IPAddr >> 8 & 0xff), (IPAddr >> 16 & 0xff), (IPAddr >> 24 & 0xff));
            return result;
        }

        /// <summary>
        /// Converts an IP address from a 32-bit unsigned integer to a string.
        /// </summary>
        /// <param name="IPAddr">The IPAddr.</param>A string containing the IP address.
        /// <returns></returns>
        public static string GetIPStringFromHostOrder(uint IPAddr)
        {
            string result = string.Format(
                "{0:D}.{1:D}.{2:D}.{3:D}",
                (IPAddr >> 24 & 0xff), (IPAddr >> 16 & 0xff), (IPAddr >> 8 & 0xff), (IPAddr >> 0 & 0xff));
            return result;
        }

        /// <summary>
        /// Takes a string in the form of "192.168.1.1" and converts the string to a
        /// 32-bit unsigned integer
        /// </summary>
        /// <param name="addr">The IP address</param>A 32-bit unsigned integer that represents the specified IP address.
        /// <returns></returns>
        public static uint IPToInt(string addr)
        {
            IPAddress ip = System.Net.IPAddress.Parse(addr);
            return BitConverter.ToUInt32(ip.GetAddressBytes(), 0);

        }

        /// <summary>
        /// Converts a whole number into a string representing an IP address.
        /// </summary>
        /// <param name="addr">The address number to convert.</param>String representing of a whole number..
        /// <returns></returns>
        public static string ToIPAddr(long addr)
        {
            return IPAddress.Parse(addr.ToString()).ToString();
        }

        public static string ChangeTimeFromSec(double sec)
        {
            string time = "";
            TimeSpan t = TimeSpan.FromSeconds(sec);
            if (sec >= 86400) //one day
            {

                if (sec >= (86400 * 2))  //2days
                {
                    time = t.ToString("%d") + " Days " + t.ToString(@"hh\:mm\:ss");
                }
                else
                {
                    time = t.ToString("%d") + " Day " + t.ToString(@"hh\:mm\:ss");
                }
            }
            else
            {
                time = t.ToString(@"hh\:mm\:ss");
            }

            return time;
        }

        private Dictionary<string, string> IPList = new Dictionary<string, string>();


        public static Boolean IsIpTaken(string IPtoPing, bool chkIpList)
        {
            // An address already listed only counts as taken when chkIpList is true; otherwise it
            // is still pinged.
            if (IQFinderFrm.ipList.ContainsValue(IPtoPing))
            {
                if (chkIpList)
                {
                    return true;
                }
            }

            System.Net.NetworkInformation.Ping pingclass = new System.Net.NetworkInformation.Ping();
            net.PingReply pingreply = null;

            try
            {
                // A ping error is swallowed and the address is then reported free; the 100 ms
                // timeout means slow replies also count as free.
                pingreply = pingclass.Send(IPtoPing, 100);
            }
            catch (Exception)
            {
            }
            finally
            {
                pingclass.Dispose();
            }

            if (pingreply == null)
            {
                return false;
            }
            if (pingreply.Status == net.IPStatus.Success)
            {
                return true;
            }

            return false;

        }
    }
}
