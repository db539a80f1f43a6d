/*
 * Source-generated regex matching dotted versions with three or four numeric parts, such as 1.2.3
 * or 1.2.3.4.
 */
using System.Text.RegularExpressions;

namespace Drabevex.CLI.Utilities;

public static partial class RegExGenerated
{
    [GeneratedRegex(@"\b(\d+\.){2}\d+(\.\d+)?\b", RegexOptions.Multiline)]
    public static partial Regex RegExVersion();
}
