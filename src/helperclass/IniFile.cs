/*
 * Reads values from Windows-style ini files through the kernel32 profile API, using the file path
 * held by the instance and set at construction or through the property.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace de.welrotix.ShopConnector.helperclass
{
    public class IniFile
    {
        private string iniFilePath;
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        public string IniFilePath { get => iniFilePath; set => iniFilePath = value; }

        public IniFile(string iniFilePath)
        {
            this.iniFilePath = iniFilePath;
        }

        ///<remarks>
        ///Special characters as backslash must be escaped through a double backslash.
        ///</remarks>
        public string GetString(string section, string key)
        {
            // The API copies at most 1023 characters plus the terminator into this buffer, so
            // longer values come back cut off. A missing key yields the empty default passed
            // below, not null.
            StringBuilder stringBuilder = new StringBuilder(1024);
            GetPrivateProfileString(section, key, "", stringBuilder, 1024, iniFilePath);
            return stringBuilder.ToString();
        }
    }
}
