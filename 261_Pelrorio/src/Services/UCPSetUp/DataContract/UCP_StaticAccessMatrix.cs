/*
 * Defines the serializable shapes for UCP setup lookups: a user-group entry, one static
 * access-matrix row, and product, scheme and template summaries. Each is a DataContract whose
 * members carry explicit Order values, and the property names follow the column names returned by
 * the access-matrix queries. All properties are plain auto-properties with no validation.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.UCPSetUp.DataContract
{
    /// <summary>
    /// Members follow the user-group query's three columns: the user id, the "Name - U_Id" label
    /// and the group. Ordering starts at 0 here, while the other contracts start at 1.
    /// </summary>
    [DataContract()]
    public class UserGroups
    {
        [DataMember(Order = 0)]
        public string u_id { get; set; }

        [DataMember(Order = 1)]
        public string User_group { get; set; }

        [DataMember(Order = 2)]
        public string Application_group { get; set; }
    }
    /// <summary>
    /// One access-matrix row with its display settings, all as strings. It covers the settings
    /// columns read by the static-data query but leaves out USAM_Type, USAM_Id, the created,
    /// modified and active columns and the *LabelName columns. The Order numbers 1 to 40 set the
    /// serialized element order, so renumbering changes the order existing clients see.
    /// </summary>
    [DataContract()]
    public class StaticAccessMatrix
    {
        [DataMember(Order = 1)]
        public string User_Group { get; set; }

        [DataMember(Order = 2)]
        public string Application_group { get; set; }

        [DataMember(Order = 3)]
        public string USAM_ButtonVisiblity { get; set; }

        [DataMember(Order = 4)]
        public string USAM_HedgingTypeVisiblity { get; set; }

        [DataMember(Order = 5)]
        public string USAM_DefaultHedgingType { get; set; }

        [DataMember(Order = 6)]
        public string USAM_DraftButtonColor { get; set; }

        [DataMember(Order = 7)]
        public string USAM_SaveButtonColor { get; set; }

        [DataMember(Order = 8)]
        public string USAM_RepriceButtonColor { get; set; }

        [DataMember(Order = 9)]
        public string USAM_SimulationButtonColor { get; set; }

        [DataMember(Order = 10)]
        public string USAM_MappedModules { get; set; }

        [DataMember(Order = 11)]
        public string USAM_MappedSchemes { get; set; }

        [DataMember(Order = 12)]
        public string USAM_MappedTemplates { get; set; }

        [DataMember(Order = 13)]
        public string USAM_ButtonReadOnly { get; set; }

        [DataMember(Order = 14)]
        public string USAM_ButtonDraftCaption { get; set; }

        [DataMember(Order = 15)]
        public string USAM_ButtonSaveCaption { get; set; }

        [DataMember(Order = 16)]
        public string USAM_ButtonRepriceCaption { get; set; }

        [DataMember(Order = 17)]
        public string USAM_ButtonSimulationCaption { get; set; }

        [DataMember(Order = 18)]
        public string USAM_LabelModuleText { get; set; }

        [DataMember(Order = 19)]
        public string USAM_LabelAssetText { get; set; }

        [DataMember(Order = 20)]
        public string USAM_LabelProductText { get; set; }

        [DataMember(Order = 21)]
        public string USAM_DefaultModule { get; set; }

        [DataMember(Order = 22)]
        public string USAM_DefaultScheme { get; set; }

        [DataMember(Order = 23)]
        public string USAM_DefaultTemplate { get; set; }

        [DataMember(Order = 24)]
        public string USAM_LabelSubTemplateText { get; set; }

        [DataMember(Order = 25)]
        public string USAM_LabelHedgingTypeText { get; set; }

        [DataMember(Order = 26)]
        public string USAM_ShowRemark { get; set; }

        [DataMember(Order = 27)]
        public string USAM_LabelEntityText { get; set; }

        [DataMember(Order = 28)]
        public string USAM_ButtonSequence { get; set; }

        [DataMember(Order = 29)]
        public string USAM_LabelVisibility { get; set; }

        [DataMember(Order = 30)]
        public string USAM_LabelReadOnly { get; set; }

        [DataMember(Order = 31)]
        public string USAM_ShowPayoffGraph { get; set; }

        [DataMember(Order = 32)]
        public string USAM_ShowTabsVisibility { get; set; }

        [DataMember(Order = 33)]
        public string USAM_ButtonClearCaption { get; set; }

        [DataMember(Order = 34)]
        public string USAM_DefaultMultiUCPTemplate { get; set; }

        [DataMember(Order = 35)]
        public string USAM_MappedMultiUCPTemplates { get; set; }

        [DataMember(Order = 36)]
        public string USAM_DefaultUserControl { get; set; }

        [DataMember(Order = 37)]
        public string USAM_MappedUserControl { get; set; }

        [DataMember(Order = 38)]
        public string USAM_MappedPostcardTemplates { get; set; }

        [DataMember(Order = 39)]
        public string USAM_DefaultPostcardTemplate { get; set; }

        [DataMember(Order = 40)]
        public string USAM_ShowPelroRioLogo { get; set; }

    }

    /// <summary>
    /// Matches the two columns of the product query; Product_Id is a long, so only numeric ids fit.
    /// </summary>
    [DataContract()]
    public class ProductDetails
    {
        [DataMember(Order = 1)]
        public long Product_Id { get; set; }

        [DataMember(Order = 2)]
        public string Product_Name { get; set; }
    }

    /// <summary>
    /// Holds three of the scheme query's four columns; Scheme_Alias is not carried, and Scheme_Code
    /// and Product_Id are numeric.
    /// </summary>
    [DataContract()]
    public class SchemeDetails
    {
        [DataMember(Order = 1)]
        public long Scheme_Code { get; set; }

        [DataMember(Order = 2)]
        public string Scheme_Name { get; set; }

        [DataMember(Order = 3)]
        public long Product_Id { get; set; }
    }

    /// <summary>
    /// Holds the template id, name and owning scheme code from the template query; its layout,
    /// asset-class and control columns are not carried.
    /// </summary>
    [DataContract()]
    public class TemplateDetails
    {
        [DataMember(Order = 1)]
        public long Template_Id { get; set; }

        [DataMember(Order = 2)]
        public string Template_Name { get; set; }

        [DataMember(Order = 3)]
        public long ST_Scheme_Code { get; set; }
    }


}
