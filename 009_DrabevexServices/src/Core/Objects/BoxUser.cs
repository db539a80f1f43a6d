/*
 * Account record for a box user. It holds typed AccountStatus and BoxUserType values where
 * BoxUserDto keeps plain strings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DRABEVEX.Services.Core.Objects
{
    public class BoxUser
    {
        public AccountStatus AccountStatus { get; set; }
        public string ID { get; set; }
        public bool Joined { get; set; }
        public bool Manageable { get; set; }
        public string Name { get; set; }
        public bool Readable { get; set; }
        public BoxUserType BoxUserType { get; set; }
        public string Uuid { get; set; }
        public bool Writeable { get; set; }
    }
}
