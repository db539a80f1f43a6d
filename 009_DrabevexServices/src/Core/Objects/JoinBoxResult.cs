/*
 * Pairs a box ID with its BoxStatus flags. The parameterless constructor leaves both null.
 */
namespace DRABEVEX.Services.Core.Objects
{
    public class JoinBoxResult
    {
        public string BoxID { get; set; }
        public BoxStatus BoxStatus { get; set; }

        public JoinBoxResult() 
        { 
        }

        public JoinBoxResult(string boxID, BoxStatus status)
        {
            this.BoxID = boxID;
            this.BoxStatus = status;
        }
    }
}
