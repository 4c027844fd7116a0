/*
 * Event arguments carrying one Color, set by the constructor and exposed as a public field.
 */
using System;
using System.Net.NetworkInformation;
using myStockLib;
using System.Drawing;
using System.Management;

namespace Basics
{
	public class ColorChangeArgs : EventArgs
	{
		public Color color;

		public ColorChangeArgs(Color color)
		{
			this.color = color;
		}
	}
}
