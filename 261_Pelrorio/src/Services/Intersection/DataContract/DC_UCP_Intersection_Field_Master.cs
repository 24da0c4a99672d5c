/*
 * Data contract for one intersection field master row, sent between the service and its callers.
 * DB_Intersection reads every property to build the parameters of the insert/update procedure.
 */
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core.Com;




namespace PelroRio.Services.Intersection.DataContract
{
    #region Namespaces

    #endregion

    /// <summary>
    /// Property names match the column names listed in DB_FillIntersectionRecords' SELECT.
    /// </summary>
    [DataContract]
    public class DC_UCP_Intersection_Field_Master
    {
        #region Properties
        /// <summary>
        /// Being an int, an unset id is sent as 0 to UCP_InsertUpdateIntersectionRecords.
        /// </summary>
        [DataMember]
        public int UCIF_Id { get; set; }
        [DataMember]
        public string UCIF_Field_Name { get; set; }
        [DataMember]
        public string UCIF_Display_Name { get; set; }
        [DataMember]
        public string UCIF_Active_YN { get; set; }
        [DataMember]
        public string UCIF_Misc1 { get; set; }
        [DataMember]
        public string UCIF_Misc2 { get; set; }
        /// <summary>
        /// UCIF_Misc3 is the only numeric Misc field, so it goes to the procedure as a number while
        /// the others go as strings.
        /// </summary>
        [DataMember]
        public int UCIF_Misc3 { get; set; }
        [DataMember]
        public string UCIF_Misc4 { get; set; }
        [DataMember]
        public string UCIF_Misc5 { get; set; }
        [DataMember]
        public string UCIF_Docgen_YN { get; set; }
        [DataMember]
        public string UCIF_Docgen_Deal_Event { get; set; }
        [DataMember]
        public string UCIF_Docgen_Product_Event { get; set; }
        [DataMember]
        public string UCIF_Docgen_Event { get; set; }
        [DataMember]
        public string UCIF_Docgen_Level { get; set; }
        #endregion
    }
}
