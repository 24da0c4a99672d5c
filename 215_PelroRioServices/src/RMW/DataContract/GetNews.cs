/*
 * Carries one news row as a WCF data contract whose members are all strings, so the active flag,
 * the publish time and every ID reach the client as text that it must parse itself.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    /// <summary>An active news item of a note: the columns that DB_RMW.DB_GetNews reads from News_Ticker_Bonds.</summary>
    [DataContract]
    public class GetNews
    {
        [DataMember]
        public string News_Description { get; set; }
        [DataMember]
        public string News_Code { get; set; }
        [DataMember]
        public string News_ID { get; set; }
        [DataMember]
        public string News_ActiveYN { get; set; }
        [DataMember]
        public string News_Category { get; set; }
        [DataMember]
        public string News_Publish_To { get; set; }
        [DataMember]
        public string News_Publish_At { get; set; }
        [DataMember]
        public string News_Publish_By { get; set; }
        /// <summary>
        /// Ties the item to a note by ID; the name uses lower-case id, unlike Note_Master_Id in
        /// GetBondList.
        /// </summary>
        [DataMember]
        public string News_Note_Master_id { get; set; }
    }
}
