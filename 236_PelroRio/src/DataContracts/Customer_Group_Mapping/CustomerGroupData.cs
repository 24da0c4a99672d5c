/*
 * Pairs a customer id and name with a customer group text, plus an action type, flags, an account
 * number and audit stamps, in one data contract named after the class. Members have no Order, so
 * they serialize in ordinal name order, from AIO_Account_No and ActionType through Verified_By.
 * The audit dates are nullable, so a missing timestamp comes through as null.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.Customer_Group_Mapping
{
    [DataContract()]
    public class CustomerGroupData
    {
        [DataMember()]
        public string CustomerName
        {
            get;
            set;
        }

        [DataMember]
        public string CustomerGroup
        {
            get;
            set;
        }

        /// <summary>
        /// CustomerId is a long here but a string in Customer_GroupMassMarket. Moving ids between
        /// the two needs parsing or formatting.
        /// </summary>
        [DataMember]
        public long CustomerId
        {
            get;
            set;
        }

        [DataMember()]
        public string ActionType
        {
            get;
            set;
        }

        [DataMember()]
        public DateTime? Deleted_At
        {
            get;
            set;
        }

        [DataMember()]
        public string Deleted_By
        {
            get;
            set;
        }

        [DataMember()]
        public DateTime? Created_At
        {
            get;
            set;
        }

        [DataMember()]
        public string Created_By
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

        [DataMember()]
        public string CustomerActivationFlag
        {
            get;
            set;
        }

        [DataMember()]
        public DateTime? Verified_At
        {
            get;
            set;
        }

        [DataMember()]
        public string Verified_By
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
    }
}
