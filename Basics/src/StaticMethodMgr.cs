/*
 * Builds the default file name for a saved chart picture from the local clock, to the second.
 */
using System;

namespace MyStaticMethodMgr
{
    public static class StaticMethodMgr
    {
        /// <summary>
        /// 保存图片时的默认文件名：以当前时间命名，例如 "20111230_153000.png"。
        /// </summary>
        public static string Step_5()
        {
            return DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png";
        }
    }
}
