/*
 * Carries what a client passes to DB_Insert_News_Details; every member, IDs included, is a string,
 * so the contract validates no numbers.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_News_Publish_Input
    {
        [DataMember]
        public string I_code { get; set; }

        [DataMember]
        public string I_news_description { get; set; }

        [DataMember]
        public string I_active_yn { get; set; }

        [DataMember]
        public string I_news_category { get; set; }

        [DataMember]
        public string I_news_publishto { get; set; }

        [DataMember]
        public string I_News_id { get; set; }

        /// <summary>
        /// No timestamp field is sent, only this user ID.
        /// </summary>
        [DataMember]
        public string I_user_id { get; set; }


        [DataMember]
        public string I_note_master_id { get; set; }

    }
}
