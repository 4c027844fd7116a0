/*
 * DrawType fixes its values at 0 to 3, while TargetData numbers implicitly from Close=0.
 */
namespace Basics
{
public enum DrawType{line=0,dot=1, bar=2,singlebar=3 }
public enum TargetData{Close,Open,High,Low,MedianPriceHL,TypicalPriceHLC,Volume}
}
