/*
 * Loads a native library at run time and calls its exported path functions through delegates built
 * from function pointers. Every public getter repeats the same steps: look up the export by name,
 * wrap it in a matching delegate, call it, and copy the returned ANSI string. When an export is
 * missing, a getter returns an empty string, or false for the Boolean check, so callers can treat
 * the library as partial. The library stays loaded as long as the object lives and is freed in the
 * finalizer.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace de.welrotix.ShopConnector.helperclass
{
    public class PathsDll
    {
        // parameter are always passed by reference to C++

        [DllImport ("kernel32.dll")]
        private static extern int LoadLibrary( [MarshalAs (UnmanagedType.LPStr)] string lpLibFileName );
        [DllImport ("kernel32.dll")]
        private static extern IntPtr GetProcAddress( int hModule, [MarshalAs ( UnmanagedType.LPStr )] string lpProcName );
        [DllImport ("kernel32.dll")]
        private static extern bool FreeLibrary( int hModule );
        
        /// <summary>
        /// Module handle from LoadLibrary, used for every export lookup and released in the
        /// finalizer.
        /// </summary>
        private readonly int dllHandle;
        
        /// <summary>
        /// Throws FileNotFoundException carrying the path before loading, so a missing file
        /// surfaces as a .NET exception rather than a zero handle.
        /// </summary>
        public PathsDll(string dllPath) {
            if (!File.Exists(dllPath)) {
                throw new System.IO.FileNotFoundException(dllPath);
            }
            this.dllHandle = LoadLibrary(dllPath);
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the object, so the library stays loaded
        /// until then.
        /// </summary>
        ~PathsDll() {
            FreeLibrary(this.dllHandle);
        }

        /// <summary>
        /// Returns IntPtr.Zero when the export does not exist, which each getter below checks
        /// before building a delegate.
        /// </summary>
        private IntPtr getProcAddress(string functionName) {
            return GetProcAddress(this.dllHandle, functionName);
        }
        
        /// <summary>
        /// The software directory is passed to the native function as an ANSI string, and the
        /// result is copied into a managed string. If the function returns a null pointer,
        /// PtrToStringAnsi gives null rather than an empty string.
        /// </summary>
        public string GetIniPath(string executionPath) {
            IntPtr funcHandle = this.getProcAddress("getIniPath");
            if (funcHandle != IntPtr.Zero) {
                GetPathFunction getIniPathFunc = (GetPathFunction)Marshal.GetDelegateForFunctionPointer(funcHandle, typeof(GetPathFunction));
                IntPtr ptr = getIniPathFunc(executionPath);
                return Marshal.PtrToStringAnsi(ptr);
            }
            return "";
        }
        public string GetUserDocs(string executionPath) {
            IntPtr funcHandle = this.getProcAddress("getUserDocs");
            if (funcHandle != IntPtr.Zero) {
                GetPathFunction getUserDocsFunc = (GetPathFunction)Marshal.GetDelegateForFunctionPointer(funcHandle, typeof(GetPathFunction));
                IntPtr ptr = getUserDocsFunc(executionPath);
                return Marshal.PtrToStringAnsi(ptr);
            }

            return "";
        }
        public string GetPublicDocs(string executionPath) {
            IntPtr funcHandle = this.getProcAddress("getPublicDocs");
            if (funcHandle != IntPtr.Zero) {
                GetPathFunction getPublicDocsFunc = (GetPathFunction)Marshal.GetDelegateForFunctionPointer(funcHandle, typeof(GetPathFunction));
                IntPtr ptr = getPublicDocsFunc(executionPath);
                return Marshal.PtrToStringAnsi(ptr);
            }
            return "";
        }

        public string GetProgramData(string executionPath) {
            IntPtr funcHandle = this.getProcAddress("getProgramData");
            if (funcHandle != IntPtr.Zero) {
                GetPathFunction getProgramDataFunc = (GetPathFunction)Marshal.GetDelegateForFunctionPointer(funcHandle, typeof(GetPathFunction));
                IntPtr ptr = getProgramDataFunc(executionPath);
                return Marshal.PtrToStringAnsi(ptr);
            }
            return "";
        }

        public string GetTemp() {
            IntPtr funcHandle = this.getProcAddress("getTemp");
            if (funcHandle != IntPtr.Zero) {
                GetString getTempFunc = (GetString)Marshal.GetDelegateForFunctionPointer(funcHandle, typeof(GetString));
                IntPtr ptr = getTempFunc();
                return Marshal.PtrToStringAnsi(ptr);
            }
            return "";
        }

        /// <summary>
        /// Only a native result of exactly 1 counts as true; 0, 2 or any other value gives false.
        /// </summary>
        public bool IsWindowsConform(string executionPath)
        {
            IntPtr funcHandle = this.getProcAddress("isWindowsConform");
            if (funcHandle != IntPtr.Zero)
            {
                GetPathFunctionInt isWindowsConformFunc = (GetPathFunctionInt)Marshal.GetDelegateForFunctionPointer(funcHandle, typeof(GetPathFunctionInt));
                return isWindowsConformFunc(executionPath) == 1;
            }
            return false;
        }

        public string GetReportFolder(string executionPath)
        {
            IntPtr funcHandle = this.getProcAddress("getReportFolder");
            if (funcHandle != IntPtr.Zero)
            {
                GetPathFunction getReportFolder = (GetPathFunction)Marshal.GetDelegateForFunctionPointer(funcHandle, typeof(GetPathFunction));
                IntPtr ptr = getReportFolder(executionPath);
                return Marshal.PtrToStringAnsi(ptr);
            }
            return "";
        }

        public string GetDocumentsFolder(string executionPath)
        {
            IntPtr funcHandle = this.getProcAddress("getDocumentsFolder");
            if (funcHandle != IntPtr.Zero)
            {
                GetPathFunction getDocumentsFolder = (GetPathFunction)Marshal.GetDelegateForFunctionPointer(funcHandle, typeof(GetPathFunction));
                IntPtr ptr = getDocumentsFolder(executionPath);
                return Marshal.PtrToStringAnsi(ptr);
            }
            return "";
        }

        public string GetDatabaseFolder(string executionPath)
        {
            IntPtr funcHandle = this.getProcAddress("getDatabaseFolder");
            if (funcHandle != IntPtr.Zero)
            {
                GetPathFunction getDatabaseFolder = (GetPathFunction)Marshal.GetDelegateForFunctionPointer(funcHandle, typeof(GetPathFunction));
                IntPtr ptr = getDatabaseFolder(executionPath);
                return Marshal.PtrToStringAnsi(ptr);
            }
            return "";
        }

        /// <summary>
        /// Shape of most exports: a stdcall function taking an ANSI path and returning a pointer to
        /// an ANSI string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate IntPtr GetPathFunction(string path);

        /// <summary>
        /// Shape of the exports that take a path and return an integer flag.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate int GetPathFunctionInt(string path);
        /// <summary>
        /// Shape of exports that take no argument and return an ANSI string pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate IntPtr GetString();
    }
}
