// Stand-in for the ManageReportSchedule request, response and result of the marketplace web
// service client library's report model.

namespace MarketplaceWebService.Model
{
    public class ManageReportScheduleRequest
    {
        public string Merchant { get; set; }

        public string ReportType { get; set; }

        public string Schedule { get; set; }
    }

    public class ManageReportScheduleResponse
    {
        public ManageReportScheduleResult ManageReportScheduleResult { get; set; }

        public bool IsSetManageReportScheduleResult()
        {
            return ManageReportScheduleResult != null;
        }
    }

    public class ManageReportScheduleResult
    {
        public int Count { get; set; }
    }
}
