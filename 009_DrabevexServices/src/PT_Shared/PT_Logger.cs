/*
 * Writes timestamped lines to a shared application log file and builds banner and table text
 * blocks that callers can log. Log resolves the file inside the log folder from
 * PT_StorageLocation, which creates the folder if needed. It serializes writes within the process
 * with a single lock. The GetText helpers only return strings and write nothing themselves. The
 * beginning and ending banners draw their '=' rules to the width of their message line, so a
 * start/done pair frames the text logged between them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using PT_Shared;
using System.Threading;
using System.Globalization;
using System.Diagnostics;

namespace PT_Shared
{
    public static class PT_Logger
    {
        /// <summary>
        /// Held by each append in Log, so concurrent calls within this process do not interleave
        /// their lines.
        /// </summary>
        static readonly object locker4Logs = new object();
        public const string LogDateTimeFormat = "yyyy-MM-dd HH:mm:ss:fff";

        /// <summary>
        /// Each call opens, appends to and closes the file, so no handle stays open between calls.
        /// FileShare.Read lets other readers open the file meanwhile, and the text is written as
        /// UTF-16 (Encoding.Unicode). Any failure, including path or IO errors, is swallowed; the
        /// only reaction is a break into an attached debugger.
        /// </summary>
        public static void Log(string message, string assembly, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            try
            {
                var logPath = Path.Combine(PT_StorageLocation.GetLogPath(), "PT_ApplicationLog.txt");

                lock (locker4Logs)
                {
                    using (var fs = new FileStream(logPath, FileMode.Append, FileAccess.Write, FileShare.Read))
                    using (var sw = new StreamWriter(fs, Encoding.Unicode))
                    {
                        string filei = ((file == "") && (line == 0)) ? string.Empty : string.Format("{0}_{1} ", Path.GetFileName(file), line);
                        sw.WriteLine(DateTime.Now.ToString(LogDateTimeFormat) + " " + assembly + " " + filei + message);
                        sw.Flush();
                    }
                }

            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
        }

        /// <summary>
        /// The opening banner is a blank line, a rule, the started message and then a table of
        /// friendly versions from PT_WinRegistry laid out by FormatToTable.
        /// </summary>
        public static string GetText_BeginningLogFile(string description)
        {
            StringBuilder sb = new StringBuilder();

            var messagePart = string.Format("=== {0} process started {1} ===", description, DateTime.Now.ToString(PT_Logger.LogDateTimeFormat));
            var rowPart = new string('=', messagePart.Length);

            sb.AppendLine();
            sb.AppendLine(rowPart);
            sb.AppendLine(messagePart);
            sb.AppendLine(PT_Utilities.FormatToTable(PT_WinRegistry.GetFriendlyVersionsAsDictionary()));

            return sb.ToString();
        }

        public static string GetText_ErroringLogFile(string description, Exception ex)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine();
            sb.AppendLine("Error " + description + ": " + ex.Message);
            sb.AppendLine(string.Format("=== {0} process completed with error(s) ===", description));

            return sb.ToString();
        }

        /// <summary>
        /// Puts the rule after the message, mirroring the beginning banner so that the two bracket
        /// a block.
        /// </summary>
        public static string GetText_EndingLogFile(string description)
        {
            StringBuilder sb = new StringBuilder();

            var messagePart = string.Format("=== {0} process done {1} ===", description, DateTime.Now.ToString(PT_Logger.LogDateTimeFormat));
            var rowPart = new string('=', messagePart.Length);

            sb.AppendLine();
            sb.AppendLine(messagePart);
            sb.AppendLine(rowPart);

            return sb.ToString();
        }

        public static string GetShellIconOverlayIdentifiers()
        {
            StringBuilder sb = new StringBuilder();

            var messagePart = string.Format("=== ShellIconOverlayIdentifiers {0} ===", DateTime.Now.ToString(PT_Logger.LogDateTimeFormat));
            var registryPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\ShellIconOverlayIdentifiers";
            var rowPart = new string('=', messagePart.Length);

            sb.AppendLine();
            sb.AppendLine(rowPart);
            sb.AppendLine(messagePart);
            sb.AppendLine(registryPath);

            var valuesPerView = PT_WinRegistry.GetShellIconOverlayIdentifiers();

            // A null result prints only the header lines and the closing rule, and keys whose list
            // is null are skipped.
            if (valuesPerView != null)
            {
                foreach (var kv in valuesPerView)
                {
                    if (kv.Value != null)
                    {
                        sb.AppendLine(string.Format("{0}:", kv.Key));

                        // Indexes are zero-based and padded to three digits, so the eighth entry
                        // prints as 007 after a tab.
                        for (int i = 0; i < kv.Value.Count(); i++)
                        {
                            sb.AppendLine(string.Format("\t{0:000} {1}", i, kv.Value[i]));
                        }
                    }
                }
            }

            sb.AppendLine(rowPart);

            return sb.ToString();
        }

        /// <summary>
        /// Reports three current culture names together with the two caller strings as a table.
        /// Null strings print as empty cells.
        /// </summary>
        public static string GetText_Languages(string supportedLanguages, string customerLanguageFromDatabase)
        {
            var languageInfo = new Dictionary<string, string>()
            {
                { "Thread.CurrentThread.CurrentUICulture", Thread.CurrentThread.CurrentUICulture.Name},
                { "Thread.CurrentThread.CurrentCulture", Thread.CurrentThread.CurrentCulture.Name},
                { "CultureInfo.CurrentCulture", CultureInfo.CurrentCulture.Name},
                { "Supported Languages", supportedLanguages},
                { "Customer Language (from database)", customerLanguageFromDatabase},
            };

            var sb = new StringBuilder();

            sb.AppendLine();
            sb.AppendLine(PT_Utilities.FormatToTable(languageInfo));

            return sb.ToString();
        }
    }
}
