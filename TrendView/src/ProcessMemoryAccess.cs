// Stand-in for the hidden-string table (App.Interop.ProcessMemoryAccess) that is not in the
// repository. It decodes nothing: every look-up gives String.Empty.
using System;

namespace App.Interop
{
    public static class ProcessMemoryAccess
    {
        public static string DecryptResourceString(int id)
        {
            return String.Empty;
        }
    }
}
