/*
 * Declares the shapes that carry email-sending settings and an import result across a WCF service
 * boundary. ReadEmailSettingsDTO holds SMTP connection and sender values and, for each recipient
 * group, a send flag with To, Cc, Bcc and attachment values, all as strings. ReadEmailDTO carries
 * one address string per matching group. TransactionStatus is a message contract whose body holds
 * a single success flag. None of the classes holds logic or shared state, so values pass through
 * exactly as the caller set them.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.SendEmailSettings
{
    /// <summary>
    /// Being internal, it cannot appear in the signature of any public member. Its eleven members
    /// use Order 1 through 11 with no gaps, so a new member should take 12 to leave the existing
    /// positions unchanged.
    /// </summary>
    internal class ReadEmailDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string SettingName { get; set; }

        /// <summary>
        /// Each address member from here on matches one recipient group of ReadEmailSettingsDTO by
        /// name. The customer account group is split into FWB, FWS and General values, and there is
        /// no member for the others group.
        /// </summary>
        [DataMember(IsRequired = true, Order = 2)]
        public string CustomerProfileEmail { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string MainRMEmail { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public string BranchEmail { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public string RMGroupEmail { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public string CustDashboardEmail { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public string CreditOfficerEmail { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public string LoginUserEmail { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public string CustAccountFWBEmail { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public string CustAccountFWSEmail { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public string CustomerAccountGeneral { get; set; }
    }

    /// <summary>
    /// IsWrapped = true places the body members inside one wrapper element instead of directly in
    /// the message body.
    /// </summary>
    [MessageContract(IsWrapped = true)]
    public class TransactionStatus
    {
        /// <summary>
        /// This is the only body member, so a caller reads success or failure from this bool alone.
        /// False is also the default when it is never set.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        public bool ImportSuccessful { get; set; }
    }

    /// <summary>
    /// Members come in fixed runs of Order numbers: ID and SettingName first, then nine SMTP and
    /// sender values (3 to 11), then one run per recipient group. Every value is a string,
    /// including the port, SSL and send flags, so any conversion to numbers or booleans happens in
    /// the code that reads them.
    /// </summary>
    public class ReadEmailSettingsDTO
    {
        [DataMember(IsRequired = true, Order = 1, Name = "ID")]
        public string ID { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string SettingName { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string SMTPSeverName { get; set; }

        /// <summary>
        /// Carried as text, so a value such as "25" must be converted before use as a port, and a
        /// non-numeric value goes undetected until then.
        /// </summary>
        [DataMember(IsRequired = true, Order = 4)]
        public string SMTPPortNo { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public string UserName { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public string UserPAssword { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public string SenderName { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public string SenderEmail { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public string UserAuthentication { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public string IsSSL { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public string EmailTemplatePath { get; set; }


        /// <summary>
        /// Each recipient group repeats one pattern: a SendMailTo value followed by To, Cc, Bcc and
        /// Att. The customer account group, Order 12 to 19, adds FWB, FWS and General after Att, so
        /// it spans eight numbers instead of five.
        /// </summary>
        [DataMember(IsRequired = true, Order = 12)]
        public string SendMailToCustAccount { get; set; }
        [DataMember(IsRequired = true, Order = 13)]
        public string CustAccountTo { get; set; }
        [DataMember(IsRequired = true, Order = 14)]
        public string CustAccountCc { get; set; }
        [DataMember(IsRequired = true, Order = 15)]
        public string CustAccountBcc { get; set; }
        [DataMember(IsRequired = true, Order = 16)]
        public string CustAccountAtt { get; set; }

        [DataMember(IsRequired = true, Order = 17)]
        public string CustAccountFWB { get; set; }
        [DataMember(IsRequired = true, Order = 18)]
        public string CustAccountFWS { get; set; }
        [DataMember(IsRequired = true, Order = 19)]
        public string CustAccountGeneral { get; set; }


        /// <summary>
        /// The following groups take five numbers each: customer profile 20 to 24, main RM 25 to
        /// 29, branch 30 to 34, RM group 35 to 39, credit officer 40 to 44 and login user 45 to 49.
        /// </summary>
        [DataMember(IsRequired = true, Order = 20)]
        public string SendMailToCustProfile { get; set; }
        [DataMember(IsRequired = true, Order = 21)]
        public string CustProfileTo { get; set; }
        [DataMember(IsRequired = true, Order = 22)]
        public string CustProfileCc { get; set; }
        [DataMember(IsRequired = true, Order = 23)]
        public string CustProfileBcc { get; set; }
        [DataMember(IsRequired = true, Order = 24)]
        public string CustProfileAtt { get; set; }

        [DataMember(IsRequired = true, Order = 25)]
        public string SendMailToMainRm { get; set; }
        [DataMember(IsRequired = true, Order = 26)]
        public string MainRmTo { get; set; }
        [DataMember(IsRequired = true, Order = 27)]
        public string MainRmCc { get; set; }
        [DataMember(IsRequired = true, Order = 28)]
        public string MainRmBcc { get; set; }
        [DataMember(IsRequired = true, Order = 29)]
        public string MainRmAtt { get; set; }

        [DataMember(IsRequired = true, Order = 30)]
        public string SendMailToBranch { get; set; }
        [DataMember(IsRequired = true, Order = 31)]
        public string BranchTo { get; set; }
        [DataMember(IsRequired = true, Order = 32)]
        public string BranchCc { get; set; }
        [DataMember(IsRequired = true, Order = 33)]
        public string BranchBcc { get; set; }
        [DataMember(IsRequired = true, Order = 34)]
        public string BranchAtt { get; set; }

        [DataMember(IsRequired = true, Order = 35)]
        public string SendMailToRMGroup { get; set; }
        [DataMember(IsRequired = true, Order = 36)]
        public string RMGroupTo { get; set; }
        [DataMember(IsRequired = true, Order = 37)]
        public string RMGroupCc { get; set; }
        [DataMember(IsRequired = true, Order = 38)]
        public string RMGroupBcc { get; set; }
        [DataMember(IsRequired = true, Order = 39)]
        public string RMGroupAtt { get; set; }

        [DataMember(IsRequired = true, Order = 40)]
        public string SendMailToCreditOfficer { get; set; }
        [DataMember(IsRequired = true, Order = 41)]
        public string CreditOfficerTo { get; set; }
        [DataMember(IsRequired = true, Order = 42)]
        public string CreditOfficerCc { get; set; }
        [DataMember(IsRequired = true, Order = 43)]
        public string CreditOfficerBcc { get; set; }
        [DataMember(IsRequired = true, Order = 44)]
        public string CreditOfficerAtt { get; set; }

        [DataMember(IsRequired = true, Order = 45)]
        public string SendMailToLoginUser { get; set; }
        [DataMember(IsRequired = true, Order = 46)]
        public string LoginUserTo { get; set; }
        [DataMember(IsRequired = true, Order = 47)]
        public string LoginUserCc { get; set; }
        [DataMember(IsRequired = true, Order = 48)]
        public string LoginUserBcc { get; set; }
        [DataMember(IsRequired = true, Order = 49)]
        public string LoginUserAtt { get; set; }

        /// <summary>
        /// The others group spans Order 50 to 55. It is the only group with an extra OtherEmail
        /// value after Att.
        /// </summary>
        [DataMember(IsRequired = true, Order = 50)]
        public string SendMailToOthers { get; set; }
        [DataMember(IsRequired = true, Order = 51)]
        public string OthersTo { get; set; }
        [DataMember(IsRequired = true, Order = 52)]
        public string OthersCc { get; set; }
        [DataMember(IsRequired = true, Order = 53)]
        public string OthersBcc { get; set; }
        [DataMember(IsRequired = true, Order = 54)]
        public string OthersAtt { get; set; }
        [DataMember(IsRequired = true, Order = 55)]
        public string OtherEmail { get; set; }

        /// <summary>
        /// The customer dashboard group takes Order 56 to 60, the last run in the class, so a new
        /// group would start at 61.
        /// </summary>
        [DataMember(IsRequired = true, Order = 56)]
        public string SendMailToCustDashboard { get; set; }
        [DataMember(IsRequired = true, Order = 57)]
        public string CustDashboardTo { get; set; }
        [DataMember(IsRequired = true, Order = 58)]
        public string CustDashboardCc { get; set; }
        [DataMember(IsRequired = true, Order = 59)]
        public string CustDashboardBcc { get; set; }
        [DataMember(IsRequired = true, Order = 60)]
        public string CustDashboardAtt { get; set; }
    }
}
