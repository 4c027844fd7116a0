//CrosseMove.cs
using System;
namespace Basics
{
	/// <summary>
	/// Takes only a sender and base EventArgs, with no event data.
	/// </summary>
	public delegate void MouseMovingEventhandler(object sender,System.EventArgs e);

	public delegate void MouseClickEventhandler(object sender,System.EventArgs e);

}
