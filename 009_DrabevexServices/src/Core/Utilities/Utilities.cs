/*
 * Static helpers for JSON conversion through DataContractJsonSerializer, display formatting of
 * Unix-millisecond timestamps and byte sizes, swapping umlauts with HTML entities, building an
 * authorization header value, and reading a stream into a byte array. The methods are independent
 * of one another. Only JsonSerialize catches its failures, logging them through the debug-only
 * REST log; the others let parse and null errors propagate.
 */
using System;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Threading.Tasks;
using System.Text;

namespace DRABEVEX.Services.Core.Utilities
{
    public class Utilities
    {
        public static string EncryptionKey { get; set; }

        public static T JsonDeserialize<T>(string json)
        {
            // The throwaway instance only supplies the runtime type for the serializer, so T needs
            // a public parameterless constructor or this throws before any JSON is read.
            T instance = Activator.CreateInstance<T>();

            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(instance.GetType());

                instance = (T)serializer.ReadObject(ms);
                return instance;
            }

        }
        public static string FormatDateTime(string longTime)
        {
            System.DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            // longTime is milliseconds since the Unix epoch in UTC, and long.Parse throws on
            // non-numeric input. The result is shown in local time as the pt-BR short date, two
            // spaces, then 24-hour hours and minutes.
            DateTime string_date = dateTime.AddMilliseconds(long.Parse(longTime)).ToLocalTime();
            var provider = new System.Globalization.CultureInfo("pt-BR");

            return string_date.ToString("d", provider) + "  " + string_date.ToString("HH:mm");

        }

        public static string JsonSerialize<T>(T obj)
        {
            try
            {
                using (var ms = new MemoryStream())
                {

                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());

                    serializer.WriteObject(ms, obj);
                    ms.Position = 0;

                    using (var reader = new StreamReader(ms))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null obj whose GetType call throws, is logged only in
                // debug mode and turns into a null return.
                LoggerDrabevexServices.RestAPILog(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// replace umlauts with html-code-equivalent
        /// </summary>
        public static string Umlaut2HtmlCode(string text)
        {
            return text
                .Replace("Ä", "&Auml;")
                .Replace("ä", "&auml;")
                .Replace("Ö", "&Ouml;")
                .Replace("ö", "&ouml;")
                .Replace("Ü", "&Uuml;")
                .Replace("ü", "&uuml;")
                .Replace("ß", "&szlig;");
        }
        /// <summary>
        /// replace html-code-equivalent with umlauts
        /// </summary>
        public static string HtmlCode2Umlaut(string text)
        {
            return text
                .Replace("&Auml;", "Ä")
                .Replace("&auml;", "ä")
                .Replace("&Ouml;", "Ö")
                .Replace("&ouml;", "ö")
                .Replace("&Uuml;", "Ü")
                .Replace("&uuml;", "ü")
                .Replace("&szlig;", "ß");
        }

        public static string FormatFileSize(string fileSize)
        {
            string[] sizes = { "B", "KB", "MB", "GB" };
            double len = double.Parse(fileSize);
            int order = 0;
            // Divides by 1024 until the value is below 1024 or GB is reached, so 1536 gives 1.5 KB
            // while 5000 GB stays in GB. At most two decimals are kept, using the current
            // culture's separator.
            while (len >= 1024 && order + 1 < sizes.Length)
            {
                order++;
                len = len / 1024;
            }
            return string.Format("{0:0.##} {1}", len, sizes[order]);
        }

        public static string GetAuthenticationValue(string authenticationType, string username, string password)
        {
           // Produces the scheme, a space, then Base64 of username:password in UTF-8, which is the
           // form of an HTTP Basic authorization value when the scheme is Basic.
           return string.Format("{0} {1}",authenticationType, Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password)));
        }

        public static async Task<string> GetResponseMultiPartRequest(string json, string url, Stream file)
        {
            return "";
        }

        public static byte[] ReadFullyStreamToByte(Stream input)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                input.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
