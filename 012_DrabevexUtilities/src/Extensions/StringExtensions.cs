/*
 * Provides string helpers for whitespace stripping, URL and hostname conversion, path and query
 * validation, argument joining, HTML entities, hex colours, masking and language placeholders.
 * Masking is driven by ToMaskedString, which tries IsValidPath, then IsValidUriQuery, then a
 * catch-all, and applies MaskFilename, MaskUriQuery or MaskRegularString for whichever classifier
 * matches. All three maskers end in DoMasking or fixed replacement text, and MaskUriQuery rechecks
 * its input with IsValidUriQuery. The class holds only constants, so no state is shared between
 * calls.
 */
using System.IO;
using System.Text;
using System.Web;
using Drabevex.Utilities.System;

namespace Drabevex.Utilities.Extensions;

public static class StringExtensions
{
    #region Constants & variables

    private const string HTTPS_PROTOCOL = "https://";

    private const string TWO_LETTER_ISO_LANGUAGE_NAME = "{{TwoLetterISOLanguageName}}";

    #endregion Constants & variables

    #region Methods

    /// <summary>
    /// Strips spaces, tabs, carriage returns and line feeds but leaves other whitespace in place,
    /// so "a b\r\n\tc" becomes "abc".
    /// </summary>
    public static string RemoveWhiteSpacesTabsAndNewLines(this string inputString) => inputString.Replace(" ", "").Replace(Environment.NewLine, "").Replace("\r", "").Replace("\n", "").Replace("\t", "");

    public static string ServerUrlToHostname(this string serverUrl)
    {
        var isUriValid = Uri.TryCreate(serverUrl, UriKind.RelativeOrAbsolute, out Uri? uri);

        // An InvalidCastException is raised when parsing fails, rather than an empty host being
        // returned.
        if (!isUriValid)
        {
            throw new InvalidCastException($"{serverUrl} is empty or not a valid uri!");
        }

        return uri!.Host;
    }

    public static string HostnameToServerUrl(this string hostname) => HTTPS_PROTOCOL + hostname;

    /// <summary>
    /// Determines whether the given path is a valid filesystem path (Windows or Unix).
    /// </summary>
    /// <param name="path">Path to check.</param>
    /// <returns>True if the path is valid; otherwise false.</returns>
    public static bool IsValidPath(string path)
    {
        // 1) Null/empty
        if (string.IsNullOrWhiteSpace(path))
            return false;

        // 2) Max. length (MAX_PATH = 260 chars)
        if (path.Length >= 260)
            return false;

        // 3) Invalid characters
        char[] invalidChars = Path.GetInvalidPathChars();
        if (path.IndexOfAny(invalidChars) >= 0)
            return false;

        // 4) Is it an absolute path?
        if (Path.IsPathRooted(path))
        {
            // Try to resolve it completely
            try
            {
                // For a rooted path, the only further test is whether GetFullPath can resolve it,
                // and any exception it raises counts as invalid.
                _ = Path.GetFullPath(path);
                return true;
            }
            catch
            {
                return false;
            }
        }
        else
        {
            // Relative path: check each folder name for validity
            string[] folderNames = path.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            bool allValid = true;

            foreach (string folder in folderNames)
            {
                if (string.IsNullOrWhiteSpace(folder) || folder.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    allValid = false;
                    break;
                }
            }
            return allValid;
        }
    }

    public static bool IsValidUriQuery(string uriQuery)
    {
        if (string.IsNullOrEmpty(uriQuery)) return true; // empty and null query is valid
        if (uriQuery.All(char.IsWhiteSpace)) return false; // whitespace is invalid
        if (!uriQuery.StartsWith('?')) return false; 

        try // try to parse the query into key-value pairs
        {
            // if the query is valid HttpUtility will parse it into a NameValueCollection
            var queryNvc = HttpUtility.ParseQueryString(uriQuery);
            // ParseQueryString drops the leading '?', so a bare "?" yields zero entries and is
            // rejected.
            return queryNvc != null && queryNvc.Count >= 1;
        }
        catch (Exception) 
        {
            return false; // exception means invalid query
        }
    }

    public static string JoinArgsToASingleString(IEnumerable<string> args)
    {
        if (args == null)
            return string.Empty;

        if (!args.Any())
            return string.Empty;

        var indexedList = new List<string>();

        // Arguments containing a space are wrapped in single quotes, so ["-p", "my dir"] becomes
        // "-p 'my dir'".
        foreach (var arg in args)
            indexedList.Add(arg.Contains(' ') ? $"'{arg}'" : arg);

        return string.Join(' ', indexedList);
    }

    public static string UnicodeToHtmlEntity(string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return input;
        }

        if (input.Length == 0)
        {
            return input;
        }

