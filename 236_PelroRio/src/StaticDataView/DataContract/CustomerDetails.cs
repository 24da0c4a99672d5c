/*
 * Holds one customer record as a flat set of public get/set properties, each tagged with
 * System.Runtime.Serialization DataMember metadata that fixes a wire name and a relative position.
 * No member has logic or validation, so whatever code fills or reads an instance sees exactly the
 * values last assigned. Most members are strings, which start as null. The long, int, double and
 * DateTime members start at their type defaults, so a reader cannot tell a number or date that was
 * never set from an explicit zero or DateTime.MinValue.
 */
namespace PelroRio.StaticDataView.DataContract
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Every Name argument repeats its property's identifier. Renaming a property in C# therefore
    /// leaves the serialized name unchanged, and the attribute string must be edited on its own to
    /// change it. Order values rise with declaration order, so adding new members at the end with
    /// higher values keeps the existing sequence intact.
    /// </summary>
    public class CustomerDetails
    {
        /// <summary>
        /// Because this is a long rather than a string, only digits fit: leading zeros are lost on
        /// assignment, and an unset record reads as 0.
        /// </summary>
        [DataMember(Name="PAN", Order=1)]
        public long PAN { get; set; }

        [DataMember(Name="CustomerName", Order=2)]
        public string CustomerName { get; set; }

        /// <summary>
        /// Address, Address2 and Address3 are independent strings and nothing keeps them filled in
        /// sequence, so Address3 may hold text while Address2 is null.
        /// </summary>
        [DataMember(Name="Address", Order=3)]
        public string Address { get; set; }

        [DataMember(Name="Address2", Order=4)]
        public string Address2 { get; set; }

        [DataMember(Name="Address3", Order=5)]
        public string Address3 { get; set; }

        [DataMember(Name="ContactPerson", Order=6)]
        public string ContactPerson { get; set; }

        [DataMember(Name="Contact1", Order=7)]
        public string Contact1 { get; set; }

        [DataMember(Name="Contact2", Order=8)]
        public string Contact2 { get; set; }

        [DataMember(Name="PhoneNumber", Order=9)]
        public string PhoneNumber { get; set; }

        [DataMember(Name="Phone1", Order=10)]
        public string Phone1 { get; set; }

        [DataMember(Name="Phone2", Order=11)]
        public string Phone2 { get; set; }

        [DataMember(Name="FaxNumber", Order=12)]
        public string FaxNumber { get; set; }

        [DataMember(Name="Fax1", Order=13)]
        public string Fax1 { get; set; }

        [DataMember(Name="Fax2", Order=14)]
        public string Fax2 { get; set; }

        [DataMember(Name="EmailId", Order=15)]
        public string EmailId { get; set; }

        [DataMember(Name="Email1", Order=16)]
        public string Email1 { get; set; }

        [DataMember(Name="Email2", Order=17)]
        public string Email2 { get; set; }

        [DataMember(Name="SMS1", Order=18)]
        public string SMS1 { get; set; }

        [DataMember(Name="SMS2", Order=19)]
        public string SMS2 { get; set; }

        [DataMember(Name="Unit", Order=20)]
        public string Unit { get; set; }

        [DataMember(Name="Building", Order=21)]
        public string Building { get; set; }

        [DataMember(Name="Street", Order=22)]
        public string Street { get; set; }

        /// <summary>
        /// The lower-case identifier and wire name match exactly. Member names are case-sensitive,
        /// so changing the attribute to "City" would produce a different element name from the one
        /// in use now.
        /// </summary>
        [DataMember(Name="city", Order=23)]
        public string city { get; set; }

        /// <summary>
        /// The all-caps wire name is copied verbatim from the property, like every other Name here;
        /// its casing must be kept to stay matched with existing data.
        /// </summary>
        [DataMember(Name="STATE", Order=24)]
        public string STATE { get; set; }

        [DataMember(Name="Country", Order=25)]
        public string Country { get; set; }

        [DataMember(Name="ZipCode", Order=26)]
        public string ZipCode { get; set; }

        [DataMember(Name="CustomerType", Order=27)]
        public string CustomerType { get; set; }

        [DataMember(Name="CustomerCategory", Order=28)]
        public string CustomerCategory { get; set; }

        [DataMember(Name="RelManager", Order=29)]
        public string RelManager { get; set; }

        /// <summary>
        /// This is a 64-bit number rather than a bool, so any long value is accepted; the class
        /// sets no limit such as 0 or 1.
        /// </summary>
        [DataMember(Name="DisabledFlag", Order=30)]
        public long DisabledFlag { get; set; }

        [DataMember(Name="JointAccountName1", Order=31)]
        public string JointAccountName1 { get; set; }

        [DataMember(Name="JointAccountName2", Order=32)]
        public string JointAccountName2 { get; set; }

        [DataMember(Name="CreditRating1", Order=33)]
        public string CreditRating1 { get; set; }

        [DataMember(Name="CreditRating2", Order=34)]
        public string CreditRating2 { get; set; }

        [DataMember(Name="BranchNo", Order=35)]
        public string BranchNo { get; set; }

        [DataMember(Name="BranchName", Order=36)]
        public string BranchName { get; set; }

        [DataMember(Name="ChangeAccess", Order=37)]
        public string ChangeAccess { get; set; }

        [DataMember(Name="ReadAccess", Order=38)]
        public string ReadAccess { get; set; }

        [DataMember(Name="DealAccess", Order=39)]
        public string DealAccess { get; set; }

        [DataMember(Name="ExternalId", Order=40)]
        public string ExternalId { get; set; }

        [DataMember(Name="AliasCode", Order=41)]
        public string AliasCode { get; set; }

        [DataMember(Name="CustomerActivationFlag", Order=42)]
        public string CustomerActivationFlag { get; set; }

        /// <summary>
        /// A double stores binary fractions, so a decimal amount such as 0.1 is held as the nearest
        /// representable value, and many such values added together can drift in the last digits.
        /// </summary>
        [DataMember(Name="BalanceAmount", Order=43)]
        public double BalanceAmount { get; set; }

        /// <summary>
        /// Order jumps from 43 to 45. Order only ranks members against each other, so the unused 44
        /// leaves no hole in the output, and a member given 44 would fall between BalanceAmount and
        /// BalanceCurrency.
        /// </summary>
        [DataMember(Name="BalanceCurrency", Order=45)]
        public string BalanceCurrency { get; set; }

        [DataMember(Name="BranchCode", Order=46)]
        public string BranchCode { get; set; }

        /// <summary>
        /// Order skips 47 after BranchCode's 46, with the same effect: nothing is emitted for the
        /// unused value.
        /// </summary>
        [DataMember(Name="Incharge", Order=48)]
        public string Incharge { get; set; }

        [DataMember(Name="AccountCcy", Order=49)]
        public string AccountCcy { get; set; }

        /// <summary>
        /// Like BalanceAmount, this reads as 0.0 when never assigned, which cannot be told apart
        /// from a real zero balance.
        /// </summary>
        [DataMember(Name="BalanceLater", Order=50)]
        public double BalanceLater { get; set; }

        [DataMember(Name="AccountNote", Order=51)]
        public string AccountNote { get; set; }

        [DataMember(Name="BICCode", Order=52)]
        public string BICCode { get; set; }

        [DataMember(Name="AccountNo", Order=53)]
        public string AccountNo { get; set; }

        [DataMember(Name="BookName", Order=54)]
        public string BookName { get; set; }

        /// <summary>
        /// Unlike the DateTime members further down, this is a string, so its text is carried as
        /// given with no parsing or format check here.
        /// </summary>
        [DataMember(Name="CustomerRegisterDate", Order=55)]
        public string CustomerRegisterDate { get; set; }

        [DataMember(Name="LongName", Order=56)]
        public string LongName { get; set; }

        [DataMember(Name="PrintName", Order=57)]
        public string PrintName { get; set; }

        [DataMember(Name="ConfirmationType", Order=58)]
        public string ConfirmationType { get; set; }

        [DataMember(Name="OptionCutLocation", Order=59)]
        public string OptionCutLocation { get; set; }

        [DataMember(Name="OptionCutTime", Order=60)]
        public string OptionCutTime { get; set; }

        [DataMember(Name="ExternalKey", Order=61)]
        public string ExternalKey { get; set; }

        [DataMember(Name="CustomerStatus", Order=62)]
        public string CustomerStatus { get; set; }

        [DataMember(Name="CustomerMisc1", Order=63)]
        public string CustomerMisc1 { get; set; }

        [DataMember(Name="CustomerMisc2", Order=64)]
        public string CustomerMisc2 { get; set; }

        [DataMember(Name="CustomerMisc3", Order=65)]
        public string CustomerMisc3 { get; set; }

        [DataMember(Name="CustomerMisc4", Order=66)]
        public string CustomerMisc4 { get; set; }

        [DataMember(Name="CustomerMisc5", Order=67)]
        public string CustomerMisc5 { get; set; }

        [DataMember(Name="JAH_Name3", Order=68)]
        public string JAH_Name3 { get; set; }

        [DataMember(Name="JAH_Name4", Order=69)]
        public string JAH_Name4 { get; set; }

        [DataMember(Name="JAH_Name5", Order=70)]
        public string JAH_Name5 { get; set; }

        [DataMember(Name="JAH_Name6", Order=71)]
        public string JAH_Name6 { get; set; }

        [DataMember(Name="JAH_Name7", Order=72)]
        public string JAH_Name7 { get; set; }

        [DataMember(Name="JAH_ID_Type3", Order=73)]
        public string JAH_ID_Type3 { get; set; }

        [DataMember(Name="JAH_ID_Type4", Order=74)]
        public string JAH_ID_Type4 { get; set; }

        [DataMember(Name="JAH_ID_Type5", Order=75)]
        public string JAH_ID_Type5 { get; set; }

        [DataMember(Name="JAH_ID_No3", Order=76)]
        public string JAH_ID_No3 { get; set; }

        [DataMember(Name="JAH_ID_No4", Order=77)]
        public string JAH_ID_No4 { get; set; }

        [DataMember(Name="JAH_ID_No5", Order=78)]
        public string JAH_ID_No5 { get; set; }

        [DataMember(Name="PrintName_Line2", Order=79)]
        public string PrintName_Line2 { get; set; }

        [DataMember(Name="ShortName", Order=80)]
        public string ShortName { get; set; }

        /// <summary>
        /// The five Signatory_CIN and five Signatory_Name properties are separate slots. Nothing
        /// here ties index n of one set to index n of the other, or requires lower indexes to be
        /// filled first.
        /// </summary>
        [DataMember(Name="Signatory_CIN1", Order=81)]
        public string Signatory_CIN1 { get; set; }

        [DataMember(Name="Signatory_CIN2", Order=82)]
        public string Signatory_CIN2 { get; set; }

        [DataMember(Name="Signatory_CIN3", Order=83)]
        public string Signatory_CIN3 { get; set; }

        [DataMember(Name="Signatory_CIN4", Order=84)]
        public string Signatory_CIN4 { get; set; }

        [DataMember(Name="Signatory_CIN5", Order=85)]
        public string Signatory_CIN5 { get; set; }

        [DataMember(Name="Signatory_Name1", Order=86)]
        public string Signatory_Name1 { get; set; }

        [DataMember(Name="Signatory_Name2", Order=87)]
        public string Signatory_Name2 { get; set; }

        [DataMember(Name="Signatory_Name3", Order=88)]
        public string Signatory_Name3 { get; set; }

        [DataMember(Name="Signatory_Name4", Order=89)]
        public string Signatory_Name4 { get; set; }

        [DataMember(Name="Signatory_Name5", Order=90)]
        public string Signatory_Name5 { get; set; }

        /// <summary>
        /// This is a long, while Customer_Residency_YN further down is an int. Copying from this
        /// one into that one needs a narrowing cast, and a value outside int's range would wrap or
        /// throw depending on the checked context.
        /// </summary>
        [DataMember(Name="ResidentYN", Order=91)]
        public long ResidentYN { get; set; }

        [DataMember(Name="Customer_Entity_Id", Order=92)]
        public long Customer_Entity_Id { get; set; }

        [DataMember(Name="Language_Id", Order=93)]
        public long Language_Id { get; set; }

        [DataMember(Name="Edited_By", Order=94)]
        public string Edited_By { get; set; }

        /// <summary>
        /// This DateTime is non-nullable. An instance that never assigns it holds DateTime.MinValue
        /// with Kind Unspecified, so its time-zone meaning depends entirely on whoever sets it.
        /// </summary>
        [DataMember(Name="Edited_At", Order=95)]
        public DateTime Edited_At { get; set; }

        [DataMember(Name="Notes_AC_No", Order=96)]
        public string Notes_AC_No { get; set; }

        /// <summary>
        /// As with Edited_At, this reads as DateTime.MinValue until assigned.
        /// </summary>
        [DataMember(Name="Verified_At", Order=97)]
        public DateTime Verified_At { get; set; }

        /// <summary>
        /// A record with no deactivation time holds DateTime.MinValue here, the same value as one
        /// whose field was simply never set.
        /// </summary>
        [DataMember(Name="Deactivated_At", Order=98)]
        public DateTime Deactivated_At { get; set; }

        [DataMember(Name="Deactivated_By", Order=99)]
        public string Deactivated_By { get; set; }

        /// <summary>
        /// Typed as double rather than bool, so it can hold any floating value; the class does not
        /// restrict it to a fixed set.
        /// </summary>
        [DataMember(Name="Use_Default_Tax_Rates", Order=100)]
        public double Use_Default_Tax_Rates { get; set; }

        /// <summary>
        /// This reads as 0 when never assigned, so 0 cannot be used to tell an unset ID from an
        /// assigned one.
        /// </summary>
        [DataMember(Name="AH_Counterparty_ID", Order=101)]
        public long AH_Counterparty_ID { get; set; }

        /// <summary>
        /// The wire name keeps this lower-case form while the neighbouring Confidential_Client_Id
        /// is capitalised. Each Name copies its property exactly, so the two differ in casing on
        /// the wire as well.
        /// </summary>
        [DataMember(Name="confidential_client_name", Order=102)]
        public string confidential_client_name { get; set; }

        [DataMember(Name="Confidential_Client_Id", Order=103)]
        public string Confidential_Client_Id { get; set; }

        /// <summary>
        /// As an integer type, this cannot hold a fraction; any fractional value must be rounded or
        /// truncated by the code that assigns it.
        /// </summary>
        [DataMember(Name="Rate", Order=104)]
        public long Rate { get; set; }

        [DataMember(Name="Review", Order=105)]
        public string Review { get; set; }

        /// <summary>
        /// This is an int, unlike the other numeric flags here, which are long.
        /// </summary>
        [DataMember(Name="Customer_Residency_YN", Order=106)]
        public int Customer_Residency_YN { get; set; }

        /// <summary>
        /// The PowerOfAttorney_CIF1 to CIF5 slots are independent strings, each null until set,
        /// with no order or uniqueness enforced among them.
        /// </summary>
        [DataMember(Name="PowerOfAttorney_CIF1", Order=107)]
        public string PowerOfAttorney_CIF1 { get; set; }

        [DataMember(Name="PowerOfAttorney_CIF2", Order=108)]
        public string PowerOfAttorney_CIF2 { get; set; }

        [DataMember(Name="PowerOfAttorney_CIF3", Order=109)]
        public string PowerOfAttorney_CIF3 { get; set; }

        [DataMember(Name="PowerOfAttorney_CIF4", Order=110)]
        public string PowerOfAttorney_CIF4 { get; set; }

        [DataMember(Name="PowerOfAttorney_CIF5", Order=111)]
        public string PowerOfAttorney_CIF5 { get; set; }

        [DataMember(Name="Verification_Status", Order=112)]
        public string Verification_Status { get; set; }

        [DataMember(Name="Home_Ccy", Order=113)]
        public string Home_Ccy { get; set; }

        [DataMember(Name="Report_Date_Type", Order=114)]
        public string Report_Date_Type { get; set; }

        [DataMember(Name="InsertMode", Order=115)]
        public string InsertMode { get; set; }

        [DataMember(Name="UpdateMode", Order=116)]
        public string UpdateMode { get; set; }

        [DataMember(Name="Customer_Tax_Status", Order=117)]
        public string Customer_Tax_Status { get; set; }

        [DataMember(Name="Customer_Tier", Order=118)]
        public string Customer_Tier { get; set; }

        /// <summary>
        /// Order goes from 118 to 120, leaving 119 unused. Relative ranking is unaffected, so this
        /// still follows Customer_Tier directly.
        /// </summary>
        [DataMember(Name="JAH_ID_Type6", Order=120)]
        public string JAH_ID_Type6 { get; set; }

        [DataMember(Name="JAH_ID_No6", Order=121)]
        public string JAH_ID_No6 { get; set; }

        /// <summary>
        /// Order skips 122 after JAH_ID_No6's 121. This member still sorts immediately after it.
        /// </summary>
        [DataMember(Name="JAH_ID_Type7", Order=123)]
        public string JAH_ID_Type7 { get; set; }

        /// <summary>
        /// This has the highest Order value in the class, so a member appended after it needs a
        /// larger value, such as 125, to stay last.
        /// </summary>
        [DataMember(Name="JAH_ID_No7", Order=124)]
        public string JAH_ID_No7 { get; set; }
    }
}
