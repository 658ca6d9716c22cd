/*
 * Finds cameras on the local network with mDNS and lists them in a grid. On load the form lists
 * the Ethernet adapters that are up, restores the saved adapter selection and starts a scan. Each
 * scan cancels the earlier workers, clears the shared static dictionaries and starts one
 * BackgroundWorker per unicast address of every checked adapter. Workers send an mDNS query and
 * pass each reply to the UI thread through ReportProgress, where MDNSResponse parses it into grid
 * rows and dictionary entries; the last worker to finish ends the progress display.
 * Double-clicking a row or pressing Assign IP can first add a host route to the camera, and these
 * routes are deleted when the form closes.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.ComponentModel;
using System.Diagnostics;
using IQFinder.utilities;
using IQFinder.Properties;
using System.Net;

namespace IQFinder
{
    public partial class IQFinderFrm : Form
    {
        /// <summary>
        /// Maps each adapter description shown in checkedListBox1 to its NetworkInterface, so
        /// scan_NIC can turn a checked item back into an adapter.
        /// </summary>
        private static Dictionary<string, NetworkInterface> nitDictionary =
                new Dictionary<string, NetworkInterface>();
        /// <summary>
        /// Records the address family each camera name has been heard on, so a camera answering on
        /// both IPv4 and IPv6 gets at most two rows and later replies add none.
        /// </summary>
        private static Dictionary<string, Protocol> camDictionary = new Dictionary<string, Protocol>();
        /// <summary>
        /// Holds the network settings (MAC, IP, subnet, gateway, DHCP) of each camera by name,
        /// taken from its first parsed reply; btnAssignIP_Click reads it.
        /// </summary>
        private static Dictionary<string, Tuple<string, string, string, string, string>> camNetDictionary = new Dictionary<string, Tuple<string, string, string, string, string>>();
        /// <summary>
        /// Camera name to the IPv4 address from its first reply, filled during a scan and cleared
        /// when the next scan starts.
        /// </summary>
        private static Dictionary<string, string> IPList = new Dictionary<string, string>();
        /// <summary>
        /// Camera IP to the local adapter IP that a host route was added through; FormClosed
        /// deletes a route for each key.
        /// </summary>
        private static Dictionary<string, string> addIPRoutelst = new Dictionary<string, string>();
        /// <summary>
        /// Adapter description to one of its IPv4 addresses; extra IPv4 addresses are stored under
        /// "description_k" keys built in the Load handler.
        /// </summary>
        private static Dictionary<string, string> networkInterfaceIP = new Dictionary<string, string>();

        public static Dictionary<string, string> AddIPRoutelst
        {
            get { return IQFinderFrm.addIPRoutelst; }
        }

        public static Dictionary<string, string> ipList
        {
            get { return IPList; }
        }
        public static Dictionary<string, string> NetworkInterfaceIP
        {
            get { return networkInterfaceIP; }
        }
        /// <summary>
        /// Values of the Win32 non-client hit-test result that WndProc reads and rewrites.
        /// </summary>
        private enum HitTest : int
        {
            Caption = 0x2,
            Transparent = -1,
            Nowhere = 0x0,
            Client = 0x1,
            Left = 0xa,
            Right = 0xb,
            Top = 0xc,
            TopLeft = 0xd,
            TopRight = 0xe,
            Bottom = 0xf,
            BottomLeft = 0x10,
            BottomRight = 0x11,
            Border = 0x12,
        }
        /// <summary>
        /// Hidden, no-shell process settings set up in the constructor.
        /// </summary>
        ProcessStartInfo pInfo = new ProcessStartInfo();
        List<BackgroundWorker> backgroundworkerList = new List<BackgroundWorker>();
        /// <summary>
        /// Count of workers started and not yet completed; the completion handler ends the scan
        /// display when it reaches zero.
        /// </summary>
        static private int runningWorkers = 0;
        public IQFinderFrm()
        {
            InitializeComponent();
            this.MaximizeBox = false;
            
            pInfo.UseShellExecute = false;
            pInfo.CreateNoWindow = true;
            pInfo.WindowStyle = ProcessWindowStyle.Hidden;
            pInfo.RedirectStandardError = false;
            pInfo.RedirectStandardOutput = false;
        }

        /// <summary>
        /// Sorting is saved before scan_NIC clears the rows, so RestoreSorting can reapply it as
        /// new rows arrive.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            utility.SaveSorting(dataCam);
            scan_NIC();
        }

        

        void scan_NIC()
        {

            // The progress display is shown only when at least one adapter is checked; with none
            // checked no worker starts and the grid is simply emptied.
            if (checkedListBox1.CheckedItems.Count > 0)
            {
                statusStrip.ShowStatusText("Discovering cameras...");
                statusStrip.ShowProgress(100);
              
            }

            // Workers from a previous scan are asked to stop. They only check for cancellation
            // between receives, so one can still deliver a reply after the clears below.
            foreach (var bkgw in backgroundworkerList)
            {
                try
                {
                    if (bkgw.IsBusy == true)
                    {
                        bkgw.CancelAsync();
                    }
                }
                catch (Exception ee)
                {
                    Console.WriteLine(ee.Message);
                }
            }
            camDictionary.Clear();
            camNetDictionary.Clear();
            backgroundworkerList.Clear();
            IPList.Clear();
            dataCam.Rows.Clear();


            lblCamNum.Text = "0";

            // One worker per unicast address, so an adapter with an IPv4 and an IPv6 address gets
            // two workers, each querying on its own address family.
            foreach (var name in this.checkedListBox1.CheckedItems)
            {

                var adapter = nitDictionary[(string)name];
                var ipProps = adapter.GetIPProperties();

                var addrs = ipProps.UnicastAddresses;

                foreach (var address in addrs)
                {
                    var bw = new BackgroundWorker();
                    bw.WorkerReportsProgress = true;
                    bw.WorkerSupportsCancellation = true;
                    bw.DoWork += this.backgroundworker_DoWork;
                    bw.ProgressChanged += this.backgroundworker_ProgressChanged;
                    bw.RunWorkerCompleted += this.backgroundworker_RunWorkerCompleted;
                    bw.RunWorkerAsync(address);
                    runningWorkers++;
                    Console.WriteLine("running workers number: " + runningWorkers);
                    backgroundworkerList.Add(bw);
                }
            }


        }

        /// <summary>
        /// Runs on the UI thread. ProgressPercentage is not a percentage: DoWork passes 0 for an
        /// IPv4 reply and the adapter's IPv6 scope id for an IPv6 reply, and the value is also
        /// written into the hidden scope column.
        /// </summary>
        private void backgroundworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            byte[] resp = e.UserState as byte[];

            MDNSResponse parser = new MDNSResponse(resp);

            // Replies that MDNSResponse cannot process are dropped without a row.
            if (true == parser.ProcessData())
            {
                string boottime;
                if ( camDictionary.ContainsKey(parser.servername))
                {
                    // A camera first heard on IPv4 that now answers on IPv6 gets a second row with
                    // its IPv6 address and is marked IPv4v6, so later replies on either family add
                    // nothing.
                    if (camDictionary[parser.servername] == Protocol.IPv4 && e.ProgressPercentage != 0)
                    {
                        camDictionary[parser.servername] = Protocol.IPv4v6;
                        dataCam.Rows.Add(parser.servername, parser.productname, parser.hwaddr, parser.ipv6, parser.codeversion,
                            Common.ChangeTimeFromSec(Convert.ToInt32(parser.boottime)), e.ProgressPercentage);
                    }
                    else if (camDictionary[parser.servername] == Protocol.IPv6 && e.ProgressPercentage == 0)
                    {
                        camDictionary[parser.servername] = Protocol.IPv4v6;
                        dataCam.Rows.Add(parser.servername, parser.productname, parser.hwaddr, parser.ipaddr, parser.codeversion,
                           Common.ChangeTimeFromSec(Convert.ToInt32(parser.boottime)), 0);
                    }
                }
                else
                {
                    // First reply from this name: the network settings, the protocol, and the IPv4
                    // address are recorded, and one row is added with the address of the family it
                    // came in on.
                    camNetDictionaryadd(parser);
                    camDictionary.Add(parser.servername, (e.ProgressPercentage == 0) ? Protocol.IPv4 : Protocol.IPv6);
                    IPList.Add(parser.servername, parser.ipaddr);
                    boottime = Common.ChangeTimeFromSec(Convert.ToInt32(parser.boottime));

                    dataCam.Rows.Add(parser.servername, parser.productname, parser.hwaddr, (e.ProgressPercentage == 0) ? parser.ipaddr : parser.ipv6, parser.codeversion,
                        boottime, e.ProgressPercentage);
                    // Reapplied after each new row so the grid keeps its saved order while results
                    // come in.
                    utility.RestoreSorting(dataCam);
                }

                // Counts rows, so a camera heard on both families counts twice.
                lblCamNum.Text = dataCam.Rows.Count.ToString();
            }

        }

        /// <summary>
        /// Called for every worker, including those cancelled by a rescan or ended by a receive
        /// timeout, so the shared counter goes back down for each one started.
        /// </summary>
        private void backgroundworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                Console.WriteLine("backgroundworker completed");
            }
            else if (e.Error != null)
            {
                Console.WriteLine(e.Error.Message);
            }
            else
            {
                Console.WriteLine(e.ToString());
            }

            runningWorkers--;
            Console.WriteLine("running worker number: " + runningWorkers);
            // Only the last worker to finish restores sorting, reports the row count and hides the
            // progress display.
            if (runningWorkers == 0)
            {
                utility.RestoreSorting(dataCam);
                statusStrip.ShowStatusText("Discovered cameras: " + dataCam.Rows.Count.ToString());
                statusStrip.ShowProgress(-1);
            }
        }

        /// <summary>
        /// Runs on a pool thread. The socket is bound to the adapter's own address on port 5353
        /// with address reuse, so several workers and the system's mDNS responder can share the
        /// port.
        /// </summary>
        private void backgroundworker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            IPAddress ipa = ((IPAddressInformation)e.Argument).Address;

            if (ipa.AddressFamily == AddressFamily.InterNetwork)
            {
                var multicastaddress = IPAddress.Parse("224.0.0.251");
                UdpClient receiver = new UdpClient(AddressFamily.InterNetwork);
                IPEndPoint localEp = new IPEndPoint(ipa, 5353);
                receiver.ExclusiveAddressUse = false;
                receiver.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true); //reuse address
                receiver.Client.Bind(localEp);
                // Joins the IPv4 mDNS group on this adapter's address so replies sent to the group
                // reach this socket.
                receiver.JoinMulticastGroup(multicastaddress, ipa);

                //Request an mdns response
                IPEndPoint multcastep = new IPEndPoint(multicastaddress, 5353);
                byte[] data = new byte[] {
                                            0x00, 0x00, //Transaction ID. (Ignored in mDNS)
                                            0x00, 0x00, //Flags: 0x0000 (Standard Query)
                                            0x00, 0x01, //Questions: 1
                                            0x00, 0x00, //Answer RRs: 0
                                            0x00, 0x00, //Authority RRs: 0
                                            0x00, 0x00, //Additional RRs: 0
                                
                                            //Queries
                                                //_http._tcp.local: type PTR, class IN
                                            0x05, 0x5f, 0x68, 0x74, 0x74, 0x70, //"._http" + 5: Length of _http (5 bytes)
                                            0x04, 0x5f, 0x74, 0x63, 0x70, //"._tcp" + 4: Length of _tcp (4 bytes)
                                            0x05, 0x6c, 0x6f, 0x63, 0x61, 0x6c, //".local" + 5: Length of local (5 bytes)
                                            0x00, //null

                                            0x00, 0x0c, //Type: PTR
                                            0x00, 0x01  //Class: IN
                                        };
                receiver.Send(data, data.Length, multcastep);

                // Receive throws a SocketException once 2000 ms pass with no datagram; the catch
                // below treats that as the end of the scan on this address, about two seconds
                // after the last reply.
                receiver.Client.ReceiveTimeout = 2000;
                
                while (worker.CancellationPending != true)
                {
                    try
                    {
                        // Receive overwrites localEp with the sender's endpoint. The raw datagram
                        // goes through ReportProgress so parsing and grid updates happen on the UI
                        // thread.
                        byte[] resp = receiver.Receive(ref localEp);
                        worker.ReportProgress(0, resp);
                    }
                    catch (SocketException ee)
                    {
                        Console.WriteLine(ee.Message);
                        e.Cancel = true;
                        break;
                    }
                }

                receiver.Close();
            }
            else
            {   //ipv6
                var multicastaddress = IPAddress.Parse("ff02::fb");
                UdpClient receiver = new UdpClient(AddressFamily.InterNetworkV6);
                IPEndPoint localEp = new IPEndPoint(ipa, 5353);
                receiver.ExclusiveAddressUse = false;
                receiver.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true); //reuse address
                receiver.Client.Bind(localEp);

                //Request an mdns response
                IPEndPoint multcastep = new IPEndPoint(multicastaddress, 5353);
                byte[] data = new byte[] {
                                            0x00, 0x00, //Transaction ID. (Ignored in mDNS)
                                            0x00, 0x00, //Flags: 0x0000 (Standard Query)
                                            0x00, 0x01, //Questions: 1
                                            0x00, 0x00, //Answer RRs: 0
                                            0x00, 0x00, //Authority RRs: 0
                                            0x00, 0x00, //Additional RRs: 0
                                
                                            //Queries
                                                //_http._tcp.local: type PTR, class IN
                                            0x05, 0x5f, 0x68, 0x74, 0x74, 0x70, //"._http" + 5: Length of _http (5 bytes)
                                            0x04, 0x5f, 0x74, 0x63, 0x70, //"._tcp" + 4: Length of _tcp (4 bytes)
                                            0x05, 0x6c, 0x6f, 0x63, 0x61, 0x6c, //".local" + 5: Length of local (5 bytes)
                                            0x00, //null

                                            0x00, 0x0c, //Type: PTR
                                            0x00, 0x01  //Class: IN
                                        };
                receiver.Send(data, data.Length, multcastep);
                // The IPv6 group is joined by interface index, taken from the address's scope id;
                // here the join follows the send.
                receiver.JoinMulticastGroup((int)ipa.ScopeId, multicastaddress);

                receiver.Client.ReceiveTimeout = 2000;

                while (worker.CancellationPending != true)
                {
                    try
                    {
                        byte[] resp = receiver.Receive(ref localEp);
                        // The scope id rides in the progress value so the UI handler can tell the
                        // reply is IPv6 and store the scope for opening a link-local URL later.
                        worker.ReportProgress((int)ipa.ScopeId, resp);
                    }
                    catch (SocketException ee)
                    {
                        Console.WriteLine(ee.Message);
                        e.Cancel = true;
                        break;
                    }
                }
                receiver.Close();
            }
        }

        /// <summary>
        /// Restores the window state and size, builds the adapter tables and list, then
        /// nicCheckedlistLoad applies the saved selection and starts the first scan.
        /// </summary>
        private void IQFinderFrm_Load(object sender, EventArgs e)
        {
            WindowState = Settings.Default.WindowState;
            if (WindowState == FormWindowState.Normal)
            {
                Size = Settings.Default.WindowSize;
            }

            if ( !DesignMode)
            {
                this.Text = Common.GetAssemblyTitleAndVersion();
            }
            networkInterfaceIP.Clear();

            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            int k = 0;
            try
            {
                foreach (NetworkInterface adapter in adapters)
                {
                    // Only Ethernet adapters that are up are listed, keyed by description.
                    if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet &&
                        adapter.OperationalStatus == OperationalStatus.Up)
                    {
                        IPInterfaceProperties adapterProps = adapter.GetIPProperties();

                        foreach (var ua in adapterProps.UnicastAddresses)
                        {
                            if (ua.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                // The counter k is shared by all adapters, so the second extra
                                // IPv4 address found anywhere gets suffix _2 even if it belongs to
                                // a different adapter.
                                if (networkInterfaceIP.Keys.Contains(adapter.Description))
                                {
                                    ++k;
                                    networkInterfaceIP.Add(adapter.Description + "_" + k.ToString(), ua.Address.ToString());                                   
                                }
                                else
                                {
                                    networkInterfaceIP.Add(adapter.Description, ua.Address.ToString());                                  
                                }
                             }
                            
                        }
                        // Add throws on a description already present; the catch below then skips
                        // all remaining adapters.
                        nitDictionary.Add(adapter.Description, adapter);
                        checkedListBox1.Items.Add(adapter.Description);

                        // FirstRun false means no run has completed yet, so every listed adapter
                        // is checked; the flag is then set to true and saved, and later runs rely
                        // on the saved NicSelected list.
                        if (!Settings.Default.FirstRun)
                        {
                            int idx = this.checkedListBox1.Items.IndexOf(adapter.Description);
                            this.checkedListBox1.SetItemChecked(idx, true);
                        }
                    }
                }
            }
            catch
            {
                 // ignore any errors
            }
            
            if (Settings.Default.FirstRun == false )
            {
                Settings.Default.FirstRun = true;
                Settings.Default.Save();
            }
           
            nicCheckedlistLoad();
            utility.RestoreSorting(dataCam);

        }

        private void IQFinderFrm_FormClosing(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Deletes the host routes added by this form, then saves the sort order and adapter
        /// selection and cancels any running workers.
        /// </summary>
        void IQFinderFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach(var s in addIPRoutelst.Keys)
            {
                IPAddressExtensions.deleteroute(s);
            }
            utility.SaveSorting(dataCam);
            nicCheckedlistSave();
            exit_close();
          
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the camera's web page in the default handler. For a row heard on IPv4 only, the
        /// cell holds an IPv4 address.
        /// </summary>
        private void dataCam_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            int currentMouseOverRow = e.RowIndex;

            if (currentMouseOverRow < 0 || currentMouseOverRow > dataCam.Rows.Count)
            {
                return;
            }

            DataGridViewRow row = dataCam.Rows[currentMouseOverRow];
            string ip = row.Cells["ipAddr"].Value.ToString();

            IPAddress camAddress;
            if (!IPAddress.TryParse(ip, out camAddress))
            {
                return;
            }
            ip = camAddress.ToString();

            if (!Common.IsIpTaken(ip, false))
            {
                string key;
                foreach (var name in checkedListBox1.CheckedItems)
                {
                    if (networkInterfaceIP.Keys.Contains((string)name))
                    {
                        key = networkInterfaceIP[(string)name];
                        if (IPAddressExtensions.addroute(key, ip, "255.255.255.255"))
                        {
                            if (!addIPRoutelst.Keys.Contains(ip))
                            {
                                addIPRoutelst.Add(ip, key);
                            }
                        }
                    }
                }
            }


            string url = string.Format("http://{0}", ip);
            if (camAddress.AddressFamily == AddressFamily.InterNetworkV6)
            {
                // An IPv6 address is bracketed and carries the scope id of the adapter that heard
                // the camera, kept in the hidden scope column.
                camAddress.ScopeId = Convert.ToInt64(row.Cells["scope"].Value);
                url = string.Format("http://[{0}]", camAddress);
            }
            Process.Start(url);
        }

        /// <summary>
        /// Requests cancellation only; it does not wait for the workers to stop.
        /// </summary>
        void exit_close()
        {
            foreach (var bkgw in backgroundworkerList)
            {
                try
                {
                    if (bkgw.IsBusy == true)
                    {
                        bkgw.CancelAsync();
                    }
                }
                catch (Exception ee)
                {
                    Console.WriteLine(ee.Message);
                }
            }
        }

        /// <summary>
        /// Column 3 is ipAddr and column 5 is bootTime in the designer's column order; they get
        /// numeric comparisons, and every other column keeps the grid's default string sort.
        /// </summary>
        private void dataCam_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Index == 3)
            {
                if (CompareIPStr(e.CellValue1.ToString(), e.CellValue2.ToString()) > 0)
                    e.SortResult = 1;
                else if (CompareIPStr(e.CellValue1.ToString(), e.CellValue2.ToString()) < 0)
                    e.SortResult = -1;
                else
                    e.SortResult = 0;

                e.Handled = true;
            }
            else
            {
                if (e.Column.Index == 5)
                {
                    if (CompareDate(e.CellValue1.ToString(), e.CellValue2.ToString()) > 0)
                        e.SortResult = 1;
                    else if (CompareDate(e.CellValue1.ToString(), e.CellValue2.ToString()) < 0)
                        e.SortResult = -1;
                    else
                        e.SortResult = 0;

                    e.Handled = true;
                }
            }
           
        }

        private int CompareIPStr(string ipX, string ipY)
        {
            // Compared byte by byte as addresses; IPv4 rows sort before IPv6 rows.
            byte[] x = IPAddress.Parse(ipX).GetAddressBytes();
            byte[] y = IPAddress.Parse(ipY).GetAddressBytes();
            int nRet = x.Length - y.Length;

            for (int i = 0; nRet == 0 && i < x.Length; i++)
            {
                int ipXi = x[i];
                int ipYi = y[i];

                if (ipXi != ipYi)
                {
                    return ipXi - ipYi;
                }
            }

            return nRet;
        }

        /// <summary>
        /// Turns each uptime string into seconds and returns their difference. A value with several
        /// space-separated parts is read as a day count, a skipped middle part and a time; "2 x
        /// 01:00:00" gives 2 * 86400 + 3600 = 176400. A single part is parsed as a TimeSpan alone.
        /// </summary>
        private int CompareDate(string dateX, string dateY)
        {
            double dX = 0;
            double dY = 0;
            int nRet = 0;

            string[] tX = dateX.Split(new string[] { " " }, StringSplitOptions.None);
            string[] tY = dateY.Split(new string[] { " " }, StringSplitOptions.None);


            if (tX.Count() > 1)
            {
                dX = Convert.ToDouble(tX[0]) * 86400 + TimeSpan.Parse(tX[2]).TotalSeconds;
            }
            else
            {
                dX = TimeSpan.Parse(tX[0]).TotalSeconds;
            }

            if (tY.Count() > 1)
            {
                dY = Convert.ToDouble(tY[0]) * 86400 + TimeSpan.Parse(tY[2]).TotalSeconds;
            }
            else
            {
                dY = TimeSpan.Parse(tY[0]).TotalSeconds;
            }

            nRet = Convert.ToInt32(dX) - Convert.ToInt32(dY);
            return nRet;
        }

        /// <summary>
        /// Replaces the stored selection with the currently checked adapter descriptions.
        /// </summary>
        void nicCheckedlistSave()
        {
            Properties.Settings.Default.NicSelected.Clear();

            foreach (var p in this.checkedListBox1.CheckedItems)
            {
                Properties.Settings.Default.NicSelected.Add(p);
            }

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Saved entries whose adapter is no longer listed return -1 and are skipped; the scan runs
        /// with whatever ends up checked.
        /// </summary>
        void nicCheckedlistLoad()
        {
            int idx;
            foreach (var p in Properties.Settings.Default.NicSelected)
            {
                idx = this.checkedListBox1.Items.IndexOf(p);
                if (idx != -1)
                {
                    this.checkedListBox1.SetItemChecked(idx, true);
                }
            }

            scan_NIC();
        }

        /// <summary>
        /// Lets the base class compute the hit-test, then rewrites it: left and right edges report
        /// as caption so dragging them moves the window, and corners report as top or bottom, so
        /// the user can resize only vertically.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == 0x0084)
            {
                HitTest hitTest = (HitTest)m.Result.ToInt32();
                if (hitTest == HitTest.Left || hitTest == HitTest.Right)
                {
                    m.Result = (IntPtr)HitTest.Caption;
                }

                if (hitTest == HitTest.TopLeft || hitTest == HitTest.TopRight)
                {
                    m.Result = (IntPtr)HitTest.Top;
                }

                if (hitTest == HitTest.BottomLeft || hitTest == HitTest.BottomRight)
                {
                    m.Result = (IntPtr)HitTest.Bottom;
                }
            }
        }

        /// <summary>
        /// Keeps the first reply's settings for a name; later replies from the same camera do not
        /// change them.
        /// </summary>
        private void camNetDictionaryadd(MDNSResponse parser)
        {
            Tuple<string, string, string, string, string> value = new Tuple<string, string, string, string, string>
                (parser.hwaddr, parser.ipaddr, parser.subnet, parser.gateway, parser.dhcp);
            if (!camNetDictionary.ContainsKey(parser.servername))
            {
                camNetDictionary.Add(parser.servername, value);
            }
            
        }
      
        /// <summary>
        /// Uses the row of the first selected cell; a name not in camNetDictionary leaves all five
        /// values empty.
        /// </summary>
        private void btnAssignIP_Click(object sender, EventArgs e)
        {
            string servername = "";
            Tuple<string, string, string, string, string> values = new Tuple<string, string, string, string, string>("", "", "", "","");
            if (dataCam.SelectedCells.Count > 0)
            {
                int selectedrowindex = dataCam.SelectedCells[0].RowIndex;
                DataGridViewRow selectedRow = dataCam.Rows[selectedrowindex];
                 servername = Convert.ToString(selectedRow.Cells["servername"].Value);
                if (camNetDictionary.ContainsKey(servername))
                {
                    values = camNetDictionary[servername]; 
                }
                // NetworkFrm is created without arguments, so the selected camera's settings are
                // passed through netcommon's static fields, which must be set before the dialog
                // opens.
                netcommon.mac = values.Item1;
                netcommon.ip = values.Item2;
                netcommon.mask = values.Item3;
                netcommon.gateway = values.Item4;
                netcommon.dhcp = values.Item5;
                // Same host-route step as a double-click, using the IPv4 address from the camera's
                // first reply.
                if (!Common.IsIpTaken(values.Item2, false))
                {
                    string key;
                    foreach (var name in checkedListBox1.CheckedItems)
                    {
                        if (networkInterfaceIP.Keys.Contains((string)name))
                        {
                            key = networkInterfaceIP[(string)name];
                            if (IPAddressExtensions.addroute(key, values.Item2, "255.255.255.255"))
                            {
                                if (!addIPRoutelst.Keys.Contains(values.Item2))
                                {
                                    addIPRoutelst.Add(values.Item2, key);
                                }
                            }
                        }
                    }
                }

                // Shown modally, with the camera name added to its title, and disposed once it
                // closes.
                NetworkFrm n = new NetworkFrm();
                n.Text = n.Text + "  " + servername;
                n.ShowDialog();
                n.Dispose();
            }
        }

        /// <summary>
        /// Saves the size on every resize while the window is normal, so Load can restore the last
        /// normal size even after the window was maximized.
        /// </summary>
        private void IQFinderFrm_Resize(object sender, EventArgs e)
        {          
               if (WindowState == FormWindowState.Normal)
               {                
                    Settings.Default.WindowSize = Size;
                    Settings.Default.Save();
                
               }
        }        
     }
}
