/*
 * Returns one news item for a note master record, with click count, category, text, publish target
 * and audit fields.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_News_Publish
    {
        [DataMember]
        public int  Click { get; set; }
        /// <summary>
        /// An int here, while the input contract sends I_News_id as a string.
        /// </summary>
        [DataMember]
        public int  News_ID { get; set; }
        [DataMember]
        public string News_Code { get; set; }

        [DataMember]
        public string News_Category { get; set; }

        [DataMember]
        public string News_Description { get; set; }

        [DataMember]
        public string News_ActiveYN { get; set; }

        [DataMember]
        public string News_Publish_To { get; set; }

        /// <summary>
        /// Plain string, so no date format is enforced.
        /// </summary>
        [DataMember]
        public string News_Publish_At { get; set; }

        [DataMember]
        public string News_Publish_By { get; set; }

        [DataMember]
        public string News_Note_Master_id { get; set; }


    }
}
