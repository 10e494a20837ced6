// Stand-in for the report service interface of the marketplace web service client library,
// which no registry serves. It declares the calls that ReportCaller makes, nothing more.
using MarketplaceWebService.Model;

namespace MarketplaceWebService
{
    public interface MarketplaceWebService
    {
        ManageReportScheduleResponse ManageReportSchedule(ManageReportScheduleRequest request);

        GetReportListResponse GetReportList(GetReportListRequest request);

        GetReportListByNextTokenResponse GetReportListByNextToken(GetReportListByNextTokenRequest request);

        GetReportResponse GetReport(GetReportRequest request);

        UpdateReportAcknowledgementsResponse UpdateReportAcknowledgements(UpdateReportAcknowledgementsRequest request);

        GetReportRequestListResponse GetReportRequestList(GetReportRequestListRequest request);

        GetReportRequestListByNextTokenResponse GetReportRequestListByNextToken(GetReportRequestListByNextTokenRequest request);
    }
}
