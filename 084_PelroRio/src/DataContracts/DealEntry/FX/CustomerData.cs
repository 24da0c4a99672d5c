/*
 * Data contract carrying one customer's name, address lines, city, state, zip code and country,
 * plus several AH_ coded attributes and a CDM_TLT_Id, all as strings. Every member is a reference
 * type, so an element missing from the message leaves that property null rather than empty, and
 * readers must handle null for each field.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class CustomerData
    {
        [System.Runtime.Serialization.DataMember]
        public string LongName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Building { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Street { get; set; }

        /// <summary>
        /// Full_Address sits beside the separate Building, Street and address-line fields, and
        /// nothing here keeps them consistent, so whoever fills one must fill the others.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Full_Address { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Address2 { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Address3 { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string City { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string STATE { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Zipcode { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Country { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string AH_Tax_3 { get; set; }

        /// <summary>
        /// AH_RESIDENT_YN is a string, not a bool or char, so whatever text it holds passes through
        /// without any check.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string AH_RESIDENT_YN { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string AH_Customer_Segment { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string AH_Industry_Code { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string AH_Allocation_Code { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string AH_Risk_Profile_Level { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string AH_Risk_Reason { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string CDM_TLT_Id { get; set; }

    }
}
