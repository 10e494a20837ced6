// Stand-in for the GetReportRequestList and GetReportRequestListByNextToken requests, responses
// and results of the marketplace web service client library's report model. RequestedFromDate
// applies only when it was set.
using System;
using System.Collections.Generic;

namespace MarketplaceWebService.Model
{
    public class GetReportRequestListRequest
    {
        private DateTime? requestedFromDate;

        public string Merchant { get; set; }

        public TypeList ReportTypeList { get; set; }

        public StatusList ReportProcessingStatusList { get; set; }

        public DateTime RequestedFromDate
        {
            get { return requestedFromDate.GetValueOrDefault(); }
            set { requestedFromDate = value; }
        }

        internal bool IsSetRequestedFromDate()
        {
            return requestedFromDate.HasValue;
        }
    }

    public class GetReportRequestListResponse
    {
        public GetReportRequestListResult GetReportRequestListResult { get; set; }

        public bool IsSetGetReportRequestListResult()
        {
            return GetReportRequestListResult != null;
        }
    }

    /// <summary>
    /// Unlike the library's result, which also carries HasNext, this one shows that another page
    /// follows only by a NextToken that is not null.
    /// </summary>
    public class GetReportRequestListResult
    {
        public List<ReportRequestInfo> ReportRequestInfo { get; set; } = new List<ReportRequestInfo>();

        public string NextToken { get; set; }
    }

    public class GetReportRequestListByNextTokenRequest
    {
        public string Merchant { get; set; }

        public string NextToken { get; set; }
    }

    public class GetReportRequestListByNextTokenResponse
    {
        public GetReportRequestListByNextTokenResult GetReportRequestListByNextTokenResult { get; set; }

        public bool IsSetGetReportRequestListByNextTokenResult()
        {
            return GetReportRequestListByNextTokenResult != null;
        }
    }

    public class GetReportRequestListByNextTokenResult
    {
        public List<ReportRequestInfo> ReportRequestInfo { get; set; } = new List<ReportRequestInfo>();

        public bool HasNext { get; set; }

        public string NextToken { get; set; }
    }
}
