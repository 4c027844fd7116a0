/*
 * Declares a handler delegate whose event data is MyScrollEventArgs.
 */
namespace Basics
{
	public delegate void ScrolledEventhandler(object sender,MyScrollEventArgs e);

}
