/*
 * Appends timestamped lines to the log file, but only while the software INI's System
 * Configuration section has LOG_EXCEPTIONS set to true in any letter case. The setting is reread
 * on every call, so changing it takes effect at once.
 */
using System;
using System.IO;

namespace de.welrotix.ShopConnector.helperclass
{
    public static class Logger
    {
        #region Funktionssignaturen

        private static void Log(String type, String message)
        {
            IniFile iniFile = new IniFile(ShopConnectorPaths.SoftwareIni());
            if (iniFile.GetString("System Configuration", "LOG_EXCEPTIONS").ToLower() == "true")
            {
                string file = ShopConnectorPaths.LogFileName();
                if (!Directory.Exists(Path.GetDirectoryName(file)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                }
                // One line per entry, made of the current time, the type, " - ", the message and
                // Environment.NewLine.
                string text = string.Format("{0}: {1} - {2} {3}", DateTime.Now, type, message, Environment.NewLine);
                File.AppendAllText(file, text);
            }
        }

        /// <summary>
        /// Only the exception's Message is written, without stack trace or inner exceptions.
        /// </summary>
        public static void LogError(Exception exception)
        {
            LogError(exception.Message);
        }

        public static void LogError(String message)
        {
            Log("Error", message);
        }

        public static void LogWarning(String message)
        {
            Log("Warning", message);
        }

        public static void LogInfo(String message)
        {
            Log("Info", message);
        }

        #endregion
    }
}
