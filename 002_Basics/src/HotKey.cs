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
	/// 注册全局热键（经 myStockLib.HotKeyHelper），收到 WM_HOTKEY 时发出 OnHotkey。没有 user32 的系统（Mono）上注册失败，返回 0。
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
		/// 返回热键 id，注册失败返回 0。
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
