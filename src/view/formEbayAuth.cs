using System;
using System.Diagnostics;
using System.Windows.Forms;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.Properties;

namespace de.welrotix.ShopConnector.view
{
    /// <summary>
    /// Shows the address of eBay's sign-in page for the session. The user signs in there and then
    /// closes the dialog with OK or Cancel; TokenCaller goes on with the token fetch either way.
    /// </summary>
    public partial class formEbayAuth : Form
    {
        private readonly string url;

        public formEbayAuth(string url, bool sandbox)
        {
            InitializeComponent();

            this.url = url;
            lblInfo.Text = Resources.EBAY_AUTH_URL;
            llSignIn.Text = url;
            // The sandbox has its own sign-in page, so the title tells which one is shown.
            this.Text = sandbox ? "eBay-Anmeldung (Sandbox)" : "eBay-Anmeldung";
        }

        /// <summary>
        /// Opens the sign-in page in the system's browser; when none can be started the address
        /// stays shown for the user to open by hand.
        /// </summary>
        private void llSignIn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }
    }
}
