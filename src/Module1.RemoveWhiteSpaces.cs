/*
 * Trims whitespace from both ends of a copy of the input; the input string itself is left
 * unchanged.
 */
using System;

internal partial class Module1
{
  internal static string RemoveWhiteSpaces(string f_pStrInput)
  {
    string str = string.Copy(f_pStrInput);
    int whiteSpaceIndex = -1;
    int lastIndex = str.Length - 1;
    int index = lastIndex;
    // Strings shorter than three characters are returned unchanged. Example: "  ab  " first trims
    // to "  ab", then to "ab".
    if (lastIndex > 1)
    {
      while (char.IsWhiteSpace(str, index))
      {
        whiteSpaceIndex = index;
        --index;
        if (index == 0)
          break;
      }
      if (whiteSpaceIndex != -1)
        str = str.Substring(0, whiteSpaceIndex);
      index = 0;
      whiteSpaceIndex = -1;
      if (0 != lastIndex)
      {
        while (index < str.Length && char.IsWhiteSpace(str, index))
        {
          whiteSpaceIndex = index;
          ++index;
          if (index == lastIndex)
            break;
        }
        if (whiteSpaceIndex != -1)
          str = str.Remove(0, whiteSpaceIndex + 1);
      }
    }
    return str;
  }
}
