/*
 * Runs one shop job, chosen by the saved WEBSERVICE_METHODE setting, on a background task while a
 * small borderless dialog shows status text and a progress bar. The host creates the form, calls
 * InitShop to build the shop and save the connection settings, then shows the form. Load starts
 * runMethod, which calls the shop, reports each step through setUserStatusMessage and finally
 * posts Close back to the UI thread. Every control update from the worker goes through the
 * TaskScheduler captured at construction, so it runs on the UI thread. After the dialog closes,
 * the host can read the last error text and the open-order count.
 */
using de.welrotix.ShopConnector.model.shops.amazon;
using de.welrotix.ShopConnector.model.shops.ebay;
using de.welrotix.ShopConnector.model.shops.interfaces;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using de.welrotix.ShopConnector.Properties;
using de.welrotix.ShopConnector.helperclass;

namespace de.welrotix.ShopConnector.view
{
    public partial class formWorker : Form
    {
        /// <summary>
        /// Each shop call in runMethod fills this by ref. A later call can overwrite what an
        /// earlier one wrote, and getError returns whatever was written last.
        /// </summary>
        private string fehlerMeldung;
        /// <summary>
        /// Static, so all instances share it. -10 marks that no FIND_ORDERS job has produced a
        /// count. runMethod resets it to -10 before each run, and only the FIND_ORDERS branch
        /// stores a different value.
        /// </summary>
        static int openOrders = -10;
        private readonly bool isVisible;
        /// <summary>
        /// Set by InitShop. runMethod only does work when this is non-null; otherwise it reports
        /// SHOP_NOT_FOUND and closes.
        /// </summary>
        private IShop shop;
        /// <summary>
        /// The worker task started in Load. runMethod calls Wait(1500) on it from inside itself.
        /// Because the task cannot finish while it is running, each such call simply returns after
        /// the timeout, which gives a 1.5 second pause so a message stays readable.
        /// </summary>
        private Task task;
        /// <summary>
        /// Scheduler bound to the UI thread. Every method that touches controls from the worker
        /// task uses it.
        /// </summary>
        private readonly TaskScheduler syncContext;

        public formWorker()
        {
            InitializeComponent();

            this.fehlerMeldung = "";
            ColorTable.CreateApplicationColors();
            // Captured after InitializeComponent, because creating the first WinForms control
            // installs the synchronization context on this thread. The constructor therefore has
            // to run on the UI thread.
            this.syncContext = TaskScheduler.FromCurrentSynchronizationContext();
        }

        /// <summary>
        /// The default argument makes this overload ambiguous with the parameterless constructor
        /// for a call without arguments. C# resolves such a call to the parameterless one, which
        /// leaves isVisible false.
        /// </summary>
        public formWorker(bool visible = false) : this()
        {
            this.isVisible = visible;
        }

        /// <summary>
        /// Must be called before the form is shown, because Load starts the job that reads this
        /// shop and the saved settings. It builds the shop through InitShopCommand, then stores the
        /// connection values. The ERP name is lowercased and trailing slashes are cut from the URL,
        /// so "host/api//" is saved as "host/api". A null erp or shopUrl throws on ToLower or
        /// TrimEnd before Save runs.
        /// </summary>
        public IShop InitShop(string erp, string shopName, string shopUrl, string user, string pwd)
        {
            var init = new control.InitShopCommand(shopName, this);
            init.Execute();
            shop = init.GetShop();

            var SettingsObj = new Settings();
            SettingsObj.ERP_SYSTEM = erp.ToLower();
            SettingsObj.WEBSERVICE_SHOP = shopName;
            SettingsObj.WEBSERVICE_URL = shopUrl.TrimEnd(new char[] { '/' });
            SettingsObj.WEBSERVICE_LOGIN = user;
            SettingsObj.WEBSERVICE_PASSWORD = pwd;
            SettingsObj.Save();

            return shop;
        }

