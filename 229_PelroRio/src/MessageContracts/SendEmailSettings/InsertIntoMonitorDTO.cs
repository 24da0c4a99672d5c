/*
 * Data contract for one email to be recorded in the monitor, carried in the list inside
 * EmailCredential. It holds the deal, product and reference the mail concerns, then To, Cc, Bcc
 * and Att values for each recipient source (CustAccount, CustProfile, MainRm, Branch, RMGroup,
 * CreditOfficer, LoginUser, Others, CustDashboard), then SMTP and sender settings, and finally the
 * raw data as bytes. All 56 members are required on the wire.
 */
using System.Runtime.Serialization;

namespace PelroRio.MessageContracts.SendEmailSettings
{
    /// <summary>
    /// Because every member is required, a message lacking any of the 56 elements fails to
    /// deserialize, and a newly added required member would break senders that do not yet send it.
    /// </summary>
    [DataContract]
    public class InsertIntoMonitorDTO
    {
        /// <summary>
        /// This member is named Ed_Type here but Ed_DealType in InsertIntoMonitorDOCGENDTO, so
        /// copying between the two needs an explicit mapping.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1)]
        public string Ed_Type { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string Ed_Subtype { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public string Ed_ProductCode { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public string Ed_Ref_No { get; set; }
        /// <summary>
        /// Ed_data_type is a string kept separate from the Ed_data bytes at Order 56, and nothing
        /// here checks that it matches their content.
        /// </summary>
        [DataMember(IsRequired = true, Order = 5)]
        public string Ed_data_type { get; set; }
        [DataMember(IsRequired = true, Order = 6)]
        public string Ed_Email_Setting_ID { get; set; }
        /// <summary>
        /// Each recipient source follows the same To, Cc, Bcc, Att suffix pattern, and the
        /// CustAccount source has three extra members, FWB, FWS and General, at Orders 11 to 13.
        /// </summary>
        [DataMember(IsRequired = true, Order = 7)]
        public string ED_CustAccountTo { get; set; }
        [DataMember(IsRequired = true, Order = 8)]
        public string ED_CustAccountCc { get; set; }
        [DataMember(IsRequired = true, Order = 9)]
        public string ED_CustAccountBcc { get; set; }
        [DataMember(IsRequired = true, Order = 10)]
        public string ED_CustAccountAtt { get; set; }
        [DataMember(IsRequired = true, Order = 11)]
        public string ED_CustAccountFWB { get; set; }
        [DataMember(IsRequired = true, Order = 12)]
        public string ED_CustAccountFWS { get; set; }
        [DataMember(IsRequired = true, Order = 13)]
        public string ED_CustAccountGeneral { get; set; }
        [DataMember(IsRequired = true, Order = 14)]
        public string ED_CustProfileTo { get; set; }
        [DataMember(IsRequired = true, Order = 15)]
        public string ED_CustProfileCc { get; set; }
        [DataMember(IsRequired = true, Order = 16)]
        public string ED_CustProfileBcc { get; set; }
        [DataMember(IsRequired = true, Order = 17)]
        public string ED_CustProfileAtt { get; set; }
        /// <summary>
        /// Orders run from 1 to 56 with no gaps, so a new member placed mid-list would need every
        /// later Order shifted to keep the sequence.
        /// </summary>
        [DataMember(IsRequired = true, Order = 18)]
        public string ED_MainRmTo { get; set; }
        [DataMember(IsRequired = true, Order = 19)]
        public string ED_MainRmCc { get; set; }
        [DataMember(IsRequired = true, Order = 20)]
        public string ED_MainRmBcc { get; set; }
        [DataMember(IsRequired = true, Order = 21)]
        public string ED_MainRmAtt { get; set; }
        [DataMember(IsRequired = true, Order = 22)]
        public string ED_BranchTo { get; set; }
        [DataMember(IsRequired = true, Order = 23)]
        public string ED_BranchCc { get; set; }
        [DataMember(IsRequired = true, Order = 24)]
        public string ED_BranchBcc { get; set; }
        [DataMember(IsRequired = true, Order = 25)]
        public string ED_BranchAtt { get; set; }
        [DataMember(IsRequired = true, Order = 26)]
        public string ED_RMGroupTo { get; set; }
        [DataMember(IsRequired = true, Order = 27)]
        public string ED_RMGroupCc { get; set; }
        [DataMember(IsRequired = true, Order = 28)]
        public string ED_RMGroupBcc { get; set; }
        [DataMember(IsRequired = true, Order = 29)]
        public string ED_RMGroupAtt { get; set; }
        [DataMember(IsRequired = true, Order = 30)]
        public string ED_CreditOfficerTo { get; set; }
        [DataMember(IsRequired = true, Order = 31)]
        public string ED_CreditOfficerCc { get; set; }
        [DataMember(IsRequired = true, Order = 32)]
        public string ED_CreditOfficerBcc { get; set; }
        [DataMember(IsRequired = true, Order = 33)]
        public string ED_CreditOfficerAtt { get; set; }
        [DataMember(IsRequired = true, Order = 34)]
        public string ED_LoginUserTo { get; set; }
        [DataMember(IsRequired = true, Order = 35)]
        public string ED_LoginUserCc { get; set; }
        [DataMember(IsRequired = true, Order = 36)]
        public string ED_LoginUserBcc { get; set; }
        [DataMember(IsRequired = true, Order = 37)]
        public string ED_LoginUserAtt { get; set; }
        [DataMember(IsRequired = true, Order = 38)]
        public string ED_OthersTo { get; set; }
        [DataMember(IsRequired = true, Order = 39)]
        public string ED_OthersCc { get; set; }
        [DataMember(IsRequired = true, Order = 40)]
        public string ED_OthersBcc { get; set; }
        [DataMember(IsRequired = true, Order = 41)]
        public string ED_OthersAtt { get; set; }
        /// <summary>
        /// ED_SendMailToCustDashboard is a string placed ahead of the four CustDashboard address
        /// members, and its accepted values are not defined here.
        /// </summary>
        [DataMember(IsRequired = true, Order = 42)]
        public string ED_SendMailToCustDashboard { get; set; }
        [DataMember(IsRequired = true, Order = 43)]
        public string ED_CustDashboardTo { get; set; }
        [DataMember(IsRequired = true, Order = 44)]
        public string ED_CustDashboardCc { get; set; }
        [DataMember(IsRequired = true, Order = 45)]
        public string ED_CustDashboardBcc { get; set; }
        [DataMember(IsRequired = true, Order = 46)]
        public string ED_CustDashboardAtt { get; set; }
        /// <summary>
        /// From here on the SMTP settings repeat per row, so rows in one EmailCredential list may
        /// each carry different server values. Element names default to member names, so renaming
        /// SMTPSeverName changes the wire format.
        /// </summary>
        [DataMember(IsRequired = true, Order = 47)]
        public string SMTPSeverName { get; set; }
        /// <summary>
        /// Port, authentication and SSL travel as strings, as in InsertIntoMonitorDOCGENDTO, not as
        /// the int and bools of the credential DTOs.
        /// </summary>
        [DataMember(IsRequired = true, Order = 48)]
        public string SMTPPortNo { get; set; }
        [DataMember(IsRequired = true, Order = 49)]
        public string UserName { get; set; }
        [DataMember(IsRequired = true, Order = 50)]
        public string UserPAssword { get; set; }
        [DataMember(IsRequired = true, Order = 51)]
        public string SenderName { get; set; }
        [DataMember(IsRequired = true, Order = 52)]
        public string SenderEmail { get; set; }
        [DataMember(IsRequired = true, Order = 53)]
        public string UserAuthentication { get; set; }
        [DataMember(IsRequired = true, Order = 54)]
        public string IsSSL { get; set; }
        [DataMember(IsRequired = true, Order = 55)]
        public string EmailTemplatePath { get; set; }
        /// <summary>
        /// The data contract serializer writes a byte array as base64 text, so the message grows by
        /// about a third of the array's size. A null array is written as a nil element and still
        /// satisfies IsRequired.
        /// </summary>
        [DataMember(IsRequired = true, Order = 56)]
        public byte[] Ed_data { get; set; }
    }
}
