/*
 * Carries one bookmark record with its verification, rejection and audit fields across a WCF
 * service boundary. Every member has IsRequired = true and an explicit Order from 1 to 20, so
 * DataContractSerializer writes the elements in that sequence and rejects any incoming message
 * that lacks one of them. The Name values fix the wire names independently of the property names.
 */
using PelroRio.DataContracts.BookMarkMaster;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.BookMarkMaster
{
    [DataContract(Name = "BMMData", Namespace = "PelroRio.Services.BookMarkMaster")]
    public class BMMData
    {
        #region BookMark
        /// <summary>
        /// Order numbers are part of the wire layout: inserting a member between existing ones or
        /// renumbering changes the element sequence clients must follow.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true, Name = "Bookmark_ID")]
        public int Bookmark_ID { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "Bookmark_Name")]
        public string Bookmark_Name { get; set; }

        [DataMember(Order = 3, IsRequired = true, Name = "Bookmark_Code")]
        public string Bookmark_Code { get; set; }

        [DataMember(Order = 4, IsRequired = true, Name = "Bookmark_Type")]
        public string Bookmark_Type { get; set; }

        [DataMember(Order = 5, IsRequired = true, Name = "Bookmark_Sp_Parameter")]
        public string Bookmark_Sp_Parameter { get; set; }

        [DataMember(Order = 6, IsRequired = true, Name = "Bookmark_Created_By")]
        public string Bookmark_Created_By { get; set; }

        [DataMember(Order = 7, IsRequired = true, Name = "Bookmark_Created_At")]
        public DateTime Bookmark_Created_At { get; set; }

        [DataMember(Order = 8, IsRequired = true, Name = "Bookmark_IsType")]
        public string Bookmark_IsType { get; set; }

        [DataMember(Order = 9, IsRequired = true, Name = "Bookmark_Funcname")]
        public string Bookmark_Funcname { get; set; }

        #endregion

        [DataMember(Order = 10, IsRequired = true, Name = "Verified_YN")]
        public string Verified_YN { get; set; }

        /// <summary>
        /// Nullable lets the element be sent as nil when there is no verification yet, but
        /// IsRequired still demands that the element itself be present.
        /// </summary>
        [DataMember(Order = 11, IsRequired = true, Name = "Verified_At")]
        public Nullable<DateTime> Verified_At { get; set; }

        [DataMember(Order = 12, IsRequired = true, Name = "Verified_BY")]
        public string Verified_BY { get; set; }


        [DataMember(Order = 13, IsRequired = true, Name = "Rejected_YN")]
        public string Rejected_YN { get; set; }

        [DataMember(Order = 14, IsRequired = true, Name = "Rejected_At")]
        public Nullable<DateTime> Rejected_At { get; set; }

        [DataMember(Order = 15, IsRequired = true, Name = "Rejected_BY")]
        public string Rejected_BY { get; set; }

        [DataMember(Order = 16, IsRequired = true, Name = "Misc1")]
        public string Misc1 { get; set; }

        [DataMember(Order = 17, IsRequired = true, Name = "Insert_Update_Table")]
        public string Insert_Update_Table { get; set; }

        /// <summary>
        /// The wire name Audit_Id differs in case from the property Audit_ID, so code reading the
        /// XML must use Audit_Id; Int64 holds values beyond int range.
        /// </summary>
        [DataMember(Order = 18, IsRequired = true, Name = "Audit_Id")]
        public Int64 Audit_ID { get; set; }

        [DataMember(Order = 19, IsRequired = true, Name = "Comment")]
        public string Comment { get; set; }

        [DataMember(Order = 20, IsRequired = true, Name = "AuditAt")]
        public DateTime AuditAt { get; set; }
    }
}
