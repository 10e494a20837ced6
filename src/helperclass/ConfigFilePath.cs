/*
 * Resolves where the configuration file lives. GetPaths loads a Paths object from Paths.dll, which
 * sits one directory above the calling assembly's folder. GetConfigFilePath joins that object's
 * ProgramData folder with the CONFIG_PATH setting and makes sure the folder exists. Exceptions are
 * logged, not thrown, so callers get null or an empty string instead.
 */
using System;
using System.IO;
using System.Reflection;

using de.welrotix.ShopConnector.Properties;

namespace de.welrotix.ShopConnector.helperclass
{
    public class ConfigFilePath
    {
        public Paths GetPaths()
        {
            Paths pathObj = null;

            try
            {
                var parentDirectory = Directory.GetParent(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location)).FullName;
                pathObj = new Paths().LoadPaths(Path.Combine(parentDirectory, "Paths.dll"), parentDirectory);
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
            return pathObj;
        }

        public string GetConfigFilePath()
        {
            Properties.Settings settings = new Properties.Settings();
            string path = "";

            try
            {
                Paths paths = GetPaths();
                // A null result means GetPaths failed and already logged it, so path stays empty.
                if (paths != null) // Wenns nicht null ist gibts auch die benötigte Datei
                {
                    path = System.IO.Path.Combine(
                        paths.ProgramData,
                        settings.CONFIG_PATH
                        );

                    // Creates the folder that will hold the config file; an existing folder is
                    // left as it is.
                    System.IO.Directory.CreateDirectory(
                       System.IO.Path.GetDirectoryName(path)
                       );
                }
                else
                {
                    Logger.LogError("Paths.dll not found!");
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }



            return path;
        }

    }
}
