// Stand-in for the report client of the marketplace web service client library, which no
// registry serves.
using System;
using MarketplaceWebService.Model;

namespace MarketplaceWebService
{
    public class MarketplaceWebServiceClient : MarketplaceWebService
    {
        private readonly string accessKeyId;
        private readonly string secretAccessKey;
        private readonly MarketplaceWebServiceConfig config;

        public MarketplaceWebServiceClient(string accessKeyId, string secretAccessKey, MarketplaceWebServiceConfig config)
        {
            this.accessKeyId = accessKeyId;
            this.secretAccessKey = secretAccessKey;
            this.config = config;
        }

        public ManageReportScheduleResponse ManageReportSchedule(ManageReportScheduleRequest request)
        {
            throw new NotImplementedException();
        }

        public GetReportListResponse GetReportList(GetReportListRequest request)
        {
            throw new NotImplementedException();
        }

        public GetReportListByNextTokenResponse GetReportListByNextToken(GetReportListByNextTokenRequest request)
        {
            throw new NotImplementedException();
        }

        public GetReportResponse GetReport(GetReportRequest request)
        {
            throw new NotImplementedException();
        }

        public UpdateReportAcknowledgementsResponse UpdateReportAcknowledgements(UpdateReportAcknowledgementsRequest request)
        {
            throw new NotImplementedException();
        }

        public GetReportRequestListResponse GetReportRequestList(GetReportRequestListRequest request)
        {
            throw new NotImplementedException();
        }

        public GetReportRequestListByNextTokenResponse GetReportRequestListByNextToken(GetReportRequestListByNextTokenRequest request)
        {
            throw new NotImplementedException();
        }
    }
}
