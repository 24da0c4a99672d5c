/*
 * A serializable data contract that holds one flat record and has no logic of its own. It holds
 * 64-bit ids, account and reference strings, and by/at audit pairs, and every property marked
 * DataMember travels under its own property name. Dates, timestamps, repayments and the fields
 * ending in _YN are all plain strings, so the type enforces no format or range. Any parsing,
 * validation or defaulting is left to the code that fills or reads an instance.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.AttachAccounts.DataContract
{
    [DataContract]
    public class Overdraft_Collateral_Master
    {
        /// <summary>
        /// No DataMember here sets an Order, so the serializer writes these members alphabetically
        /// by name rather than in declaration order. Renaming a property therefore changes both its
        /// element name and its position in the serialized form.
        /// </summary>
        [DataMember]
        public long lngOCM_ID { get; set; }
        [DataMember]
        public long lngOCM_Link_No { get; set; }
        [DataMember]
        public string strOCM_Collateral_Type { get; set; }
        [DataMember]
        public string strOCM_OD_Account_No { get; set; }
        [DataMember]
        public string strOCM_Reference_No { get; set; }
        [DataMember]
        public string strOCM_Parent_Ref_Type { get; set; }
        [DataMember]
        public string strOCM_Parent_Ref_ID { get; set; }
        [DataMember]
        public string strOCM_Action { get; set; }
        [DataMember]
        public string strOCM_Start_Date { get; set; }
        [DataMember]
        public string strOCM_End_Date { get; set; }
        [DataMember]
        public string strOCM_Depo_Ccy { get; set; }
        [DataMember]
        public string strOCM_Alt_Ccy { get; set; }
        /// <summary>
        /// Repayments are strings here, while SI_Capture and SI_OD_Details hold them as double.
        /// Moving values between these contracts needs an explicit conversion.
        /// </summary>
        [DataMember]
        public string strOCM_Repayment1 { get; set; }
        [DataMember]
        public string strOCM_Repayment2 { get; set; }
        [DataMember]
        public string strOCM_Deal_Ref_No { get; set; }
        [DataMember]
        public string strOCM_Product_Type { get; set; }
        [DataMember]
        public string strOCM_External_Ac_Type { get; set; }
        [DataMember]
        public string strOCM_Remark1 { get; set; }
        [DataMember]
        public string strOCM_Remark2 { get; set; }
        /// <summary>
        /// The entity id is a long here but a string in SI_Capture.Entity_ID.
        /// </summary>
        [DataMember]
        public long lngOCM_Entity_ID { get; set; }
        [DataMember]
        public string strOCM_Created_By { get; set; }
        [DataMember]
        public string strOCM_Created_At { get; set; }
        [DataMember]
        public string strOCM_Updated_By { get; set; }
        [DataMember]
        public string strOCM_Updated_At { get; set; }
        [DataMember]
        public string strOCM_Deleted_By { get; set; }
        [DataMember]
        public string strOCM_Deleted_At { get; set; }
        [DataMember]
        public string strOCM_Released_By { get; set; }
        [DataMember]
        public string strOCM_Released_At { get; set; }
        [DataMember]
        public string strOCM_Link_Verified_YN { get; set; }
        [DataMember]
        public string strOCM_Link_Verified_By { get; set; }
        [DataMember]
        public string strOCM_Link_Verified_At { get; set; }
        [DataMember]
        public string strOCM_Delink_Verified_YN { get; set; }
        [DataMember]
        public string strOCM_Delink_Verified_By { get; set; }
        [DataMember]
        public string strOCM_Delink_Verified_At { get; set; }
        [DataMember]
        public string strOCM_Hogan_Lien_Exported_YN { get; set; }
        [DataMember]
        public string strOCM_Hogan_Lien_Exported_At { get; set; }
        [DataMember]
        public string strOCM_Hogan_Lien_Exported_By { get; set; }
        [DataMember]
        public string strOCM_Hogan_Maturity_Exported_YN { get; set; }
        [DataMember]
        public string strOCM_Hogan_Maturity_Exported_At { get; set; }
        [DataMember]
        public string strOCM_Hogan_Maturity_Exported_By { get; set; }
        [DataMember]
        public string strOCM_Source { get; set; }
        [DataMember]
        public string strOCM_Misc1 { get; set; }
        [DataMember]
        public string strOCM_Misc2 { get; set; }
        [DataMember]
        public string strOCM_Misc3 { get; set; }
        [DataMember]
        public string strOCM_Misc4 { get; set; }
        [DataMember]
        public string strOCM_Misc5 { get; set; }
        /// <summary>
        /// This property deserializes to false when the sender leaves it out.
        /// </summary>
        [DataMember]
        public Boolean blnSkip_Link_No { get; set; }
    }
}
