/*
 * Plain holder of values read after login, with no parsing or checks. Dates and times are kept as
 * strings, and the privacy setting and valid days as integers.
 */
namespace DRABEVEX.Services.Core.Objects
{
    public class AfterLoginInfo
    {
        public string EnterpriseLogo { get; set; }
        public string ExpirationDate { get; set; }
        public string LastLogin { get; set; }
        public string LoginStart { get; set; }
        public string ServerTime { get; set; }
        public int PrivacySetting { get; set; }
        public string Status { get; set; }
        public bool UseProxy { get; set; }
        public int ValidDays { get; set; }
    }
}
