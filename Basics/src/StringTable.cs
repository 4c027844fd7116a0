// Stand-in for the hidden-string table that the code looks up by number; the table itself is not in
// the repository. It decodes nothing: every look-up gives String.Empty.
using System;

namespace Basics
{
    public static class StringTable
    {
        public static string Get(int id)
        {
            return String.Empty;
        }
    }
}
