/*
 * Defines the WCF data contracts the service exchanges: three row shapes returned by the read
 * operations and one input shape for the upsert batch. Every member is marked IsRequired, so
 * DataContractSerializer rejects a message that lacks any of them, and Order fixes the element
 * order on the wire, so reordering or renaming a member changes the contract clients must match.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.Intersection_Field_Master.DataContract
{
    /// <summary>
    /// One row of the intersection field grid as sent to clients, with members named in the UCIF_
    /// column style.
    /// </summary>
    [DataContract()]
    public class DC_GetInterSectionGridData
    {
        [DataMember(IsRequired = true, Order = 0, Name = "UCIF_Id")]
        public long UCIF_Id { get; set; }

        [DataMember(IsRequired = true, Order = 1, Name = "UCIF_Field_Name")]
        public string UCIF_Field_Name { get; set; }

        [DataMember(IsRequired = true, Order = 2, Name = "UCIF_Display_Name")]
        public string UCIF_Display_Name { get; set; }

        [DataMember(IsRequired = true, Order = 3, Name = "UCIF_Misc5")]
        public string UCIF_Misc5 { get; set; }

        [DataMember(IsRequired = true, Order = 4, Name = "UCIF_Docgen_YN")]
        public string UCIF_Docgen_YN { get; set; }

        [DataMember(IsRequired = true, Order = 5, Name = "UCIF_Misc1")]
        public string UCIF_Misc1 { get; set; }

        [DataMember(IsRequired = true, Order = 6, Name = "UCIF_Misc2")]
        public string UCIF_Misc2 { get; set; }

        [DataMember(IsRequired = true, Order = 7, Name = "UCIF_Misc4")]
        public string UCIF_Misc4 { get; set; }

        /// <summary>
        /// Typed long here, while the input contract carries sMisc3 as a string.
        /// </summary>
        [DataMember(IsRequired = true, Order = 8, Name = "UCIF_Misc3")]
        public long UCIF_Misc3 { get; set; }

        [DataMember(IsRequired = true, Order = 9, Name = "UCIF_Docgen_Deal_Event")]
        public string UCIF_Docgen_Deal_Event { get; set; }
    }

    /// <summary>
    /// Row shape for the list of field and display names filtered on UCIF_Misc1 = 'tab'.
    /// </summary>
    [DataContract()]
    public class DC_GetInterSectionGrid_Misc2Data
    {
       
        [DataMember(IsRequired = true, Order = 0, Name = "UCIF_Field_Name")]
        public string UCIF_Field_Name { get; set; }

        [DataMember(IsRequired = true, Order = 1, Name = "UCIF_Display_Name")]
        public string UCIF_Display_Name { get; set; }

    }


    /// <summary>
    /// One item of an upsert batch; an sID of -1 requests an insert, and any other sID updates the
    /// row with that UCIF_Id if it exists and inserts otherwise.
    /// </summary>
    [DataContract()]
    public class DC_Insert_IntersectionFieldMaster
    {
        [DataMember(IsRequired = true, Order = 0, Name = "sID")]
        public long sID { get; set; }

        [DataMember(IsRequired = true, Order = 1, Name = "sFieldName")]
        public string sFieldName { get; set; }

        [DataMember(IsRequired = true, Order = 2, Name = "sDisplayName")]
        public string sDisplayName { get; set; }

        [DataMember(IsRequired = true, Order = 3, Name = "sActiveYN")]
        public string sActiveYN { get; set; }

        [DataMember(IsRequired = true, Order = 4, Name = "sMisc1")]
        public string sMisc1 { get; set; }

        [DataMember(IsRequired = true, Order = 5, Name = "sMisc2")]
        public string sMisc2 { get; set; }

        [DataMember(IsRequired = true, Order = 6, Name = "sMisc3")]
        public string sMisc3 { get; set; }

        [DataMember(IsRequired = true, Order = 7, Name = "sMisc4")]
        public string sMisc4 { get; set; }
        [DataMember(IsRequired = true, Order = 8, Name = "sMisc5")]
        public string sMisc5 { get; set; }

        /// <summary>
        /// Written to UCIF_Docgen_Deal_Event on both insert and update.
        /// </summary>
        [DataMember(IsRequired = true, Order = 9, Name = "sDocDealEvent")]
        public string sDocDealEvent { get; set; }
    }

    /// <summary>
    /// Row shape for one Data_Value read from Common_Data.
    /// </summary>
    [DataContract()]
    public class DC_GetCommonDataValues
    {
        [DataMember(IsRequired = true, Order = 0, Name = "Data_Value")]
        public string Data_Value { get; set; }

    }

}
