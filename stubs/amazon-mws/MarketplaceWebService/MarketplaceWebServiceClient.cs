// Stand-in for the report client of the marketplace web service client library, which no
// registry serves. It answers from the local folder that ReportStore describes (environment
// variable AMAZON_MWS_STANDIN_DIR), not from the service at ServiceURL; it sends nothing and
// retries nothing. Listings come in pages of ten, with a NextToken while more follow.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using MarketplaceWebService.Model;

namespace MarketplaceWebService
{
    public class MarketplaceWebServiceClient : MarketplaceWebService
    {
        private const int PageSize = 10;
        private const string ReportListKind = "ReportList";
        private const string ReportRequestListKind = "ReportRequestList";

        /// <summary>
        /// Takes what the library's client is made with; the stand-in needs none of it.
        /// </summary>
        public MarketplaceWebServiceClient(string accessKeyId, string secretAccessKey, MarketplaceWebServiceConfig config)
        {
        }

        /// <summary>
        /// Sets the schedule of one report type, replacing an earlier one, and keeps it in the
        /// state file. Count is the number of schedules the type has afterwards.
        /// </summary>
        public ManageReportScheduleResponse ManageReportSchedule(ManageReportScheduleRequest request)
        {
            return Call(request.Merchant, () =>
            {
                Require(request.ReportType, "ReportType");
                Require(request.Schedule, "Schedule");
                ReportStore store = new ReportStore();
                XElement state = store.LoadState();
                state.Elements("Schedule").Where(e => (string)e.Attribute("ReportType") == request.ReportType).Remove();
                state.Add(new XElement("Schedule",
                    new XAttribute("ReportType", request.ReportType),
                    new XAttribute("Schedule", request.Schedule),
                    new XAttribute("Merchant", request.Merchant),
                    new XAttribute("Updated", DateTime.UtcNow)));
                store.SaveState(state);
                int count = state.Elements("Schedule").Count(e => (string)e.Attribute("ReportType") == request.ReportType);
                return new ManageReportScheduleResponse
                {
                    ManageReportScheduleResult = new ManageReportScheduleResult { Count = count }
                };
            });
        }

        public GetReportListResponse GetReportList(GetReportListRequest request)
        {
            return Call(request.Merchant, () =>
            {
                ListQuery query = new ListQuery
                {
                    Kind = ReportListKind,
                    Types = ListOf(request.ReportTypeList == null ? null : request.ReportTypeList.Type),
                    RequestIds = ListOf(request.ReportRequestIdList == null ? null : request.ReportRequestIdList.Id),
                    FromDate = request.IsSetAvailableFromDate() ? request.AvailableFromDate : (DateTime?)null,
                    Acknowledged = request.IsSetAcknowledged() ? request.Acknowledged : (bool?)null
                };
                string nextToken;
                List<ReportInfo> page = ReportPage(query, out nextToken);
                return new GetReportListResponse
                {
                    GetReportListResult = new GetReportListResult { ReportInfo = page, NextToken = nextToken }
                };
            });
        }

        public GetReportListByNextTokenResponse GetReportListByNextToken(GetReportListByNextTokenRequest request)
        {
            return Call(request.Merchant, () =>
            {
                Require(request.NextToken, "NextToken");
                string nextToken;
                List<ReportInfo> page = ReportPage(ListQuery.FromToken(request.NextToken, ReportListKind), out nextToken);
                return new GetReportListByNextTokenResponse
                {
                    GetReportListByNextTokenResult = new GetReportListByNextTokenResult
                    {
                        ReportInfo = page,
                        HasNext = nextToken != null,
                        NextToken = nextToken
                    }
                };
            });
        }

        /// <summary>
        /// Writes the report into the stream given as request.Report, which stays open, and answers
        /// the Base64 MD5 of what was written.
        /// </summary>
        public GetReportResponse GetReport(GetReportRequest request)
        {
            return Call(request.Merchant, () =>
            {
                Require(request.ReportId, "ReportId");
                if (request.Report == null)
                    throw new MarketplaceWebServiceException("No stream to write report " + request.ReportId + " into.");
                byte[] content = File.ReadAllBytes(new ReportStore().Find(request.ReportId).Path);
                request.Report.Write(content, 0, content.Length);
                request.Report.Flush();
                // The library takes ContentMD5 from the service's response. This stub hashes the
                // bytes it has just written, so the hash always matches the stream's content.
                using (MD5 md5 = MD5.Create())
                {
                    return new GetReportResponse
                    {
                        GetReportResult = new GetReportResult { ContentMD5 = Convert.ToBase64String(md5.ComputeHash(content)) }
                    };
                }
            });
        }

        /// <summary>
        /// Sets or clears the acknowledged flag of the given reports in the state file. Count is the
        /// number of those reports that exist.
        /// </summary>
        public UpdateReportAcknowledgementsResponse UpdateReportAcknowledgements(UpdateReportAcknowledgementsRequest request)
        {
            return Call(request.Merchant, () =>
            {
                List<string> ids = ListOf(request.ReportIdList == null ? null : request.ReportIdList.Id);
                if (ids.Count == 0)
                    throw new MarketplaceWebServiceException("ReportIdList is required.");
                ReportStore store = new ReportStore();
                HashSet<string> known = new HashSet<string>(store.Reports().Where(r => r.HasData).Select(r => r.ReportId));
                XElement state = store.LoadState();
                int count = 0;
                foreach (string id in ids.Distinct().Where(known.Contains))
                {
                    state.Elements("Acknowledgement").Where(e => (string)e.Attribute("ReportId") == id).Remove();
                    if (request.Acknowledged)
                        state.Add(new XElement("Acknowledgement", new XAttribute("ReportId", id), new XAttribute("Date", DateTime.UtcNow)));
                    count++;
                }
                store.SaveState(state);
                return new UpdateReportAcknowledgementsResponse
                {
                    UpdateReportAcknowledgementsResult = new UpdateReportAcknowledgementsResult { Count = count }
                };
            });
        }

