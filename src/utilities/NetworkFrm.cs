using System;
using System.Net;
using System.Windows.Forms;
using System.ComponentModel;

namespace IQFinder.utilities
{
    public partial class NetworkFrm : Form
    {
        /// <summary>
        /// This is the constructor of networkFrm!
        /// </summary>
        public NetworkFrm()
        {
            // Initializes components
            InitializeComponent();

        }

        /* NetworkFrm_Load
         *------------------------------------------
         * Description:
         * 
         * This function loads the current network settings of the selected camera and the
         * saved user name and password into the panel.
         * 
         *  */
        private void NetworkFrm_Load(object sender, EventArgs e)
        {
            // Load text boxes
            txtNetCamIP.Text = netcommon.ip;
            // The MAC box is disabled in the designer, so this value is shown but cannot be edited
            // here.
            txtNetCamMac.Text = netcommon.mac;
            txtNetCamMask.Text = netcommon.mask;
            txtNetCamGate.Text = netcommon.gateway;

            // Throws if netcommon.dhcp is null; the comparison ignores case, so "Enabled" and
            // "ENABLED" both count as on.
            if (netcommon.dhcp.ToLower() == "enabled")
            {
                radiodhcpEnable.Checked = true;
                radiodhcpDisable.Checked = false;
                // With automatic addressing on, the address fields are locked so only the
                // addressing mode can change.
                txtNetCamIP.Enabled = false;
                txtNetCamMask.Enabled = false;
                txtNetCamGate.Enabled = false;
            }
            else
            {
                radiodhcpEnable.Checked = false;
                radiodhcpDisable.Checked = true;
            }

            // User name and password come from saved settings, not from the camera.
            txtNetCamUserName.Text = Properties.Settings.Default.Username;
            txtNetCamPassword.Text = Properties.Settings.Default.Password;

            lblNetCamResult.Text = "";
        }

