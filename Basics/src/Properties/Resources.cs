/*
 * Hands out bitmaps and strings through properties. Each bitmap property returns a new blank
 * square Bitmap on every read, so a caller that keeps one owns it and should dispose it. The
 * string properties return fixed menu captions and a save-dialog filter.
 */
using System.Drawing;

namespace Basics.Properties
{
    /// <summary>
    /// 图表菜单与标记用到的图片和文字。图片是空白占位图（程序不带图片文件），文字是菜单标题与保存对话框的过滤器。
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// new Bitmap(width, height) creates a 32-bit ARGB image whose pixels start fully
        /// transparent.
        /// </summary>
        private static Bitmap Blank(int size)
        {
            return new Bitmap(size, size);
        }

        internal static Bitmap DrawInformation { get { return Blank(16); } }
        internal static Bitmap DrawIndicator { get { return Blank(16); } }
        internal static Bitmap OpenFile { get { return Blank(16); } }
        internal static Bitmap ClearIndicator { get { return Blank(16); } }
        internal static Bitmap SavePicture { get { return Blank(16); } }
        internal static Bitmap close_16xMD { get { return Blank(16); } }
        internal static Bitmap baseline_add_white_48dp { get { return Blank(16); } }
        internal static Bitmap interface_button_icon { get { return Blank(16); } }
        // 买卖点标记（指标与主图的 POI）
        internal static Bitmap b { get { return Blank(10); } }
        /// <summary>
        /// The buy and sell marks are 10 by 10, smaller than the 16 by 16 menu images.
        /// </summary>
        internal static Bitmap s { get { return Blank(10); } }

        internal static string white { get { return "没有数据"; } }
        internal static string deleteslave { get { return "删除"; } }
        internal static string additarget { get { return "添加到主图"; } }
        internal static string savepicture { get { return "保存图片"; } }
        internal static string eSettings { get { return "参数设置"; } }
        /// <summary>
        /// A file-dialog Filter value has the form "description|pattern"; this one offers only .png
        /// files.
        /// </summary>
        internal static string newpicname { get { return "(*.png)|*.png"; } }
        internal static string savethegraph { get { return "保存图片"; } }
    }
}
