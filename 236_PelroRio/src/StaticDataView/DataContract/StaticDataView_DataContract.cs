/*
 * Declares WCF data contracts for the static data view: a customer column header record made of
 * string members whose wire names and order are fixed by attributes, and the SelectIdentifier enum
 * nested in PelroRio_Enum.
 */
using System.Runtime.Serialization;
namespace PelroRio.StaticDataView.DataContract
{    
    /// <summary>
    /// DataContractSerializer writes only the members marked DataMember. Order fixes element
    /// positions 1 to 21 and Name fixes the wire names, so renaming a property leaves the contract
    /// unchanged, while changing Name or Order alters what clients see.
    /// </summary>
    [DataContract(Name = "StaticDataView_Customer_Column_Header")]
    public class StaticDataView_Customer_Column_Header
    {
        [DataMember(Name = "LongName", Order = 1)]
        public string LongName { get; set; }
        [DataMember(Name = "PrintName", Order = 2)]
        public string PrintName { get; set; }
        [DataMember(Name = "PrintName_Line2", Order = 3)]
        public string PrintName_Line2 { get; set; }
        [DataMember(Name = "ShortName", Order = 4)]
        public string ShortName { get; set; }
        [DataMember(Name = "CustomerMisc1", Order = 5)]
        public string CustomerMisc1 { get; set; }
        [DataMember(Name = "CustomerMisc2", Order = 6)]
        public string CustomerMisc2 { get; set; }
        [DataMember(Name = "State", Order = 7)]
        public string State { get; set; }
        [DataMember(Name = "ZipCode", Order = 8)]
        public string ZipCode { get; set; }
        [DataMember(Name = "ConfirmationType", Order = 9)]
        public string ConfirmationType { get; set; }
        [DataMember(Name = "FaxNumber", Order = 10)]
        public string FaxNumber { get; set; }
        [DataMember(Name = "ContactPerson", Order = 11)]
        public string ContactPerson { get; set; }
        [DataMember(Name = "Country", Order = 12)]
        public string Country { get; set; }
        [DataMember(Name = "Address", Order = 13)]
        public string Address { get; set; }
        [DataMember(Name = "Building", Order = 14)]
        public string Building { get; set; }
        [DataMember(Name = "Street", Order = 15)]
        public string Street { get; set; }       
        [DataMember(Name = "City", Order = 16)]
        public string City { get; set; }
        [DataMember(Name = "OptionCutLocation", Order = 17)]
        public string OptionCutLocation { get; set; }
        [DataMember(Name = "OptionCutTime", Order = 18)]
        public string OptionCutTime { get; set; }      
         /// <summary>
         /// The last three members continue the same numbering; a new member needs an Order above
         /// 21 to keep the existing positions.
         /// </summary>
         [DataMember(Name = "ReadAccess", Order = 19)]
        public string ReadAccess { get; set; }
         [DataMember(Name = "Language_Id", Order = 20)]
         public string Language_Id { get; set; }
         [DataMember(Name = "BranchCode", Order = 21)]
         public string BranchCode { get; set; }
    }
    /// <summary>
    /// Holds the enum as a nested type, so callers write PelroRio_Enum.SelectIdentifier; a class
    /// with the same name in the TreasuryDept contract namespace stays distinct because the
    /// namespaces differ.
    /// </summary>
    public class PelroRio_Enum
    {
        /// <summary>
        /// Because the enum carries DataContract, only values marked EnumMember serialize, and an
        /// added value without the attribute fails serialization.
        /// </summary>
        [DataContract]
        public enum SelectIdentifier
        {
            [EnumMember]
            CustomerIdentity,
            [EnumMember]
            Dealer,
            [EnumMember]
            Book,
            [EnumMember]
            Customer_Group,
            [EnumMember]
            CustomerSSI,
            [EnumMember]
            CounterpartySSI,
           
        }
    }
}
