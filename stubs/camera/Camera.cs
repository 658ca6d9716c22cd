// Stand-in for a network camera (not the real device), for running IQFinder on this machine.
// It answers the mDNS PTR query for _http._tcp.local on IPv4 (224.0.0.251) and IPv6 (ff02::fb)
// with its own values, and serves the camera's HTTP OID interface on port 80 of its IP with
// Basic authentication. stubs/lan starts two of them in the cameras' network namespace.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IQFinder.Stubs
{
    static class Camera
    {
        const string IpOid = "3.6.10", MaskOid = "3.6.1", GatewayOid = "3.6.2", DhcpOid = "4.2", RebootOid = "2.11";
        static readonly object sync = new object();
        static readonly Dictionary<string, string> oids = new Dictionary<string, string>();
        static string name, ipaddr, subnet, gateway, dhcp, mac, model, firmware, user, password, ipv6;
        static DateTime started;
        static HttpListener listener;

        static int Main(string[] args)
        {
            if (args.Length < 10)
            {
                Console.Error.WriteLine("usage: camera.exe NAME IP MASK GATEWAY MAC MODEL FIRMWARE USER PASSWORD UPTIME_SEC [IPV6]");
                return 2;
            }
            name = args[0]; ipaddr = args[1]; subnet = args[2]; gateway = args[3]; mac = args[4];
            model = args[5]; firmware = args[6]; user = args[7]; password = args[8];
            started = DateTime.UtcNow.AddSeconds(-int.Parse(args[9]));
            ipv6 = args.Length > 10 ? args[10] : "";
            dhcp = "disabled";
            oids[IpOid] = ipaddr; oids[MaskOid] = subnet; oids[GatewayOid] = gateway; oids[DhcpOid] = dhcp; oids[RebootOid] = "1";

            var nic = NicOf(ipaddr);
            var v4 = new UdpClient(AddressFamily.InterNetwork);
            Bind(v4, new IPEndPoint(IPAddress.Any, 5353));
            v4.JoinMulticastGroup(IPAddress.Parse("224.0.0.251"), IPAddress.Parse(ipaddr));
            var v6 = new UdpClient(AddressFamily.InterNetworkV6);
            Bind(v6, new IPEndPoint(IPAddress.IPv6Any, 5353));
            v6.JoinMulticastGroup((int)nic.GetIPProperties().UnicastAddresses.First(u => u.Address.IsIPv6LinkLocal).Address.ScopeId,
                IPAddress.Parse("ff02::fb"));
            new Thread(() => AnswerQueries(v4)) { IsBackground = true }.Start();
            new Thread(() => AnswerQueries(v6)) { IsBackground = true }.Start();

            StartHttp();
            Console.WriteLine("{0}: camera {1} up", name, ipaddr);
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    continue; // the listener was restarted on a new IP
                }
                Serve(context);
            }
        }

        static void Bind(UdpClient client, IPEndPoint ep)
        {
            client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            client.Client.Bind(ep);
        }

        static NetworkInterface NicOf(string ip)
        {
            return NetworkInterface.GetAllNetworkInterfaces().First(
                n => n.GetIPProperties().UnicastAddresses.Any(u => u.Address.ToString() == ip));
        }

        static void StartHttp()
        {
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://{0}:80/", ipaddr));
            listener.Start();
        }

        // ---- mDNS ----

        static readonly byte[] ServiceName = EncodeName("_http._tcp.local");

        static void AnswerQueries(UdpClient client)
        {
            while (true)
            {
                var from = new IPEndPoint(client.Client.AddressFamily == AddressFamily.InterNetwork ? IPAddress.Any : IPAddress.IPv6Any, 0);
                byte[] query = client.Receive(ref from);
                if (!AsksForHttpService(query))
                {
                    continue;
                }
                byte[] reply;
                lock (sync)
                {
                    reply = BuildReply();
                }
                // The answer goes by unicast to the querier's own address and port, while mDNS
                // normally multicasts answers to a query sent from port 5353.
                client.Send(reply, reply.Length, from);
                Console.WriteLine("{0}: mDNS reply to {1}", name, from);
            }
        }

        // A query (QR bit clear) whose first question is PTR or ANY for _http._tcp.local.
        static bool AsksForHttpService(byte[] q)
        {
            int end = 12 + ServiceName.Length;
            if (q.Length < end + 4 || (q[2] & 0x80) != 0 || (q[4] << 8 | q[5]) == 0)
            {
                return false;
            }
            int type = q[end] << 8 | q[end + 1];
            // Only the first question is checked, and only when its name is written out in full at
            // offset 12, whereas an mDNS responder looks at every question and also follows
            // compressed names.
            return q.Skip(12).Take(ServiceName.Length).SequenceEqual(ServiceName) && (type == 12 || type == 255);
        }

        static byte[] BuildReply()
        {
            var m = new List<byte> { 0, 0, 0x84, 0, 0, 0, 0, (byte)(ipv6 == "" ? 3 : 4), 0, 0, 0, 0 };
            // PTR _http._tcp.local -> <name>._http._tcp.local; the names after it are pointers.
            m.AddRange(ServiceName);
            Record(m, 12, 0x0001, Label(name).Concat(Pointer(12)).ToArray());
            int instance = m.Count - Label(name).Length - 2;
            var txt = new List<byte>();
            foreach (var kv in new[] {
                "servername=" + name, "productname=" + model, "hwaddr=" + mac, "ipaddr=" + ipaddr, "ipv6=" + ipv6,
                "subnet=" + subnet, "gateway=" + gateway, "dhcp=" + dhcp, "codeversion=" + firmware,
                "boottime=" + (int)(DateTime.UtcNow - started).TotalSeconds })
            {
                byte[] s = Encoding.UTF8.GetBytes(kv);
                txt.Add((byte)s.Length);
                txt.AddRange(s);
            }
            m.AddRange(Pointer(instance));
            Record(m, 16, 0x8001, txt.ToArray());
            // A (and AAAA) on <name>.local; "local" sits at offset 12 + 6 + 5 in the service name.
            int host = m.Count;
            m.AddRange(Label(name).Concat(Pointer(23)));
            Record(m, 1, 0x8001, IPAddress.Parse(ipaddr).GetAddressBytes());
            if (ipv6 != "")
            {
                m.AddRange(Pointer(host));
                Record(m, 28, 0x8001, IPAddress.Parse(ipv6).GetAddressBytes());
            }
            return m.ToArray();
        }

        // Type, class, TTL 120 and the record data, after a name already in m.
        static void Record(List<byte> m, int type, int cls, byte[] rdata)
        {
            m.AddRange(new byte[] { (byte)(type >> 8), (byte)type, (byte)(cls >> 8), (byte)cls, 0, 0, 0, 120,
                (byte)(rdata.Length >> 8), (byte)rdata.Length });
            m.AddRange(rdata);
        }

        static byte[] Label(string label)
        {
            byte[] b = Encoding.UTF8.GetBytes(label);
            return new[] { (byte)b.Length }.Concat(b).ToArray();
        }

        static byte[] Pointer(int offset)
        {
            return new[] { (byte)(0xC0 | offset >> 8), (byte)offset };
        }

        static byte[] EncodeName(string dotted)
        {
            return dotted.Split('.').SelectMany(Label).Concat(new byte[] { 0 }).ToArray();
        }

        // ---- HTTP ----

        static void Serve(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            string path = request.Url.AbsolutePath.TrimStart('/');
            string query = Uri.UnescapeDataString(request.Url.Query.TrimStart('?'));
            bool reboot = false;
            byte[] body;
            string type = "text/html";

            string expected = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(user + ":" + password));
            if (request.Headers["Authorization"] != expected)
            {
                response.StatusCode = 401;
                response.AddHeader("WWW-Authenticate", "Basic realm=\"" + name + "\"");
                body = Encoding.ASCII.GetBytes("<html><body>401 Unauthorized</body></html>");
            }
            else if (path == "")
            {
                body = Encoding.UTF8.GetBytes(string.Format("<html><head><title>{0}</title></head><body><h1>{0}</h1><p>{1} {2}, firmware {3}</p></body></html>",
                    name, model, ipaddr, firmware));
            }
            else if (path == "get.oid" || path == "get.oidrange")
            {
                lock (sync)
                {
                    var values = oids.Where(o => path == "get.oid" ? o.Key == query : o.Key.StartsWith(query))
                        .Select(o => path == "get.oid" ? o.Value : o.Key + "=" + o.Value).ToList();
                    body = Xmp(values.Count > 0 ? string.Join("\n", values) : "Error: Unknown OID " + query);
                }
            }
            else if (path == "set.oid")
            {
                var pairs = query.Split('&').Select(p => p.Split(new[] { '=' }, 2)).ToList();
                lock (sync)
                {
                    var unknown = pairs.Select(p => p[0].Length > 5 ? p[0].Substring(5) : p[0])
                        .FirstOrDefault(oid => !oids.ContainsKey(oid));
                    if (unknown != null || pairs.Any(p => p.Length < 2 || !p[0].StartsWith("Oid")))
                    {
                        body = Xmp("Error: Unknown OID " + unknown);
                    }
                    else
                    {
                        foreach (var p in pairs)
                        {
                            oids[p[0].Substring(5)] = p[1];
                        }
                        reboot = oids[RebootOid] == "0";
                        body = Xmp("OK");
                    }
                }
            }
            else if (path == "now.jpg")
            {
                body = Snapshot();
                type = "image/jpeg";
            }
            else
            {
                response.StatusCode = 404;
                body = Encoding.ASCII.GetBytes("<html><body>404 Not Found</body></html>");
            }

            Console.WriteLine("{0}: {1} {2} -> {3}", name, request.HttpMethod, request.RawUrl, response.StatusCode);
            response.ContentType = type;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
            if (reboot)
            {
                Reboot();
            }
        }

        static byte[] Xmp(string text)
        {
            return Encoding.UTF8.GetBytes("<html><body><xmp>" + text + "</xmp></body></html>");
        }

        static byte[] Snapshot()
        {
            using (var bitmap = new Bitmap(160, 120))
            using (var g = Graphics.FromImage(bitmap))
            using (var stream = new MemoryStream())
            {
                g.Clear(Color.DarkSlateGray);
                g.FillEllipse(Brushes.Orange, 50, 30, 60, 60);
                g.DrawString(name + " " + DateTime.Now.ToString("HH:mm:ss"), SystemFonts.DefaultFont, Brushes.White, 4, 100);
                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        // The stored network values become the advertised ones and the uptime restarts; a new IP
        // is moved onto the camera's adapter and the web server follows it.
        static void Reboot()
        {
            string oldIp, oldSubnet;
            lock (sync)
            {
                oldIp = ipaddr;
                oldSubnet = subnet;
                ipaddr = oids[IpOid]; subnet = oids[MaskOid]; gateway = oids[GatewayOid]; dhcp = oids[DhcpOid];
                oids[RebootOid] = "1";
                started = DateTime.UtcNow;
            }
            Console.WriteLine("{0}: rebooted as {1}/{2}, dhcp {3}", name, ipaddr, subnet, dhcp);
            if (oldIp == ipaddr)
            {
                return;
            }
            string nic = NicOf(oldIp).Name;
            Process.Start("ip", string.Format("addr add {0}/{1} dev {2}", ipaddr, PrefixLength(subnet), nic)).WaitForExit();
            Process.Start("ip", string.Format("addr del {0}/{1} dev {2}", oldIp, PrefixLength(oldSubnet), nic)).WaitForExit();
            listener.Close();
            StartHttp();
        }

        static int PrefixLength(string mask)
        {
            return IPAddress.Parse(mask).GetAddressBytes().Sum(b => Convert.ToString(b, 2).Count(c => c == '1'));
        }
    }
}
