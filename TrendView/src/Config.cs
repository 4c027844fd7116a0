/*
 * Holds a fixed set of message texts by key in one shared instance, built when the class is first
 * used.
 */
using System;
using System.Collections.Generic;

namespace TrendView
{
    /// <summary>
    /// Message texts by key, for the wavelet view's notices.
    /// </summary>
    public static class Config
    {
        public static readonly Ressages RessageManager = new Ressages();

        public class Ressages
        {
            private Dictionary<string, string> texts = new Dictionary<string, string>();

            public Ressages()
            {
                texts.Add("Error1", "无历史数据");
                texts.Add("Note", "提示");
            }

            public string GetString(string name)
            {
                // The indexer throws KeyNotFoundException for any key other than Error1 and Note.
                return texts[name];
            }
        }
    }
}
