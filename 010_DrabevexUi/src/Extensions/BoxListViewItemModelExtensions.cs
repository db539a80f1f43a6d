using Drabevex.Ui.ViewModels.ListViewItems;
using System.Globalization;
using System.Text;

namespace Drabevex.Ui.Extensions;

public static class BoxListViewItemModelExtensions
{
    /// <summary>
    /// Converts a <see cref="BoxListViewItemModel"/> to a CSV-formatted string.
    /// </summary>
    public static string ToCsv(this BoxListViewItemModel item, string separator = ",", bool includeHeaders = false)
    {
        StringBuilder sb = new();

        if (includeHeaders)
        {
            // Header names come from nameof, so HostKey.HostName gives just "HostName". Order must
            // match the data row below.
            sb.AppendLine(string.Join(separator, nameof(item.HostKey.HostName), nameof(item.HostKey.UserId), nameof(item.DrabevexId), nameof(item.BoxType), 
                nameof(item.BoxName), nameof(item.Description), nameof(item.IsSelectedForSync)));
        }

        // The flag uses the invariant culture, so it is always written "True" or "False".
        sb.AppendLine(string.Join(separator,
            EscapeCsvField(item.HostKey.HostName, separator),
            EscapeCsvField(item.HostKey.UserId, separator),
            EscapeCsvField(item.DrabevexId, separator),
            EscapeCsvField(item.BoxType, separator),
            EscapeCsvField(item.BoxName, separator),
            EscapeCsvField(item.Description, separator),
            item.IsSelectedForSync.ToString(CultureInfo.InvariantCulture)));

        return sb.ToString();
    }

    private static string EscapeCsvField(string field, string separator)
    {
        string escaped = EscapeCsvField(field);
        return !string.IsNullOrEmpty(separator) && !escaped.StartsWith('"') && field.Contains(separator)
            ? $"\"{escaped}\""
            : escaped;
    }

    /// <summary>
    /// Escapes a field for inclusion in a CSV string. Fields with commas, quotes, or newlines are wrapped in quotes, 
    /// and internal quotes are doubled per CSV escaping rules.
    /// </summary>
    internal static string EscapeCsvField(string field)
    {
        // Null and empty both become a quoted empty field, so an empty value cannot be told apart
        // from a missing one.
        if (string.IsNullOrEmpty(field))
        {
            return "\"\"";
        }

        // Only commas trigger quoting here; a custom separator such as ";" inside a field is
        // quoted by the caller that knows the separator.
        if (!field.Contains(',') && !field.Contains('"') && !field.Contains('\n') && !field.Contains('\r'))
        {
            return field;
        }

        // Example: a"b,c becomes "a""b,c".
        return $"\"{field.Replace("\"", "\"\"")}\"";
    }
}
