/*
 * Wraps the Win32 hot-key API. Register asks the system for a hot key on a window under a new id
 * and maps that id to a callback. ProcessHotKey, fed the window's messages, runs the callback
 * whose id arrives in WParam. The id counter and the map are static, so all windows share one id
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms; // Keys, Message
using System.Runtime.CompilerServices;

namespace myStockLib
{
    public delegate void HotKeyHanlder();

    /// <summary>
    /// Modifier flags as RegisterHotKey takes them.
    /// </summary>
    [Flags]
    public enum HotKeyModifiers { None = 0, Alt = 1, Control = 2, Shift = 4, Win = 8 };

    public static class HotKeyHelper
    {
        // API definitions
        [DllImport("user32.dll")] 
        static extern bool RegisterHotKey(IntPtr hWnd, int id, HotKeyModifiers modifiers, Keys key);
        [DllImport("user32.dll")]
        static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        // private variables
        private static int beginIndex = 100;
        private static Dictionary<int, HotKeyHanlder> keyMap = new Dictionary<int, HotKeyHanlder>();

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void Register(IntPtr hWnd, HotKeyModifiers modifiers, Keys key, HotKeyHanlder callBack)
        {
            // The counter is bumped before the call, so the first id is 101; a failed registration
            // still uses up its id, and the callback is stored only on success.
            if (RegisterHotKey(hWnd, ++beginIndex, modifiers, key) == false)
                throw new Exception("Cannot register Hot key.");

            keyMap[beginIndex] = callBack;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void Unregister(IntPtr hWnd, HotKeyHanlder callBack)
        {
            // Every id whose callback equals the given delegate is unregistered, so a callback
            // bound to several keys loses all of them.
            foreach (KeyValuePair<int, HotKeyHanlder> item in keyMap)
            {
                if (item.Value == callBack)
                    UnregisterHotKey(hWnd, item.Key);
            }
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void ProcessHotKey(Message m)
        {
            // m.Msg is not checked; a WParam that holds no mapped id does nothing.
            int id = m.WParam.ToInt32();
            HotKeyHanlder callBack;
            if (keyMap.TryGetValue(id, out callBack))
            {
                callBack();
            }
        }
    }
}
