/*
 * Drives Amazon Marketplace Web Service report handling for two report types: the order report
 * named by Resources._GET_ORDERS_DATA_ and the fulfilled-shipments report named by
 * Resources._GET_AMAZON_FULFILLED_SHIPMENTS_DATA_. All methods share one service client built in
 * the constructor, plus the inherited merchant ID and start date. The steps are to schedule a
 * report type, list the reports available since Amazon_dateFrom, download each report by ID into a
 * file under ShopConnectorPaths.AmazonPath(), and acknowledge the processed IDs. The FBA path adds
 * a step: RequestReportFBA lists finished report requests, whose request IDs getFBAReportList can
 * then filter by. Service errors are logged and turned into false or an int status code rather
 * than rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using de.welrotix.ShopConnector.Properties;
using MarketplaceWebService;
using MarketplaceWebService.Model;
using de.welrotix.ShopConnector.helperclass;

namespace de.welrotix.ShopConnector.model.shops.amazon.service.caller
{
    class ReportCaller : AmazonSettings
    {
        /// <summary>
        /// Created once in the constructor and reused by every request this instance sends.
        /// </summary>
        private readonly MarketplaceWebService.MarketplaceWebService service;

        public ReportCaller()
        {
            // The credentials come from the AmazonSettings base class, and getAmazonReportConfig
            // supplies the client configuration.
            this.service = new MarketplaceWebServiceClient(Amazon_accessKeyId,
                Amazon_secrectAccessKey, getAmazonReportConfig());
            // The download methods open files directly under this directory, so it must exist
            // before any FileStream is created there.
            if (!Directory.Exists(ShopConnectorPaths.AmazonPath()))
                Directory.CreateDirectory(ShopConnectorPaths.AmazonPath());
        }

        /// <summary>
        /// Die benötigten Berichte für die Importierung beantragen. Hierzu gehören : 
        /// Offene Bestellungsberichte.
        /// </summary>
        public bool ManageReportSchedule()
        {
            try
            {
                ManageReportScheduleRequest request = new ManageReportScheduleRequest();
                request.Merchant = Amazon_merchantId;
                request.ReportType = Resources._GET_ORDERS_DATA_;
                // Asks Amazon to generate the order report every 30 minutes, so new orders show up
                // in later getReportList calls without a separate request.
                request.Schedule = "_30_MINUTES_";

                ManageReportScheduleResponse response = service.ManageReportSchedule(request);

                // Returns true only when a result element is present and holds at least one
                // schedule entry.
                if (response.IsSetManageReportScheduleResult())
                    return response.ManageReportScheduleResult.Count > 0;
                else
                    return false; // Kein ManageReportScheduleResult - Element innerhalb der Antwort
            }
            catch (MarketplaceWebServiceException ex)
            {
                Logger.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Ein Bericht ist die technische Grundlage für eine Bestellung. Ohne Bestellungsbericht können keine Bestellungen
        /// verarbeitet werden.
        /// </summary>
        public bool getReport(String reportID)
        {
            try
            {
                // A new Settings instance is created here to read amazon_merchant_kind.
                Properties.Settings settings = new Properties.Settings();

                GetReportRequest request = new GetReportRequest();

                // Pfad anpassen je nachdem, ob singlechannel/multichannel 
                string path;
                // Merchant kind "sc" saves the report as XML, and any other value saves it as
                // text. For example, ID "123" with kind "sc" becomes AmazonPath() + "123.xml" with
                // no separator added, so the base path supplies it.
                if (settings.amazon_merchant_kind == "sc")
                {
                    path = ShopConnectorPaths.AmazonPath() + reportID + ".xml";
                }
                else path = ShopConnectorPaths.AmazonPath() + reportID + ".txt";

                // OpenOrCreate reuses a file left from an earlier run of the same report ID
                // instead of failing.
                FileStream fs = new FileStream(path, FileMode.OpenOrCreate);

                request.Merchant = Amazon_merchantId;
                // The client writes the downloaded report body into this stream, so it must stay
                // open until GetReport returns.
                request.Report = fs;
                request.ReportId = reportID;

                GetReportResponse response = null;
                // This catch handles every exception from GetReport, service errors included. It
                // logs the report ID and removes the partly written file, so the outer catch never
                // sees an error from the download itself.
                try
                {
                    response = service.GetReport(request);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex.Message + " - Bestellbericht : " + reportID);
                    //Im Fehlerfall, Datei schließen und ggf. löschen
                    fs.Close();

                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    return false;
                }

                // A null response is treated as a failed download, but the file is kept.
                if (response == null)
                {
                    fs.Close();
                    return false;
                }

                // Optional : Ergebnisse prüfen.
                if (response.IsSetGetReportResult())
                {

                    // Success is judged only by whether ContentMD5 is present in the result. In
                    // both branches the stream is closed before returning.
                    if (response.GetReportResult.IsSetContentMD5())
                    {
                        fs.Close();
                        return true;
                    }
                    else
                    {
                        fs.Close();
                        return false; // Datei konnte nicht gespeichert werden, Festplatte verfügt evt. nicht über genügend Speicher.
                    }
                }
                else
                {
                    fs.Close();
                    return false; // Konnte nicht heruntergeladen werden. Später erneut laden.
                }
            }
            catch (MarketplaceWebServiceException ex)
            {
                Logger.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Follows continuation tokens until the service reports no more pages and gathers every
        /// page's ReportInfo into one list. Three pages, for example, mean three requests, each
        /// using the token from the page before.
        /// </summary>
        private IEnumerable<ReportInfo> GetReportListByNextToken(string token)
        {
            List<ReportInfo> list = new List<ReportInfo>();
           
            try
            {
                bool hasNext;
                do
                {
                    GetReportListByNextTokenRequest request = new GetReportListByNextTokenRequest();
                    request.Merchant = Amazon_merchantId;
                    request.NextToken = token;

                    GetReportListByNextTokenResponse response = service.GetReportListByNextToken(request);

                    if (response.IsSetGetReportListByNextTokenResult())
                    {
                        var result = response.GetReportListByNextTokenResult;

                        // The entries of each page are appended before the HasNext check, so the
                        // last page is included as well.
                        list.AddRange(result.ReportInfo);
                        hasNext = result.HasNext;

                        if (hasNext)
                        {
                            // The token is replaced only when another page exists; otherwise the
                            // loop ends on this pass.
                            token = result.NextToken;
                        }
                    }
                    else hasNext = false;
                } while (hasNext); // Falls weitere Ergebnisse.
                // A page without a result element also ends the loop, and the entries gathered up
                // to then are returned.
                return list;
            }
            catch (MarketplaceWebServiceException ex)
            {
                Logger.LogError(ex); 
                // On a service error, the pages already fetched are returned rather than an empty
                // list.
                return list;
            }
        }
        
        /// <summary>
        /// Eine Liste vorhandener, unbestätigter Berichte seit einem letzten Abfragezeitpunkt abfragen
        /// </summary>
        public int getReportList(out List<ReportInfo> reportList)
        {
            // The out list is assigned before the try, so the caller gets an empty list even when
            // the request fails.
            reportList = new List<ReportInfo>();

            try
            {
                // Frage nach Berichten des letzten (oder von 4 Tagen) Importierungspunkt wenn noch nicht vorhanden

                GetReportListRequest request = new GetReportListRequest();
                request.Merchant = Amazon_merchantId;
                // Amazon_dateFrom sets the earliest availability date that is asked for.
                request.AvailableFromDate = Amazon_dateFrom;
                request.ReportTypeList = new TypeList();
                // Acknowledged reports are left out, so a report comes back in later lists until
                // UpdateReportAcknowledgements confirms it.
                request.Acknowledged = false;
                // Only the order report type is listed.
                request.ReportTypeList.Type = new List<String>() { Resources._GET_ORDERS_DATA_ };

                GetReportListResponse response = service.GetReportList(request);

                if (response.IsSetGetReportListResult())
                {
                    GetReportListResult list = response.GetReportListResult;
                    reportList.AddRange(list.ReportInfo);
                    // A non-empty NextToken means the first response was cut short, so the
                    // remaining pages are fetched and appended after the first page.
                    if (!String.IsNullOrEmpty(list.NextToken))
                    {
                        var result = GetReportListByNextToken(list.NextToken);
                        if(result != null) reportList.AddRange(result);
                    }
                    // Returns 1 when a result element was present (even if it listed no reports),
                    // 0 when it was missing, and -1 after a service error.
                    return 1;
                }
                else
                    return 0;
            }
            catch (MarketplaceWebServiceException ex)
            {
                Logger.LogError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Rückmeldung an den Amazon Report Server, den Bericht als erfolgreich erhalten und verarbeitet entgegenzunehmen.
        /// Sollte eine Verarbeitung nicht möglich gewesen sein, so wird dieser Bericht im nächsten Durchlauf erneut geholt.
        /// </summary>
        public int UpdateReportAcknowledgements(List<String> reportIDs)
        {
            try
            {
                UpdateReportAcknowledgementsRequest request = new UpdateReportAcknowledgementsRequest();
                // Setting Acknowledged to true takes these reports out of the unacknowledged lists
                // that getReportList and getFBAReportList request.
                request.Acknowledged = true;
                request.Merchant = Amazon_merchantId;
                request.ReportIdList = new IdList();
                // The caller's ID list is assigned as it is, without being copied.
                request.ReportIdList.Id = reportIDs;

                UpdateReportAcknowledgementsResponse response = service.UpdateReportAcknowledgements(request);

                // Returns 1 only when the result holds at least one entry. A missing result, an
                // empty result and a service error all return -1.
                if (response.IsSetUpdateReportAcknowledgementsResult())
                    if (response.UpdateReportAcknowledgementsResult.Count > 0)
                        return 1;
                    else
                        return -1;

                return -1;
            }
            catch (MarketplaceWebServiceException ex)
            {
                Logger.LogError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Works like ManageReportSchedule, but schedules the fulfilled-shipments report once a
        /// day.
        /// </summary>
        public bool ManageReportScheduleFBA()
        {
            try
            {
                ManageReportScheduleRequest request = new ManageReportScheduleRequest();
                request.Merchant = Amazon_merchantId;
                request.ReportType = Resources._GET_AMAZON_FULFILLED_SHIPMENTS_DATA_;
                request.Schedule = "_1_DAY_";

                ManageReportScheduleResponse response = service.ManageReportSchedule(request);

                if (response.IsSetManageReportScheduleResult())
                    return response.ManageReportScheduleResult.Count > 0;
                else
                    return false; // Kein ManageReportScheduleResult - Element innerhalb der Antwort
            }
            catch (MarketplaceWebServiceException ex)
            {
                Logger.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Abgeschlossene FBA Berichtsanforderungen abfragen, deren Berichte im nächsten Durchlauf heruntergeladen werden können.
        /// </summary>
        public int RequestReportFBA(out List<ReportRequestInfo> reportList)
        {
            // As in getReportList, the out list is set up front so failures still leave an empty
            // list.
            reportList = new List<ReportRequestInfo>();

            try
            {
                // Frage nach Berichten des letzten (oder von 4 Tagen) Importierungspunkt wenn noch nicht vorhanden

                GetReportRequestListRequest request = new GetReportRequestListRequest();
                request.Merchant = Amazon_merchantId;
                // Filters report requests by when they were requested, not by when their reports
                // became available.
                request.RequestedFromDate = Amazon_dateFrom;
                request.ReportTypeList = new TypeList();
                request.ReportTypeList.Type = new List<String>() { Resources._GET_AMAZON_FULFILLED_SHIPMENTS_DATA_ };
                request.ReportProcessingStatusList = new StatusList();
                // Only requests with processing status _DONE_ are returned, since only finished
                // requests have a report to fetch.
                request.ReportProcessingStatusList.Status = new List<String>() { "_DONE_" };

                GetReportRequestListResponse response = service.GetReportRequestList(request);

                if (response.IsSetGetReportRequestListResult())
                {
                    GetReportRequestListResult list = response.GetReportRequestListResult;
                    reportList.AddRange(list.ReportRequestInfo);
                    if (!String.IsNullOrEmpty(list.NextToken))
                    {
                        // Remaining pages are fetched by token through the request-list helper and
                        // appended after the first page.
                        var result = GetReportRequestInfoByNextToken(list.NextToken);
                        if (result != null) reportList.AddRange(result);
                    }
                    // Uses the same 1, 0 and -1 return codes as getReportList.
                    return 1;
                }
                else
                    return 0;
            }
            catch (MarketplaceWebServiceException ex)
            {
                Logger.LogError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Follows the same token loop as GetReportListByNextToken, but for report request entries,
        /// and also returns whatever was gathered when a service error occurs.
        /// </summary>
        private IEnumerable<ReportRequestInfo> GetReportRequestInfoByNextToken(string token)
        {
            List<ReportRequestInfo> list = new List<ReportRequestInfo>();
           
            try
            {
                bool hasNext;
                do
                {
                    GetReportRequestListByNextTokenRequest request = new GetReportRequestListByNextTokenRequest();
                    request.Merchant = Amazon_merchantId;
                    request.NextToken = token;

                    GetReportRequestListByNextTokenResponse response = service.GetReportRequestListByNextToken(request);

                    if (response.IsSetGetReportRequestListByNextTokenResult())
                    {
                        var result = response.GetReportRequestListByNextTokenResult;

                        list.AddRange(result.ReportRequestInfo);
                        // HasNext decides whether another request is sent with the token taken
                        // from this page.
                        hasNext = result.HasNext;

                        if (hasNext)
                        {
                            token = result.NextToken;
                        }
                    }
                    else hasNext = false;
                } while (hasNext); // Falls weitere Ergebnisse.
                return list;
            }
            catch (MarketplaceWebServiceException ex)
            {
                Logger.LogError(ex);
                return list;
            }
        }

        /// <summary>
        /// Unlike getReport, this method always writes .txt and never deletes the file on failure.
        /// A service error from GetReport closes the stream before it is logged.
        /// </summary>
        public bool getFBAReport(String reportID)
        {
            // Declared outside the try so the catch block can close the stream.
            FileStream fs = null;
            try
            {
                GetReportRequest request = new GetReportRequest();

                fs = new FileStream(ShopConnectorPaths.AmazonPath() + reportID + ".txt", 
                    FileMode.OpenOrCreate);

                request.Merchant = Amazon_merchantId;
                request.Report = fs;
                request.ReportId = reportID;

                // There is no inner catch here, so a service error from GetReport goes straight to
                // the outer catch block.
                GetReportResponse response = service.GetReport(request);

                // Optional : Ergebnisse prüfen.
                if (response.IsSetGetReportResult())
                {
                    // As in getReport, a present ContentMD5 is taken as a completed download.
                    if (response.GetReportResult.IsSetContentMD5())
                    {
                        fs.Close();
                        return true;
                    }
                    else
                    {
                        fs.Close();
                        return false;
                    }
                }
                else
                {
                    fs.Close();
                    return false;    // Konnte nicht heruntergeladen werden. Später erneut laden.
                }
            }
            catch (MarketplaceWebServiceException ex)
            {
                fs.Close();
                Logger.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Lists unacknowledged fulfilled-shipments reports, limited to the given report request
        /// IDs and to the start date in Amazon_dateFrom.
        /// </summary>
        public int getFBAReportList(out List<ReportInfo> reportList, List<string> reportRequestIds)
        {
            reportList = new List<ReportInfo>();

            try
            {
                // Frage nach Berichten des letzten (oder von 4 Tagen) Importierungspunkt wenn noch nicht vorhanden

                GetReportListRequest request = new GetReportListRequest();
                request.Merchant = Amazon_merchantId;
                request.AvailableFromDate = Amazon_dateFrom;
                request.ReportTypeList = new TypeList();
                // As in getReportList, only unacknowledged reports are asked for, so a report
                // keeps coming back until it is acknowledged.
                request.Acknowledged = false;
                request.ReportTypeList.Type = new List<String>() { Resources._GET_AMAZON_FULFILLED_SHIPMENTS_DATA_ };
                request.ReportRequestIdList = new IdList();
                // Limits the list to reports made by these requests, so only reports from the
                // given request IDs are listed.
                request.ReportRequestIdList.Id = reportRequestIds;

                GetReportListResponse response;
                // Any exception from GetReportList, including a service error, is logged here and
                // returns 0. The outer catch therefore does not return -1 for failures of this
                // call.
                try
                {
                    response = service.GetReportList(request);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex.Message + " - FBA Bestellberichte");
                    return 0;
                }

                if (response.IsSetGetReportListResult())
                {
                    GetReportListResult list = response.GetReportListResult;
                    reportList.AddRange(list.ReportInfo);
                    if (!String.IsNullOrEmpty(list.NextToken))
                    {
                        // Continuation pages are fetched by the same token helper used for order
                        // reports, since the token request carries only the merchant and the
                        // token.
                        var result = GetReportListByNextToken(list.NextToken);
                        if (result != null) reportList.AddRange(result);
                    }
                    // Returns 1 when a result element was present and 0 when it was missing.
                    return 1;
                }
                else
                    return 0;
            }
            catch (MarketplaceWebServiceException ex)
            {
                Logger.LogError(ex);
                return -1;
            }
        }
    }
}
