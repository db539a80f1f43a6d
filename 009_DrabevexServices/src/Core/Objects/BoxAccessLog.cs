/*
 * Plain record of one box access: who accessed it, whether the access was anonymous or by the
 * owner, and dates kept as unparsed strings.
 */
namespace DRABEVEX.Services.Core.Objects
{
    public class BoxAccessLog
    {
        public bool IsAnonymous { get; set; }
        public string Nickname { get; set; }
        public bool IsOwn { get; set; }
        public string CreatedDate { get; set; }
        public string LastAccessDate { get; set; }
    }
}
