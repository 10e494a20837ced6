/*
 * Gives a host program a flat set of static entry points, with BSTR-marshalled strings and int
 * status codes, to set up and drive one shop connection at a time: a generic web shop, Amazon or
 * eBay. The Init methods save their input to the application settings, create a formWorker once
 * and keep the IShop it returns. Later operations check that shop, then go through CallFunction.
 * CallFunction saves the operation name and XML path to the settings, shows the worker's dialog
 * modally and returns the worker's open-order count. An Init call must come first, and only DeInit
 * clears the shared worker and shop so that a later Init can build them again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.model.shops.ebay;
using de.welrotix.ShopConnector.Properties;
using de.welrotix.ShopConnector.view;
using System.Runtime.InteropServices;
using de.welrotix.ShopConnector.model.shops.interfaces;

namespace de.welrotix.ShopConnector
{
	#region Public Class

	/// <summary>
	/// All members are static, so every caller in the process shares one worker, one shop and one
	/// status callback.
	/// </summary>
	public static class ShopService
	{
		//Der Worker wird benötigt, um die Einstellungen des config-Files anzupassen und den Webshop
        private static formWorker worker;
        /// <summary>
        /// Set by the host through InitStatusMeldungAnzeigen. While it is null, StatusMeldungSenden
        /// drops every message.
        /// </summary>
        private static ShopService.StatusMeldungAnzeigen statusMeldungAnzeigen;
		/// <summary>
		/// The shop chosen by the last successful Init. Null means no usable shop, and every
		/// operation then answers -1 with the "not found" message. A failed connection check in
		/// InitShop resets it, and so does DeInit.
		/// </summary>
		private static IShop shop;

		//------------------------------------------------------------------------So können Statusmeldungen ausgegeben werden
		public delegate void StatusMeldungAnzeigen(IntPtr text);
        /// <summary>
        /// Replaces any earlier callback and always returns 1.
        /// </summary>
        public static int InitStatusMeldungAnzeigen([MarshalAs(UnmanagedType.FunctionPtr)] StatusMeldungAnzeigen anzeige)
        {
            statusMeldungAnzeigen = anzeige;
            return 1;
        }
        /// <summary>
        /// After this call, status messages are discarded until a new callback is registered.
        /// </summary>
        public static int DeInitStatusMeldungAnzeigen()
        {
            statusMeldungAnzeigen = null;
            return 1;
        }
        /// <summary>
        /// Hands a status message to the host's callback, if one is set, as a BSTR like the host's
        /// other strings; the BSTR is freed when the callback returns.
        /// </summary>
        internal static void StatusMeldungSenden(string text)
        {
            // The field is read once into a local, so a DeInitStatusMeldungAnzeigen between the
            // null check and the call cannot turn the call into a null reference.
            var anzeige = statusMeldungAnzeigen;
            if (anzeige == null) return;
            IntPtr bstr = Marshal.StringToBSTR(text);
            try
            {
                // If the callback throws, the finally still frees the string and the exception
                // goes on to the caller.
                anzeige(bstr);
            }
            finally
            {
                Marshal.FreeBSTR(bstr);
            }
        }
		//-------------------------------------------------------------------------------------------------------------------

		//===================================================Spezielle Methoden für Amazon===================================

        /// <summary>
        /// Diese Methode wird benötigt, um den Merchant ID abzuspeichern
        /// </summary>
        /// <param name="erp"></param>
        /// <param name="merchantId"></param>
        /// <param name="language"></param>
        /// <param name="date"></param>
        /// <param name="Fehlermeldung"></param>
        /// <returns></returns>
        public static int InitAmazon([MarshalAs(UnmanagedType.BStr)]String erp, [MarshalAs(UnmanagedType.BStr)]String merchantId,
                                     [MarshalAs(UnmanagedType.BStr)]String language, [MarshalAs(UnmanagedType.BStr)]String date,
                                     [MarshalAs(UnmanagedType.BStr)]String parameter,
                                     [MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
        {
            // Only a missing merchant id and a failed shop setup set a message; an exception
            // returns -1 with this empty text.
            Fehlermeldung = "";
            try
            {
                ConfigFileWriter writer = new ConfigFileWriter();
                // This is checked before any setting is written, so a missing id leaves the stored
                // settings unchanged.
                if (string.IsNullOrEmpty(merchantId))
                {
                    Fehlermeldung = Resources.AMAZON_MISSING_MERCHANTID_DATA;
                    return -1;
                }
                Properties.Settings s = new Properties.Settings();
                s.amazon_merchantId = merchantId;
                // The merchant kind is always stored as "sc", whatever the input.
                s.amazon_merchant_kind = "sc";
                // An empty or null language falls back to "de"; any other value is stored as
                // given.
                s.amazon_language = (string.IsNullOrEmpty(language)) ? "de" : language;
                DateTime parsedDate;
                // A null or unparseable date falls back to the current time. TryParse reads the
                // text with the current culture.
                if (!DateTime.TryParse(date, out parsedDate))
                    s.amazon_dateFrom = DateTime.Now;
                else
                    s.amazon_dateFrom = parsedDate;

                if (string.IsNullOrEmpty(parameter))
                {
                    s.amazon_parameter = "";
                }
                else
                {
                    // Stored in lower case, so "ABC" becomes "abc".
                    s.amazon_parameter = parameter.ToLower();
                }

                //Settings abspeichern und mit dem Shop verbinden
                s.Save();
                // Only the first call after DeInit creates the worker and asks it for an Amazon
                // shop. A later call reuses whatever shop already exists, even one of another
                // kind, and only updates the saved settings.
                if (worker == null)
                {
                    worker = new formWorker(true);
                    shop = worker.InitShop(erp, "amazon", "", "", "");
                }
				// If InitShop returned null, the worker is still kept, so calling InitAmazon again
				// will not retry the setup until DeInit has run.
				if (shop == null)
				{
					Fehlermeldung = "Es konnte keine Verbindung zu Amazon hergestellt werden, bitte kontrollieren Sie Ihre Daten.";
					return -1;
				}
                
            }
            catch (Exception ex)
            {
                // The settings may already be saved at this point; only the shop setup is lost.
                Logger.LogError(ex);
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Erstellen der Schedules, um die Reports abzufragen.
        /// </summary>
        /// <param name="Fehlermeldung"></param>
        /// <returns></returns>
        public static int ManageReportSchedule([MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
        {
            Fehlermeldung = "";
            try
            {
                // Returns the worker's result as CallFunction maps it. CallFunction catches its
                // own exceptions, so this handler only sees failures outside it.
                return CallFunction("MANAGE_REPORTS_SCHEDULE", null, out Fehlermeldung);
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                return -1;
            }
        }

        /// <summary>
        /// Erstellen des FBA-Reports
        /// </summary>
        /// <param name="Fehlermeldung"></param>
        /// <returns></returns>
        public static int ManageReportScheduleFBA([MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
        {
            Fehlermeldung = "";
            try
            {
                return CallFunction("MANAGE_FBA_REPORTS_SCHEDULE", null, out Fehlermeldung);
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                return -1;
            }
        }

        /// <summary>
        /// Prüft, ob Reports vorhanden und zum Herunterladen verfügbar sind.
        /// </summary>
        /// <param name="Fehlermeldung"></param>
        /// <returns></returns>
        public static int GetReportsFromAmazon(out String Fehlermeldung)
        { 
            // There is no try block here, because CallFunction already logs any exception and
            // turns it into -1.
            return CallFunction("GET_REPORTS", null, out Fehlermeldung);
        }

        /// <summary>
        /// Ruft die Bestellungen im XML-Format von Amazon ab.
        /// </summary>
        /// <param name="XMLFile"></param>
        /// <param name="Fehlermeldung"></param>
        /// <returns></returns>
        public static int GetOrders([MarshalAs(UnmanagedType.BStr)]String XMLFile, [MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
        {
            // The same path is saved as both the result file and the input-orders file. The return
            // value is the worker's open-order count, or 1 when the worker reports -10.
            return CallFunction("GET_ORDERS", XMLFile, out Fehlermeldung);
        }
        //========================================================================================================================
        //========================================================================================================================
        //==========================================Spezielle Methoden für eBay===================================================

        /// <summary>
        /// Initialisiert Ebay für erste Einstellungen in FUBAR
        /// </summary>
        /// <param name="erp"></param>
        /// <param name="username"></param>
        /// <param name="site"></param>
        /// <param name="token"></param>
        /// <param name="fehlermeldung"></param>
        /// <returns></returns>
        public static int InitEbay([MarshalAs(UnmanagedType.BStr)]String erp, [MarshalAs(UnmanagedType.BStr)]String username,
        [MarshalAs(UnmanagedType.BStr)]String site, [MarshalAs(UnmanagedType.BStr)]String date, [MarshalAs(UnmanagedType.BStr)]String sandbox, [MarshalAs(UnmanagedType.BStr)]String parameter,
                                    [MarshalAs(UnmanagedType.BStr)]out String fehlermeldung, [MarshalAs(UnmanagedType.BStr)]ref String token)
        {
            // The message is set on every failure, including caught exceptions, unlike InitAmazon.
            fehlermeldung = "";
            try
            {
                //Initialisiere die Einstellungen 
                ConfigFileWriter configWriter = new ConfigFileWriter();
                // This is checked before any setting is written, so a missing user name leaves the
                // stored settings unchanged.
                if (string.IsNullOrEmpty(username))
                {
                    fehlermeldung = Resources.EBAY_MISSING_USERNAME;
                    return -1;
                }
                // A null token becomes "" here, so the host gets back an empty string, not null,
                // if no new token is fetched.
                if (string.IsNullOrEmpty(token))
                {
                    token = "";
                }
				Properties.Settings s = new Properties.Settings();
                s.ebay_username = username;
                s.ebay_token = token;
                // An empty site gives 77. Any other text must be a whole number, for example "3"
                // gives 3; otherwise Convert throws and the catch below returns -1.
                s.ebay_site = (string.IsNullOrEmpty(site)) ? 77 : Convert.ToInt32(site);
                // Boolean.Parse accepts only "true" or "false", in any letter case and with
                // surrounding spaces allowed. Null or any other text throws, and the call ends in
                // the catch with the connection message.
                s.ebay_sandbox = Boolean.Parse(sandbox);
                if (string.IsNullOrEmpty(parameter))
                {
                    s.ebay_parameter = "";
                }
                else
                {
                    s.ebay_parameter = parameter.ToLower();
                }
                DateTime parsedDate;
                // A null or unparseable date makes the search start 31 days before now.
                if (!DateTime.TryParse(date, out parsedDate))
                    s.ebay_dateFrom = DateTime.Now.AddDays(-31);
                else
                    s.ebay_dateFrom = parsedDate;
                s.Save();

                Ebay e = new Ebay();
                // The status check may write its own text into fehlermeldung. A new token is only
                // fetched when the check reports false.
                if (!(e.GetEbayTokenStatus(ref fehlermeldung)))//Wenn kein gültiges Token vorhanden ist, ein neues besorgen
                {
                    // The fetched token goes back to the host through the ref parameter and is
                    // saved, so the settings and the host hold the same token.
                    if (!e.GetEbayToken(out token, ref fehlermeldung))
                    {
                        fehlermeldung = "Fehler beim Abholen des Tokens.";
                        return -1;
                    }
					// The settings are saved a second time so the new token replaces the one saved
					// above.
					s.ebay_token = token;
					s.Save();
                }

                // As in InitAmazon, an existing worker means no new eBay shop is created here.
                if (worker == null)
                {
                    worker = new formWorker(true);
                    shop = worker.InitShop(erp, "ebay", "", "", "");
                }
				if (shop == null)
				{
					fehlermeldung = "Es konnte keine Verbindung zu eBay hergestellt werden, bitte kontrollieren Sie Ihre Daten.";
					return -1;
				}
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                // Settings and a fresh token may already be saved when this is reached.
                fehlermeldung = "Es konnte keine Verbindung zu eBay hergestellt werden, bitte kontrollieren Sie Ihre Daten.";
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Pfad zu den bereits importierten eBay Bestellungen setzen, falls eine GET_ORDERS Methode vorher noch nicht aufgerufen wurde.
        /// </summary>
        /// <param name="importedOrdersFile"></param>
        /// <param name="Fehlermeldung"></param>
        /// <returns></returns>
        public static int SetEbayImportedOrdersPath([MarshalAs(UnmanagedType.BStr)]String importedOrdersFile, [MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
        {
            Fehlermeldung = "";
            try
            {
                Properties.Settings s = new Properties.Settings();
                // Null is stored as "". This method needs no shop or worker, so it can run before
                // any Init call.
                if (string.IsNullOrEmpty(importedOrdersFile))
                {
                    importedOrdersFile = "";
                }
                s.ebay_importedOrders = importedOrdersFile;
                s.Save();
            }
            catch (Exception e)
            {
                Fehlermeldung = "Der Pfad für die breits Importierten eBay-Bestellungen konnte nicht gesetzt werden.";
                Logger.LogError(e);
                return -1;
            }
            return 1;
        }

        //========================================================================================================================
        //========================================================================================================================

        //==========================================Methoden für ViewerController=================================================

        /// <summary>
        /// Initialisiert den Shop als Shop-Objekt wenn bereits von FUBAR eingetragen, sonst neues Shop-Objekt.
        /// </summary>
        /// <param name="erp"></param>
        /// <param name="shopName"></param>
        /// <param name="shopUrl"></param>
        /// <param name="user"></param>
        /// <param name="pwd"></param>
        /// <param name="Fehlermeldung"></param>
        /// <returns></returns>
        public static int InitShop([MarshalAs(UnmanagedType.BStr)]String erp, [MarshalAs(UnmanagedType.BStr)]String shopName, [MarshalAs(UnmanagedType.BStr)]String shopUrl,
                                   [MarshalAs(UnmanagedType.BStr)]String user, [MarshalAs(UnmanagedType.BStr)]String pwd,
                                   [MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
        {
            // The out message is assigned on every path: "" on success unless the connection check
            // writes text into it.
            try
            {
                //Speichern der Eingegebenen Settings
                Properties.Settings s = new Properties.Settings();
                ConfigFileWriter cfw = new ConfigFileWriter();
                // The login, password and URL are saved before the URL is validated, so an invalid
                // address is still written to the settings.
                s.WEBSERVICE_RESULT_FILEPATH = "";
                s.WEBSERVICE_INPUTORDERS_FILEPATH = "";
                s.WEBSERVICE_LOGIN = user;
                s.WEBSERVICE_PASSWORD = pwd;
                s.WEBSERVICE_URL = shopUrl;
                s.Save();
                //Prüfe die übergebene Shopadresse
                if (ParameterValidator.IsValidShopUrl(shopUrl))
                {
                    //Sortieren der ShopNamen a la "shopsoftwarename 'versionsnr' individuell = individuell" oder "shopsoftwarename" in entsprechenden Shopnamen
                    if (shopName.ToLower().Contains("veyton"))
                    {
                        // The checks run in order and the first match wins. "xt:Commerce Veyton"
                        // therefore becomes "veyton", because "veyton" is tested before
                        // "xt:commerce". A name that matches nothing, such as "Shopware 5", keeps
                        // its text and is only lowercased below. A null name makes ToLower throw,
                        // and the outer catch returns -1.
                        shopName = "veyton";
                    }
                    else if (shopName.ToLower().Contains("xt:commerce"))
                    {
                        shopName = "xtcommerce";
                    }
                    else if (shopName.ToLower().Contains("gambio"))
                    {
                        shopName = "gambio";
                    }
                    else if (shopName.ToLower().Contains("koobi"))
                    {
                        shopName = "koobi";
                    }
                    else if (shopName.ToLower().Contains("ecodoo"))
                    {
                        shopName = "ecodoo";
                    }
                    else if (shopName.ToLower().Contains("xaran"))
                    {
                        shopName = "xaran";
                    }
                    else if (shopName.ToLower().Contains("magento 2"))
                    {
                        shopName = "magento2";
                    }
                    else if (shopName.ToLower().Contains("shopware 4"))
                    {
                        shopName = "shopware4";
                    }
                    else if (shopName.ToLower().Contains("virtuemart 2"))
                    {
                        shopName = "virtuemart2";
                    }
                    else if (shopName.ToLower().Contains("angepasst"))
                    { 
                        // A name containing "angepasst" is mapped to "individuell".
                        shopName = "individuell";
                    }
                    if (worker == null)
                    {
                        //Verbindung initialisieren
                        worker = new formWorker(true);
                        // The name is lowercased only when a new worker is created. With a worker
                        // already present, the name and credentials passed here are not used to
                        // build a shop.
                        shopName = shopName.ToLower();
                        shop = worker.InitShop(erp, shopName, shopUrl, user, pwd);
                    }

                    //Wenn shop = null wird eine Fehlermeldung an den Board gesendet.
                    if (shop == null)
                    {
                        // The "not found" message is also what a caller gets if an earlier failed
                        // check set shop to null while the worker stayed, because the worker's
                        // presence stops a new shop from being built.
                        Fehlermeldung = "Der von Ihnen gewählte Webshop wurde im System nicht gefunden, bitte wählen Sie einen anderen aus.";
                        return -1;
                    }
                    //Beim automatisch initialisieren wird keine Fehlermeldung an den Board gehen(spezielle Bearbeitung in VeytonShop.php)
                    else
                    {
                        Fehlermeldung = "";
						try
						{
							// The check runs with the flag false, whereas FunctionSupported passes
							// true. A -1 result drops the shop but keeps the worker, so DeInit
							// must run before InitShop can build a shop again.
							if (shop.KontrolliereVerbindungZumShop(ref Fehlermeldung, false) == -1)
							{
								Fehlermeldung = "Es konnte keine Verbindung zum Webshop hergestellt werden. Bitte kontrollieren Sie Ihre Einstellungen";
								shop = null;
								return -1;
							}
						}
						catch
						{
							// Text that the shop wrote into the message before throwing is kept;
							// the generic text is used only when the message is still empty.
							if (Fehlermeldung.Equals(""))
							{
								Fehlermeldung = "Der von Ihnen gewählte Webshop wurde im System nicht gefunden, bitte wählen Sie einen anderen aus.";
							}
							shop = null;
							return -1;
						}
                    }
                }
                else
                {
                    // The rejected address is quoted in the message so the host can show it.
                    Fehlermeldung = "Die von Ihnen gewählte Internetadresse(\"" + shopUrl + "\") ist ungültig. Bitte passen Sie diese an.";
                    return -1;
                }

            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                // An unexpected exception returns an empty message; the details go only to the
                // log.
                Fehlermeldung = "";
                return -1;
            }
            return 1;
        }

		/// <summary>
		/// Prüft, ob die übergebene Funktion vom Shop-Typen unterstützt wird
		/// </summary>
		/// <param name="functionName"></param>
		/// <param name="Fehlermeldung"></param>
		/// <returns></returns>
		public static int FunctionSupported([MarshalAs(UnmanagedType.BStr)]String functionName, [MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
		{
			// Unlike the operations below, this method never opens the worker dialog; it calls the
			// shop directly.
			Fehlermeldung = "";
			if (shop == null)
			{
				Fehlermeldung = "Der von Ihnen gewählte Webshop wurde im System nicht gefunden, bitte wählen Sie einen anderen aus.";
				return -1;
			}

			//Notbedingung, damit der Types nicht erwähnt sein muss(derzeitig so gelöst, da nur 2 Shoptypen vorhanden sind)
			if (shop.GetType().ToString().Contains("amazon"))
			{
				// The type's full name is matched as text, so a shop whose namespace or class name
				// contains "amazon" lands here. Such a shop answers 1 with an explanatory message
				// instead of a result from the shop.
				Fehlermeldung = "Diese Funktion wird von Amazon derzeitig nicht untersützt.";
				return 1;
			}
			if (shop.GetType().ToString().Contains("ebay"))
			{
				Fehlermeldung = "Diese Funktion wird von eBay derzeitig nicht untersützt.";
				return 1;
			}

			// Stays 1 for "GetUnimportedOrdersCount", because that case does not store the shop's
			// answer.
			int supported = 1;
			try 
			{
				// Each name calls the matching shop method with the last argument set to true and
				// hands on its answer (the open order count only counts as 1).
				// "SetPriceLists" goes to the same article export as "SetArticles". An unknown
				// name throws and returns -1.
				switch (functionName)
				{
					case "GetUnimportedOrdersCount":
						shop.SucheAnzahlOffeneBestellungenImShop();
						break;
					case "GetOrders":
						supported = shop.HoleBestellungenVomShop(ref Fehlermeldung, true);
						break;
					case "GetWebshopArticleList":
						supported = shop.HoleArtikellisteVomShop(ref Fehlermeldung, true);
						break;
					case "GetArticles":
						supported = shop.HoleArtikelVomShop(ref Fehlermeldung, true);
						break;
					case "CHECKCON":
						supported = shop.KontrolliereVerbindungZumShop(ref Fehlermeldung, true);
						break;
					case "SetArticles":
						supported = shop.ExportArtikelZumShop(ref Fehlermeldung, true);
						break;
					case "SetArticlePrices":
						supported = shop.SetzeArtikelPreise(ref Fehlermeldung, true);
						break;
					case "SetOrderStatus":
						supported = shop.SetzeBestellstatus(ref Fehlermeldung, true);
						break;
					case "SetzeBestellstatusVonOrderID":
						supported = shop.SetzeBestellstatusVonOrderID(ref Fehlermeldung, "", true);
						break;
					case "SetStockValues":
						supported = shop.SetzeLagerbestand(ref Fehlermeldung, true);
						break;
					case "SetPriceLists":
						supported = shop.ExportArtikelZumShop(ref Fehlermeldung, true);
						break;
					default:
						throw new Exception();
				}
			}
			catch (Exception e)
			{
				Logger.LogError(e);
				// Any failure, including an unknown function name, leaves the message empty and
				// returns -1.
				Fehlermeldung = "";
				return -1;
			}
			return supported;
		}

        /// <summary>
        /// Ausgelagerte Methode, um Funktionen aufrufen zu können.
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="XMLFile"></param>
        /// <param name="Fehlermeldung"></param>
        /// <returns></returns>
        private static int CallFunction(string functionName, string XMLFile, out String Fehlermeldung)
        {
            try
            {
                // The operation is handed to the worker only through these saved settings;
                // ShowDialog receives no arguments.
                Properties.Settings s = new Properties.Settings();
                s.WEBSERVICE_RESULT_FILEPATH = "";
                s.WEBSERVICE_INPUTORDERS_FILEPATH = "";
                s.WEBSERVICE_METHODE = functionName;
                // The assignments to "" above are overwritten here, so the XML path, or null, ends
                // up in both the result and the input-orders setting.
                s.WEBSERVICE_RESULT_FILEPATH = XMLFile;
                s.WEBSERVICE_INPUTORDERS_FILEPATH = XMLFile;
                s.Save();

                //Prüfe, ob Webshop vorhanden
                if (shop == null)
                {
                    // The settings are already saved when this check fails, so the next run reads
                    // this operation name.
                    Fehlermeldung = "Der von Ihnen gewählte Webshop wurde im System nicht gefunden, bitte wählen Sie einen anderen aus.";
                    return -1;
                }
                //Starte Vorgang
                if (worker == null)
                {
                    worker = new formWorker(true);
                }
                // ShowDialog blocks until the worker's form closes, so each operation runs to its
                // end before this method returns.
                worker.ShowDialog();
                Fehlermeldung = worker.getError();
                // The worker's count is read twice. -10 is mapped to 1, and any other value is
                // passed on as it is: 3 open orders give 3, and another negative value comes back
                // negative.
                if (worker.getOpenOrders() == (-10))
                {
                    return 1; //Programmlaufzeit beendet
                }
                return worker.getOpenOrders();  //Rückgabe der Anzahl der offenen Bestellungen
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                // The message read from the worker is replaced by "" when an exception occurs.
                Fehlermeldung = "";
                return -1;
            }
        }

        /// <summary>
        /// Ermittelt die Anzahl der noch nicht importierten Bestellungen im Webshop und gibt diese Zurück
        /// </summary>
        /// <param name="Fehlermeldung"></param>
        /// <returns></returns>
        public static int GetUnimportedOrdersCount([MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
        {
            if (shop == null)
            {
                Fehlermeldung = "Der von Ihnen gewählte Webshop wurde im System nicht gefunden, bitte wählen Sie einen anderen aus.";
                return -1;
            }
            // Amazon and eBay shops answer 0 here, not -1, so the host sees "no orders" with an
            // explanatory message.
            if (shop.GetType().ToString().Contains("amazon"))
            {
                Fehlermeldung = "Diese Funktion wird von Amazon derzeitig nicht untersützt.";
                return 0;
            }
            if (shop.GetType().ToString().Contains("ebay"))
            {
                Fehlermeldung = "Diese Funktion wird von eBay derzeitig nicht untersützt.";
                return 0;
            }
			return CallFunction("FIND_ORDERS", null, out Fehlermeldung);
        }

        /// <summary>
        /// Ermittelt die Artikelliste vom Webshop
        /// </summary>
        /// <param name="XMLFile">"Dateiname, in die die Artikelliste im Webshop geschrieben wird"</param>
        /// <returns></returns>
        public static int GetWebshopArticleList([MarshalAs(UnmanagedType.BStr)]String XMLFile, [MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
        {
            if (shop == null)
            {
                Fehlermeldung = "Der von Ihnen gewählte Webshop wurde im System nicht gefunden, bitte wählen Sie einen anderen aus.";
                return -1;
            }
            // Unlike the other guarded operations, which answer 0, this one answers 1 for Amazon
            // and eBay.
            if (shop.GetType().ToString().Contains("amazon"))
            {
                Fehlermeldung = "Diese Funktion wird von Amazon derzeitig nicht untersützt.";
                return 1;
            }
            if (shop.GetType().ToString().Contains("ebay"))
            {
                Fehlermeldung = "Diese Funktion wird von eBay derzeitig nicht untersützt.";
                return 1;
            }
			return CallFunction("GET_WEBSHOPARTICLELIST", XMLFile, out Fehlermeldung);
        }

        /// <summary>
        /// Ruft die Artikel vom Webshop ab und übermittelt sie der gewünschten FUBAR-Datei
        /// </summary>
        /// <param name="XMLFile"></param>
        /// <returns></returns>
        public static int GetArticles([MarshalAs(UnmanagedType.BStr)]String XMLFile, [MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
        {
			// There is no type guard here, so Amazon and eBay shops also reach the worker. The
			// only shop check is the null test in CallFunction.
			return CallFunction("GET_ARTICLES",XMLFile,out Fehlermeldung);
        }

        /// <summary>
        /// Artikel an den Webshop senden, vorher sind diese in ein Webshopspezifisches Datenformat zu konvertieren.
        /// </summary>
        /// <param name="XMLFile"></param>
        /// <returns></returns>
        public static int SetArticles([MarshalAs(UnmanagedType.BStr)]String XMLFile, [MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
        {
            if (shop == null)
            {
                Fehlermeldung = "Der von Ihnen gewählte Webshop wurde im System nicht gefunden, bitte wählen Sie einen anderen aus.";
                return -1;
            }
            // Amazon and eBay shops answer 0 with a message, and nothing is sent.
            if (shop.GetType().ToString().Contains("amazon"))
            {
                Fehlermeldung = "Diese Funktion wird von Amazon derzeitig nicht untersützt.";
                return 0;
            }
            if (shop.GetType().ToString().Contains("ebay"))
            {
                Fehlermeldung = "Diese Funktion wird von eBay derzeitig nicht untersützt.";
                return 0;
            }

			return CallFunction("SET_ARTICLES", XMLFile, out Fehlermeldung);
        }

        /// <summary>
        /// Bestellstatus vom Webshop setzen
        /// </summary>
        /// <param name="XMLFile"></param>
        /// <returns></returns>
        public static int SetOrderStatus([MarshalAs(UnmanagedType.BStr)]String XMLFile, [MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
        {
            if (shop == null)
            {
                Fehlermeldung = "Der von Ihnen gewählte Webshop wurde im System nicht gefunden, bitte wählen Sie einen anderen aus.";
                return -1;
            }
            if (shop.GetType().ToString().Contains("amazon"))
            {
                Fehlermeldung = "Diese Funktion wird von Amazon derzeitig nicht untersützt.";
                return 0;
            }
            if (shop.GetType().ToString().Contains("ebay"))
            {
                Fehlermeldung = "Diese Funktion wird von eBay derzeitig nicht untersützt.";
                return 0;
            }
			// The file is passed as both the result and the input path, with the operation name
			// "SET_ORDERSTATESFROMFILE".
			return CallFunction("SET_ORDERSTATESFROMFILE", XMLFile, out Fehlermeldung);
        }

		/// <summary>
		/// Shop und Einstellungsklasse entladen
		/// </summary>
		/// <param name="Fehlermeldung"></param>
		/// <returns></returns>
		public static int DeInit([MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
		{
			// Returns 1 when nothing was initialised too, so it can be called any number of times.
			Fehlermeldung = "";
			try
			{
				//Amazon-Secretkey löschen, weil dieser jedenfalls wegwerders ist
				if (shop != null)
				{
					// This test compares the exact runtime type, not the type name text used by
					// the other methods, so only that class clears the key.
					if (shop.GetType() == typeof(de.welrotix.ShopConnector.model.shops.amazon.amazon))
					{
						Properties.Settings s = new Properties.Settings();
						// Saved, so the key is cleared in the stored settings too.
						s.amazon_secrectAccessKey = "";
						s.Save();
					}

					// The shop is cleared before the worker is released, so a failing Dispose
					// still leaves no shop behind.
					shop = null;
				}
				// Clearing the worker means the next Init call builds a new worker and a new shop.
				// Its dialog is released first, since a closed dialog is not disposed.
				if (worker != null)
				{
					worker.Dispose();
				}
				worker = null;
			}
			catch (Exception E)
			{
				// If Dispose throws, the worker field is left unchanged and -1 is returned.
				Logger.LogError(E);
				return -1;
			}
			return 1;
		}

        /// <summary>
        /// SetStocksWert
        /// </summary>
        /// <param name="XMLFile"></param>
        /// <returns></returns>
        public static int SetStockValues([MarshalAs(UnmanagedType.BStr)]String XMLFile, [MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
		{
            // Amazon and eBay shops answer 0 with a message, and no stock file is sent.
            if (shop == null)
            {
                Fehlermeldung = "Der von Ihnen gewählte Webshop wurde im System nicht gefunden, bitte wählen Sie einen anderen aus.";
                return -1;
            }
            if (shop.GetType().ToString().Contains("amazon"))
            {
                Fehlermeldung = "Diese Funktion wird von Amazon derzeitig nicht untersützt.";
                return 0;
            }
            if (shop.GetType().ToString().Contains("ebay"))
            {
                Fehlermeldung = "Diese Funktion wird von eBay derzeitig nicht untersützt.";
                return 0;
            }
			return CallFunction("SET_STOCKVALUES", XMLFile, out Fehlermeldung);
        }

        /// <summary>
        ///  PriceListen an den Webshop setzen
        /// </summary>
        /// <param name="XMLFile"></param>
        /// <param name="Fehlermeldung"></param>
        /// <returns></returns>
        public static int SetPriceLists([MarshalAs(UnmanagedType.BStr)]String XMLFile, [MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung)
		{
            if (shop == null)
            {
                Fehlermeldung = "Der von Ihnen gewählte Webshop wurde im System nicht gefunden, bitte wählen Sie einen anderen aus.";
                return -1;
            }
            if (shop.GetType().ToString().Contains("amazon"))
            {
                Fehlermeldung = "Diese Funktion wird von Amazon derzeitig nicht untersützt.";
                return 0;
            }
            if (shop.GetType().ToString().Contains("ebay"))
            {
                Fehlermeldung = "Diese Funktion wird von eBay derzeitig nicht untersützt.";
                return 0;
            }
			// The worker gets the operation name "SET_PRICELISTS", while FunctionSupported tests
			// this operation through the article export.
			return CallFunction("SET_PRICELISTS", XMLFile, out Fehlermeldung);
        }

        /// <summary>
        /// SetArticlePrices, also zB für Aktionszeitraum die Preise parallel im Shop setzen.
        /// </summary>
        /// <param name="XMLFile"></param>
        /// <param name="Fehlermeldung"></param>
        /// <returns></returns>
        public static int SetArticlePrices([MarshalAs(UnmanagedType.BStr)]String XMLFile, [MarshalAs(UnmanagedType.BStr)]out String Fehlermeldung) 
		{
            if (shop == null)
            {
                Fehlermeldung = "Der von Ihnen gewählte Webshop wurde im System nicht gefunden, bitte wählen Sie einen anderen aus.";
                return -1;
            }
            if (shop.GetType().ToString().Contains("amazon"))
            {
                Fehlermeldung = "Diese Funktion wird von Amazon derzeitig nicht untersützt.";
                return 0;
            }
            if (shop.GetType().ToString().Contains("ebay"))
            {
                Fehlermeldung = "Diese Funktion wird von eBay derzeitig nicht untersützt.";
                return 0;
            }
			// Like the other setters, this one answers 0 for Amazon and eBay, -1 without a shop,
			// and otherwise returns the worker's mapped count.
			return CallFunction("SET_ARTICLEPRICES", XMLFile, out Fehlermeldung);
        }
	}

	#endregion
}
