/*
 * Renders key/value pairs as a text box framed by a border character, with keys and values padded
 * to the longest entry in each column.
 */
using System.Text;

namespace Drabevex.Services.Utilities;

public static class FormatOutputService
{
  public static string FormatToTable(
    IDictionary<string, string> pairs,
    char border_symbol = '#',
    bool line_before = true,
    bool line_after = true,
    IEnumerable<char>? removeCharsFromValue = null)
  {
    IList<string?> keys = pairs.Keys.ToList();
    // Max throws InvalidOperationException when pairs is empty.
    int maxKeyLength = keys.Select(k => k?.Length ?? 0).Max();
    IList<string?> vals = pairs.Values.ToList();

    // Characters are stripped before the widths are measured, so the frame fits the stripped
    // values.
    if (removeCharsFromValue != null)
    {
      IList<string?> valsWithoutChars = new List<string?>();
      foreach (var val in vals)
      {
        valsWithoutChars.Add(val != null
          ? new string(val.Where(c => !removeCharsFromValue.Contains<char>(c)).ToArray())
          : null);
      }

      vals = valsWithoutChars;
    }

    int maxValLength = vals.Select(v => v?.Length ?? 0).Max();
    // The border width matches each row: "# ", the key padded to maxKeyLength+2, ": ", the value,
    // then " #". Example: key "Host" and value "abc" give 15 characters, with the row "# Host  :
    // abc #".
    string border = new string(border_symbol, 2 + maxKeyLength + 4 + maxValLength + 2);
    var sb = new StringBuilder();

    if (line_before)
    {
      sb.AppendLine();
    }

    sb.AppendLine(border);
    for (int i = 0; i < keys.Count; i++)
    {
      string key = string.IsNullOrEmpty(keys[i]) ? string.Empty : keys[i]!;
      string val = vals[i] ?? string.Empty;
      sb.AppendLine($"{border_symbol} {key.PadRight(maxKeyLength + 2)}: {val.PadRight(maxValLength)} {border_symbol}");
    }

    sb.AppendLine(border);

    if (line_after)
    {
      sb.AppendLine();
    }

    return sb.ToString();
  }
}