        // Only the first code point is converted. A surrogate pair is read as one, so "😀x" gives
        // "&#x1F600;".
        int unicodeNumber = Char.ConvertToUtf32(input, 0);
        return $"&#x{unicodeNumber:X};";
    }

    public static (byte A, byte R, byte G, byte B) ToARGBFromHexColor(this string hex)
    {
        // After the '#' is removed, eight digits carry alpha first, and any other length gets
        // alpha 255. The colour is always read from the last six digits, so at least six are
        // needed for Substring not to throw.
        hex = hex.Replace("#", "");

        byte a;
        if (hex.Length == 8)
        {
            a = Convert.ToByte(hex.Substring(0, 2), 16);
        }
        else
        {
            a = 255;
        }

        // "#80FF0000" gives (128, 255, 0, 0), and "#00FF00" gives (255, 0, 255, 0).
        Byte r = Convert.ToByte(hex.Substring(hex.Length - 6, 2), 16);
        Byte g = Convert.ToByte(hex.Substring(hex.Length - 4, 2), 16);
        Byte b = Convert.ToByte(hex.Substring(hex.Length - 2, 2), 16);
        return (a, r, g, b);
    }

    public static string ToMaskedString(this string inputString, bool stopAfterFirstMatch = true)
    {
        // Order matters, because the first classifier that accepts the string decides how it is
        // masked, and the catch-all always matches last.
        var stringTypeMatches = new List<(Func<string, bool> classify, Func<string, string> mask)>
        {
            (classify: IsValidPath, mask: MaskFilename),
            (classify: IsValidUriQuery, mask: MaskUriQuery)
        };

        stringTypeMatches.Add((classify: _ => true, mask: MaskRegularString)); // catch all for types that did not get cleared previously

        string maskedString = inputString;

        foreach ((Func<string, bool> classify, Func<string, string> mask) in stringTypeMatches)
        {
            // Each classifier sees the output of earlier masks. With stopAfterFirstMatch false, a
            // string can be masked several times and always ends with the catch-all pass.
            if (classify(maskedString))
            {
                maskedString = mask(maskedString);

                if (stopAfterFirstMatch)
                    break;
            }
        }

        return maskedString;
    }

    public static string MaskRegularString(string input)
    {
        return DoMasking(input);
    }

    public static string MaskFilename(string filename)
    {
        if (string.IsNullOrEmpty(filename)) { return filename; }

        (string root, string[] folders, string fullFileName) = FileSystemUtilities.SplitFullFilename(filename);

        // The root is kept readable and only folder names are masked.
        string[] maskedFolders = folders.Select(folder => DoMasking(folder)).ToArray();

        FileInfo fileInfo = new FileInfo(fullFileName);

        // The extension is kept, so a file named "report.pdf" becomes "rxxxxx.pdf".
        return Path.Join(root, Path.Join(maskedFolders), DoMasking(Path.GetFileNameWithoutExtension(fileInfo.Name)) + fileInfo.Extension);
    }

    public static string MaskUriQuery(string uriQuery)
    {
        if (string.IsNullOrEmpty(uriQuery)) { return uriQuery; }

        if (!StringExtensions.IsValidUriQuery(uriQuery))
            return "xxx_masked_query_parse_error_xxx";

        // Values of these keys, compared without case, stay visible. "?cmd=list&user=bob" becomes
        // "?cmd=list&user=xxx_masked_query_xxx".
        var allowedKeys = new List<string>()
             {
                 "cmd", "conflictResolution", "depth", "mode", "from", "limit", "size"
             };

        try // try to parse the query into key-value pairs
        {
            // if the query is valid HttpUtility will parse it into a NameValueCollection
            var queryNvc = HttpUtility.ParseQueryString(uriQuery);
            if (queryNvc == null || queryNvc.Count == 0) { return "xxx_masked_query_parse_error_xxx"; }

            foreach (string? key in queryNvc.AllKeys)
            {
                if (key != null && !allowedKeys.Contains(key, StringComparer.OrdinalIgnoreCase))
                    queryNvc[key] = "xxx_masked_query_xxx";
            }

            // NameValueCollection.ToString re-serialises the pairs, so the '?' is added back by
            // hand.
            return $"?{queryNvc.ToString()}";
        }
        catch (Exception) { return "xxx_masked_query_parse_error_xxx"; }
    }

    /// <summary>
    /// Output length equals input length. The first character is kept and whitespace is preserved,
    /// while every other character becomes 'x', so "John Smith" becomes "Jxxx xxxxx".
    /// </summary>
    private static string DoMasking(string input)
    {
        if (string.IsNullOrEmpty(input)) { return input; }

        var maskedString = new StringBuilder(input.Length);

        bool isFirstChar = true;
        foreach (char c in input)
        {
            if (isFirstChar)
            {
                maskedString.Append(c);
                isFirstChar = false;
            }
            else if (char.IsWhiteSpace(c))
            {
                maskedString.Append(c);
            }
            else
            {
                maskedString.Append('x');
            }
        }

        return maskedString.ToString();
    }

    public static string ReplacePlaceholderToTwoLetterISOLanguageName(this string input, string twoLetterISOLanguageName = "de")
    {
        // The language code is lowercased before it is inserted, so "EN" becomes "en".
        string result = string.IsNullOrEmpty(input) ? input : input.Replace(TWO_LETTER_ISO_LANGUAGE_NAME, twoLetterISOLanguageName.ToLowerInvariant());

        // Only for links containing "drabevex" in English: the "/en/" segment is dropped and a
        // trailing "impressum" page becomes "imprint".
        if (!string.IsNullOrEmpty(result) && result.Contains("drabevex") && string.Equals(twoLetterISOLanguageName, "en", StringComparison.InvariantCultureIgnoreCase))
        {
            result = result.Replace("/en/", "/");

            if (result.EndsWith("impressum"))
            {
                result = result.Replace("/impressum", "/imprint");
            }
        }

        return result;
    }
    #endregion Methods
}
