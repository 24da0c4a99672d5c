/*
 * Defines the WCF wire contracts for sending one customer record and reporting how its import
 * went. A caller builds a CustomerRequest holding a login ID, a CustomerType and a
 * CustomerAccount. That account nests a mailing address, a registered address and a settlement
 * account. The service answers with a TransactionStatus whose headers carry a success flag and a
 * time, and whose body lists ErrorDetails entries. FileReadingParameter is a separate data
 * contract that describes who starts a file-driven import and for what. The explicit Order values
 * fix the element sequence in the serialized XML, so renumbering members changes the format
 * clients must send.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.CustomerInterface
{   
    #region - Enum -
    /// <summary>
    /// Each member is serialized by its name rather than its number, so renaming a member breaks
    /// existing clients even if its value stays the same.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/Services/Customer/CustomerType")]
    public enum CustomerType
    {
        [EnumMember]
        TLT = 0,
        [EnumMember]
        IIS = 1,
        [EnumMember]
        RETAIL = 2
    }

    /// <summary>
    /// It has no DataContract attribute and internal access, so it never appears in the service
    /// contract and only code in this assembly can use it.
    /// </summary>
    enum OperationMode
    {
        Insert = 0,
        Update = 1
    }

    /// <summary>
    /// This enum is also internal and not serialized; unlike OperationMode, it adds None as a third
    /// state.
    /// </summary>
    enum IsAccountMode
    {
        Insert = 0,
        Update = 1,
        None =2
    }

    [DataContract(Namespace = "http://PelroRio.com/Services/Customer/SSIHoldingType")]
    public enum SSIHoldingType
    {
        [EnumMember]
        BUY = 1,
        [EnumMember]
        SELL = 2,
        /// <summary>
        /// BOTH is zero, so a Holding_Type left unset on a new SettlementAccountDTO defaults to
        /// BOTH rather than BUY or SELL.
        /// </summary>
        [EnumMember]
        BOTH = 0,
    }
    #endregion //Enum

    #region - CustomerAccount -
    [DataContract(Namespace = "http://PelroRio.com/Services/Customer/SettlementAccountDTO")]
    public class SettlementAccountDTO
    {
        [DataMember(Order = 1)]
        public string Account_Name { get; set; }

        [DataMember(Order = 2)]
        public string Currency { get; set; }

        [DataMember(Order = 3)]
        public string Account_Number { get; set; }

        [DataMember(Order = 4)]
        public SSIHoldingType Holding_Type { get; set; }
    }

    /// <summary>
    /// Each Order sets the element's position in the XML; DataContractSerializer only needs the
    /// orders to ascend, so the jump from 20 to 22 leaves the element sequence unchanged.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/Services/Customer/CustomerAccount")]
    public class CustomerAccount
    {
        [DataMember(Order = 0)]
        public string RM_Customer_ID { get; set; }

        [DataMember(Order = 1)]
        public string TLT_Customer_ID { get; set; }

        [DataMember(Order = 2)]
        public string Allocation_Code { get; set; }

        [DataMember(Order = 3)]
        public string ID_Type { get; set; }

        [DataMember(Order = 4)]
        public string ID_Number { get; set; }

        [DataMember(Order = 5)]
        public string Tax_ID { get; set; }

        [DataMember(Order = 6)]
        public string Customer_Name { get; set; }

        [DataMember(Order = 7)]
        public string Customer_Name_In_Thai { get; set; }

        [DataMember(Order = 8)]
        public string Customer_Surname_In_Thai { get; set; }

        [DataMember(Order = 9)]
        public string Nationality { get; set; }

        [DataMember(Order = 10)]
        public string Title { get; set; }

        [DataMember(Order = 11)]
        public string Title_In_Thai { get; set; }

        [DataMember(Order = 12)]
        public string CT_Code { get; set; }

        [DataMember(Order = 13)]
        public string Involved_Party_Type { get; set; }

        [DataMember(Order = 14)]
        public string ISIC_Code { get; set; }

        /// <summary>
        /// It is nullable so the date can be absent; a plain DateTime would instead hold
        /// DateTime.MinValue when unset.
        /// </summary>
        [DataMember(Order = 15)]
        public Nullable<DateTime> Birth_Registration_Date { get; set; }

        [DataMember(Order = 16)]
        public string Source_Channel { get; set; }

        [DataMember(Order = 17)]
        public string Parent_Subsidiary { get; set; }

        [DataMember(Order = 18)]
        public string Parent_Customer_ID { get; set; }

        [DataMember(Order = 19)]
        public MailingAddressDTO Mailing_Address { get; set; }

        [DataMember(Order = 20)]
        public RegisteredAddressDTO Registered_Address { get; set; }

        [DataMember(Order = 22)]
        public SettlementAccountDTO Settlement_Account { get; set; }

        [DataMember(Order = 23)]
        public string Home_Branch { get; set; }

        [DataMember(Order = 24)]
        public string Country_Of_Residence { get; set; }

    }
    #endregion //CustomerAccount

    #region - Customer -
    [DataContract(Namespace = "http://PelroRio.com/Services/Customer/MailingAddressDTO")]
    public class MailingAddressDTO
    {
        [DataMember(Order = 1)]
        public string Line1 { get; set; }

        [DataMember(Order = 2)]
        public string Line2 { get; set; }

        [DataMember(Order = 3)]
        public string Line3 { get; set; }

        [DataMember(Order = 4)]
        public string Line4 { get; set; }

        [DataMember(Order = 5)]
        public string State { get; set; }

        [DataMember(Order = 6)]
        public string Country { get; set; }

        [DataMember(Order = 7)]
        public string Postal_Code { get; set; }

    }

    [DataContract(Namespace = "http://PelroRio.com/Services/Customer/RegisteredAddressDTO")]
    public class RegisteredAddressDTO
    {
        [DataMember(Order = 1)]
        public string No { get; set; }

        [DataMember(Order = 2)]
        public string Line1 { get; set; }

        [DataMember(Order = 3)]
        public string Line2 { get; set; }

        [DataMember(Order = 4)]
        public string Line3 { get; set; }

        [DataMember(Order = 5)]
        public string Line4 { get; set; }

        [DataMember(Order = 6)]
        public string Country { get; set; }

        [DataMember(Order = 7)]
        public string Postal_Code { get; set; }

    }



    /// <summary>
    /// No Namespace is given, so this contract takes the default namespace built from the CLR
    /// namespace, unlike the other contracts here, which set an explicit URI.
    /// </summary>
    [DataContract]
    public class FileReadingParameter
    {
        [DataMember(Name = "LoginID", Order = 1)]
        public string LoginID { get; set; }

        [DataMember(Name = "TemplateName", Order = 2)]
        public string TemplateName { get; set; }

        [DataMember(Name = "EventName", Order = 3)]
        public string EventName { get; set; }

        [DataMember(Name = "ProductName", Order = 4)]
        public string ProductName { get; set; }

        /// <summary>
        /// This is a value type, so a missing element leaves it at 0 rather than null.
        /// </summary>
        [DataMember(Name = "EntityID", Order = 5)]
        public int EntityID { get; set; }

        /// <summary>
        /// A missing element leaves this at DateTime.MinValue, because the property is not
        /// nullable.
        /// </summary>
        [DataMember(Name = "GlobalserverDate", Order = 6)]
        public DateTime GlobalserverDate { get; set; }

        [DataMember(Name = "EntityName", Order = 7)]
        public string EntityName { get; set; }

        /// <summary>
        /// The wire name keeps this exact spelling, and changing it would change the element
        /// clients must send.
        /// </summary>
        [DataMember(Name = "IPAdress", Order = 8)]
        public string IPAdress { get; set; }
    }

    /// <summary>
    /// IsWrapped places the three body members inside one CustomerRequestInfo element in the given
    /// namespace, in Order sequence 0, 1, 2.
    /// </summary>
    [MessageContract(IsWrapped = true, WrapperName = "CustomerRequestInfo",
             WrapperNamespace = "http://PelroRio.com/Services/Customer/CustomerRequest")]
    public class CustomerRequest
    {
        [MessageBodyMember(Order = 0)]
        public string LoginID { get; set; }

        [MessageBodyMember(Order = 1)]
        public CustomerAccount Customer { get; set; }

        /// <summary>
        /// TLT is the zero member, so it is the value when Type is never assigned.
        /// </summary>
        [MessageBodyMember(Order = 2)]
        public CustomerType Type { get; set; }

    }
    #endregion //Customer

    #region - TransactionStatus -
    [MessageContract(IsWrapped = true, WrapperName = "ErrorDetails",
            WrapperNamespace = "http://PelroRio.com/Service/Customer/ErrorDetails")]
    public class ErrorDetails
    {
        /// <summary>
        /// This constructor leaves every string null; only the other constructor fills in starting
        /// values.
        /// </summary>
        public ErrorDetails() { }

        /// <summary>
        /// It starts an entry with ErrorCode "0000" and an empty description and remark, so callers
        /// need only supply CustomerID and none of the strings start null.
        /// </summary>
        public ErrorDetails(string CustomerID)
        {
            this.CustomerID = CustomerID;

            ErrorCode = "0000";
            ErrorDescription = "";
            Remark = "";
        }

        [MessageBodyMember(Order = 1)]
        public string CustomerID { get; set; }

        [MessageBodyMember(Order = 2)]
        public string ErrorCode { get; set; }

        [MessageBodyMember(Order = 3)]
        public string ErrorDescription { get; set; }

        [MessageBodyMember(Order = 4)]
        public string Remark { get; set; }
    }

    [MessageContract(IsWrapped = true, WrapperName = "TransactionStatus",
                        WrapperNamespace = "http://PelroRio.com/Services/Customer/TransactionStatus")]
    public class TransactionStatus
    {
        /// <summary>
        /// These two values travel as SOAP headers, not inside the TransactionStatus wrapper, so
        /// clients read them from the message headers while the error list is in the body.
        /// </summary>
        [MessageHeader]
        public bool ImportSuccessful { get; set; }

        [MessageHeader]
        public DateTime UpdateDateTime { get; set; }

        [MessageBodyMember]
        public List<ErrorDetails> ErrorDetails { get; set; }
    }
    #endregion //TransactionStatus
}
