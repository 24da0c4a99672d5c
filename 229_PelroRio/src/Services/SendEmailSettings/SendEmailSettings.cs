/*
 * Declares the option enums for sending email: a binding choice, plus data-contract enums for the
 * kind of data, deal subtype, deal type, product type and execution mode. None gives explicit
 * values, so each member's number is its position counted from 0. Except ServiceBindingType, every
 * enum and member carries DataContract/EnumMember attributes, so the data contract serializer
 * sends members by name.
 */
using System;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Runtime.Serialization;
using PelroRio.DataContracts.SendEmailSettings;
using PelroRio.Services;
using System.CodeDom;
using PelroRio.Services.ContractTypes;
using PelroRio.Services.SendEmailSettings;

namespace PelroRio.Services.SendEmailSettings
{
    /// <summary>
    /// ServiceBindingType has no DataContract or EnumMember attributes, unlike the enums below;
    /// basicHttp is 0, wsHttp 1 and netTCP 2.
    /// </summary>
    public enum ServiceBindingType
    {
        basicHttp,

        wsHttp,

        netTCP,
    }

}

namespace PelroRio.DataContracts.SendEmailSettings
{
    /// <summary>
    /// Document is 0 and OTPNUMBER is 8; inserting a member in the middle shifts every later number
    /// for any code that stores or casts the integer value.
    /// </summary>
    [DataContract]
    public enum DataType
    {
        /// <summary>
        /// A member without EnumMember cannot be serialized in this data contract, and because
        /// members go over the wire by name, renaming one changes the value the other side
        /// receives.
        /// </summary>
        [EnumMember]
        Document,
        [EnumMember]
        Link,
        [EnumMember]
        ContentFile,
        [EnumMember]
        Others,
        [EnumMember]
        Excel,
        [EnumMember]
        PDF,
        [EnumMember]
        Word,
        [EnumMember]
        TXT,
        [EnumMember]
        OTPNUMBER
    }


    /// <summary>
    /// Runs from CustomerReport at 0 to Open_For_Pool at 34; spellings such as ThreasholdLimit are
    /// the serialized names, so correcting them changes the wire value.
    /// </summary>
    [DataContract]
    public enum DealSubType
    {
        [EnumMember]
        CustomerReport,
        [EnumMember]
        PurchaseCancel,
        [EnumMember]
        Purchase_Order_Submitted,
        [EnumMember]
        Purchase_Order_Cancelled,
        [EnumMember]
        Purchase_Order_Acknowledged,
        [EnumMember]
        Purchase_Order_Approved,
        [EnumMember]
        Purchase_Deal_Booked,
        [EnumMember]
        Products_In_Catalogue,
        [EnumMember]
        Purchase_Deal_Cancel_Pending,
        [EnumMember]
        Purchase_Deal_Cancelled,
        [EnumMember]
        Redeem_Quote_Requested,
        [EnumMember]
        Redeem_Quote_Published,
        [EnumMember]
        Redeem_Submitted,
        [EnumMember]
        Redeem_Acknowledged,
        [EnumMember]
        Redeem_Approved,
        [EnumMember]
        Redeem_Completed,
        [EnumMember]
        Matured_Deal,
        [EnumMember]
        Redeem_Reprice_Request,
        [EnumMember]
        Fixed_Deal,
        [EnumMember]
        New,
        [EnumMember]
        Removed_Products,
        [EnumMember]
        RFQ_Priced,
        [EnumMember]
        Outstanding_Deal,
        [EnumMember]
        New_RFQ,
        [EnumMember]
        Product,
        [EnumMember]
        Fixing_Reminder,
        [EnumMember]
        ThreasholdLimit,
        [EnumMember]
        Pool_Subscription,
        [EnumMember]
        Close_Add_On,
        [EnumMember]
        Edit_Pool,
        [EnumMember]
        Open_For_Add_On,
        [EnumMember]
        Cancelled_Pool,
        [EnumMember]
        Closed_Pool,
        [EnumMember]
        Hedge_Completed,
        [EnumMember]
        Open_For_Pool,
    }

    /// <summary>
    /// ROW_Email and ROWEmail are separate members with different names and numbers, and
    /// DealType.Single is a different value from ExecutionMode.Single, so code must name the enum
    /// it means.
    /// </summary>
    [DataContract]
    public enum DealType
    {
        [EnumMember]
        Note_Master_ID,
        [EnumMember]
        OrderNo,
        [EnumMember]
        Deal,
        [EnumMember]
        Product,
        [EnumMember]
        RFQ,
        [EnumMember]
        Fixing,
        [EnumMember]
        Limits,
        [EnumMember]
        ROW_Email,
        [EnumMember]
        ROWEmail,
        [EnumMember]
        ORDER,
        [EnumMember]
        ThresholdLimitAlert,
        [EnumMember]
        DCD_RFQ,
        [EnumMember]
        ELN_RFQ,
        [EnumMember]
        NonStandardReferance,
        [EnumMember]
        ReportAlert,
        [EnumMember]
        DCD_DEAL,
        [EnumMember]
        Single,
        [EnumMember]
        CUSTOMERPROFILE,
        [EnumMember]
        RFQGROUP,
        [EnumMember]
        CUSTOMER_STATMENT,
        [EnumMember]
        FX_DEAL,
        [EnumMember]
        FX_ORDER,
        [EnumMember]
        INTERFACEBATCHCOUNT,
        [EnumMember]
        ELN_DEAL,
        [EnumMember]
        CUSTOMERMARGIN,
        [EnumMember]
        NOR_ORDER,
        [EnumMember]
        DOCMAP,
        [EnumMember]
        BATCH_RFQ,
        [EnumMember]
        CUSTOMER_EOD_REPORT,
        [EnumMember]
        OnlyEmail,
        [EnumMember]
        RFQ_Report_ELIDD,
        [EnumMember]
        RFQ_Report_ELI,
        [EnumMember]
        LSS_Common
    }

    [DataContract]
    public enum ProductType
    {
        [EnumMember]
        Docgen,
        [EnumMember]
        Filegen,
        [EnumMember]
        OTP,
        [EnumMember]
        Reports,
        [EnumMember]
        NetSettlement,
        [EnumMember]
        SpotDateVerification,
        [EnumMember]
        CustomerReports,
        [EnumMember]
        Verify
    }

    /// <summary>
    /// Single is 0 and Bulk is 1, so an ExecutionMode field left at its default value reads as
    /// Single.
    /// </summary>
    [DataContract]
    public enum ExecutionMode
    {
        [EnumMember]
        Single,
        [EnumMember]
        Bulk,
    }



}
