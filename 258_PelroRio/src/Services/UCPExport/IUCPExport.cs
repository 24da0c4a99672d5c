/*
 * Declares the WCF contract of the export service. It offers one operation that builds scheme and
 * template scripts under many options, and lookups for modules, schemes, templates and mappings.
 * It also has a template existence check, single-string scripts for intersection fields and the
 * static access matrix, and arrays of generated index, table, stored procedure and user-defined
 * type scripts.
 */
using PelroRio.SVCLib.Core.Com;
using System.Collections.Generic;
using System.ServiceModel;

namespace PelroRio.Services.UCPExport
{
    [ServiceContract]
    public interface IUCPExport
    {
        /// <summary>
        /// The implementation passes every argument, in this order, straight to
        /// DB_GetSchemeTemplateDetails.
        /// </summary>
        [OperationContract]
        Dictionary<int, Dictionary<string, string>> GetSchemeTemplateDetails(string _mode
        , string UserID
        , long EntityID
        , string _strSchemeAlias
        , string _strSchemeName
        , string _sstrTemplateCode
        , string _strTemplateName
        , string _strNewTempCode
        , string _strNewTempName
        , string _strNewProductClass
        , string _strNewSchemeName
        , string _strNewSchemeAlias
        , bool _AllFunScripts
        , bool _IncludeDocgen
        , bool _InsertScript
        , bool _IncludeSubTemplate
        , string _Script_OTP
        , bool _IncludeTemplateDocMap
        , bool _IncludeEmail
        , bool _IncludeINTMAP
        , bool _IncludeCFIX
        );

        [OperationContract]
        DataContracts.UCPExport.SchemeTemplateMapping[] GetSchemeTemplateMapping();

        [OperationContract]
        DataContracts.UCPExport.TemplateData[] GetTemplate();

        /// <summary>
        /// The returned string is one complete script for all intersection fields, not a list of
        /// rows.
        /// </summary>
        [OperationContract]
        string GetIntersectionFieldMaster();

        [OperationContract]
        DataContracts.UCPExport.ModuleData[] GetModule();

        [OperationContract]
        DataContracts.UCPExport.SchemeData[] GetSchemeCodes(string ModuleID);

        [OperationContract]
        bool CheckTemplateExists(string TemplateCode);

        [OperationContract]
        string GetStaticAccessMatrix();

        /// <summary>
        /// This operation, GetUCPTableNames and the three script operations below return null
        /// rather than an empty array when the data layer yields no rows.
        /// </summary>
        [OperationContract]
        DataContracts.UCPExport.ScriptData[] GetIndexScript();

        [OperationContract]
        DataContracts.UCPExport.TransactionData[] GetUCPTableNames();

        [OperationContract]
        DataContracts.UCPExport.ScriptData[] GetCreateTableScript();

        [OperationContract]
        DataContracts.UCPExport.ScriptData[] GetStoredProcedureScripts();

        [OperationContract]
        DataContracts.UCPExport.ScriptData[] GetUDTScripts();

    }
}
