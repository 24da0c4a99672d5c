/*
 * Two serializable shapes used with DataContractSerializer. ProductName pairs a product code with
 * its name. VerifyCodeNotificationDetails carries one record of string settings keyed by a numeric
 * ID. Neither type has logic.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.VerifyCode
{
    [DataContract]
    public class ProductName
    {
        [DataMember]
        public string Product_Code
        {
            get; set;
        }
        [DataMember]
        public string Product_Name
        {
            get; set;
        }
    }

    [DataContract]
    public class VerifyCodeNotificationDetails
    {
        /// <summary>
        /// ID is a non-nullable long, so if the element is absent the value is 0. A zero ID
        /// therefore cannot be told apart from a missing one.
        /// </summary>
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string Product_Type { get; set; }

        [DataMember]
        public string Tenor_Check { get; set; }

        [DataMember]
        public string Tenor_Type { get; set; }
        [DataMember]
        public string Event { get; set; }

        [DataMember]
        public string Status_Change_To { get; set; }

        [DataMember]
        public string BS_Direction { get; set; }

        [DataMember]
        public string Reply_To { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string Source_Channel { get; set; }
    }
}
