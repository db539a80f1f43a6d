using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// First step of editing a box: factory name "F" plus a list of "I" entries.
    /// </summary>
    [DataContract]
    public class EditBoxRequestJsonObjectStep1
    {
        /// <summary>
        /// Nazov databazoveho AccessViewFactory zmena oproti Create boxu
        /// </summary>
        [DataMember(Name = "F")]
        public string RequestFactory { get; set; }


        /// <summary>
        /// Stays null after deserialisation when "I" is absent; the getter below covers that.
        /// </summary>
        private List<Info> _Info;

        /// <summary>
        /// Trieda pre uchovanie premennych k suboru - Choem docielit toho pristupu, ze niektore premenne su arrays co normalne nejde.
        /// Spolocny objekt pre request aj response 
        /// </summary>
        [DataMember(Name = "I")] 
        public List<Info> Info
        {
            // Creates the list on first read. Callers can Add without a null check, and an unset
            // list serialises as [] instead of null.
            get
            {
                if (_Info == null)
                {
                    _Info = new List<Info>();
                }
                return _Info;
            }
            // Assigning null is allowed; the next read replaces it with an empty list.
            set { _Info = value; }
        }
    }




    /// <summary>
    /// Entry of the "I" array, with an id under "O" and a flat string list under "P".
    /// </summary>
    [DataContract]
    public class Info
    {

        /// <summary>
        /// Inode id suboru
        /// </summary>
        [DataMember(Name = "O")]
        public string OConstantString { get; set; }


        /// <summary>
        /// Backing field for P; null until first read or until the serializer sets it.
        /// </summary>
        private List<string> _Properties;
        
        /// <summary>
        /// Key / value pairs with info.
        /// </summary>
        [DataMember(Name = "P")]
        public List<string> Properties
        {
            // Same lazy creation as Info: a missing "P" reads as an empty list, never as null.
            get
            {
                if (_Properties == null)
                {
                    _Properties = new List<string>();
                }
                return _Properties;
            }
            set { _Properties = value; }
        }


    }
}
