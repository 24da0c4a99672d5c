/*
 * Defines serializable shapes for template data: a full template row, a template id, an asset
 * class pair, an entity list item and a set of template settings. Only [DataMember] properties are
 * serialized, each under its own name. Every field of Template_Master_New is a string, including
 * Template_Id and the dates, while Template holds Template_Id as an int. Converting between them
 * means parsing, which fails on text that is not a number.
 */
using System;
using System.Runtime.Serialization;
using PelroRio.DataContracts.EntityMaster;

namespace PelroRio.DataContracts.EntityMaster
{
    #region
    /// <summary>
    /// Members ending in _YN are strings, so the class accepts any text in them. Checking their
    /// values falls on the code that reads or writes them.
    /// </summary>
    [DataContract]
    public class Template_Master_New
    {
        #region
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Asset_Class { get; set; }
        [DataMember]
        public string Template_Prefix { get; set; }
        [DataMember]
        public string Pricelist_YN { get; set; }
        [DataMember]
        public string Template_Id { get; set; }
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string Updated_At { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string Price_Yield_Calc_YN { get; set; }
        [DataMember]
        public string RELN_YN { get; set; }
        [DataMember]
        public string UDF_Insert_YN { get; set; }
        [DataMember]
        public string Quanto_YN { get; set; }
        [DataMember]
        public string Series_No_Prefix { get; set; }
        [DataMember]
        public string Alternate_Remark { get; set; }
        [DataMember]
        public string Alternate_Remark1 { get; set; }
        [DataMember]
        public string Alternate_Remark2 { get; set; }
        [DataMember]
        public string Alternate_Remark3 { get; set; }
        [DataMember]
        public string Alternate_Remark4 { get; set; }
        [DataMember]
        public string Alternate_Remark5 { get; set; }
        [DataMember]
        public string Alternate_Remark6 { get; set; }
        [DataMember]
        public string Lot_Size_Display_String { get; set; }
        [DataMember]
        public string Product_Display_Name { get; set; }
        [DataMember]
        public string Settlement_Bank { get; set; }
        [DataMember]
        public string Account_No { get; set; }
        [DataMember]
        public string Beneficiary { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }


        #endregion


    }
    #endregion

    #region
    [DataContract]
    public class Template
    {
        /// <summary>
        /// This is an int, whereas Template_Master_New.Template_Id is a string; "42" must be parsed
        /// to 42 to move across.
        /// </summary>
        [DataMember]
        public int Template_Id { get; set; }
    }
    #endregion

    #region
    [DataContract]
    public class Common_Data
    {
        [DataMember]
        public string Data_Type { get; set; }
        [DataMember]
        public string Template_Asset_Class { get; set; }
    }
    #endregion

    #region DCFillAllEntity
    /// <summary>
    /// Entity_Id is Int64 with capitalised names, unlike SuperEntity_Get_SuperEntity_All's
    /// entity_id and entity_name. Serialized data from one class therefore does not bind to the
    /// other.
    /// </summary>
    [DataContract]
    public class DCFillAllEntity
    {
        [DataMember]
        public Int64 Entity_Id { get; set; }

        [DataMember]
        public string Entity_Name { get; set; }
    }
    #endregion

    #region TemplateStrings
    /// <summary>
    /// All three settings are strings, so flag-like values arrive as text and must be compared or
    /// parsed by the reader.
    /// </summary>
    [DataContract]
    public class TemplateStrings
    {
        [DataMember]
        public string ShowAssetClassInTemplateMaster { get; set; }
        [DataMember]
        public string EnableDeleteTemplateMetadata { get; set; }
        [DataMember]
        public string DOCTPLenablebackwardcompatibility { get; set; }
    }
    #endregion

}