        /* btnNetCamSubmit_Click
 *------------------------------------------
 * Description:
 * 
 * This function is responsible for checking if the input is valid and then
 * saving the user's input
 * 
 *  */
        private void btnNetCamSubmit_Click(object sender, EventArgs e)
        {
            // An empty IP box does nothing at all, with no message, even when automatic addressing
            // is chosen.
            if (!string.IsNullOrEmpty(txtNetCamIP.Text))
            {
                lblNetCamResult.Text = "";
                string result = "";
                if (radiodhcpEnable.Checked)
                {
                    dhcp = "enabled";
                }
                else if (radiodhcpDisable.Checked)
                {
                    dhcp = "disabled";
                    // setoids is built only for the static case; the enabled branch sends a single
                    // value instead and never reads it.
                    setoids = string.Format("OidTN3.6.10={0}&OidTN3.6.1={1}&OidTN3.6.2={2}&OidTN4.2={3}",
                       txtNetCamIP.Text, txtNetCamMask.Text, txtNetCamGate.Text, dhcp);
                }
                try
                {
                    // Resubmitting the current IP with automatic addressing off is refused;
                    // turning it on skips this check.
                    if (txtNetCamIP.Text != netcommon.ip || dhcp == "enabled")
                    {
                        // Passing true makes an address already listed in the finder count as
                        // taken without pinging.
                        if (!Common.IsIpTaken(txtNetCamIP.Text, true) || dhcp == "enabled")
                        {
                            lblNetCamResult.Text = "Changing IP. Camera will reboot.";

                            // The pauses block the UI thread, so the form freezes for about two
                            // seconds in total.
                            System.Threading.Thread.Sleep(1000);
                            if (dhcp == "enabled")
                            {
                                // Settings are always sent to the camera's old address,
                                // netcommon.ip, since the new one is not live yet.
                                HttpClient.SetOid(netcommon.ip, "4.2", "TN", dhcp, txtNetCamUserName.Text, txtNetCamPassword.Text, out result);
                            }
                            else
                            {
                                HttpClient.SetMultipleOids(netcommon.ip, setoids, txtNetCamUserName.Text, txtNetCamPassword.Text, out result);
                            }

                            System.Threading.Thread.Sleep(1000);
                            
                            // A null result means the previous call succeeded; only then is the
                            // reboot value sent.
                            if (result == null)
                            {
                                HttpClient.SetOid(netcommon.ip, "2.11", "TR", "0", txtNetCamUserName.Text, txtNetCamPassword.Text, out result);
                            }

                            if (result == null)
                            {
                                lblNetCamResult.Text = "Ok";
                                // Setting DialogResult closes a modal dialog, so the caller sees
                                // OK only when both calls returned null.
                                DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                lblNetCamResult.Text = "Not Set";
                            }
                        }
                        else
                        {
                            MessageBox.Show("IP address already taken.", "Duplicate IP", MessageBoxButtons.OK);
                            lblNetCamResult.Text = "IP address already taken.";
                        }

                    }
                    else
                    {
                        MessageBox.Show("Please enter an IP that is different from the camera's existing IP.",
                                        "Duplicate IP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception er)
                {
                    MessageBox.Show("Error occur in assigning IP: " + er, "Change IP", MessageBoxButtons.OK);
                }
            }
        }

        /* radiodhcpDisable_CheckedChanged
 *------------------------------------------
 * Description:
 * 
 * This function is responsible for allowing the user to enable 
 * the text boxes after they selected the "Disable" radiobutton
 * 
 *  */
        private void radiodhcpDisable_CheckedChanged(object sender, EventArgs e)
        {
            if (radiodhcpDisable.Checked)
            {
                // Assigning the same value raises no further CheckedChanged event, so this cannot
                // loop.
                radiodhcpDisable.Checked = true;

                txtNetCamIP.Enabled = true;
                txtNetCamMask.Enabled = true;
                txtNetCamGate.Enabled = true;
                txtNetCamIP.Focus();
            }
            else
            {
                // Leaving static mode restores the camera's current address and discards any typed
                // one.
                txtNetCamIP.Text = netcommon.ip;
                radiodhcpDisable.Checked = false;
                txtNetCamIP.Enabled = false;
                txtNetCamMask.Enabled = false;
                txtNetCamGate.Enabled = false;
            }
        }

        /* radiodhcpDisable_Click
 *------------------------------------------
 * Description:
 * 
 * this function converts an empty text box into a generic IP reference value given the IP present
 * 
 *  */

        private void radiodhcpDisable_Click(object sender, EventArgs e)
        {

            // An IP or mask box that does not hold a valid address leaves the boxes as they are.
            IPAddress parsed;
            if (!IPAddress.TryParse(txtNetCamIP.Text, out parsed))
            {
                return;
            }
            uint ipAsLong = Common.IPToInt(txtNetCamIP.Text);
            // Convert the string network mask to an unsigned int.
            if (string.IsNullOrEmpty(txtNetCamMask.Text))
            {
                txtNetCamMask.Text = "255.255.0.0";
            }
            if (!IPAddress.TryParse(txtNetCamMask.Text, out parsed))
            {
                return;
            }
            uint networkMaskAsLong = Common.IPToInt(txtNetCamMask.Text);

            //If camera passes an empty gateway, use 0.0.0.0
            if (string.IsNullOrEmpty(txtNetCamGate.Text))
            {
                txtNetCamGate.Text = "0.0.0.0";
            }
            // Get the subnet ID from the fixture address.
            uint subnet = networkMaskAsLong & ipAsLong;

            // Now convert the subnet ID back into an string.
            string subnetIDAsString = Common.GetIPStringFromNetworkOrder(subnet);
            txtNetCamIP.Text = subnetIDAsString;

        }
        private void radiodhcpEnable_Click(object sender, EventArgs e)
        {
        }
    }
}