        private void formWorker_Load(object sender, EventArgs e)
        {
            // Without the visible flag, the window is made fully transparent but the job still
            // runs. Hide has no effect here, as the dialog is shown after Load.
            if (!isVisible)
            {
                this.Opacity = 0;
            }
            else
            {
                // Colors are applied only in the visible case. Their values were prepared by
                // CreateApplicationColors in the constructor.
                tbStatusMessage.BackColor = ColorTable.PanelColor;
                panel2.BackColor = ColorTable.PanelColor;
                textBox1.BackColor = ColorTable.PanelColor;
                this.BackColor = ColorTable.BackgroundColor;
                panel1.BackColor = ColorTable.HeaderColor;
            }

            try
            {
                // The job runs on a thread-pool task so the window can paint; a fault inside
                // runMethod is caught and logged there, not here. The field is set before the
                // task starts, since runMethod waits on it.
                this.task = new Task(this.runMethod);
                this.task.Start();
            }
            catch (Exception ex)
            {
                // Only a failure to create or start the task reaches this handler.
                Logger.LogError(ex);
            }
        }

        private void runMethod()
        {
            try
            {
                // WEBSERVICE_METHODE is matched by substring with Contains, so one value can name
                // several jobs. Each eBay and Amazon block below runs if its key appears, while
                // the later else-if chain runs at most the first matching job.
                var SettingsObj = new Settings();
                // Reset before any job, so a run without FIND_ORDERS reports -10 rather than a
                // count left by an earlier run.
                openOrders = -10;

                if (this.shop != null)
                {
                    // Holds only the code of the last job that ran. 1 means success in every
                    // branch, while the meaning of 0 and -1 differs per branch below.
                    int jobResult = -1;

                    // ebay
                    if (SettingsObj.WEBSERVICE_METHODE.Contains("GET_EBAY_REPORTS"))
                    {
                        this.setUserStatusMessage(UserMessages.EBAY_GET_ORDERS);
                        // The cast requires the shop to be an Ebay instance. Any other shop type
                        // throws InvalidCastException, which the outer catch logs before closing
                        // the form.
                        jobResult = ((Ebay)shop).HoleBestellungenVomShop(ref fehlerMeldung, false);
                        this.setUserStatusMessage(jobResult == 1 ? UserMessages.EBAY_GET_ORDERS_SUCCESS : UserMessages.GET_ORDERS_ERROR);
                    }

                    // amazon
                    if (SettingsObj.WEBSERVICE_METHODE.Contains("MANAGE_FBA_REPORTS_SCHEDULE"))
                    {
                        this.setUserStatusMessage(UserMessages.AMAZON_SET_FBA_REPORTS);
                        // Same cast rule for the amazon type. Any result other than 1 shows the
                        // error message.
                        jobResult = ((amazon)shop).AktiviereAutoFbaReportErzeugung(ref fehlerMeldung, false);
                        this.setUserStatusMessage(jobResult == 1 ? UserMessages.AMAZON_SET_FBA_REPORTS_SUCCESS : UserMessages.AMAZON_SET_FBA_REPORTS_ERROR);
                    }
                    if (SettingsObj.WEBSERVICE_METHODE.Contains("MANAGE_REPORTS_SCHEDULE"))
                    {
                        this.setUserStatusMessage(UserMessages.AMAZON_SET_REPORTS);
                        jobResult = ((amazon)shop).AktiviereAutoReportErzeugung(ref fehlerMeldung, false);
                        this.setUserStatusMessage(jobResult == 1 ? UserMessages.AMAZON_SET_REPORTS_SUCCESS : UserMessages.AMAZON_SET_REPORTS_ERROR);
                    }
                    if (SettingsObj.WEBSERVICE_METHODE.Contains("GET_REPORTS"))
                    {
                        this.setUserStatusMessage(UserMessages.AMAZON_GET_REPORTS);
                        // Only success is reported. On any other result the previous message stays
                        // on screen.
                        jobResult = ((amazon)shop).HoleBerichteVonAmazon(ref fehlerMeldung);

                        if (jobResult == 1)
                        {
                            this.setUserStatusMessage(UserMessages.AMAZON_GET_REPORTS_SUCCESS);
                        }
                    }

                    if (SettingsObj.WEBSERVICE_METHODE.Contains("FIND_ORDERS"))
                    {
                        this.setUserStatusMessage(UserMessages.GET_OPEN_ORDERS_COUNT);
                        // This call returns the count itself rather than a status code. The count
                        // is kept in openOrders for getOpenOrders, and no result message follows
                        // it.
                        jobResult = this.shop.SucheAnzahlOffeneBestellungenImShop();
                        openOrders = jobResult;
                    }
                    else if (SettingsObj.WEBSERVICE_METHODE.Contains("CHECK_CON"))
                    {
                        this.setUserStatusMessage(String.Format(UserMessages.CONNECTION_TO_X_CHECK, SettingsObj.WEBSERVICE_SHOP));
                        jobResult = this.shop.KontrolliereVerbindungZumShop(ref fehlerMeldung, false);
                        this.setUserStatusMessage(jobResult == 1 ? UserMessages.CONNECTION_SUCCESS : String.Format(UserMessages.CONNECTION_TO_X_ERROR, SettingsObj.WEBSERVICE_SHOP));
                    }
                    else if (SettingsObj.WEBSERVICE_METHODE.Contains("GET_ORDERS")) 
                    {
                        this.setUserStatusMessage(UserMessages.ORDERS_GET);
                        // Three outcomes: 1 means orders were fetched, -1 means an error, and any
                        // other value, such as 0, is shown as nothing new.
                        jobResult = this.shop.HoleBestellungenVomShop(ref fehlerMeldung, false);

                        if (jobResult == 1)
                        {
                            this.setUserStatusMessage(UserMessages.ORDERS_GET_SUCCESS);
                        }
                        else if (jobResult == -1)
                        {
                            this.setUserStatusMessage(UserMessages.ORDERS_GET_ERROR);
                        }
                        else
                        {
                            this.setUserStatusMessage(UserMessages.ORDERS_GET_NOTHING_NEW);
                        }
                    }
                    else if (SettingsObj.WEBSERVICE_METHODE.Contains("GET_WEBSHOPARTICLELIST"))
                    {
                        this.setUserStatusMessage(UserMessages.ARTICLELIST_GET);
                        // Unlike the order branch, a value other than 1, 0 or -1 leaves the
                        // previous message shown.
                        jobResult = this.shop.HoleArtikellisteVomShop(ref fehlerMeldung, false);

                        if (jobResult == 1)
                        {
                            this.setUserStatusMessage(UserMessages.ARTICLELIST_GET_SUCCESS);
                        }
                        else if (jobResult == 0)
                        {
                            this.setUserStatusMessage(UserMessages.NO_ARTICLE);
                        }
                        else if (jobResult == -1)
                        {
                            this.setUserStatusMessage(UserMessages.ARTICLELIST_GET_ERROR);
                        }
                    }
                    else if (SettingsObj.WEBSERVICE_METHODE.Contains("GET_ARTICLES"))
                    {
                        this.setUserStatusMessage(UserMessages.ARTICLE_GET);
                        jobResult = this.shop.HoleArtikelVomShop(ref fehlerMeldung, false);

                        if (jobResult == 1)
                        {
                            this.setUserStatusMessage(UserMessages.ARTICLE_GET_SUCCESS);
                        }
                        else if (jobResult == 0)
                        {
                            this.setUserStatusMessage(UserMessages.NO_ARTICLE);
                        }
                        else if (jobResult == -1)
                        {
                            this.setUserStatusMessage(UserMessages.ARTICLE_GET_ERROR);
                        }
                    }
                    else if (SettingsObj.WEBSERVICE_METHODE.Contains("SET_ARTICLES"))
                    {
                        this.setUserStatusMessage(UserMessages.ARTICLE_EXPORT);
                        // Here everything other than 1 and 0 counts as an error, including -1.
                        jobResult = this.shop.ExportArtikelZumShop(ref fehlerMeldung, false);

                        if (jobResult == 1)
                        {
                            this.setUserStatusMessage(UserMessages.ARTICLE_EXPORT_SUCCESS);
                        }
                        else if (jobResult == 0) {
                            this.setUserStatusMessage(UserMessages.ARTICLE_EXPORT_NO_ARTICLE);
                        }
                        else
                        {
                            this.setUserStatusMessage(UserMessages.ARTICLE_EXPORT_ERROR);
                        }
                    }
                    else if (SettingsObj.WEBSERVICE_METHODE.Contains("SET_ARTICLEPRICES"))
                    {
                        this.setUserStatusMessage(UserMessages.ARTICLEPRICE_EXPORT);
                        // On -1, the error and the "articles may miss" notice are each held for
                        // 1.5 seconds. Other values besides 1 show no result message.
                        jobResult = this.shop.SetzeArtikelPreise(ref fehlerMeldung, false);

                        if (jobResult == 1)
                        {
                            this.setUserStatusMessage(UserMessages.ARTICLEPRICE_EXPORT_SUCCESS);
                        }
                        else if (jobResult == -1)
                        {
                            this.setUserStatusMessage(UserMessages.ARTICLEPRICE_EXPORT_ERROR);
                            task.Wait(1500);
                            this.setUserStatusMessage(UserMessages.ARTICLES_MAY_MISS);
                            task.Wait(1500);
                        }
                    }
                    else if (SettingsObj.WEBSERVICE_METHODE.Contains("SET_STOCKVALUES"))
                    {
                        this.setUserStatusMessage(UserMessages.ARTICLESTOCK_EXPORT);
                        jobResult = this.shop.SetzeLagerbestand(ref fehlerMeldung, false);

                        if (jobResult == 1)
                        {
                            this.setUserStatusMessage(UserMessages.ARTICLESTOCK_EXPORT_SUCCESS);
                        }
                        else if (jobResult == -1)
                        {
                            this.setUserStatusMessage(UserMessages.ARTICLESTOCK_EXPORT_ERROR);
                            task.Wait(1500);
                            this.setUserStatusMessage(UserMessages.ARTICLES_MAY_MISS);
                            task.Wait(1500);
                        }
                    }
                    else if (SettingsObj.WEBSERVICE_METHODE.Contains("SET_PRICELISTS"))
                    {
                        this.setUserStatusMessage(UserMessages.ARTICLE_PRICE_LIST_EXPORT);
                        // Any value other than 1 or -1 is treated as a missing price list mapping
                        // and is also followed by the "articles may miss" notice.
                        jobResult = this.shop.ExportierePreisListenzuArtikel(ref fehlerMeldung, false);

                        if (jobResult == 1)
                        {
                            this.setUserStatusMessage(UserMessages.ARTICLE_PRICE_LIST_EXPORT_SUCCESS);
                        }
                        else if (jobResult == -1)
                        {
                            this.setUserStatusMessage(UserMessages.ARTICLE_PRICE_LIST_EXPORT_ERROR);
                            task.Wait(1500);
                            this.setUserStatusMessage(UserMessages.ARTICLES_MAY_MISS);
                            task.Wait(1500);
                        }
                        else
                        {
                            this.setUserStatusMessage(UserMessages.ARTICLE_PRICE_LIST_EXPORT_NO_MAPPING);
                            task.Wait(1500);
                            this.setUserStatusMessage(UserMessages.ARTICLES_MAY_MISS);
                            task.Wait(1500);
                        }
                    }
                    else if (SettingsObj.WEBSERVICE_METHODE.Contains("SET_ORDERSTATESFROMFILE"))
                    {
                        this.setUserStatusMessage(UserMessages.ORDER_CHANGE_STATES);
                        // A missing input file is only logged. SetzeBestellstatus is still called,
                        // and its result decides the message.
                        if (!File.Exists(SettingsObj.WEBSERVICE_INPUTORDERS_FILEPATH))
                        {
                            Logger.LogError("SET_ORDERSTATESFROMFILE: Die Eingabedatei " + SettingsObj.WEBSERVICE_INPUTORDERS_FILEPATH + " existiert nicht.");
                        }
                        jobResult = this.shop.SetzeBestellstatus(ref fehlerMeldung, false);
                        this.setUserStatusMessage(jobResult == 1 ? UserMessages.ORDER_CHANGE_STATES_SUCCESS : UserMessages.ORDER_CHANGE_STATES_ERROR);
                    }

                    // Holds the last message for 1.5 seconds before closing.
                    task.Wait(1500);
                    this.closeForm();
                }
                else
                {
                    this.setUserStatusMessage(UserMessages.SHOP_NOT_FOUND);
                    task.Wait(1500);
                    this.closeForm();
                }
            }
            catch(Exception ex)
            {
                Logger.LogError(ex);
                // Closes the dialog on any failure too, so ShowDialog returns to the host.
                this.closeForm();
            }
        }

