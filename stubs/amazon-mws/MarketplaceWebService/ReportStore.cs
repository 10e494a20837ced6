// Stand-in for the report side of the marketplace web service itself: a local folder, named by
// the environment variable AMAZON_MWS_STANDIN_DIR, takes the place of the service, whose URL the
// program fixes. Layout of that folder:
//   reports/<ReportType>/<ReportId>.<ext>  a report the user puts there; it is available from the
//                                          file's last write time. Each file also stands for the
//                                          finished report request that made it: request status
//                                          _DONE_, or _DONE_NO_DATA_ (and no report) for an empty file.
//   state.xml                              written here: report schedules and acknowledgements, so
//                                          that a later run sees them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace MarketplaceWebService
{
    internal class StoredReport
    {
        public string ReportId;
        public string ReportType;
        public string ReportRequestId;
        public string Path;
        public DateTime AvailableDate;
        public bool HasData;
        public bool Acknowledged;
    }

    /// <summary>
    /// A listing query and how far it got. A NextToken carries it as Base64 text, so any later call,
    /// in this run or another, can go on from it.
    /// </summary>
    internal class ListQuery
    {
        public string Kind;
        public int Offset;
        public List<string> Types = new List<string>();
        public List<string> RequestIds = new List<string>();
        public List<string> Statuses = new List<string>();
        public DateTime? FromDate;
        public bool? Acknowledged;

        public string ToToken()
        {
            XElement query = new XElement("Query",
                new XAttribute("Kind", Kind),
                new XAttribute("Offset", Offset),
                Types.Select(t => new XElement("Type", t)),
                RequestIds.Select(id => new XElement("RequestId", id)),
                Statuses.Select(s => new XElement("Status", s)));
            if (FromDate.HasValue)
                query.Add(new XAttribute("FromDate", FromDate.Value.ToUniversalTime()));
            if (Acknowledged.HasValue)
                query.Add(new XAttribute("Acknowledged", Acknowledged.Value));
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(query.ToString(SaveOptions.DisableFormatting)));
        }

        public static ListQuery FromToken(string token, string kind)
        {
            XElement query;
            try
            {
                query = XElement.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(token)));
            }
            catch (Exception ex)
            {
                throw new MarketplaceWebServiceException("Invalid NextToken.", ex);
            }
            if ((string)query.Attribute("Kind") != kind)
                throw new MarketplaceWebServiceException("The NextToken belongs to another listing.");
            return new ListQuery
            {
                Kind = kind,
                Offset = (int)query.Attribute("Offset"),
                Types = query.Elements("Type").Select(e => e.Value).ToList(),
                RequestIds = query.Elements("RequestId").Select(e => e.Value).ToList(),
                Statuses = query.Elements("Status").Select(e => e.Value).ToList(),
                FromDate = (DateTime?)query.Attribute("FromDate"),
                Acknowledged = (bool?)query.Attribute("Acknowledged")
            };
        }
    }

    internal class ReportStore
    {
        public const string FolderVariable = "AMAZON_MWS_STANDIN_DIR";

        private readonly string folder;

        public ReportStore()
        {
            folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (String.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                throw new MarketplaceWebServiceException("The service cannot be reached: " + FolderVariable
                    + " does not name an existing folder.");
        }

        private string StatePath
        {
            get { return Path.Combine(folder, "state.xml"); }
        }

        public XElement LoadState()
        {
            return File.Exists(StatePath) ? XElement.Load(StatePath) : new XElement("State");
        }

        public void SaveState(XElement state)
        {
            state.Save(StatePath);
        }

        /// <summary>
        /// All report files, newest first, with their acknowledged flag from the state file.
        /// </summary>
        public List<StoredReport> Reports()
        {
            HashSet<string> acknowledged = new HashSet<string>(
                LoadState().Elements("Acknowledgement").Select(e => (string)e.Attribute("ReportId")));
            List<StoredReport> reports = new List<StoredReport>();
            string reportFolder = Path.Combine(folder, "reports");
            if (!Directory.Exists(reportFolder))
                return reports;
            foreach (string typeFolder in Directory.GetDirectories(reportFolder))
            {
                foreach (string file in Directory.GetFiles(typeFolder))
                {
                    string id = Path.GetFileNameWithoutExtension(file);
                    reports.Add(new StoredReport
                    {
                        ReportId = id,
                        ReportType = Path.GetFileName(typeFolder),
                        ReportRequestId = "REQ-" + id,
                        Path = file,
                        AvailableDate = File.GetLastWriteTimeUtc(file),
                        HasData = new FileInfo(file).Length > 0,
                        Acknowledged = acknowledged.Contains(id)
                    });
                }
            }
            return reports.OrderByDescending(r => r.AvailableDate).ThenBy(r => r.ReportId, StringComparer.Ordinal).ToList();
        }

        public StoredReport Find(string reportId)
        {
            StoredReport report = Reports().FirstOrDefault(r => r.HasData && r.ReportId == reportId);
            if (report == null)
                throw new MarketplaceWebServiceException("Report " + reportId + " does not exist.");
            return report;
        }
    }
}
