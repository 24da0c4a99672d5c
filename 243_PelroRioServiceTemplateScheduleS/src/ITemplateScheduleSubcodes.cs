/*
 * Declares the WCF contract for template schedule sub-codes. Lookup parameters chain from scheme
 * name to template name, from template name to template ID and schedule codes, and from template
 * ID to sub-codes and field metadata. It also offers a grid query and insert, update and delete of
 * single records.
 */
using PelroRio.NDLib.Core.Com;
using System.ServiceModel;

namespace PelroRio.Service.TemplateScheduleSubcodes
{
    [ServiceContract]
    public interface ITemplateScheduleSubcodes
    {
        [OperationContract]
        DC_TemplateScheduleSubcodes[] fillGrid_TemplateScheduleSubcodes(string Schedule_Code, string Template_name, string includeDeactive);
        [OperationContract]
        SchemeCodes[] getSchemeName();
        [OperationContract]
        TemplateName[] getTemplateName(string Scheme_Name);
        [OperationContract]
        ScheduleCode[] getScheduleCode(string Template_Name);
        [OperationContract]
        long getTemplateID(string Template_Name);
        /// <summary>
        /// Ties the new record to a template ID and its creator; the offsets are ints while the
        /// mutation factor and floor limit travel as strings.
        /// </summary>
        [OperationContract]
        bool InsertData(int TSS_Template_ID, string TSS_ParentCode, string TSS_SubCode, string TSS_Created_By, string TSS_SaveDateScheduleYN, string TSS_Active_YN, string TSS_UDF_FieldName, int TSS_Fixing_Offset, int TSS_Settlement_Offset, string TSS_Subcode_Type,string TSS_MutationFactor, string TSS_MutationFloorLimit);
        /// <summary>
        /// Finds the record by TSS_Id and takes no template ID; TSS_Updated_By comes after the UDF
        /// field name, so the argument order differs from InsertData.
        /// </summary>
        [OperationContract]
        bool UpdateData(int TSS_Id, string TSS_ParentCode, string TSS_SubCode, string TSS_SaveDateScheduleYN, string TSS_Active_YN, string TSS_UDF_FieldName, string TSS_Updated_By, int TSS_Fixing_Offset, int TSS_Settlement_Offset, string TSS_Subcode_Type, string TSS_MutationFactor, string TSS_MutationFloorLimit);
        [OperationContract]
        bool DeleteData(int TSS_Id);
        [OperationContract]
        SubCode[] getSubCodes(long Template_ID, string includeDeactive);
        [OperationContract]
        UDF_MetaData[] getUDFFieldDisplayNames(long TemplateID);
        [OperationContract]
        string getFieldName(long TemplateID, string Field_Display_Name);
        [OperationContract]
        UDF_MetaData[] getMutationFactorUDFNames(long TemplateID);
    }
}
