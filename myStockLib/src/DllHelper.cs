using System;
using System.IO;
using System.Runtime.InteropServices;

namespace myStockLib
{
    /// <summary>
    /// Loads a native library by path and hands out its exports as delegates: through kernel32 on
    /// Windows, through libdl where the program runs under Mono on Linux.
    /// </summary>
    public class DllHelper
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr LoadLibrary(string fileName);
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr GetProcAddress(IntPtr module, string procName);
        [DllImport("kernel32.dll")]
        static extern bool FreeLibrary(IntPtr module);

        [DllImport("libdl.so.2")]
        static extern IntPtr dlopen(string fileName, int flags);
        [DllImport("libdl.so.2")]
        static extern IntPtr dlsym(IntPtr handle, string symbol);
        [DllImport("libdl.so.2")]
        static extern int dlclose(IntPtr handle);

        private const int RTLD_NOW = 2;
        private IntPtr _module = IntPtr.Zero;

        private static bool IsUnix
        {
            get { return Environment.OSVersion.Platform == PlatformID.Unix; }
        }

        /// <summary>
        /// A relative path is taken from the program's folder. Returns false when the library is
        /// missing or cannot be loaded; a library already loaded stays loaded.
        /// </summary>
        public bool LoadDll(string path)
        {
            if (_module != IntPtr.Zero)
                return true;

            if (!Path.IsPathRooted(path))
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            if (!File.Exists(path))
                return false;

            try
            {
                _module = IsUnix ? dlopen(path, RTLD_NOW) : LoadLibrary(path);
            }
            catch (Exception)
            {
                _module = IntPtr.Zero;
            }
            return _module != IntPtr.Zero;
        }

        public bool UnloadDll()
        {
            if (_module == IntPtr.Zero)
                return false;

            bool ret = IsUnix ? dlclose(_module) == 0 : FreeLibrary(_module);
            _module = IntPtr.Zero;
            return ret;
        }

        /// <summary>
        /// Returns the export as a delegate of the given type, or null when there is none.
        /// </summary>
        public Delegate Invoke(string name, Type delegateType)
        {
            if (_module == IntPtr.Zero)
                return null;

            IntPtr proc = IsUnix ? dlsym(_module, name) : GetProcAddress(_module, name);
            if (proc == IntPtr.Zero)
                return null;
            return Marshal.GetDelegateForFunctionPointer(proc, delegateType);
        }
    }
}
