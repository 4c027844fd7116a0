using System;
using System.Drawing;

namespace TrendView.Properties
{
    /// <summary>
    /// The toolbar and menu pictures are not in the repository; each getter gives a blank 16x16
    /// placeholder, a new one on every call.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap GetBitmap02() { return Blank(); }
        internal static Bitmap GetBitmap03() { return Blank(); }
        internal static Bitmap GetBitmap05() { return Blank(); }
        internal static Bitmap GetBitmap07() { return Blank(); }
        internal static Bitmap GetBitmap10() { return Blank(); }
        internal static Bitmap GetBitmap12() { return Blank(); }
        internal static Bitmap GetBitmap13() { return Blank(); }
        internal static Bitmap GetBitmap16() { return Blank(); }
        internal static Bitmap GetBitmap18() { return Blank(); }
        internal static Bitmap GetBitmap20() { return Blank(); }
        internal static Bitmap GetBitmap21() { return Blank(); }
        internal static Bitmap GetBitmap22() { return Blank(); }
        internal static Bitmap GetBitmap23() { return Blank(); }
        internal static Bitmap GetBitmap24() { return Blank(); }
        internal static Bitmap GetBitmap29() { return Blank(); }
    }
}
