// Stand-in for a hidden-string table (OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw) that is not in the
// repository. It decodes nothing: every look-up gives String.Empty.
using System;

namespace OkbUZuq9fBwS3r9NhH
{
    public static class Rn8hM8BqKD2xUlScDw
    {
        public static string NbdF8hLit(int id)
        {
            return String.Empty;
        }
    }
}
