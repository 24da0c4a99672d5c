/*
 * Defines the data contracts the service exchanges. These are the mapping row sent to map, unmap
 * and the duplicate check, a richer read-back row with dealer code, dealer name and string dates,
 * the duplicate-check result, and a wrapper for one login id.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.LoginDealerMapping.DataContarct
{
    /// <summary>
    /// One mapping row as sent by clients; DB_LoginDealerMapping converts an array of these into
    /// the DataTable passed to the stored procedures.
    /// </summary>
    public class LoginDealerMapping_DTO
    {
        [DataMember(Order = 1)]
        public long ID { get; set; }
        [DataMember(Order = 2)]
        public long Dealer_ID { get; set; }
        [DataMember(Order = 3)]
        public string Login_Id { get; set; }
        [DataMember(Order = 4)]
        public long Entity_ID { get; set; }
        /// <summary>
        /// Nullable here, whereas LoginDealerMappingDetails_DTO carries its dates as strings.
        /// </summary>
        [DataMember(Order = 5)]
        public DateTime? Created_At { get; set; }
        [DataMember(Order = 6)]
        public string Created_By { get; set; }
        [DataMember(Order = 7)]
        public DateTime? Updated_At { get; set; }
        [DataMember(Order = 8)]
        public string Updated_By { get; set; }
    }
    /// <summary>
    /// Filled from the DataTable returned for the details view. It adds DealerCode and DealerName
    /// and keeps dates as text.
    /// </summary>
    public class LoginDealerMappingDetails_DTO
    {
        [DataMember(Order = 1)]
        public long ID { get; set; }
        [DataMember(Order = 2)]
        public long Dealer_ID { get; set; }
        [DataMember(Order = 3)]
        public string Login_Id { get; set; }
        [DataMember(Order = 4)]
        public long Entity_ID { get; set; }
        [DataMember(Order = 5)]
        public string Created_At { get; set; }
        [DataMember(Order = 6)]
        public string Created_By { get; set; }
        [DataMember(Order = 7)]
        public string Updated_At { get; set; }
        [DataMember(Order = 8)]
        public string Updated_By { get; set; }
        [DataMember(Order = 9)]
        public string DealerCode { get; set; }
        [DataMember(Order = 10)]
        public string DealerName { get; set; }

    }
    /// <summary>
    /// If the check itself fails, IsDuplicated stays false and ErrorMessage holds a generic error.
    /// Only false with an empty message means a clean pass.
    /// </summary>
    public class DuplicationCheckResponse
    {
        [DataMember(Order = 1)]
        public bool IsDuplicated { get; set; }
        [DataMember(Order = 2)]
        public string ErrorMessage { get; set; }
    }
    /// <summary>
    /// Carries one value of the L_Id column returned by DB_GetLogins.
    /// </summary>
    public class DC_Logins
    {
        [DataMember(Order = 1)]
        public string L_Id { get; set; }
    }
}
