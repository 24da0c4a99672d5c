#region Directives
using System.Runtime.Serialization;
#endregion
namespace PelroRio.DataContracts.PelroRio_LoginCustomerMap
{
    #region Types

    /// <summary>
    /// Holds the login customer map data for DataContract.
    /// </summary>
    [DataContract(Name = "DC_loginCustomerMap")]
    public class DC_loginCustomerMap
    {
        /// <summary>
        /// Returns and Sets value of LCM_Id
        /// </summary>
        [DataMember(Name = "LCM_Id", Order = 0)]
        public string LCM_Id
        {
            // Every member is an optional string, even the ids, so absent elements arrive as null
            // and numeric checks are left to the consumer.
            get;
            set;
        }
        /// <summary>
        /// Returns and Sets value of LoginId
        /// </summary>
        [DataMember(Name = "LoginId", Order = 1)]
        public string LoginId
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of LoginName
        /// </summary>
        [DataMember(Name = "LoginName", Order = 2)]
        public string LoginName
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of CustomerId
        /// </summary>
        [DataMember(Name = "CustomerId", Order = 3)]
        public string CustomerId
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of CustGroupId
        /// </summary>
        [DataMember(Name = "CustGroupId", Order = 4)]
        public string CustGroupId
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of CustomerGroup
        /// </summary>
        [DataMember(Name = "CustomerGroup", Order = 5)]
        public string CustomerGroup
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of CustGSType
        /// </summary>
        [DataMember(Name = "CustGSType", Order = 6)]
        public string CustGSType
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of LoginGSType
        /// </summary>
        [DataMember(Name = "LoginGSType", Order = 7)]
        public string LoginGSType
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Customer_Entity_Id
        /// </summary>
        [DataMember(Name = "Customer_Entity_Id", Order = 8)]
        public string Customer_Entity_Id
        {
            // Customer_Entity_Id is a string here but long in DC_Get_CustomerNameAndEntity, so
            // copying between them needs a conversion.
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of CustomerName
        /// </summary>
        [DataMember(Name = "CustomerName", Order = 9)]
        public string CustomerName
        {
            get;
            set;
        }
    }
    #endregion
}
