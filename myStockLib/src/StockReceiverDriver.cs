/*
 * Wraps a native driver library behind static methods. LoadDriver and UnloadDriver pass straight
 * through to a shared static DllHelper. Init, Quit, Setup and GetDriverInfo each ask that helper
 * for a named export, cast it to a matching delegate and call it. The lookup is repeated on every
 * call instead of being cached.
 */
using System;
using System.Text;

namespace myStockLib
{
public class StockReceiverDriver
{
	protected const int RCV_WORK_SENDMSG = 4;
	protected const int RCV_DATA_MSG = 0x8001;

	private delegate int InitFunc(IntPtr hWnd, uint wMsg, int workFlag);
	private delegate int QuitFunc(IntPtr hWnd);
	private delegate int SetupFunc(int nHideWindow);
	private delegate int GetDriverInfoFunc(int p0, StringBuilder p1);

	protected static string GetDriverPath()
	{
		return "[dll]OnStock.dll";
	}

	protected static DllHelper _dllHelper = new DllHelper();

	/// <summary>
	/// Load the driver.
	/// </summary>
	public static bool LoadDriver()
	{
		return (_dllHelper.LoadDll(GetDriverPath()));
	}

	/// <summary>
	/// Unload the driver.
	/// </summary>
	public static bool UnloadDriver()
	{
		return (_dllHelper.UnloadDll());
	}

	/// <summary>
	/// init dirver.
	/// </summary>
	public static bool Init(IntPtr hWnd)
	{
		InitFunc func = (InitFunc)_dllHelper.Invoke("Socket_Init", typeof(InitFunc));
		// Passes hWnd with RCV_DATA_MSG as the message number and RCV_WORK_SENDMSG as the work
		// flag. Only a return value greater than zero counts as success.
		bool ret = func(hWnd, RCV_DATA_MSG, RCV_WORK_SENDMSG) > 0;

		return ret;
	}

	/// <summary>
	/// Quit dirver.
	/// </summary>
	public static bool Quit(IntPtr hWnd)
	{
		QuitFunc func = (QuitFunc)_dllHelper.Invoke("Socket_Quit", typeof(QuitFunc));
		bool ret = func(hWnd) > 0;

		return ret;
	}

	/// <summary>
	/// Setup dirver.
	/// </summary>
	public static bool Setup(bool bHide)
	{
		SetupFunc func = (SetupFunc)_dllHelper.Invoke("Socket_Setup", typeof(SetupFunc));
		// Convert.ToInt32 turns true into 1 and false into 0.
		bool ret = func(Convert.ToInt32(bHide)) > 0;

		return ret;
	}

	/// <summary>
	/// Get dirver information.
	/// </summary>
	public static string GetDriverInfo(int nType)
	{
		StringBuilder ret = new StringBuilder();
		GetDriverInfoFunc func = (GetDriverInfoFunc)_dllHelper.Invoke("Socket_GetDriverInfo", typeof(GetDriverInfoFunc));
		// The native return value is ignored, and the result is whatever text the call leaves in
		// ret.
		func(nType, ret);

		return ret.ToString();
	}
}
}
