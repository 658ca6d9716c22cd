using System;
using System.Text;

namespace IQFinder.utilities
{
    /// <summary>
    /// Parses a camera's mDNS reply (an RFC 1035 DNS message) and fills the fields from the
    /// key=value strings of its TXT record.
    /// </summary>
    public class MDNSResponse
    {
        public string servername;
        public string productname;
        public string hwaddr;
        public string ipaddr;
        public string ipv6;
        public string codeversion;
        public string boottime;
        public string subnet;
        public string gateway;
        public string dhcp;

        private const int TypeTXT = 16;
        private readonly byte[] data;
        private int pos;

        public MDNSResponse(byte[] data)
        {
            this.data = data;
        }

        /// <summary>
        /// Walks the header, the questions and every record. True only for a response that
        /// carries a TXT servername; a query, another service's reply or a short or malformed
        /// packet gives false and never throws, since this runs on the UI thread.
        /// </summary>
        public bool ProcessData()
        {
            try
            {
                return Parse();
            }
            catch (IndexOutOfRangeException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private bool Parse()
        {
            if (data == null || data.Length < 12)
            {
                return false;
            }

            pos = 2;
            int flags = ReadUInt16();
            // The QR bit tells a response from a query.
            if ((flags & 0x8000) == 0)
            {
                return false;
            }
            int questions = ReadUInt16();
            int records = ReadUInt16() + ReadUInt16() + ReadUInt16();

            for (int i = 0; i < questions; i++)
            {
                pos = SkipName(pos);
                pos += 4; // type, class
            }

            for (int i = 0; i < records; i++)
            {
                pos = SkipName(pos);
                int type = ReadUInt16();
                pos += 6; // class, ttl
                int length = ReadUInt16();
                int end = pos + length;
                if (end > data.Length)
                {
                    return false;
                }
                if (type == TypeTXT)
                {
                    ReadTxt(end);
                }
                pos = end;
            }

            return !string.IsNullOrEmpty(servername);
        }

        private int ReadUInt16()
        {
            int value = (data[pos] << 8) | data[pos + 1];
            pos += 2;
            return value;
        }

        /// <summary>
        /// Returns the offset just past the name at start. A compression pointer ends the name
        /// where it stands; the name it points to is checked, and a pointer loop is malformed.
        /// </summary>
        private int SkipName(int start)
        {
            int p = start;
            int next = -1;
            for (int jumps = 0; ; )
            {
                int length = data[p];
                if (length == 0)
                {
                    return next == -1 ? p + 1 : next;
                }
                if ((length & 0xC0) == 0xC0)
                {
                    if (next == -1)
                    {
                        next = p + 2;
                    }
                    p = ((length & 0x3F) << 8) | data[p + 1];
                    if (++jumps > 64)
                    {
                        throw new FormatException("Name compression loop.");
                    }
                }
                else if ((length & 0xC0) != 0)
                {
                    throw new FormatException("Unknown label type.");
                }
                else
                {
                    if (p + length >= data.Length)
                    {
                        throw new FormatException("Label past the end of the packet.");
                    }
                    p += length + 1;
                }
            }
        }

        private void ReadTxt(int end)
        {
            int p = pos;
            while (p < end)
            {
                int length = data[p++];
                if (p + length > end)
                {
                    throw new FormatException("TXT string past the end of its record.");
                }
                string text = Encoding.UTF8.GetString(data, p, length);
                p += length;

                int eq = text.IndexOf('=');
                if (eq <= 0)
                {
                    continue;
                }
                string value = text.Substring(eq + 1);
                switch (text.Substring(0, eq).ToLowerInvariant())
                {
                    case "servername": servername = value; break;
                    case "productname": productname = value; break;
                    case "hwaddr": hwaddr = value; break;
                    case "ipaddr": ipaddr = value; break;
                    case "ipv6": ipv6 = value; break;
                    case "codeversion": codeversion = value; break;
                    case "boottime": boottime = value; break;
                    case "subnet": subnet = value; break;
                    case "gateway": gateway = value; break;
                    case "dhcp": dhcp = value; break;
                }
            }
        }
    }
}
