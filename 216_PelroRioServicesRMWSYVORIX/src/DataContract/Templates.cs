/*
 * Template record with a numeric id plus code, name and asset-class strings, used for
 * data-contract serialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class Templates
    {
        /// <summary>
        /// This is a long here, while PriceEnquiry.Template_ID is an int.
        /// </summary>
        [DataMember]
        public long Template_ID { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string Template_Name { get; set; }
        [DataMember]
        public string Template_Asset_Class { get; set; }
        }
}
