/*
 * Implements the wiki contract as a thin layer over DB_UserDefined_Wiki. Each operation passes its
 * arguments unchanged to a matching DB_ method and copies sequences into arrays. ReferenceKeyData
 * is the one operation that does more: it serialises the returned DataSet to XML. Every operation
 * uses the same try/catch/finally: a failure is logged through the shared Logger and rethrown as a
 * FaultException with code "1000" that carries the original message, and finally writes the
 * method-end debug symbol. The constructor builds the logger before the database object because
 * that object receives it.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Web.UI.WebControls;

namespace PelroRio.Services.UserDefined_Wiki
{
    public class UserDefined_Wiki : IUserDefined_Wiki
    {
        /// <summary>
        /// The data access object that every operation delegates to; it is created once per service
        /// instance in the constructor.
        /// </summary>
        DB_UserDefined_Wiki oDB;
        /// <summary>
        /// Used by the constructor, which hands it to oDB, and by the catch and finally blocks of
        /// every operation.
        /// </summary>
        Logger oLogger;


        public UserDefined_Wiki()
        {

            // The field is still null at this point, so InitializeClassObject always builds a new
            // logger for each service instance.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            // Built after the logger so it receives the initialised instance rather than null.
            oDB = new DB_UserDefined_Wiki(oLogger);

        }


        #region "Methods"

        public DC_template[] Get_Generic_wiki_Details(Dictionary<string, string> selectlistdata, string firstnodeyn, string expandyn, string popupyn, string node1val, string node2val, string Template_Name, string Scheme_Name)
        {
            try
            {

                // ToList().ToArray() copies the sequence into a new array to fit the contract's
                // array return type; if the DB_ call returns null, ToList throws
                // ArgumentNullException, and the catch turns it into a fault.
                return oDB.DB_Get_Generic_wiki_Details(selectlistdata, firstnodeyn, expandyn, popupyn, node1val, node2val, Template_Name, Scheme_Name).ToList().ToArray();
            }
            catch (Exception ex1)
            {
                // Only the exception's Message is logged and forwarded; its type, stack trace and
                // inner exceptions are not used.
                oLogger.LogErrorMessage("Error in function 'Get_Generic_wiki_Details' " + ex1.Message);
                // The client receives the same text under code "1000", which every operation here
                // uses, so the code alone does not show which operation failed.
                throw new FaultException("Error in function 'Get_Generic_wiki_Details:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                // Because this call sits in finally, an exception it throws would replace both the
                // value being returned and any fault in flight.
                oLogger.WriteMethodEndDebugSymbol();

            }
        }
        public DC_Taglibrarylist[] Get_Taglibrary_list(string Scheme)
        {
            try
            {

                // Follows the same delegate-and-copy pattern, with the scheme as the only
                // argument.
                return oDB.DB_GetTaglibrarylist(Scheme).ToList().ToArray();
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Taglibrary_list' " + ex1.Message);
                throw new FaultException("Error in function 'Get_Taglibrary_list:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        //*********************************For Providing Taglibrarylistdata Details*************************************
        public DC_Taglibrarylistdata[] Get_Taglibrary_listdata(string Scheme_Name)
        {
            try
            {

                return oDB.DB_Get_Taglibrary_listdata(Scheme_Name).ToList().ToArray();
            }
            catch (Exception ex1)
            {
                // The log and fault text here name 'Get_Taglibrary_list', so failures of this
                // operation read the same as failures of Get_Taglibrary_list.
                oLogger.LogErrorMessage("Error in function 'Get_Taglibrary_list' " + ex1.Message);
                throw new FaultException("Error in function 'Get_Taglibrary_list:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        //**********For providing The TemplateData***********************
        public DC_TemplateData[] Get_templatedata(string wikitemplateid, string Createdby, string SchemeName)
        {
            try
            {

                // The template ID, the creator and the scheme all reach the DB layer unchanged.
                return oDB.DB_Get_templatedata(wikitemplateid, Createdby, SchemeName).ToList().ToArray();
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'Get_templatedata' " + ex1.Message);
                throw new FaultException("Error in function 'Get_templatedata:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }
        public string save_templatedata(string TemplateData, string FW_Template_Name, string FW_CreatedBy, string SchemeName)
        {
            try
            {

                // Returns the DB layer's string directly, with none of the array copying the list
                // operations do.
                return oDB.DB_save_templatedata(TemplateData, FW_Template_Name, FW_CreatedBy, SchemeName);
            }
            catch (Exception ex1)
            {
                // Failures here are logged and reported under the name 'Get_templatedata'.
                oLogger.LogErrorMessage("Error in function 'Get_templatedata' " + ex1.Message);
                throw new FaultException("Error in function 'Get_templatedata:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        //*************For providing The Template details**********************
        public DC_wiki_templates[] Get_Template_list(string scheme_name)
        {
            try
            {

                // Lists the templates of one scheme, copied into an array.
                return oDB.DB_Get_Template_list(scheme_name).ToList().ToArray();
            }
            catch (Exception ex1)
            {
                // As in save_templatedata, failures are reported under 'Get_templatedata'.
                oLogger.LogErrorMessage("Error in function 'Get_templatedata' " + ex1.Message);
                throw new FaultException("Error in function 'Get_templatedata:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }
        public bool Delete_template(string Template_Name, string Createdby, string SchemeName)
        {
            try
            {

                // The template is named by name, creator and scheme; the DB layer's bool is
                // returned as it is, and an exception becomes a fault rather than false.
                return oDB.DB_Delete_template(Template_Name, Createdby, SchemeName);
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'Delete_template' " + ex1.Message);
                throw new FaultException("Error in function 'Delete_template:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }
        //***********************************Tag Library Maintennance*********************************************

        public bool AddtaglibraryList(string Field_Name, string DataType, string Table_schema, string Field_Database, string SQL_Table, string Column_name, string AggregateYN, string Aggr_Function, string remark, string Scheme_Name)
        {
            try
            {

                // Passes all ten field values in the contract's order; since every one is a
                // string, reordering them here would swap values without a compile error.
                return oDB.DB_AddtaglibraryList(Field_Name, DataType, Table_schema, Field_Database, SQL_Table, Column_name, AggregateYN, Aggr_Function, remark, Scheme_Name);
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'AddtaglibraryList' " + ex1.Message);
                throw new FaultException("Error in function 'AddtaglibraryList:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }


        public bool UpdatetaglibraryList(string Field_Name, string DataType, string Schema, string Field_Database, string SQL_Table, string Column_name, string AggregateYN, string Aggr_Function, string remark, string FieldId)
        {
            try
            {

                // The row is chosen by FieldId, and no scheme name reaches the DB layer on an
                // update.
                return oDB.DB_UpdatetaglibraryList(Field_Name, DataType, Schema, Field_Database, SQL_Table, Column_name, AggregateYN, Aggr_Function, remark, FieldId);
            }
            catch (Exception ex1)
            {
                // Failures here are reported under the name 'AddtaglibraryList'.
                oLogger.LogErrorMessage("Error in function 'AddtaglibraryList' " + ex1.Message);
                throw new FaultException("Error in function 'AddtaglibraryList:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        public bool TagLibraryFieldExists(string Field_Name, string Scheme_Name)
        {
            try
            {

                // Returns the DB layer's answer for the field name within the scheme; an exception
                // surfaces as a fault, never as false.
                return oDB.DB_TagLibraryFieldExists(Field_Name, Scheme_Name);
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'TagLibraryFieldExists' " + ex1.Message);
                throw new FaultException("Error in function 'TagLibraryFieldExists:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        public bool DeleteFrom_taglibraryList(string Node_Id, string Scheme)
        {
            try
            {

                // Deletes by Node_Id within the scheme given in the Scheme parameter, which the
                // contract calls SchemeName.
                return oDB.DB_DeleteFrom_taglibraryList(Node_Id, Scheme);
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'DeleteFrom_taglibraryList' " + ex1.Message);
                throw new FaultException("Error in function 'DeleteFrom_taglibraryList:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }
        public DC_Database[] fillTagLibraryddldatabase(string Scheme_Name)
        {
            try
            {

                // The tag library's database list depends on the scheme, unlike fillddldatabase
                // below.
                return oDB.DB_fillTagLibraryddldatabase(Scheme_Name).ToList().ToArray();
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'fillTagLibraryddldatabase' " + ex1.Message);
                throw new FaultException("Error in function 'fillTagLibraryddldatabase:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }


        public DC_Table[] fillTagLibraryddlTable(string Database_name, string Schema, string Scheme_Name)
        {
            try
            {

                return oDB.DB_fillTagLibraryddlTable(Database_name, Schema, Scheme_Name).ToList().ToArray();
            }
            catch (Exception ex1)
            {
                // The log text reads 'fillvddlTable' while the fault text reads
                // 'fillTagLibraryddlTable', so searches for failures of this operation need both
                // strings.
                oLogger.LogErrorMessage("Error in function 'fillvddlTable' " + ex1.Message);
                throw new FaultException("Error in function 'fillTagLibraryddlTable:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }
        //**********For providing other details*****************
        public DC_Database[] fillddldatabase()
        {
            try
            {

                // Takes no arguments, so this database list does not depend on any scheme.
                return oDB.DB_fillddldatabase().ToList().ToArray();
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'fillddldatabase' " + ex1.Message);
                throw new FaultException("Error in function 'fillddldatabase:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }


        public DC_Table[] fillddlTable(string Database_name, string schema)
        {
            try
            {

                // Lists tables for a database and schema, with no scheme argument.
                return oDB.DB_fillddlTable(Database_name, schema).ToList().ToArray();
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'fillddlTable' " + ex1.Message);
                throw new FaultException("Error in function 'fillddlTable:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }


        public DC_Column[] fillddlColumn(string database, string Table)
        {
            try
            {

                // Lists columns for a database and table; unlike fillddlTable, no schema argument
                // is passed.
                return oDB.DB_fillddlColumn(database, Table).ToList().ToArray();
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'fillddlColumn' " + ex1.Message);
                throw new FaultException("Error in function 'fillddlColumn:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        //*******Fill Schemes here****************
        public Scheme[] FillSchemes()
        {
            try
            {

                // Takes no arguments, and the schemes are copied into an array like the other
                // lists.
                return oDB.DB_FillSchemes().ToList().ToArray();
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'FillSchemes' " + ex1.Message);
                throw new FaultException("Error in function 'FillSchemes:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        //***********Reference Key Maintainance Functions************
        public string ReferenceKeyData(string Scheme_name)
        {
            // Overwritten by the DB layer's DataSet below, so the name given here is not what gets
            // serialised.
            System.Data.DataSet dsReferenceKeyData = new System.Data.DataSet("ReferenceKeyData");
            // Stays the empty string when the DB layer returns null or a DataSet with no tables,
            // so clients must read "" as no data.
            string ReferenceKeyData = "";
            try
            {
                dsReferenceKeyData = oDB.DB_GetReferenceKeyData(Scheme_name);

                // Checks for null before Tables to avoid a NullReferenceException; a DataSet whose
                // tables hold no rows still passes and is serialised.
                if (dsReferenceKeyData != null && dsReferenceKeyData.Tables.Count > 0)
                {
                    System.IO.StringWriter writer = new System.IO.StringWriter();
                    // WriteSchema writes an inline XSD ahead of the rows, so a client can rebuild
                    // the tables and column types with DataSet.ReadXml instead of inferring them
                    // from the text.
                    dsReferenceKeyData.WriteXml(writer, XmlWriteMode.WriteSchema);
                    ReferenceKeyData = writer.ToString();
                }
                // Returned inside try so that finally still writes the method-end marker.
                return ReferenceKeyData;
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'ReferenceKeyData' " + ex1.Message);
                throw new FaultException("Error in function 'ReferenceKeyData:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        public bool SavereferenceKeyData(Dictionary<string, string> ReferenceKeyDictionary, Dictionary<string, string> UpdateReferenceKeyDictionary, string Scheme_Name)
        {
            try
            {

                // Passes the new-key and update-key dictionaries together with the scheme in one
                // call and returns the DB layer's bool.
                return oDB.DB_SavereferenceKeyData(ReferenceKeyDictionary, UpdateReferenceKeyDictionary, Scheme_Name);
            }
            catch (Exception ex1)
            {
                // Failures here, as in UpdatereferenceKeyData, are reported under
                // 'AddtaglibraryList'.
                oLogger.LogErrorMessage("Error in function 'AddtaglibraryList' " + ex1.Message);
                throw new FaultException("Error in function 'AddtaglibraryList:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        public bool UpdatereferenceKeyData(Dictionary<string, string> ReferenceKeyDictionary, Dictionary<string, string> UpdateReferenceKeyDictionary, string Scheme_Name, string FieldID)
        {
            try
            {

                // Makes the same call as SavereferenceKeyData, plus FieldID.
                return oDB.DB_UpdatereferenceKeyData(ReferenceKeyDictionary, UpdateReferenceKeyDictionary, Scheme_Name, FieldID);
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'AddtaglibraryList' " + ex1.Message);
                throw new FaultException("Error in function 'AddtaglibraryList:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        //***For Get SQL query****
        public DC_SQL[] GetSQLforTemplate(string Template_ID, string Scheme_Name)
        {
            try
            {

                // Returns the stored SQL entries for one template ID within the scheme, copied
                // into an array.
                return oDB.DB_GetSQLforTemplate(Template_ID, Scheme_Name).ToList().ToArray();
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'GetSQLforTemplate' " + ex1.Message);
                throw new FaultException("Error in function 'GetSQLforTemplate:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        //****Save SQL Query at scheme level******
        public bool SaveSQLforTemplate(string Template_ID, string Template_Name, string NodeType, string SQL, string Scheme_Name)
        {
            try
            {

                // The SQL text arrives as a plain string and is passed on unchanged, together with
                // the template ID, name, node type and scheme.
                return oDB.DB_SaveSQLforTemplate(Template_ID, Template_Name, NodeType, SQL, Scheme_Name);
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'SaveSQLforTemplate' " + ex1.Message);
                throw new FaultException("Error in function 'SaveSQLforTemplate:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }

        //*******for providing saved SQL query****
        public DC_template[] GetdatafromSavedSQL(string Template_ID, string Template_Name, string NodeType, string Scheme_Name, string Node1Val, string Node2Val)
        {
            try
            {

                // Passes template, node type, scheme and both node values to the DB layer and
                // returns the rows as DC_template, the same type that Get_Generic_wiki_Details
                // returns.
                return oDB.DB_GetdatafromSavedSQL(Template_ID, Template_Name, NodeType, Scheme_Name, Node1Val, Node2Val).ToList().ToArray();
            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage("Error in function 'GetdatafromSavedSQL' " + ex1.Message);
                throw new FaultException("Error in function 'GetdatafromSavedSQL:' " + ex1.Message,
                     new FaultCode("1000"));

            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();

            }
        }
        #endregion

    }
}
