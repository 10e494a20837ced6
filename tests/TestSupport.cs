using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using de.welrotix.ShopConnector.helperclass;

namespace de.welrotix.ShopConnector.Tests
{
    /// <summary>
    /// Paths of the checkout and of the library's config XML, as the tests need them.
    /// </summary>
    static class TestSupport
    {
        /// <summary>The checkout's root: the first folder above the tests' output that holds stubs/.</summary>
        public static string Root
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!Directory.Exists(Path.Combine(dir.FullName, "stubs"))) dir = dir.Parent;
                return dir.FullName;
            }
        }

        public static string Data(string relativePath)
        {
            return Path.Combine(Root, "tests", "data", relativePath);
        }

        /// <summary>A new empty folder for one test's files.</summary>
        public static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "shopconnector-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Sets one value under velviFenConfig/generell in the config XML the library reads, creating
        /// the file the way the library does when it is missing.
        /// </summary>
        public static void SetGenerellConfig(string key, string value)
        {
            new ConfigFileWriter();
            string path = new ConfigFilePath().GetConfigFilePath();
            var document = new XmlDocument();
            document.Load(path);
            XmlNode generell = document.SelectSingleNode("velviFenConfig/generell");
            XmlNode node = generell.SelectSingleNode(key) ?? generell.AppendChild(document.CreateElement(key));
            node.InnerText = value;
            document.Save(path);
        }
    }

    /// <summary>
    /// A stand-in server from stubs/ (python3), started on a free port of 127.0.0.1 for as long as
    /// the fixture lives. The script prints "listening on http://127.0.0.1:PORT" when it is ready.
    /// </summary>
    public abstract class StandInServer : IDisposable
    {
        private readonly Process process;

        public string Url { get; private set; }

        protected StandInServer(string script, string arguments)
        {
            var start = new ProcessStartInfo("python3", "\"" + Path.Combine(TestSupport.Root, script) + "\" 0 " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            process = Process.Start(start);
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null)
            {
                int at = line.IndexOf("http://", StringComparison.Ordinal);
                if (line.StartsWith("listening on", StringComparison.Ordinal) && at >= 0)
                {
                    Url = line.Substring(at).Trim();
                    return;
                }
            }
            throw new InvalidOperationException(script + " did not start: " + process.StandardError.ReadToEnd());
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.Dispose();
        }
    }
}
