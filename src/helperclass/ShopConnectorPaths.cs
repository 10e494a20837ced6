/*
 * Works out file locations for the connector: the software ini, design libraries, the error log
 * and the Amazon report file. Each method asks ConfigFilePath for the resolved Paths and falls
 * back to the application start-up folder or the raw setting when that fails or yields null.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace de.welrotix.ShopConnector.helperclass
{
    public static class ShopConnectorPaths
    {
        /// <summary>
        /// Falls der Pfad von C# Code ausgelesen werden soll kann das ExecutionPath in der PathsDll genutzt werden.
        /// </summary>
        private static string programmDataPath() {
            // Start-up folder is the fallback when no configured paths can be obtained.
            string tmpDataPath = Application.StartupPath;
            try
            {
                ConfigFilePath configPaths = new ConfigFilePath();
                Paths paths = configPaths.GetPaths();
                if (paths != null)
                {
                    tmpDataPath = paths.ProgramData;
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and the fallback is returned, so callers always get a path
                // to search.
                Logger.LogError(ex);
            }
            return tmpDataPath;
        }

        public static string SoftwareIni() {
            string tmpDataPath = programmDataPath();
            string returnValue;

            Properties.Settings settings = new Properties.Settings();
            // The ERP setting is matched case-insensitively. Any value other than the two known
            // ones searches for the same ini file as the first branch.
            if (settings.ERP_SYSTEM.ToLower().Equals("orgamax"))
            {
                returnValue= IniFileSucher.SucheFile(
                    tmpDataPath, 
                    "orgaMAX.ini");
            }
            else if (settings.ERP_SYSTEM.ToLower().Equals("mb"))
            {
                returnValue = IniFileSucher.SucheFile(
                    tmpDataPath,
                    "MB.ini");
            }
            else
            {
                returnValue=IniFileSucher.SucheFile(
                    tmpDataPath,
                    "orgaMAX.ini");
            }
            return returnValue;
        }

        public static string DesignDll(string dll) {
            // Searches the whole program-data tree for the named library; null when nothing is
            // found.
            return IniFileSucher.SucheFile(programmDataPath(), dll);
        }

        public static string LogFileName() {
            // Relative part "Logs\dscError.log", appended to whichever base folder is chosen.
            string defaultErrorLogPath = String.Concat("Logs\\", "dscError.log");
            string returnValue = Path.Combine(Application.StartupPath, defaultErrorLogPath);
            try
            {
                ConfigFilePath configPaths = new ConfigFilePath();
                Paths paths = configPaths.GetPaths();
                if (paths != null)
                {
                    returnValue = Path.Combine(paths.ProgramData, defaultErrorLogPath);
                }
            }
            catch (Exception ) { }
            return returnValue;
        }

        public static string AmazonPath() {
            Properties.Settings settings = new Properties.Settings();
            string returnValue = settings.amazon_report_file_path;

            try
            {
                ConfigFilePath configPaths = new ConfigFilePath();
                Paths paths = configPaths.GetPaths();
                if (paths != null)
                {
                    // The setting is treated as relative to the program-data folder when one is
                    // available; otherwise it is returned unchanged.
                    returnValue = Path.Combine(paths.ProgramData, settings.amazon_report_file_path);
                }
            }
            catch (Exception ) { }
            return returnValue;
        }
    }
}
