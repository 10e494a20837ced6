// Stand-in for the UpdateReportAcknowledgements request, response and result of the marketplace
// web service client library's report model.

namespace MarketplaceWebService.Model
{
    public class UpdateReportAcknowledgementsRequest
    {
        public string Merchant { get; set; }

        public IdList ReportIdList { get; set; }

        public bool Acknowledged { get; set; }
    }

    public class UpdateReportAcknowledgementsResponse
    {
        public UpdateReportAcknowledgementsResult UpdateReportAcknowledgementsResult { get; set; }

        public bool IsSetUpdateReportAcknowledgementsResult()
        {
            return UpdateReportAcknowledgementsResult != null;
        }
    }

    public class UpdateReportAcknowledgementsResult
    {
        public int Count { get; set; }
    }
}
