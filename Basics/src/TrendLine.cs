/*
 * Value struct pairing two int positions, each with a double value.
 */
namespace Basics
{
public struct TrendLine{
	public int start;
	public int end;
	public double startvalue;
	public double endvalue;
}
}
