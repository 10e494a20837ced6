// Stand-in for the list and entry types of the marketplace web service client library's report
// model: the filters a request carries and the report and report request entries a listing returns.
using System.Collections.Generic;

namespace MarketplaceWebService.Model
{
    public class TypeList
    {
        public List<string> Type { get; set; } = new List<string>();
    }

    public class IdList
    {
        public List<string> Id { get; set; } = new List<string>();
    }

    public class StatusList
    {
        public List<string> Status { get; set; } = new List<string>();
    }

    public class ReportInfo
    {
        public string ReportId { get; set; }

        public bool Acknowledged { get; set; }
    }

    public class ReportRequestInfo
    {
        public string ReportRequestId { get; set; }

        public string GeneratedReportId { get; set; }
    }
}
