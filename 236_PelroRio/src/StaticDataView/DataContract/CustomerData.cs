/*
 * Declares serializable row shapes for static reference data: one wide customer record, two
 * settlement-instruction variants that differ by a few members, and small book, dealer and
 * customer-group lookup rows. Each class is a set of auto-properties marked with [DataContract]
 * and [DataMember], so DataContractSerializer writes members in ascending Order under the given
 * Name rather than the property name. Nothing here validates or converts values. When a source
 * leaves the long, double and DateTime members unset, they hold 0 or DateTime.MinValue and are
 * still emitted, while unset string members stay null. Because element order comes from the Order
 * numbers, renumbering existing members changes the layout of the produced XML.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.StaticDataView.DataContract
{
    /// <summary>
    /// Order runs from 1 to 105 with no gaps or repeats, so a new member placed at the end would
    /// take 106. The contract name matches the class name, and the contract namespace is derived
    /// from the CLR namespace because none is given.
    /// </summary>
    [DataContract(Name = "Customer_Table")]
    public class Customer_Table
    {
        /// <summary>
        /// This is a long rather than a string, so it serializes as a number. A record without one
        /// carries 0, which is emitted like any other value rather than omitted.
        /// </summary>
        [DataMember(Name = "PAN", Order = 1)]
        public long PAN
        {
            get;
            set;
        }

        [DataMember(Name = "CustomerName", Order = 2)]
        public string CustomerName
        {
            get;
            set;
        }

        [DataMember(Name = "Short_Name", Order = 3)]
        public string Short_Name
        {
            get;
            set;
        }

        [DataMember(Name = "Print_Name_Line1", Order = 4)]
        public string Print_Name_Line1
        {
            get;
            set;
        }

        [DataMember(Name = "Print_Name_Line2", Order = 5)]
        public string Print_Name_Line2
        {
            get;
            set;
        }

        /// <summary>
        /// The wire name keeps the all-capitals spelling of the property, unlike the mixed-case
        /// names around it.
        /// </summary>
        [DataMember(Name = "LONGNAME", Order = 6)]
        public string LONGNAME
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_Type_Main", Order = 7)]
        public string ID_Doc_Type_Main
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_No_Main", Order = 8)]
        public string ID_Doc_No_Main
        {
            get;
            set;
        }

        /// <summary>
        /// Joint slots 1 to 7 each repeat the same triple of holder, document type and document
        /// number at consecutive Orders (9-11, 12-14, and so on up to 27-29). An unused slot is
        /// just three null strings, because nothing here counts, compacts or validates the slots.
        /// </summary>
        [DataMember(Name = "Joint1_AC_holder", Order = 9)]
        public string Joint1_AC_holder
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_Type_Joint1", Order = 10)]
        public string ID_Doc_Type_Joint1
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_No_Joint1", Order = 11)]
        public string ID_Doc_No_Joint1
        {
            get;
            set;
        }

        [DataMember(Name = "Joint2_AC_holder", Order = 12)]
        public string Joint2_AC_holder
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_Type_Joint2", Order = 13)]
        public string ID_Doc_Type_Joint2
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_No_Joint2", Order = 14)]
        public string ID_Doc_No_Joint2
        {
            get;
            set;
        }

        [DataMember(Name = "Joint3_AC_holder", Order = 15)]
        public string Joint3_AC_holder
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_Type_Joint3", Order = 16)]
        public string ID_Doc_Type_Joint3
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_No_Joint3", Order = 17)]
        public string ID_Doc_No_Joint3
        {
            get;
            set;
        }

        [DataMember(Name = "Joint4_AC_holder", Order = 18)]
        public string Joint4_AC_holder
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_Type_Joint4", Order = 19)]
        public string ID_Doc_Type_Joint4
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_No_Joint4", Order = 20)]
        public string ID_Doc_No_Joint4
        {
            get;
            set;
        }

        [DataMember(Name = "Joint5_AC_holder", Order = 21)]
        public string Joint5_AC_holder
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_Type_Joint5", Order = 22)]
        public string ID_Doc_Type_Joint5
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_No_Joint5", Order = 23)]
        public string ID_Doc_No_Joint5
        {
            get;
            set;
        }

        [DataMember(Name = "Joint6_AC_holder", Order = 24)]
        public string Joint6_AC_holder
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_Type_Joint6", Order = 25)]
        public string ID_Doc_Type_Joint6
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_No_Joint6", Order = 26)]
        public string ID_Doc_No_Joint6
        {
            get;
            set;
        }

        [DataMember(Name = "Joint7_AC_holder", Order = 27)]
        public string Joint7_AC_holder
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_Type_Joint7", Order = 28)]
        public string ID_Doc_Type_Joint7
        {
            get;
            set;
        }

        [DataMember(Name = "ID_Doc_No_Joint7", Order = 29)]
        public string ID_Doc_No_Joint7
        {
            get;
            set;
        }

        /// <summary>
        /// Address_line1 to Address_line3 are separate from Address2 and Address3 at Orders 66-67,
        /// and nothing in this class keeps the two sets in step.
        /// </summary>
        [DataMember(Name = "Address_line1", Order = 30)]
        public string Address_line1
        {
            get;
            set;
        }

        [DataMember(Name = "Address_line2", Order = 31)]
        public string Address_line2
        {
            get;
            set;
        }

        [DataMember(Name = "Address_line3", Order = 32)]
        public string Address_line3
        {
            get;
            set;
        }

        [DataMember(Name = "City", Order = 33)]
        public string City
        {
            get;
            set;
        }

        [DataMember(Name = "State", Order = 34)]
        public string State
        {
            get;
            set;
        }

        [DataMember(Name = "Zip_Code", Order = 35)]
        public string Zip_Code
        {
            get;
            set;
        }

        [DataMember(Name = "Country", Order = 36)]
        public string Country
        {
            get;
            set;
        }

        [DataMember(Name = "CustomerType", Order = 37)]
        public string CustomerType
        {
            get;
            set;
        }

        [DataMember(Name = "CustomerStatus", Order = 38)]
        public string CustomerStatus
        {
            get;
            set;
        }

        [DataMember(Name = "Mail_Code", Order = 39)]
        public string Mail_Code
        {
            get;
            set;
        }

        [DataMember(Name = "Relationship_Manager", Order = 40)]
        public string Relationship_Manager
        {
            get;
            set;
        }

        [DataMember(Name = "Cust_Group_ARM", Order = 41)]
        public string Cust_Group_ARM
        {
            get;
            set;
        }

        [DataMember(Name = "Book_Name", Order = 42)]
        public string Book_Name
        {
            get;
            set;
        }

        [DataMember(Name = "Language", Order = 43)]
        public string Language
        {
            get;
            set;
        }

        /// <summary>
        /// Created_At, Agreement_Date, Verified_At, Deactivated_At and Edited_At are all
        /// non-nullable DateTime. A record that was never verified or deactivated therefore still
        /// carries a concrete timestamp, DateTime.MinValue, rather than an absent value.
        /// </summary>
        [DataMember(Name = "Created_At", Order = 44)]
        public System.DateTime Created_At
        {
            get;
            set;
        }

        [DataMember(Name = "Created_By", Order = 45)]
        public string Created_By
        {
            get;
            set;
        }

        [DataMember(Name = "Agreement_Date", Order = 46)]
        public System.DateTime Agreement_Date
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the other date members this one is a string, so its format is whatever the source
        /// supplies, and it is null rather than DateTime.MinValue when unset.
        /// </summary>
        [DataMember(Name = "Suitability_Date", Order = 47)]
        public string Suitability_Date
        {
            get;
            set;
        }

        [DataMember(Name = "Sub_Status", Order = 48)]
        public string Sub_Status
        {
            get;
            set;
        }

        [DataMember(Name = "Verified", Order = 49)]
        public string Verified
        {
            get;
            set;
        }

        [DataMember(Name = "Verified_At", Order = 50)]
        public System.DateTime Verified_At
        {
            get;
            set;
        }

        [DataMember(Name = "Verified_By", Order = 51)]
        public string Verified_By
        {
            get;
            set;
        }

        /// <summary>
        /// Active and Verified are strings, so any test of them compares text rather than a bool.
        /// </summary>
        [DataMember(Name = "Active", Order = 52)]
        public string Active
        {
            get;
            set;
        }

        [DataMember(Name = "Deactivated_At", Order = 53)]
        public System.DateTime Deactivated_At
        {
            get;
            set;
        }

        [DataMember(Name = "Deactivated_By", Order = 54)]
        public string Deactivated_By
        {
            get;
            set;
        }

        [DataMember(Name = "Edited_At", Order = 55)]
        public System.DateTime Edited_At
        {
            get;
            set;
        }

        [DataMember(Name = "Edited_By", Order = 56)]
        public string Edited_By
        {
            get;
            set;
        }

        [DataMember(Name = "Option_Cut_location", Order = 57)]
        public string Option_Cut_location
        {
            get;
            set;
        }

        [DataMember(Name = "Option_Cut_time", Order = 58)]
        public string Option_Cut_time
        {
            get;
            set;
        }

        [DataMember(Name = "Tax_Rate", Order = 59)]
        public string Tax_Rate
        {
            get;
            set;
        }

        [DataMember(Name = "Address_Sync_Flag", Order = 60)]
        public string Address_Sync_Flag
        {
            get;
            set;
        }

        [DataMember(Name = "Remarks", Order = 61)]
        public string Remarks
        {
            get;
            set;
        }

        [DataMember(Name = "MM_Sub_Flag", Order = 62)]
        public string MM_Sub_Flag
        {
            get;
            set;
        }

        [DataMember(Name = "Customer_service_channel", Order = 63)]
        public string Customer_service_channel
        {
            get;
            set;
        }

        [DataMember(Name = "Resident_YN", Order = 64)]
        public string Resident_YN
        {
            get;
            set;
        }

        [DataMember(Name = "Sales_Info", Order = 65)]
        public string Sales_Info
        {
            get;
            set;
        }

        [DataMember(Name = "Address2", Order = 66)]
        public string Address2
        {
            get;
            set;
        }

        [DataMember(Name = "Address3", Order = 67)]
        public string Address3
        {
            get;
            set;
        }

        [DataMember(Name = "Contact_Person", Order = 68)]
        public string Contact_Person
        {
            get;
            set;
        }

        [DataMember(Name = "Accredited_Investor_Flag", Order = 69)]
        public string Accredited_Investor_Flag
        {
            get;
            set;
        }

        [DataMember(Name = "Contact2", Order = 70)]
        public string Contact2
        {
            get;
            set;
        }

        [DataMember(Name = "PhoneNumber", Order = 71)]
        public string PhoneNumber
        {
            get;
            set;
        }

        [DataMember(Name = "Phone1", Order = 72)]
        public string Phone1
        {
            get;
            set;
        }

        [DataMember(Name = "Phone2", Order = 73)]
        public string Phone2
        {
            get;
            set;
        }

        [DataMember(Name = "Fax_No", Order = 74)]
        public string Fax_No
        {
            get;
            set;
        }

        [DataMember(Name = "Fax1", Order = 75)]
        public string Fax1
        {
            get;
            set;
        }

        [DataMember(Name = "Fax2", Order = 76)]
        public string Fax2
        {
            get;
            set;
        }

        [DataMember(Name = "EmailId", Order = 77)]
        public string EmailId
        {
            get;
            set;
        }

        [DataMember(Name = "Email1", Order = 78)]
        public string Email1
        {
            get;
            set;
        }

        [DataMember(Name = "Email2", Order = 79)]
        public string Email2
        {
            get;
            set;
        }

        [DataMember(Name = "Unit", Order = 80)]
        public string Unit
        {
            get;
            set;
        }

        [DataMember(Name = "BranchName", Order = 81)]
        public string BranchName
        {
            get;
            set;
        }

        /// <summary>
        /// BalanceAmount and BalanceLater are double, so they hold binary floating-point values: an
        /// amount such as 0.1 is not stored exactly, and summing many balances can drift in the
        /// last digits. An unset balance serializes as 0.
        /// </summary>
        [DataMember(Name = "BalanceAmount", Order = 82)]
        public double BalanceAmount
        {
            get;
            set;
        }

        /// <summary>
        /// The currency members are plain strings alongside the amounts, and nothing in the class
        /// ties a currency to either balance.
        /// </summary>
        [DataMember(Name = "BalanceCurrency", Order = 83)]
        public string BalanceCurrency
        {
            get;
            set;
        }

        [DataMember(Name = "AccountCcy", Order = 84)]
        public string AccountCcy
        {
            get;
            set;
        }

        [DataMember(Name = "BalanceLater", Order = 85)]
        public double BalanceLater
        {
            get;
            set;
        }

        [DataMember(Name = "Notes_AC_No", Order = 86)]
        public string Notes_AC_No
        {
            get;
            set;
        }

        [DataMember(Name = "Ccy_Ac_No", Order = 87)]
        public string Ccy_Ac_No
        {
            get;
            set;
        }

        [DataMember(Name = "BICCode", Order = 88)]
        public string BICCode
        {
            get;
            set;
        }

        [DataMember(Name = "CDP_No", Order = 89)]
        public string CDP_No
        {
            get;
            set;
        }

        /// <summary>
        /// Signatories 1 to 4 each place Name first and then CIN, at consecutive Orders from 90 to
        /// 97.
        /// </summary>
        [DataMember(Name = "Signatory_Name1", Order = 90)]
        public string Signatory_Name1
        {
            get;
            set;
        }

        [DataMember(Name = "Signatory_CIN1", Order = 91)]
        public string Signatory_CIN1
        {
            get;
            set;
        }

        [DataMember(Name = "Signatory_Name2", Order = 92)]
        public string Signatory_Name2
        {
            get;
            set;
        }

        [DataMember(Name = "Signatory_CIN2", Order = 93)]
        public string Signatory_CIN2
        {
            get;
            set;
        }

        [DataMember(Name = "Signatory_Name3", Order = 94)]
        public string Signatory_Name3
        {
            get;
            set;
        }

        [DataMember(Name = "Signatory_CIN3", Order = 95)]
        public string Signatory_CIN3
        {
            get;
            set;
        }

        [DataMember(Name = "Signatory_Name4", Order = 96)]
        public string Signatory_Name4
        {
            get;
            set;
        }

        [DataMember(Name = "Signatory_CIN4", Order = 97)]
        public string Signatory_CIN4
        {
            get;
            set;
        }

        /// <summary>
        /// For the fifth signatory the CIN comes before the name (Order 98, then 99), the reverse
        /// of slots 1 to 4, so serialized output lists this pair CIN first.
        /// </summary>
        [DataMember(Name = "Signatory_CIN5", Order = 98)]
        public string Signatory_CIN5
        {
            get;
            set;
        }

        [DataMember(Name = "Signatory_Name5", Order = 99)]
        public string Signatory_Name5
        {
            get;
            set;
        }

        [DataMember(Name = "Entity", Order = 100)]
        public string Entity
        {
            get;
            set;
        }

        [DataMember(Name = "Use_Default_tax_rates", Order = 101)]
        public string Use_Default_tax_rates
        {
            get;
            set;
        }

        [DataMember(Name = "CDM_External_Id_1", Order = 102)]
        public string CDM_External_Id_1
        {
            get;
            set;
        }

        [DataMember(Name = "CDM_TLT_Id", Order = 103)]
        public string CDM_TLT_Id
        {
            get;
            set;
        }

        [DataMember(Name = "AH_Customer_Segment", Order = 104)]
        public string AH_Customer_Segment
        {
            get;
            set;
        }

        [DataMember(Name = "AH_Officer_Name3", Order = 105)]
        public string AH_Officer_Name3
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Shares most members with CustomerSSI_Table but has no Bank_Name or City. From Start_Date
    /// onward its Order numbers are therefore two lower than there, for example Start_Date is 8
    /// here and 10 there, and it ends with CustomerType at 20, which the other variant lacks.
    /// </summary>
    [DataContract(Name = "CounterPartySSI_Table")]
    public class CounterPartySSI_Table
    {
        /// <summary>
        /// SSI_Id is a long, so a row built without one carries 0.
        /// </summary>
        [DataMember(Name = "SSI_Id", Order = 1)]
        public long SSI_Id
        {
            get;
            set;
        }
        [DataMember(Name = "Customer_Name", Order = 2)]
        public string Customer_Name
        {
            get;
            set;
        }
        [DataMember(Name = "Currency", Order = 3)]
        public string Currency
        {
            get;
            set;
        }
        [DataMember(Name = "Product", Order = 4)]
        public string Product
        {
            get;
            set;
        }
        [DataMember(Name = "Direction", Order = 5)]
        public string Direction
        {
            get;
            set;
        }
        /// <summary>
        /// Only the lowercase default is a C# keyword, so Default is an ordinary property name and
        /// serializes under the same name.
        /// </summary>
        [DataMember(Name = "Default", Order = 6)]
        public string Default
        {
            get;
            set;
        }
        [DataMember(Name = "Account_No", Order = 7)]
        public string Account_No
        {
            get;
            set;
        }
        [DataMember(Name = "Start_Date", Order = 8)]
        public System.DateTime Start_Date
        {
            get;
            set;
        }
        /// <summary>
        /// The wire name uses a hyphen while the property uses an underscore, so serialized
        /// payloads show End-Date even though Start_Date keeps its underscore. Both are
        /// non-nullable, so an open-ended instruction still carries a DateTime value.
        /// </summary>
        [DataMember(Name = "End-Date", Order = 9)]
        public System.DateTime End_Date
        {
            get;
            set;
        }
        [DataMember(Name = "Rule", Order = 10)]
        public string Rule
        {
            get;
            set;
        }
        [DataMember(Name = "Account_Type", Order = 11)]
        public string Account_Type
        {
            get;
            set;
        }
        [DataMember(Name = "Active_YN", Order = 12)]
        public string Active_YN
        {
            get;
            set;
        }
        [DataMember(Name = "Intermediary_Bank_Name", Order = 13)]
        public string Intermediary_Bank_Name
        {
            get;
            set;
        }
        [DataMember(Name = "Intermediary_Bank_Code", Order = 14)]
        public string Intermediary_Bank_Code
        {
            get;
            set;
        }
        [DataMember(Name = "Intermediary_Bank_Cpty_Ac_No", Order = 15)]
        public string Intermediary_Bank_Cpty_Ac_No
        {
            get;
            set;
        }

        /// <summary>
        /// The CHIP and SORT code members, and their Intermediary_ counterparts, are free-text
        /// strings with no format enforced here.
        /// </summary>
        [DataMember(Name = "CHIP_Code", Order = 16)]
        public string CHIP_Code
        {
            get;
            set;
        }

        [DataMember(Name = "SORT_Code", Order = 17)]
        public string SORT_Code
        {
            get;
            set;
        }

        [DataMember(Name = "Intermediary_CHIP_Code", Order = 18)]
        public string Intermediary_CHIP_Code
        {
            get;
            set;
        }

        [DataMember(Name = "Intermediary_SORT_Code", Order = 19)]
        public string Intermediary_SORT_Code
        {
            get;
            set;
        }
        [DataMember(Name = "CustomerType", Order = 20)]
        public string CustomerType
        {
            get;
            set;
        }
    }

    /// <summary>
    /// [DataContract] is given without a Name, so the contract name defaults to the class name
    /// CustomerSSI_Table and the namespace is derived from the CLR namespace. The result matches
    /// the other classes, whose explicit names equal their class names.
    /// </summary>
    [DataContract]
    public class CustomerSSI_Table
    {
        [DataMember(Name = "SSI_Id", Order = 1)]
        public long SSI_Id
        {
            get;
            set;
        }
        [DataMember(Name = "Customer_Name", Order = 2)]
        public string Customer_Name
        {
            get;
            set;
        }
        [DataMember(Name = "Currency", Order = 3)]
        public string Currency
        {
            get;
            set;
        }
        [DataMember(Name = "Product", Order = 4)]
        public string Product
        {
            get;
            set;
        }
        [DataMember(Name = "Direction", Order = 5)]
        public string Direction
        {
            get;
            set;
        }
        [DataMember(Name = "Default", Order = 6)]
        public string Default
        {
            get;
            set;
        }
        [DataMember(Name = "Account_No", Order = 7)]
        public string Account_No
        {
            get;
            set;
        }
        /// <summary>
        /// Bank_Name and City sit at Orders 8-9, which shifts Start_Date through
        /// Intermediary_SORT_Code here to Orders 10 to 21.
        /// </summary>
        [DataMember(Name = "Bank_Name", Order = 8)]
        public string Bank_Name
        {
            get;
            set;
        }
        [DataMember(Name = "City", Order = 9)]
        public string City
        {
            get;
            set;
        }
        [DataMember(Name = "Start_Date", Order = 10)]
        public System.DateTime Start_Date
        {
            get;
            set;
        }
        /// <summary>
        /// This uses the same hyphenated wire name as CounterPartySSI_Table, so both variants emit
        /// End-Date for End_Date.
        /// </summary>
        [DataMember(Name = "End-Date", Order = 11)]
        public System.DateTime End_Date
        {
            get;
            set;
        }
        [DataMember(Name = "Rule", Order = 12)]
        public string Rule
        {
            get;
            set;
        }
        [DataMember(Name = "Account_Type", Order = 13)]
        public string Account_Type
        {
            get;
            set;
        }
        [DataMember(Name = "Active_YN", Order = 14)]
        public string Active_YN
        {
            get;
            set;
        }
        [DataMember(Name = "Intermediary_Bank_Name", Order = 15)]
        public string Intermediary_Bank_Name
        {
            get;
            set;
        }
        [DataMember(Name = "Intermediary_Bank_Code", Order = 16)]
        public string Intermediary_Bank_Code
        {
            get;
            set;
        }
        [DataMember(Name = "Intermediary_Bank_Cpty_Ac_No", Order = 17)]
        public string Intermediary_Bank_Cpty_Ac_No
        {
            get;
            set;
        }

        [DataMember(Name = "CHIP_Code", Order = 18)]
        public string CHIP_Code
        {
            get;
            set;
        }

        [DataMember(Name = "SORT_Code", Order = 19)]
        public string SORT_Code
        {
            get;
            set;
        }

        [DataMember(Name = "Intermediary_CHIP_Code", Order = 20)]
        public string Intermediary_CHIP_Code
        {
            get;
            set;
        }

        [DataMember(Name = "Intermediary_SORT_Code", Order = 21)]
        public string Intermediary_SORT_Code
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A small lookup row with a long ID and string members. Active_YN is text, so filtering on it
    /// means comparing strings rather than a bool.
    /// </summary>
    [DataContract]
    public class BookDetail_Table
    {
        [DataMember(Name = "ID", Order = 1)]
        public long ID
        {
            get;
            set;
        }
        [DataMember(Name = "Dept_Name", Order = 2)]
        public string Dept_Name
        {
            get;
            set;
        }
        [DataMember(Name = "Phone_No", Order = 3)]
        public string Phone_No
        {
            get;
            set;
        }
        [DataMember(Name = "Active_YN", Order = 4)]
        public string Active_YN
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The first four members and Orders match BookDetail_Table, with Dealer_Name in place of
    /// Dept_Name, and Department follows at 5. Department is held as a string rather than as a long
    /// ID like BookDetail_Table.ID.
    /// </summary>
    [DataContract]
    public class DealerDetails_Table
    {
        [DataMember(Name = "ID", Order = 1)]
        public long ID
        {
            get;
            set;
        }
        [DataMember(Name = "Dealer_Name", Order = 2)]
        public string Dealer_Name
        {
            get;
            set;
        }
        [DataMember(Name = "Phone_No", Order = 3)]
        public string Phone_No
        {
            get;
            set;
        }
        [DataMember(Name = "Active_YN", Order = 4)]
        public string Active_YN
        {
            get;
            set;
        }
        [DataMember(Name = "Department", Order = 5)]
        public string Department
        {
            get;
            set;
        }


    }

    /// <summary>
    /// Valid_From and Valid_Till are non-nullable DateTime, so a group with no end still carries a
    /// concrete value, DateTime.MinValue if it was never set. Nothing here checks that Valid_From
    /// comes before Valid_Till.
    /// </summary>
    [DataContract]
    public class CustomerGroup_Table
    {
        [DataMember(Name = "ID", Order = 1)]
        public long ID
        {
            get;
            set;
        }
        /// <summary>
        /// Name and Code are separate strings, and nothing in the class makes either one unique.
        /// </summary>
        [DataMember(Name = "Name", Order = 2)]
        public string Name
        {
            get;
            set;
        }
        [DataMember(Name = "Code", Order = 3)]
        public string Code
        {
            get;
            set;
        }
        [DataMember(Name = "Valid_From", Order = 4)]
        public System.DateTime Valid_From
        {
            get;
            set;
        }
        [DataMember(Name = "Valid_Till", Order = 5)]
        public System.DateTime Valid_Till
        {
            get;
            set;
        }
        [DataMember(Name = "Location", Order = 6)]
        public string Location
        {
            get;
            set;
        }
        [DataMember(Name = "Phone_No", Order = 7)]
        public string Phone_No
        {
            get;
            set;
        }
        [DataMember(Name = "Fax_No", Order = 8)]
        public string Fax_No
        {
            get;
            set;
        }

        
    }
}
