/*
 * Helpers that build text tables and read assembly version data for log output.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace PT_Shared
{
    public static class PT_Utilities
    {
        /// <summary>
        /// Draws a '#' box of "key: value" rows. Each row is 2 + (kmax+2) + 2 + vmax + 2 characters
        /// long, which equals the border width. For keys A and Long with values x and yy, the
        /// border is 14 characters wide and the first row is "# A     : x  #". An empty dictionary
        /// throws from Max. Rows pair keys[i] with values[i], relying on Keys and Values
        /// enumerating in the same order.
        /// </summary>
        public static string FormatToTable(IDictionary<string, string> pairs)
        {
            var keys = pairs.Keys.ToArray();

            var keysMaxWidth = keys.Select(k => k == null ? 0 : k.Length).Max();

            var values = pairs.Values.ToArray();

            var valuesMaxWidth = values.Select(v => v == null ? 0 : v.Length).Max();

            var rowPart = new string('#', (2 + keysMaxWidth + 4 + valuesMaxWidth + 2));

            var sb = new StringBuilder();

            sb.AppendLine();
            sb.AppendLine(rowPart);

            for (int i = 0; i < keys.Count(); i++)
            {
                var k = string.IsNullOrEmpty(keys[i]) ? string.Empty : keys[i];
                var v = string.IsNullOrEmpty(values[i]) ? string.Empty : values[i];
                sb.AppendLine("# " + k.PadRight(keysMaxWidth + 2) + ": " + v.PadRight(valuesMaxWidth) + " #");
            }

            sb.AppendLine(rowPart);
            sb.AppendLine();

            return sb.ToString();
        }

        public static string GetAppVersion(Assembly ass)
        {
            return ass.GetName().Version.ToString();
        }

        /// <summary>
        /// Returns the value of the first metadata attribute whose key matches, or null when none
        /// does. The fixed fallback string is returned only when reading the attributes throws.
        /// </summary>
        public static string GetAssemblyMetadata(Assembly ass, string key = "GitHash")
        {
            try
            {
                var assembyMetadataKeyVal = ass.GetCustomAttributes<AssemblyMetadataAttribute>().FirstOrDefault(a => a.Key == key);
                return assembyMetadataKeyVal?.Value;
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
                return "DEFAULT-GITCOMMIT_SHORT_SHA";
            }
        }

        public static string GetAssemblyInformationalVersion(Assembly ass)
        {
            try
            {
                return ((AssemblyInformationalVersionAttribute)ass.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false)[0]).InformationalVersion;
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
                return "0.0.0.0";
            }
        }
    }
}
