// Stand-in for the GetReport request, response and result of the marketplace web service client
// library's report model: the report is written into the stream set as Report.
using System.IO;

namespace MarketplaceWebService.Model
{
    public class GetReportRequest
    {
        public string Merchant { get; set; }

        public string ReportId { get; set; }

        public Stream Report { get; set; }
    }

    public class GetReportResponse
    {
        public GetReportResult GetReportResult { get; set; }

        public bool IsSetGetReportResult()
        {
            return GetReportResult != null;
        }
    }

    public class GetReportResult
    {
        public string ContentMD5 { get; set; }

        public bool IsSetContentMD5()
        {
            return ContentMD5 != null;
        }
    }
}
