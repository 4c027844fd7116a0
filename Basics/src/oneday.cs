/*
 * Value struct with an int date plus five double fields.
 */
namespace Basics
{
public struct oneday
{
	public int date;
	public double open;
	public double close;
	public double high;
	public double low;
	public double volume;
}
}
