/*
 * Holds a set of application folders and settings, all resolved at once by PathsDll from a native
 * library and the given software directory.
 */
namespace de.welrotix.ShopConnector.helperclass
{
    public class Paths
    {
        public string IniPath { get; set; }
        public string UserDocs { get; set; }
        public string PublicDocs { get; set; }
        public string ProgramData { get; set; }
        public string TempDir { get; set; }
        public bool IsWindowsConform{ get; set; }
        public string ReportFolder { get; set; }
        public string DocumentsFolder { get; set; }
        public string DatabaseFolder { get; set; }

        /// <summary>
        /// LoadPaths with path to DLL and path to orgaMAX Binary Folder
        /// </summary>
        public Paths LoadPaths(string dllPath, string softwareDir)
        {
            PathsDll paths = new PathsDll(dllPath);
            this.IniPath = paths.GetIniPath(softwareDir);
            this.UserDocs = paths.GetUserDocs(softwareDir);
            this.PublicDocs = paths.GetPublicDocs(softwareDir);
            this.ProgramData = paths.GetProgramData(softwareDir);
            // Unlike the other lookups, the temp folder takes no software directory.
            this.TempDir = paths.GetTemp();
            this.IsWindowsConform=paths.IsWindowsConform(softwareDir);
            this.ReportFolder = paths.GetReportFolder(softwareDir);
            this.DocumentsFolder = paths.GetDocumentsFolder(softwareDir);
            this.DatabaseFolder = paths.GetDatabaseFolder(softwareDir);
            return this;
        }
    }
}
