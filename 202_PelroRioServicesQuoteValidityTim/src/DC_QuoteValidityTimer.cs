/*
 * Holds one row of the QuoteValidityTimer table as a serializable record passed to and from the
 * service; its property names match the columns DB_GetQuoteValidityTimer selects.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Security.Cryptography;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.Quote_Validity_Timer
{
    public class DC_QuoteValidityTimer
    {

        /// <summary>
        /// ID is held as a string while Entity_Id and Quote_Validity_Times are longs; the data
        /// layer converts every field it sends into a string parameter.
        /// </summary>
        [DataMember]
        public string ID {get;set;}
        [DataMember]
        public long Entity_Id { get; set; }
        [DataMember]
        public string Customer_Segment {get;set;}
        [DataMember]
        public long Quote_Validity_Times {get;set;}
        [DataMember]
        public DateTime Created_At {get;set;}
        [DataMember]
        public string Created_By {get;set;}
        [DataMember]
        public DateTime Updated_At {get;set;}
        [DataMember]
        public string Updated_By { get; set; }
    }
}