        /// <summary>
        /// Sends the text to ShopService first, on the calling thread, then posts the control
        /// update to the UI thread and returns without waiting. A value of -1 (the default) leaves
        /// the bar alone. Otherwise the value is applied only if it lies in 0..Maximum, checked on
        /// the UI thread. With the designer Maximum of 101, a value of 50 is set while 150 is
        /// ignored.
        /// </summary>
        public void setUserStatusMessage(string msg, int value = -1)
        {
            ShopService.StatusMeldungSenden(msg);
            Task.Factory.StartNew(() =>
            {
                tbStatusMessage.Text = msg;

                if (value > -1 && value <= StatusProgressBar.Maximum)
                {
                    StatusProgressBar.Value = value;
                }
            }, 
            CancellationToken.None, 
            TaskCreationOptions.None, 
            syncContext);
        }

        /// <summary>
        /// Switches the bar from Marquee to Continuous so that Value shows progress, and sets the
        /// upper bound that setUserStatusMessage checks. Like the status update, it is posted and
        /// not awaited.
        /// </summary>
        public void SetMaxValue(int value)
        {
            Task.Factory.StartNew(() =>
            {
                StatusProgressBar.Style = ProgressBarStyle.Continuous;
                StatusProgressBar.Maximum = value;
            },
            CancellationToken.None,
            TaskCreationOptions.None,
            syncContext);
        }

        /// <summary>
        /// Close is posted to the UI thread because the worker task must not touch the form
        /// directly. Closing raises FormClosing, which waits for runMethod to return.
        /// </summary>
        private void closeForm()
        {
            Task.Factory.StartNew(() =>
            {
                this.Close();
            },
            CancellationToken.None,
            TaskCreationOptions.None,
            syncContext);
        }

        /// <summary>
        /// Meant to be read after the dialog has closed. The value is unchanged from the
        /// constructor unless a shop call assigned it.
        /// </summary>
        public string getError()
        {
            return fehlerMeldung;
        }

        /// <summary>
        /// Returns -10 unless the last run executed the FIND_ORDERS branch. Because the field is
        /// static, it reflects the most recent run of any instance.
        /// </summary>
        public int getOpenOrders()
        {
            return openOrders;
        }

        private void formWorker_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks the UI thread until runMethod returns, so the dialog does not close while the
            // job is still running. closeForm is the last call on every path of runMethod, so the
            // job is already finishing when this wait starts.
            task.Wait();
        }
    }
}
