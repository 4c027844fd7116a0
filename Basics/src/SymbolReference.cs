/// <summary>
/// Holds four static string-to-int dictionaries shared process-wide; none is created here, so each
/// stays null until assigned.
/// </summary>
internal class SymbolReference
{
  internal static System.Collections.Generic.Dictionary<string, int> SymbolData;

  internal static System.Collections.Generic.Dictionary<string, int> SymbolDataStart;

  internal static System.Collections.Generic.Dictionary<string, int> SymbolDataEnd;

   internal static System.Collections.Generic.Dictionary<string, int> SymbolDataIndex;
}
