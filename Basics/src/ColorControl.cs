/*
 * Declares a handler delegate that receives a sender and ColorChangeArgs.
 */
namespace Basics
{
	public delegate void ColorChangedHandler(object sender, ColorChangeArgs e); // delegate

}
