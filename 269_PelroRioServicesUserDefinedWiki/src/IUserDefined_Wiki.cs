/*
 * Declares the WCF contract for the wiki service. It covers reading and saving wiki templates and
 * their data, keeping a tag library of fields tied to databases, tables and columns, filling
 * database, table, column and scheme pick lists, keeping reference keys, and storing or running
 * SQL attached to a template. Most operations take a scheme name along with their other arguments.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace PelroRio.Services.UserDefined_Wiki
{
    /// <summary>
    /// [ServiceContract] exposes the interface through WCF, and each [OperationContract] member
    /// becomes an operation; renaming a member or a parameter changes what existing clients must
    /// send.
    /// </summary>
    [ServiceContract]
    public interface IUserDefined_Wiki
    {
        #region "Operation Contracts"


        /// <summary>
        /// The dictionary travels over WCF as a list of key/value pairs, and every other argument,
        /// the flags included, is a plain string.
        /// </summary>
        [OperationContract]
        DC_template[] Get_Generic_wiki_Details(Dictionary<string, string> selectlistdata, string firstnodeyn, string expandyn, string popupyn, string node1val, string node2val, string Template_Name, string Scheme_Name);
        [OperationContract]
        DC_Taglibrarylist[] Get_Taglibrary_list(string Scheme);


        [OperationContract]
        DC_TemplateData[] Get_templatedata(string wikitemplateid, string Createdby, string Scheme_Name);
        [OperationContract]
        string save_templatedata(string TemplateData, string FW_Template_Name, string FW_CreatedBy, string SchemeName);
        [OperationContract]
        DC_wiki_templates[] Get_Template_list(string scheme_name);
        [OperationContract]
        bool Delete_template(string Template_Name, string Createdby, string SchemeName);
        [OperationContract]
        DC_Taglibrarylistdata[] Get_Taglibrary_listdata(string Scheme_Name);
        [OperationContract]
        bool AddtaglibraryList(string Field_Name, string DataType, string Table_schema, string Field_Database, string SQL_Table,
          string Column_name, string AggregateYN, string Aggr_Function, string remark, string Scheme_Name);
        /// <summary>
        /// Unlike AddtaglibraryList, this takes FieldId and no scheme name.
        /// </summary>
        [OperationContract]
        bool UpdatetaglibraryList(string Field_Name, string DataType, string Schema, string Field_Database, string SQL_Table,
        string Column_name, string AggregateYN, string Aggr_Function, string remark, string FieldId);
        [OperationContract]
        bool TagLibraryFieldExists(string Field_Name, string Scheme_Name);
        [OperationContract]
        bool DeleteFrom_taglibraryList(string Node_Id, string SchemeName);
        [OperationContract]
        DC_Database[] fillTagLibraryddldatabase(string Scheme_Name);
        [OperationContract]
        DC_Table[] fillTagLibraryddlTable(string Database_name, string Schema, string Scheme_Name);
        /// <summary>
        /// These three take no scheme name, unlike the fillTagLibrary pair above them.
        /// </summary>
        [OperationContract]
        DC_Database[] fillddldatabase();
        [OperationContract]
        DC_Table[] fillddlTable(string Database_name, string schema);
        [OperationContract]
        DC_Column[] fillddlColumn(string database, string Table);
        [OperationContract]
        Scheme[] FillSchemes();
        /// <summary>
        /// Returns the reference key data as a single string rather than a typed array.
        /// </summary>
        [OperationContract]
        string ReferenceKeyData(string Scheme_name);
        [OperationContract]
        bool SavereferenceKeyData(Dictionary<string, string> ReferenceKeyDictionary, Dictionary<string, string> UpdateReferenceKeyDictionary, string Scheme_Name);
        [OperationContract]
        bool UpdatereferenceKeyData(Dictionary<string, string> ReferenceKeyDictionary, Dictionary<string, string> UpdateReferenceKeyDictionary, string Scheme_Name, string FieldID);
        [OperationContract]
        DC_SQL[] GetSQLforTemplate(string Template_ID, string Scheme_Name);
        [OperationContract]
        bool SaveSQLforTemplate(string Template_ID, string Template_Name, string NodeType, string SQL, string Scheme_Name);
        [OperationContract]
        DC_template[] GetdatafromSavedSQL(string Template_ID, string Template_Name, string NodeType, string Scheme_Name, string Node1Val, string Node2Val);
    }
    #endregion

}
