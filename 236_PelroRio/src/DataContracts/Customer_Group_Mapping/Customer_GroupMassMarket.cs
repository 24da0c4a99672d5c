/*
 * Defines a flat data contract row with identifiers, names, an allocation code, an account number
 * and a primary pool flag. Every member is text except BCFX_ID. Without Order values, members go
 * out in ordinal name order, from AIO_Account_No and Allocation_Code to RM_ID and TLT_ID.
 */
using System.Runtime.Serialization;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.Customer_Group_Mapping
{
    [DataContract()]
    public class Customer_GroupMassMarket
    {
        /// <summary>
        /// BCFX_ID is the only numeric member and reads as 0 when absent.
        /// </summary>
        [DataMember()]
        public long BCFX_ID
        {
            get;
            set;
        }

        [DataMember()]
        public string TLT_ID
        {
            get;
            set;
        }

        [DataMember()]
        public string RM_ID
        {
            get;
            set;
        }

        [DataMember()]
        public string Allocation_Code
        {
            get;
            set;
        }

        [DataMember()]
        public string Name
        {
            get;
            set;
        }

        [DataMember()]
        public string AIO_Account_No
        {
            get;
            set;
        }

        [DataMember()]
        public string CustomerId
        {
            get;
            set;
        }

        [DataMember()]
        public string CustomerName
        {
            get;
            set;
        }

        [DataMember()]
        public string PrimaryPool_YN
        {
            get;
            set;
        }
    }
}
