/*
 * Maps a file path to an icon file name by its extension, using a table from icon name to the
 * extensions that icon covers. GetImageNameByExtension lowercases the extension, scans every table
 * entry and takes the icon whose list contains it. It falls back to a folder or generic name when
 * needed, and can prefix the result with this class's namespace in dotted or slash form.
 */
namespace Drabevex.Utilities.System;

public static class ImageHelper
{
    /// <summary>
    /// Keys are icon file names, and values are lowercase extensions without the leading dot.
    /// Lookup scans the values, so adding an extension only means putting it into one list.
    /// </summary>
    internal static readonly Dictionary<string, IEnumerable<string>> LookupTable = new()
    {
        ["accdb.svg"] = new[] { "accdb", "mdb" },
        ["archive.svg"] = new[]
        {
            "7z", "ace", "arc", "arj", "dmg", "gz", "iso", "lzh", "pkg", "rar",
            "sit", "tgz", "tar", "z"
        },
        ["audio.svg"] = new[]
        {
            "aif", "aiff", "aac", "alac", "amr", "ape", "au", "awb", "dct",
            "dss", "dvf", "flac", "gsm", "m4a", "m4p", "mid", "mmf", "mp3",
            "oga", "ra", "rm", "wav", "wma", "wv"
        },
        ["calendar.svg"] = new[] { "ical", "icalendar", "ics", "ifb", "vcs" },
        ["code.svg"] = new[]
        {
            "abap", "ada", "adp", "ahk", "as", "as3", "asc", "ascx", "asm",
            "asp", "awk", "bash", "bat", "bib", "c", "cc", "cfm", "clj", "cls",
            "cmake", "cmd", "coffee", "config", "cpp", "cs", "cshtml", "css", "cxx",
            "d", "dart", "fs", "go", "groovy", "h", "hpp", "htc", "ini", "java",
            "js", "json", "jsx", "less", "log", "lua", "md", "php", "pl", "ps1",
            "py", "r", "rb", "rs", "sass", "scala", "scss", "sh", "sql", "swift",
            "tsx", "vb", "yaml", "yml", "zsh"
        },
        ["csv.svg"] = new[] { "csv" },
        ["docx.svg"] = new[] { "doc", "docm", "docx", "docb" },
        ["dotx.svg"] = new[] { "dot", "dotm", "dotx" },
        ["email.svg"] = new[] { "eml", "msg", "oft", "ost", "pst" },
        ["exe.svg"] = new[]
        {
            "application", "appref-ms", "apk", "app", "appx", "exe", "ipa", "msi", "xap"
        },
        ["font.svg"] = new[] { "ttf", "otf", "woff" },
        ["html.svg"] = new[] { "htm", "html", "mht", "mhtml" },
        ["ipynb.svg"] = new[] { "nnb", "ipynb" },
        ["link.svg"] = new[] { "lnk", "link", "url", "website", "webloc" },
        ["pdf.svg"] = new[] { "pdf" },
        ["photo.svg"] = new[]
        {
            "arw", "bmp", "cr2", "crw", "dcm", "dds", "dib", "dng", "erf", "gif",
            "heic", "heif", "ico", "jpeg", "jpg", "nef", "orf", "png", "psb",
            "psd", "raw", "tga", "tif", "tiff"
        },
        ["potx.svg"] = new[] { "pot", "potm", "potx" },
        ["powerbi.svg"] = new[] { "pbids", "pbix" },
        ["ppsx.svg"] = new[] { "pps", "ppsm", "ppsx" },
        ["pptx.svg"] = new[] { "ppt", "pptm", "pptx", "sldx", "sldm" },
        ["presentation.svg"] = new[] { "odp", "gslides", "key" },
        ["pub.svg"] = new[] { "pub" },
        ["rtf.svg"] = new[] { "epub", "gdoc", "odt", "rtf", "wri", "pages" },
        ["spreadsheet.svg"] = new[] { "odc", "ods", "gsheet", "numbers", "tsv" },
        ["txt.svg"] = new[]
        {
            "dif", "diff", "readme", "out", "plist", "properties", "text",
            "txt"
        },
        ["vector.svg"] = new[]
        {
            "ai", "eps", "fig", "ind", "indd", "ps", "svg", "svgz", "wmf",
            "xps", "xd", "sketch"
        },
        ["video.svg"] = new[]
        {
            "3g2", "3gp", "avi", "flv", "m4v", "mkv", "mov", "mp4", "mpeg",
            "mpg", "qt", "swf", "ts", "vob", "webm", "wmv"
        },
        ["vsdx.svg"] = new[] { "vdx", "vsd", "vsdm", "vsdx", "vsw", "vdw" },
        ["vssx.svg"] = new[] { "vss", "vssm", "vssx" },
        ["vstx.svg"] = new[] { "vst", "vstm", "vstx", "vsx" },
        ["whiteboard.svg"] = new[] { "whiteboard", "wbtx" },
        ["xlsx.svg"] = new[] { "xlc", "xls", "xlsb", "xlsm", "xlsx", "xlw" },
        ["xltx.svg"] = new[] { "xlt", "xltm", "xltx" },
        ["xml.svg"] = new[] { "xaml", "xml", "xsl" },
        ["xsn.svg"] = new[] { "xsn" },
        ["zip.svg"] = new[] { "zip" }
    };


    /// <summary>
    /// Returns an icon name for the path's extension; a null or blank path gives "genericfile.svg",
    /// a path with no extension gives "folder.svg". namespaceMode null returns the bare name, true
    /// prefixes the namespace with dots, false with slashes, e.g.
    /// "Drabevex/Utilities/System/pdf.svg".
    /// </summary>
    public static string GetImageNameByExtension(string? fullpath, bool? namespaceMode = null)
    {
        string? imageName = null;

        if (!string.IsNullOrWhiteSpace(fullpath))
        {
            // Path.GetExtension returns the last dot segment including the dot. For example,
            // "Report.Final.PDF" gives ".PDF", which becomes ".pdf" here. A final name with no dot
            // gives an empty string, and that case is treated as a folder.
            string extension = Path.GetExtension(fullpath).ToLowerInvariant();
            if (string.IsNullOrWhiteSpace(extension))
            {
                imageName = "folder.svg";
            }
            else
            {
                // Drops the leading dot so the text matches the table entries. For example, ".pdf"
                // becomes "pdf" and finds "pdf.svg".
                string ext = extension.StartsWith('.') ? extension[1..] : extension;
                ext = ext.ToLowerInvariant();

                // Where is lazy, so the table is only enumerated by the foreach below. An
                // extension that is in no list leaves imageName null.
                var result = LookupTable.Where(pair => pair.Value.Contains(ext));
                // The loop overwrites imageName on every match. If an extension appeared in more
                // than one list, the entry enumerated last would win.
                foreach (KeyValuePair<string, IEnumerable<string>> pair in result)
                {
                    imageName = pair.Key;
                }
            }
        }


        // Covers both a blank path and an extension that is missing from the table.
        imageName ??= "genericfile.svg";
        var returnValue = string.Empty;
        if (namespaceMode != null)
        {
            // Example with namespaceMode true: "Drabevex.Utilities.System." plus "pdf.svg" gives
            // "Drabevex.Utilities.System.pdf.svg".
            returnValue = typeof(ImageHelper).Namespace + ".";
            if (namespaceMode == false)
            {
                // Only the namespace prefix is converted, because imageName is appended
                // afterwards. This keeps the dot before the file's own extension.
                returnValue = returnValue.Replace('.', '/');
            }
        }

        return returnValue + imageName;
    }
}
