using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Second edit step. It adds an "O" options list next to "F" and "I".
    /// </summary>
    [DataContract]
    public class EditBoxRequestJsonObjectStep2
    {
        /// <summary>
        /// Nazov databazoveho AccessViewFactory zmena oproti Create boxu
        /// </summary>
        [DataMember(Name = "F")]
        public string RequestFactory { get; set; }
        
        /// <summary>
        /// Object Info z predoslej odpovedi envelope.create.group
        /// </summary>
        private List<InfoStep2> _InfoStep2;

        /// <summary>
        /// Trieda pre uchovanie premennych k suboru - Choem docielit toho pristupu, ze niektore premenne su arrays co normalne nejde.
        /// Spolocny objekt pre request aj response 
        /// </summary>
        [DataMember(Name = "I")]
        public List<InfoStep2> InfoStep2
        {
            // A missing "I" reads as an empty list; an unset one serialises as [].
            get
            {
                if (_InfoStep2 == null)
                {
                     _InfoStep2 = new List<InfoStep2>();
                }
                return _InfoStep2;
            }
            // A null set is replaced by a fresh list on the next read.
            set { _InfoStep2 = value; }
        }


        /// <summary>
        /// Priznaky pre vytvaranu fasciu
        /// </summary>
        private List<OptionStep2> _OptionStep2;

        /// <summary>
        /// Trieda pre uchovanie rozlicnych server priznakov
        /// </summary>
        [DataMember(Name = "O")]
        public List<OptionStep2> OptionStep2 
        {
            // Lazily created like InfoStep2, so callers can append options directly.
            get
            {
                if (_OptionStep2 == null)
                {
                    _OptionStep2 = new List<OptionStep2>();
                }
                return _OptionStep2;
            }
            // Setting null makes the next get allocate an empty list.
            set { _OptionStep2 = value; }
        }
        
     
    }


    /// <summary>
    /// Trieda pre uchovanie premennych k suboru - Choem docielit toho pristupu, ze niektore premenne su arrays co normalne nejde
    /// </summary>
    [DataContract]
    public class InfoStep2
    {


        /// <summary>
        /// Inode boxu otvaraneho pre zapis
        /// </summary>
        [DataMember(Name = "O")]
        public string OConstant { get; set; }


        /// <summary>
        /// Bool je hodnotou pre public private skupiny
        /// </summary>
        private List<object> _P;
        /// <summary>
        /// No Name is given, so the key is "P". Elements are object, so mixed types such as strings
        /// and bools can share one array. On reading, each element comes back as whatever runtime
        /// type the serializer picks.
        /// </summary>
        [DataMember]
        public List<object> P
        {
            // A missing "P" reads as an empty list.
            get
            {
                if (_P == null)
                {
                    _P = new List<object>();
                }
                return _P;
            }
            set { _P = value; }

        }


    }
}
