using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.view;
using eBay.Service.Call;
using eBay.Service.Core.Sdk;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace de.welrotix.ShopConnector.model.shops.ebay.service
{
    /// <summary>
    /// Runs the eBay sign-in flow: get a session ID, let the user sign in with it in a browser
    /// form, then exchange that same session for a token.
    /// </summary>
    public class TokenCaller
    {

        /// <summary>
        /// Ruft den Token für ebay ab.
        /// </summary>
        /// <param name="token">out Token für alle anderen Abfragen an ebay.</param>
        /// <param name="error">out Ggf. auftretende Fehlermeldung.</param>
        /// <returns>1 = alles erledigt; 0 = Auth oder anderer Fehler; -1 = inner error (exception)</returns>
        public int GetToken(out String token, ref String error)
        {
            // The outputs are reset first, so a failed run never leaves a stale token behind.
            token = "";
            error = "";
            try
            {
                String session = "";
                // The order matters because each step needs the session from the first.
                // Short-circuiting skips the later steps after a failure. A -1 from an inner step
                // still ends here as 0, with that step's error text kept.
                if (getSession(out session, ref error) > 0 && getUserAuth(session, ref error) > 0 && getToken(session, out token,ref error) > 0)
                    return 1;
            }
            catch (Exception e)
            {
                error = "Fehler beim abholen des Tokens.";
                Logger.LogError(e);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Ruft die Session für ebay ab.
        /// </summary>
        /// <param name="session">out Die Session Id der vorgerufenen Session.</param>
        /// <param name="error">out Ggf. auftretende Fehlermeldung.</param>
        /// <returns>1 = alles erledigt; 0 = Auth oder anderer Fehler; -1 = inner error (exception)</returns>
        int getSession(out string session, ref string error)
        {
            session = "";
            error = "";
            ApiContext apiContext = EbayApi.BuildApiContext();
            try
            {


                GetSessionIDCall sessionIDCall = new GetSessionIDCall(apiContext);

                sessionIDCall.Version = apiContext.Version;

                // The RuName from the API context must match the one used in the sign-in URL, or
                // the session cannot be authorised.
                session = sessionIDCall.GetSessionID(apiContext.RuName);

                sessionIDCall.ApiContext = null; //Freigeben der Ressourcen.

                return 1;
            }
            catch (Exception e)
            {
                error = "Fehler beim abholen der Session.";
                Logger.LogError(e);
                return -1;
            }
        }


        /// <summary>
        /// Struct enthält Daten zu den einzelnen ebay solcalled Standorten.
        /// </summary>
        private struct EbaySites
        {
            public eBay.Service.Core.Soap.SiteCodeType SiteCode { get; set; }
            public string TopLevelDomain { get; set; }
            //siteId is an int; The eBay Site ID of the member's country of registration.
            public int SiteId { get; set; }
        }


        /// <summary>
        /// User für die gegebene Session Authentifizieren.
        /// </summary>
        /// <param name="session">Die vorraussetzende Session für die dann Authentifiziert wird.</param>
        /// <param name="error">out Ggf. auftretende Fehlermeldung.</param>
        /// <returns>1 = alles erledigt; 0 = Auth oder anderer Fehler; -1 = inner error (exception)</returns>
        int getUserAuth(String session, ref string error)
        {
            var settings = new Properties.Settings();

            // Finds the site entry by the configured numeric site ID. If no ID matches, the
            // default struct is used, and its TopLevelDomain is null.
            var ebaySite = ebaySites().FirstOrDefault(c => c.SiteId == settings.ebay_site);
            error = "";
            ApiContext apiContext = EbayApi.BuildApiContext();

            try
            {
                //Add sandbox when enabled
                string sandbox = settings.ebay_sandbox ? ".sandbox" : "";
                //URL to your auth page redirect.

                string url = String.Format("https://signin{0}.ebay.{1}/ws/eBayISAPI.dll?SignIn&runame={2}&SessID={3}"
                                        , sandbox, ebaySite.TopLevelDomain, apiContext.RuName, HttpUtility.UrlEncode(session));


                //Open Webform with auth page.
                //Thread is needed because otherwise webform app and default form will be conflicting
                DialogResult? dr = null;
                // Windows Forms dialogs need an STA thread. Join blocks the caller until the
                // dialog closes, so the token is fetched only afterwards.
                Thread t = new Thread(delegate ()
                {
                    using (formEbayAuth web = new formEbayAuth(url, settings.ebay_sandbox))
                    {
                        dr = web.ShowDialog();
                    }
                });
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                t.Join();
                // A result of OK or Cancel counts as done, so closing the form still lets the
                // token fetch run. Any other result, or no result, returns 0.
                if (dr.HasValue)
                {
                    if (dr.Value == DialogResult.OK || dr.Value == DialogResult.Cancel)
                        return 1;
                }
            }
            catch (Exception e)
            {
                error = "Fehler beim Authentifizieren.";
                Logger.LogError(e);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Liste zur suche nach standorten.
        /// </summary>
        /// <returns>Liste an standorten.</returns>
        IEnumerable<EbaySites> ebaySites()
        {
            // The site ID is the key used for lookup. Some domains appear more than once (be, ca,
            // com), so the domain alone does not identify a site.
            return new List<EbaySites>
            {
                new EbaySites {TopLevelDomain = "au", SiteId = 15, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Australia },
                new EbaySites {TopLevelDomain = "at", SiteId = 16, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Austria },
                new EbaySites {TopLevelDomain = "be", SiteId = 123, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Belgium_Dutch },
                new EbaySites {TopLevelDomain = "be", SiteId = 23, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Belgium_French },
                new EbaySites {TopLevelDomain = "ca", SiteId = 2, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Canada },
                new EbaySites {TopLevelDomain = "ca", SiteId = 210, SiteCode = eBay.Service.Core.Soap.SiteCodeType.CanadaFrench },
                new EbaySites {TopLevelDomain = "cn", SiteId = 223, SiteCode = eBay.Service.Core.Soap.SiteCodeType.China },
                new EbaySites {TopLevelDomain = "fr", SiteId = 71, SiteCode = eBay.Service.Core.Soap.SiteCodeType.France },
                new EbaySites {TopLevelDomain = "de", SiteId = 77, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Germany },
                new EbaySites {TopLevelDomain = "hk", SiteId = 201, SiteCode = eBay.Service.Core.Soap.SiteCodeType.HongKong },
                new EbaySites {TopLevelDomain = "in", SiteId = 203, SiteCode = eBay.Service.Core.Soap.SiteCodeType.India },
                new EbaySites {TopLevelDomain = "ie", SiteId = 205, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Ireland },
                new EbaySites {TopLevelDomain = "it", SiteId = 101, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Italy },
                new EbaySites {TopLevelDomain = "my", SiteId = 207, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Malaysia },
                new EbaySites {TopLevelDomain = "nl", SiteId = 146, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Netherlands },
                new EbaySites {TopLevelDomain = "ph", SiteId = 211, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Philippines },
                new EbaySites {TopLevelDomain = "pl", SiteId = 212, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Poland },
                new EbaySites {TopLevelDomain = "sg", SiteId = 216, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Singapore },
                new EbaySites {TopLevelDomain = "es", SiteId = 186, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Spain },
                new EbaySites {TopLevelDomain = "se", SiteId = 218, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Sweden },
                new EbaySites {TopLevelDomain = "ch", SiteId = 193, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Switzerland },
                new EbaySites {TopLevelDomain = "tw", SiteId = 196, SiteCode = eBay.Service.Core.Soap.SiteCodeType.Taiwan },
                new EbaySites {TopLevelDomain = "co.uk", SiteId = 3, SiteCode = eBay.Service.Core.Soap.SiteCodeType.UK },
                new EbaySites {TopLevelDomain = "com", SiteId = 0, SiteCode = eBay.Service.Core.Soap.SiteCodeType.US },
                new EbaySites {TopLevelDomain = "com", SiteId = 100, SiteCode = eBay.Service.Core.Soap.SiteCodeType.eBayMotors },
                new EbaySites {TopLevelDomain = "com", SiteId = -1, SiteCode = eBay.Service.Core.Soap.SiteCodeType.CustomCode }
            };
        }

        /// <summary>
        /// Holt den Token für Standardabfragen an ebay ab.
        /// </summary>
        /// <param name="session">Die geöffnete Session für die der Token abgerufen werden soll.</param>
        /// <param name="error">out Ggf. auftretende Fehlermeldung.</param>
        /// <returns>1 = alles erledigt; 0 = Auth oder anderer Fehler; -1 = inner error (exception)</returns>
        int getToken(String session, out String token, ref string error)
        {
            token = "";
            error = "";
            ApiContext apiContext = EbayApi.BuildApiContext();
            try
            {
                // Must run after the user has signed in for this session ID, since the token is
                // issued for that session.
                FetchTokenCall TokenCall = new FetchTokenCall(apiContext);
                TokenCall.SessionID = session;
                TokenCall.Execute();
                token = TokenCall.eBayToken;
                // Detaches the context from the call once the token has been read.
                TokenCall.ApiContext = null;
                return 1;
            }
            catch (Exception e)
            {
                error = "Token konnte nicht abgeholt werden.";
                Logger.LogError(e);
                return -1;
            }
        }

        /// <summary>
        /// Testet den aktuellen Tokenstatus.
        /// </summary>
        /// <param name="error">out Ggf. auftretende Fehlermeldung.</param>
        /// <returns>1 = active; 0 = inactive; -1 = inner error (exception)</returns>
        public int GetTokenStatus(ref string error)
        {
            try
            {
                // Checks the token that the context from EbayApi carries. Any status other than
                // Active returns 0.
                GetTokenStatusCall tokenStatusCall = new GetTokenStatusCall(EbayApi.BuildApiContext());
                tokenStatusCall.Execute();
                if (tokenStatusCall.TokenStatus.Status == eBay.Service.Core.Soap.TokenStatusCodeType.Active)
                    return 1;
            }
            catch (Exception e)
            {
                error = "Token konnte nicht geprüft werden.";
                Logger.LogError(e);
                return -1;
            }
            return 0;
        }
    }
}
