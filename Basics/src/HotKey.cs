//HotKey.cs

using System;
using System.Windows.Forms;
using myStockLib;

namespace Basics
{
	/// <summary>
	/// Handlers receive only the hot key id, with no sender or event args.
	/// </summary>
	public delegate void HotkeyEventHandler (int HotKeyID); 

	/// <summary>
	/// Registers global hot keys through myStockLib.HotKeyHelper and raises OnHotkey when the
	/// window's WM_HOTKEY arrives.
	/// </summary>
	public class Hotkey : IMessageFilter
	{
		private const int WM_HOTKEY = 0x312;
		private static int lastId = 0;
		private IntPtr hWnd;

		public event HotkeyEventHandler OnHotkey;

		public enum KeyFlags
		{
			MOD_ALT = 0x1,
			MOD_CONTROL = 0x2,
			MOD_SHIFT = 0x4,
			MOD_WIN = 0x8
		}

		public Hotkey(IntPtr hWnd)
		{
			this.hWnd = hWnd;
			Application.AddMessageFilter(this);
		}

		/// <summary>
		/// Returns the hot key id, or 0 when the key can't be registered.
		/// </summary>
		public int RegisterHotkey(Keys Key, KeyFlags keyflags)
		{
			int id = ++lastId;
			try
			{
				HotKeyHelper.Register(hWnd, (HotKeyModifiers)keyflags, Key, delegate { if (OnHotkey != null) OnHotkey(id); });
				return id;
			}
			catch (Exception)
			{
				return 0;
			}
		}

		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg == WM_HOTKEY)
			{
				HotKeyHelper.ProcessHotKey(m);
			}
			return false;
		}
	}
}
