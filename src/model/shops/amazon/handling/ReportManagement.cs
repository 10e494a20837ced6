/*
 * Pulls Amazon reports through ReportCaller, downloads them and acknowledges the ones that
 * downloaded. Each method reports its outcome as an int: 1 when reports were found, 0 when there
 * was nothing to do, and -1 after an exception was logged. getReports works from the plain report
 * list. getFBAReports first requests FBA reports, keeps the requests that produced a report, looks
 * those reports up in batches and handles only unacknowledged ones. Each method creates its own
 * ReportCaller, and the two share no state.
 */
using de.welrotix.ShopConnector.model.shops.amazon.service.caller;
using System.Collections.Generic;
using de.welrotix.ShopConnector.helperclass;
using System.Linq;

namespace de.welrotix.ShopConnector.model.shops.amazon.handling
{
    public class ReportManagement
    {
        /// <summary>
        /// Returns 1 for any non-empty list, even if every download fails. It returns 0 for a null
        /// or empty list and -1 after logging an exception.
        /// </summary>
        public static int  getReports()
        {

            try
            {

                ReportCaller reportcaller = new ReportCaller();
                List<MarketplaceWebService.Model.ReportInfo> reports;
                reportcaller.getReportList(out reports);

                if (reports != null && reports.Count > 0)
                {

                    List<string> ReportIds = new List<string>();

                    foreach (var item in reports)
                    {
                        // Only ids whose getReport call returned true are collected, so a report
                        // that failed to download is left out of the acknowledgement below.
                        if (reportcaller.getReport(item.ReportId))
                        {
                            ReportIds.Add(item.ReportId);
                        }
                    }

                    // Acknowledgement is skipped when nothing downloaded, so
                    // UpdateReportAcknowledgements is never called with an empty list.
                    if (ReportIds.Count > 0)
                    {
                        reportcaller.UpdateReportAcknowledgements(ReportIds);
                    }

                    return 1;
                }

                return 0;
            }
            catch (System.Exception e)
            {
                Logger.LogError(e);
                return -1;
            }

            
        }


        public static int getFBAReports()
        {
                        try
            {
            ReportCaller reportcaller = new ReportCaller();

                List<MarketplaceWebService.Model.ReportRequestInfo> reportsRequestInfos;
                reportcaller.RequestReportFBA(out reportsRequestInfos);

                if (reportsRequestInfos != null && reportsRequestInfos.Count >0)
                {
                    List<string> downloadedReportIds = new List<string>();
                    var generatedRequestIds = new List<string>();
                    foreach (var item in reportsRequestInfos)
                    {
                        // The request's ReportRequestId is collected here, not the generated
                        // report id, so the list passed to getFBAReportList below holds request
                        // ids.
                        if (item.GeneratedReportId!=null)
                        {
                            generatedRequestIds.Add(item.ReportRequestId);
                        }
                    }

                    if (generatedRequestIds.Count > 0) 
                    {
                        
                        List<MarketplaceWebService.Model.ReportInfo> reports = new List<MarketplaceWebService.Model.ReportInfo>();

                        // Request ids are handed to Splitter with a size of 100, and each batch it
                        // yields is queried separately. A null reportTemp from any batch makes
                        // AddRange throw, which ends in the catch with -1.
                        foreach (IEnumerable<string> batch in new Splitter<string>().Split(generatedRequestIds,100))
                        {
                            List<MarketplaceWebService.Model.ReportInfo> reportTemp;
                            reportcaller.getFBAReportList(out reportTemp, batch.ToList());
                            reports.AddRange(reportTemp);
                        }

                        // The variable is reused from here on: it now holds report ids, limited to
                        // reports not yet acknowledged. If every report is already acknowledged,
                        // the method returns 0.
                        generatedRequestIds = reports.Where(x => !x.Acknowledged).Select(z => z.ReportId).ToList();


                        if (generatedRequestIds.Count>0)
                        {
                            foreach (var item in generatedRequestIds)
                            {
                                if (reportcaller.getFBAReport(item))
                                {
                                    downloadedReportIds.Add(item);
                                }
                            }

                            if (downloadedReportIds.Count > 0)
                            {
                                reportcaller.UpdateReportAcknowledgements(downloadedReportIds);
                            }

                            // Returns 1 once unacknowledged reports were found, however many of
                            // their downloads succeeded.
                            return 1;
                        }
                        return 0;
                    }
                    return 0;
                    
                }
                return 0;

            }
                        catch (System.Exception e)
                        {
                            Logger.LogError(e);
                            return -1;
                        }
        }
    }
}
