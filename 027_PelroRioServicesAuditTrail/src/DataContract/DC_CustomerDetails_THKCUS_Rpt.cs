/*
 * Describes one customer-details audit row that places the old image of a customer record beside
 * the new one, for data contract serialization. Two shared members identify the customer and the
 * sequence. Next come forty-four old-side members, led by Old_RecSID and mostly ending in _O. Then
 * come forty-four mirrored new-side members, led by New_RecSID and mostly ending in _N, all held
 * as text.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_CustomerDetails_THKCUS_Rpt
    {


        /// <summary>
        /// Members carry no Order or Name, so each is serialized under its property name in
        /// alphabetical order. Acc_Status_N lands just before Acc_Status_O, so on the wire old and
        /// new values interleave rather than forming two halves.
        /// </summary>
        [DataMember]
        public string CustomerID { get; set; }

        [DataMember]
        public string SequenceId { get; set; }

        /// <summary>
        /// Starts the old side, whose declaration order matches the new side member for member,
        /// starting with New_RecSID.
        /// </summary>
        [DataMember]
        public string Old_RecSID { get; set; }

        /// <summary>
        /// Pairs with AuditNo_N on the new side despite the different name.
        /// </summary>
        [DataMember]
        public string AuditId_O { get; set; }

        /// <summary>
        /// Pairs with CustomerNm_N; because the names differ, matching by suffix alone misses this
        /// pair.
        /// </summary>
        [DataMember]
        public string CustomerName_O { get; set; }

        [DataMember]
        public string Address_O { get; set; }

        [DataMember]
        public string BranchNo_O { get; set; }

        [DataMember]
        public string ContactPerson_O { get; set; }

        [DataMember]
        public string PhoneNumber_O { get; set; }

        /// <summary>
        /// The second phone number puts its side letter before the digit, as PhoneNumber_N2 does.
        /// </summary>
        [DataMember]
        public string PhoneNumber_O2 { get; set; }

        [DataMember]
        public string EmailId_O { get; set; }

        [DataMember]
        public string City_O { get; set; }

        [DataMember]
        public string State_O { get; set; }

        [DataMember]
        public string Country_O { get; set; }

        [DataMember]
        public string CustomerType_O { get; set; }

        [DataMember]
        public string RelManager_O { get; set; }

        [DataMember]
        public string BookName_O { get; set; }

        [DataMember]
        public string PrintName_O { get; set; }

        [DataMember]
        public string PrintName_Line2_O { get; set; }

        [DataMember]
        public string CustomerStatus_O { get; set; }

        /// <summary>
        /// The five identity-document numbers, one MAH and four JAH, are kept as separate members
        /// on each side.
        /// </summary>
        [DataMember]
        public string MAH_IdDocNo_O { get; set; }

        [DataMember]
        public string JAH1_IdDocNo_O { get; set; }

        [DataMember]
        public string JAH2_IdDocNo_O { get; set; }

        [DataMember]
        public string JAH3_IdDocNo_O { get; set; }

        [DataMember]
        public string JAH4_IdDocNo_O { get; set; }

        [DataMember]
        public string DisabledFlag_O { get; set; }

        [DataMember]
        public string CustomerActivationFlag_O { get; set; }

        /// <summary>
        /// Each side has its own audit user, time, IUDType and Old_New_Flag, all as text.
        /// </summary>
        [DataMember]
        public string Audit_Action_By_O { get; set; }

        [DataMember]
        public string Audit_Action_At_O { get; set; }

        [DataMember]
        public string IUDType_O { get; set; }

        [DataMember]
        public string Old_New_Flag_O { get; set; }

        [DataMember]
        public string AccountNo_O { get; set; }

        /// <summary>
        /// Five CIF slots per side, numbered 1 to 5.
        /// </summary>
        [DataMember]
        public string CIF1_O { get; set; }

        [DataMember]
        public string CIF2_O { get; set; }

        [DataMember]
        public string CIF3_O { get; set; }

        [DataMember]
        public string CIF4_O { get; set; }

        [DataMember]
        public string CIF5_O { get; set; }

        [DataMember]
        public string Status_O { get; set; }

        [DataMember]
        public string Acc_Status_O { get; set; }

        [DataMember]
        public string Fax1_O { get; set; }

        [DataMember]
        public string FaxNumber_O { get; set; }

        [DataMember]
        public string Contact2_O { get; set; }

        [DataMember]
        public string Phone1_O { get; set; }

        [DataMember]
        public string Phone2_O { get; set; }

        [DataMember]
        public string ConfirmationType_O { get; set; }

        /// <summary>
        /// Last old-side member; New_RecSID begins the mirrored set.
        /// </summary>
        [DataMember]
        public string CustomerRegisterDate_O { get; set; }

        /// <summary>
        /// Starts the new side, which repeats the old side's forty-four fields in the same order.
        /// </summary>
        [DataMember]
        public string New_RecSID { get; set; }

        /// <summary>
        /// Named AuditNo here but AuditId on the old side.
        /// </summary>
        [DataMember]
        public string AuditNo_N { get; set; }

        [DataMember]
        public string CustomerNm_N { get; set; }

        [DataMember]
        public string Address_N { get; set; }

        [DataMember]
        public string BranchNo_N { get; set; }

        [DataMember]
        public string ContactPerson_N { get; set; }

        [DataMember]
        public string PhoneNumber_N { get; set; }

        [DataMember]
        public string PhoneNumber_N2 { get; set; }

        [DataMember]
        public string EmailId_N { get; set; }

        [DataMember]
        public string City_N { get; set; }

        [DataMember]
        public string State_N { get; set; }

        [DataMember]
        public string Country_N { get; set; }

        [DataMember]
        public string CustomerType_N { get; set; }

        [DataMember]
        public string RelManager_N { get; set; }

        [DataMember]
        public string BookName_N { get; set; }

        [DataMember]
        public string PrintName_N { get; set; }

        [DataMember]
        public string PrintName_Line2_N { get; set; }

        [DataMember]
        public string CustomerStatus_N { get; set; }

        [DataMember]
        public string MAH_IdDocNo_N { get; set; }

        [DataMember]
        public string JAH1_IdDocNo_N { get; set; }

        [DataMember]
        public string JAH2_IdDocNo_N { get; set; }

        [DataMember]
        public string JAH3_IdDocNo_N { get; set; }

        [DataMember]
        public string JAH4_IdDocNo_N { get; set; }

        /// <summary>
        /// The disabled and activation flags are strings, so their allowed values depend on
        /// whatever code fills them.
        /// </summary>
        [DataMember]
        public string DisabledFlag_N { get; set; }

        [DataMember]
        public string CustomerActivationFlag_N { get; set; }

        [DataMember]
        public string Audit_Action_By_N { get; set; }

        /// <summary>
        /// The new-side timestamp is text, like its old-side counterpart.
        /// </summary>
        [DataMember]
        public string Audit_Action_At_N { get; set; }

        [DataMember]
        public string IUDType_N { get; set; }

        [DataMember]
        public string Old_New_Flag_N { get; set; }

        [DataMember]
        public string AccountNo_N { get; set; }

        [DataMember]
        public string CIF1_N { get; set; }

        [DataMember]
        public string CIF2_N { get; set; }

        [DataMember]
        public string CIF3_N { get; set; }

        [DataMember]
        public string CIF4_N { get; set; }

        [DataMember]
        public string CIF5_N { get; set; }

        [DataMember]
        public string Status_N { get; set; }

        [DataMember]
        public string Acc_Status_N { get; set; }

        [DataMember]
        public string Fax1_N { get; set; }

        [DataMember]
        public string FaxNumber_N { get; set; }

        [DataMember]
        public string Contact2_N { get; set; }

        [DataMember]
        public string Phone1_N { get; set; }

        [DataMember]
        public string Phone2_N { get; set; }

        [DataMember]
        public string ConfirmationType_N { get; set; }

        /// <summary>
        /// Last member, mirroring CustomerRegisterDate_O.
        /// </summary>
        [DataMember]
        public string CustomerRegisterDate_N { get; set; }



    }
}
