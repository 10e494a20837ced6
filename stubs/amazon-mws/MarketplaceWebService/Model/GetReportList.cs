// Stand-in for the GetReportList and GetReportListByNextToken requests, responses and results of
// the marketplace web service client library's report model. A filter that is never set is not
// applied, so the request keeps whether Acknowledged and AvailableFromDate were set.
using System;
using System.Collections.Generic;

namespace MarketplaceWebService.Model
{
    public class GetReportListRequest
    {
        private bool? acknowledged;
        private DateTime? availableFromDate;

        public string Merchant { get; set; }

        public TypeList ReportTypeList { get; set; }

        public IdList ReportRequestIdList { get; set; }

        public bool Acknowledged
        {
            get { return acknowledged.GetValueOrDefault(); }
            set { acknowledged = value; }
        }

        public DateTime AvailableFromDate
        {
            get { return availableFromDate.GetValueOrDefault(); }
            set { availableFromDate = value; }
        }

        internal bool IsSetAcknowledged()
        {
            return acknowledged.HasValue;
        }

        internal bool IsSetAvailableFromDate()
        {
            return availableFromDate.HasValue;
        }
    }

    public class GetReportListResponse
    {
        public GetReportListResult GetReportListResult { get; set; }

        public bool IsSetGetReportListResult()
        {
            return GetReportListResult != null;
        }
    }

    /// <summary>
    /// Unlike the library's result, which also carries HasNext, this one shows that another page
    /// follows only by a NextToken that is not null.
    /// </summary>
    public class GetReportListResult
    {
        public List<ReportInfo> ReportInfo { get; set; } = new List<ReportInfo>();

        public string NextToken { get; set; }
    }

    public class GetReportListByNextTokenRequest
    {
        public string Merchant { get; set; }

        public string NextToken { get; set; }
    }

    public class GetReportListByNextTokenResponse
    {
        public GetReportListByNextTokenResult GetReportListByNextTokenResult { get; set; }

        public bool IsSetGetReportListByNextTokenResult()
        {
            return GetReportListByNextTokenResult != null;
        }
    }

    public class GetReportListByNextTokenResult
    {
        public List<ReportInfo> ReportInfo { get; set; } = new List<ReportInfo>();

        public bool HasNext { get; set; }

        public string NextToken { get; set; }
    }
}