        public GetReportRequestListResponse GetReportRequestList(GetReportRequestListRequest request)
        {
            return Call(request.Merchant, () =>
            {
                ListQuery query = new ListQuery
                {
                    Kind = ReportRequestListKind,
                    Types = ListOf(request.ReportTypeList == null ? null : request.ReportTypeList.Type),
                    Statuses = ListOf(request.ReportProcessingStatusList == null ? null : request.ReportProcessingStatusList.Status),
                    FromDate = request.IsSetRequestedFromDate() ? request.RequestedFromDate : (DateTime?)null
                };
                string nextToken;
                List<ReportRequestInfo> page = RequestPage(query, out nextToken);
                return new GetReportRequestListResponse
                {
                    GetReportRequestListResult = new GetReportRequestListResult { ReportRequestInfo = page, NextToken = nextToken }
                };
            });
        }

        public GetReportRequestListByNextTokenResponse GetReportRequestListByNextToken(GetReportRequestListByNextTokenRequest request)
        {
            return Call(request.Merchant, () =>
            {
                Require(request.NextToken, "NextToken");
                string nextToken;
                List<ReportRequestInfo> page = RequestPage(ListQuery.FromToken(request.NextToken, ReportRequestListKind), out nextToken);
                return new GetReportRequestListByNextTokenResponse
                {
                    GetReportRequestListByNextTokenResult = new GetReportRequestListByNextTokenResult
                    {
                        ReportRequestInfo = page,
                        HasNext = nextToken != null,
                        NextToken = nextToken
                    }
                };
            });
        }

        /// <summary>
        /// Reports with data that pass every filter the query holds.
        /// </summary>
        private static List<ReportInfo> ReportPage(ListQuery query, out string nextToken)
        {
            // Without AvailableFromDate, the service lists only reports from the last 90 days.
            // This stub has no such limit: an unset date lists every report file, however old.
            IEnumerable<StoredReport> reports = new ReportStore().Reports().Where(r => r.HasData
                && (query.Types.Count == 0 || query.Types.Contains(r.ReportType))
                && (query.RequestIds.Count == 0 || query.RequestIds.Contains(r.ReportRequestId))
                && (!query.FromDate.HasValue || r.AvailableDate >= query.FromDate.Value.ToUniversalTime())
                && (!query.Acknowledged.HasValue || r.Acknowledged == query.Acknowledged.Value));
            return Page(reports, query, out nextToken)
                .Select(r => new ReportInfo { ReportId = r.ReportId, Acknowledged = r.Acknowledged })
                .ToList();
        }

        /// <summary>
        /// Report requests that pass every filter the query holds; an empty report file stands for a
        /// request that finished without data.
        /// </summary>
        private static List<ReportRequestInfo> RequestPage(ListQuery query, out string nextToken)
        {
            IEnumerable<StoredReport> requests = new ReportStore().Reports().Where(r =>
                (query.Types.Count == 0 || query.Types.Contains(r.ReportType))
                && (query.Statuses.Count == 0 || query.Statuses.Contains(r.HasData ? "_DONE_" : "_DONE_NO_DATA_"))
                && (!query.FromDate.HasValue || r.AvailableDate >= query.FromDate.Value.ToUniversalTime()));
            return Page(requests, query, out nextToken)
                .Select(r => new ReportRequestInfo
                {
                    ReportRequestId = r.ReportRequestId,
                    GeneratedReportId = r.HasData ? r.ReportId : null
                })
                .ToList();
        }

        private static List<StoredReport> Page(IEnumerable<StoredReport> matches, ListQuery query, out string nextToken)
        {
            List<StoredReport> all = matches.ToList();
            List<StoredReport> page = all.Skip(query.Offset).Take(PageSize).ToList();
            nextToken = null;
            if (query.Offset + PageSize < all.Count)
            {
                query.Offset += PageSize;
                nextToken = query.ToToken();
            }
            return page;
        }

        private static List<string> ListOf(List<string> values)
        {
            return values == null ? new List<string>() : values.Where(v => !String.IsNullOrEmpty(v)).ToList();
        }

        private static void Require(string value, string name)
        {
            if (String.IsNullOrEmpty(value))
                throw new MarketplaceWebServiceException(name + " is required.");
        }

        /// <summary>
        /// Every call needs the merchant; any other failure, such as an unreadable file, reaches the
        /// caller as a MarketplaceWebServiceException, as a failed service call would.
        /// </summary>
        private static T Call<T>(string merchant, Func<T> call)
        {
            Require(merchant, "Merchant");
            try
            {
                return call();
            }
            catch (MarketplaceWebServiceException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new MarketplaceWebServiceException(ex.Message, ex);
            }
        }
    }
}
