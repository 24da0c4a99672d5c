using System;
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.FXCash
{
    #region Get Call Log DTO
    /// <summary>
    /// DataCaontract for inserting Call Log Details
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/06/SEP/2018/CallLogDTO")]

    public class CallLogDTO
    {

        /// <summary>
        /// Unique ID
        /// </summary>
        [DataMember]
        public Int64 CallLogId { get; set; }

        /// <summary>
        /// Unique Deal number
        /// </summary>
        [DataMember]
        public Int64 Deal_No { get; set; }

        /// <summary>
        /// Able to Contact
        /// </summary>
        [DataMember]
        public Boolean AbleToContact { get; set; }

        /// <summary>
        /// Verification
        /// </summary>
        [DataMember]
        public String Verification { get; set; }
        /// <summary>
        /// OtherVerification
        /// </summary>
        [DataMember]
        public String OtherVerification { get; set; }
        /// <summary>
        /// Call Date
        /// </summary>
        [DataMember]
        public DateTime CallDate { get; set; }
        /// <summary>
        /// Call Time
        /// </summary>
        [DataMember]
        public String CallTime { get; set; }
        /// <summary>
        /// Number which was called
        /// </summary>
        [DataMember]
        public String TelNumber { get; set; }
        /// <summary>
        /// Staff extension 
        /// </summary>
        [DataMember]
        public String StaffExtension { get; set; }
        /// <summary>
        /// Created Date in UTC
        /// </summary>
        [DataMember]
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// Created by
        /// </summary>
        [DataMember]
        public String CreatedBy { get; set; }
        /// <summary>
        /// Updated Date in UTC
        /// </summary>
        [DataMember]
        public DateTime UpdatedAt { get; set; }
        /// <summary>
        /// Updated By
        /// </summary>
        [DataMember]
        public String UpdatedBy { get; set; }
        /// <summary>
        /// FX Commnicaion medium type and value <value>PHONE, CHAT, MOBILE<value>
        /// </summary>
        [DataMember]
        public String FX_Communication_Medium_Type1 { get; set; }
        /// <summary>
        /// The value and time for slot 1 pair with FX_Communication_Medium_Type1. The serializer
        /// does not tie these three members together, so callers must fill them as a set.
        /// </summary>
        [DataMember]
        public String FX_Communication_Medium_Value1 { get; set; }
        /// <summary>
        /// This is nullable, so a slot that was never used serializes as nil instead of a default
        /// date.
        /// </summary>
        [DataMember]
        public DateTime? FX_Communication_Medium_DateTime1 { get; set; }

        /// <summary>
        /// FX Commnicaion medium type and value <value>PHONE, CHAT, MOBILE<value>
        /// </summary>
        [DataMember]
        public String FX_Communication_Medium_Type2 { get; set; }
        /// <summary>
        /// Slot 2 follows the same type, value and time grouping as slot 1.
        /// </summary>
        [DataMember]
        public String FX_Communication_Medium_Value2 { get; set; }
        [DataMember]
        public DateTime? FX_Communication_Medium_DateTime2 { get; set; }

        /// <summary>
        /// FX Commnicaion medium type and value <value>PHONE, CHAT, MOBILE<value>
        /// </summary>
        [DataMember]
        public String FX_Communication_Medium_Type3 { get; set; }
        /// <summary>
        /// Slot 3 follows the same type, value and time grouping as slot 1.
        /// </summary>
        [DataMember]
        public String FX_Communication_Medium_Value3 { get; set; }
        [DataMember]
        public DateTime? FX_Communication_Medium_DateTime3 { get; set; }

        /// <summary>
        /// FX Commnicaion medium type and value <value>PHONE, CHAT, MOBILE<value>
        /// </summary>
        [DataMember]
        public String FX_Communication_Medium_Type4 { get; set; }
        /// <summary>
        /// Slot 4 follows the same type, value and time grouping as slot 1.
        /// </summary>
        [DataMember]
        public String FX_Communication_Medium_Value4 { get; set; }
        [DataMember]
        public DateTime? FX_Communication_Medium_DateTime4 { get; set; }

        /// <summary>
        /// FX Commnicaion medium type and value <value>PHONE, CHAT, MOBILE<value>
        /// </summary>
        [DataMember]
        public String FX_Communication_Medium_Type5 { get; set; }
        /// <summary>
        /// Slot 5 follows the same type, value and time grouping as slot 1.
        /// </summary>
        [DataMember]
        public String FX_Communication_Medium_Value5 { get; set; }
        [DataMember]
        public DateTime? FX_Communication_Medium_DateTime5 { get; set; }

        /// <summary>
        /// No Order is given on any member here, so the serializer writes them in alphabetical
        /// order. bookingRequest's lowercase first letter affects where it falls in that order.
        /// </summary>
        [DataMember]
        public string bookingRequest { get; set; }
    }
    #endregion

    /// <summary>
    /// No namespace is set, so this contract uses the default namespace derived from the CLR
    /// namespace.
    /// </summary>
    [DataContract]
    public class CIFNumbersDTO
    {
        /// <summary>
        /// CIF List
        /// </summary>
        [DataMember(Order = 1)]
        public String CIFNumber
        {
            get;
            set;
        }
    }
}
