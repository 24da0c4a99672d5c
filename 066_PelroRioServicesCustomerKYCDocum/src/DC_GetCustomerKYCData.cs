/*
 * Defines the request and result contracts for the KYC document check.
 * DC_GetCustomerKYCData_Parameter supplies the values the helper sends to
 * usp_Customer_Eligibility_Document_Check, and DC_GetCustomerKYCData holds one row of that
 * procedure's result. Every member is a string marked as required, and Order fixes the serialized
 * sequence.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.CustomerKYCDocumentCheck
{
    /// <summary>
    /// One result row of the eligibility procedure; all eighteen members are strings, including the
    /// _YN flags and Worst_Of_Value, so these contracts do no numeric or boolean conversion.
    /// </summary>
    [DataContract]
    public class DC_GetCustomerKYCData
    {
        [DataMember(Name = "PKL_Type", IsRequired = true, Order = 0)]
        public string PKL_Type { get; set; }
        [DataMember(Name = "Parameters", IsRequired = true, Order = 1)]
        public string Parameters { get; set; }
        [DataMember(Name = "PKL_Id", IsRequired = true, Order = 2)]
        public string PKL_Id { get; set; }
        [DataMember(Name = "CIFA", IsRequired = true, Order = 3)]
        public string CIFA { get; set; }
        [DataMember(Name = "CIFB", IsRequired = true, Order = 4)]
        public string CIFB { get; set; }
        [DataMember(Name = "CIFC", IsRequired = true, Order = 5)]
        public string CIFC { get; set; }
        [DataMember(Name = "CIFD", IsRequired = true, Order = 6)]
        public string CIFD { get; set; }
        [DataMember(Name = "CIFE", IsRequired = true, Order = 7)]
        public string CIFE { get; set; }
        [DataMember(Name = "Eligible_YN", IsRequired = true, Order = 8)]
        public string Eligible_YN { get; set; }
        [DataMember(Name = "EitherToSign", IsRequired = true, Order = 9)]
        public string EitherToSign { get; set; }
        [DataMember(Name = "Allow_Editing", IsRequired = true, Order = 10)]
        public string Allow_Editing { get; set; }
        [DataMember(Name = "AC_Overrided_YN", IsRequired = true, Order = 11)]
        public string AC_Overrided_YN { get; set; }
        [DataMember(Name = "TXN_Overrided_YN", IsRequired = true, Order = 12)]
        public string TXN_Overrided_YN { get; set; }
        [DataMember(Name = "Override_Allowed", IsRequired = true, Order = 13)]
        public string Override_Allowed { get; set; }
        [DataMember(Name = "Failed_Reason", IsRequired = true, Order = 14)]
        public string Failed_Reason { get; set; }
        [DataMember(Name = "Worst_Of_Value", IsRequired = true, Order = 15)]
        public string Worst_Of_Value { get; set; }
        [DataMember(Name = "Worst_Of_CIF", IsRequired = true, Order = 16)]
        public string Worst_Of_CIF { get; set; }
        [DataMember(Name = "PKL_Ccy", IsRequired = true, Order = 17)]
        public string PKL_Ccy { get; set; }
    }





    public class DC_GetCustomerKYCData_Parameter
    {
        [DataMember(Name = "ApplicableTo", IsRequired = true, Order = 0)]
        public string ApplicableTo { get; set; }

        [DataMember(Name = "CustomerPAN", IsRequired = true, Order = 1)]
        public string CustomerPAN { get; set; }

        [DataMember(Name = "SignAuth", IsRequired = true, Order = 2)]
        public string SignAuth { get; set; }
        [DataMember(Name = "ProductId", IsRequired = true, Order = 3)]
        public string ProductId { get; set; }


        [DataMember(Name = "EntityId", IsRequired = true, Order = 4)]
        public string EntityId { get; set; }
    }



}
