//HotKey.cs

namespace Basics
{
	/// <summary>
	/// Handlers receive only the hot key id, with no sender or event args.
	/// </summary>
	public delegate void HotkeyEventHandler (int HotKeyID); 
}
