/*
 * Wraps the database reads and writes that document generation needs. Some go through stored
 * procedures: the data view, the tag library, bookmark formatting, versioning, tracking and share
 * details. Others run SQL text built by SqlQueries: functions, views, formulas, scalar lookups and
 * common-data lists. The class keeps no accessor in a field; every query asks FINIQDBAccess for
 * one, and that method picks the document-generation or common database from configuration.
 * Parameters come from a new StoredProcedureParameters or SqlQueries built over the shared
 * LogMessages and CommonVariables, so the caller must fill that context before calling. Failures
 * are rethrown as a new Exception that names the method and keeps the original as InnerException;
 * OtherOperationsAfterDocGenTrackingInsert only logs them.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Collections.Generic;

namespace PelroRio.Services.DocumentGeneration
{
    // The name Database may not be proper to for this class, 
    // this class is just like wrapper class to acces the data which
    // are part of Template Data and Dataview Data for docment generation.
    internal class Database
    {
        #region Global Variables

        /// <summary>
        /// Logger passed into every StoredProcedureParameters and SqlQueries built below.
        /// InsertGeneratedOrAtachedFileDetailsInDatabse checks it for null before logging, but
        /// OtherOperationsAfterDocGenTrackingInsert calls it directly, so that method needs a
        /// non-null logger.
        /// </summary>
        private readonly LogMessages OLogMessages = null;
        /// <summary>
        /// Shared request and configuration context. It supplies the database choice in
        /// FINIQDBAccess, the attached-file path checked by
        /// InsertGeneratedOrAtachedFileDetailsInDatabse, and the deal-level tag column list that
        /// GetTransactionNumberDetails clears. It is handed to every parameter and query builder,
        /// so their output can depend on what the caller has stored in it.
        /// </summary>
        private readonly CommonVariables OCommonVariables = null;

        //Doc Gen Dataview 
        //////////////////////////////////////////////////////////////////
        private readonly string SP_Name_EventDetails = "Usp_Get_DocGen_EventDetails";
        /// <summary>
        /// Each procedure name below is passed verbatim to the accessor and also quoted in that
        /// method's wrapped error message, so editing a constant changes both the procedure
        /// executed and the text reported on failure.
        /// </summary>
        private readonly string SP_Name_TransactionTypeDetails = "Usp_Get_DocGen_TransactionTypeDetails";
        private readonly string SP_Name_TransactionEntityId = "Usp_Get_DocGen_TransactionEntityId";
        private readonly string SP_Name_TransactionProductCode = "Usp_Get_DocGen_TransactionProductCode";
        private readonly string SP_Name_TransactionTemplateDetails = "Usp_Get_DocGen_TransactionTemplateDetails";
        private readonly string SP_Name_TransactionDetailsWrapper = "Usp_Get_DocGen_TransactionDetailsWrapper";
        private readonly string SP_Name_TransactionEventTemplateDetails = "Usp_Get_DocGen_TransactionEventTemplateDetails";
        private readonly string SP_Name_TransactionNumberDetails = "Usp_Get_DocGen_TransactionNumberDetails";
        /// <summary>
        /// SP_Name_TagLibrary, SP_Name_TagDataTypeFromTagInfoTables and
        /// SP_Name_Usp_DocGen_OtherOperations are also handed to InitializeSpParameters itself,
        /// through the overloads that take a procedure name; the other procedures use the
        /// parameterless overload.
        /// </summary>
        private readonly string SP_Name_TagLibrary = "Usp_Get_DocGen_TagLibrary";
        private readonly string SP_Name_DocumentVersionHistory = "Usp_Get_DocGen_DocumentVersionHistory";
        private readonly string SP_Name_TagDataTypeFromTagInfoTables = "Usp_Get_DocGen_TagDataTypeFromTagInfoTables";
        /// <summary>
        /// Used with InitializeGeneratedDocumentDetailsTrakingSpParameters rather than
        /// InitializeSpParameters, and its result table is returned to the caller instead of being
        /// discarded.
        /// </summary>
        private readonly string SP_Name_Usp_Insert_DocGen_Traking = "Usp_Insert_DocGen_Traking";
        private readonly string SP_Name_Template_Bookmark_Type = "Usp_Get_DocGen_Template_Bookmark_Type";
        private readonly string SP_Name_Template_Bookmark_UserDefined_Formatting = "Usp_Get_Docgen_Template_Bookmark_UserDefined_Formatting";
        private readonly string SP_Name_Template_Bookmark_Default_Formatting = "Usp_Get_Docgen_Template_Bookmark_Default_Formatting";
        private readonly string SP_Name_DocGen_TransactionShareDetails = "Usp_Get_DocGen_TransactionShareDetails";
        private readonly string SP_Name_Usp_Get_DocGen_TransactionShareImage = "Usp_Get_DocGen_TransactionShareImage";
        private readonly string SP_Name_Usp_DocGen_OtherOperations = "Usp_DocGen_OtherOperations";
        #endregion Global Variables

        /// <summary>
        /// Only stores the two references; no database work or validation happens until a method is
        /// called, so a null context surfaces later as a wrapped NullReferenceException.
        /// </summary>
        internal Database(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }

        #region DataView

        /// <summary>
        /// Runs the event-details procedure with the default parameter set and returns the table
        /// unchanged. Zero rows are passed through without error, unlike GetTranssactionEntityId.
        /// The caller owns the returned DataTable, because it is not disposed here.
        /// </summary>
        internal DataTable GetEventDetails()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                return DbAccess.GetDataTableFromStProc(SP_Name_EventDetails, StoredProcedureParameters.InitializeSpParameters());
            }
            catch (Exception ex)
            {
                // The message joins the method name, the procedure name and the inner message,
                // e.g. "Error occured while GetEventDetails : Usp_Get_DocGen_EventDetails : Error
                // - timeout". The original exception is kept as InnerException for its stack
                // trace.
                throw new Exception("Error occured while GetEventDetails : " + SP_Name_EventDetails + " : Error - " + ex.Message, ex);
            }
            finally
            {
                // Clearing the locals only drops references and closes nothing. It runs after the
                // return value has been computed, so the caller still receives the table.
                StoredProcedureParameters = null;
                DbAccess = null;
            }
        }

        /// <summary>
        /// Same shape as GetEventDetails for transaction type details. An empty table is returned
        /// as is, and any row checks are left to the caller.
        /// </summary>
        internal DataTable GetTransactionTypeDetails()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                return DbAccess.GetDataTableFromStProc(SP_Name_TransactionTypeDetails, StoredProcedureParameters.InitializeSpParameters());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetTransactionTypeDetails : " + SP_Name_TransactionTypeDetails + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }
        }

        /// <summary>
        /// Returns the integer in column Entity_ID of the first row, converted through its string
        /// form; e.g. a stored 12 becomes "12" and then 12. A DBNull value gives "", which makes
        /// Convert.ToInt32 throw a FormatException, and rows after the first are ignored.
        /// </summary>
        internal int GetTranssactionEntityId()
        {
            IFINIQDBAccess DbAccess = null;
            DataTable EntityDataTable = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                EntityDataTable = DbAccess.GetDataTableFromStProc(SP_Name_TransactionEntityId, StoredProcedureParameters.InitializeSpParameters());
                // An empty result counts as an error. The exception thrown in the else branch is
                // caught by the catch below and wrapped again, so the final message carries both
                // texts and the procedure name twice.
                if (EntityDataTable.Rows.Count > 0)
                {
                    return Convert.ToInt32(EntityDataTable.Rows[0]["Entity_ID"].ToString());
                }
                else
                    throw new Exception("Error while getting Transaction entity id or 0 Rows retuned. SP Name=" + SP_Name_TransactionEntityId);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetTranssactionEntityId : " + SP_Name_TransactionEntityId + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
                // The table is disposed only after the integer has been extracted, so the returned
                // value does not depend on it. The null check covers a failure that happens before
                // the query assigned the table.
                if (EntityDataTable != null)
                {
                    EntityDataTable.Dispose();
                    EntityDataTable = null;
                }
            }
        }

        /// <summary>
        /// Follows GetTranssactionEntityId but returns the Product_Code text without conversion. A
        /// DBNull value therefore yields "" rather than an exception, and only a table with no rows
        /// raises an error.
        /// </summary>
        internal string GetTransactionProductCode()
        {
            IFINIQDBAccess DbAccess = null;
            DataTable ProductTable = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);

                DbAccess = this.FINIQDBAccess();
                ProductTable = DbAccess.GetDataTableFromStProc(SP_Name_TransactionProductCode, StoredProcedureParameters.InitializeSpParameters());
                if (ProductTable.Rows.Count > 0)
                {
                    return ProductTable.Rows[0]["Product_Code"].ToString();
                }
                else
                    throw new Exception("Error while getting transaction product code  or 0 Rows retuned. SP Name=" + SP_Name_TransactionProductCode);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetTransactionProductCode : " + SP_Name_TransactionProductCode + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
                if (ProductTable != null)
                {
                    // Disposing here is safe for the result because the string was already copied
                    // out of the row before the finally block ran.
                    ProductTable.Dispose();
                    ProductTable = null;
                }
            }
        }

        /// <summary>
        /// Returns the template details table from the default parameter set; empty results are not
        /// treated as errors here.
        /// </summary>
        internal DataTable GetTransactionTemplateDetails()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                return DbAccess.GetDataTableFromStProc(SP_Name_TransactionTemplateDetails, StoredProcedureParameters.InitializeSpParameters());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetTransactionTemplateDetails : " + SP_Name_TransactionTemplateDetails + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }
        }

        /// <summary>
        /// Calls the procedure held in SP_Name_TransactionDetailsWrapper; the method name differs
        /// from the constant, so search by the constant when tracing which procedure runs.
        /// </summary>
        internal DataTable GetTransactionEntityProductTemplateDetails()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                return DbAccess.GetDataTableFromStProc(SP_Name_TransactionDetailsWrapper, StoredProcedureParameters.InitializeSpParameters());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetTransactionEntityProductTemplateDetails : " + SP_Name_TransactionDetailsWrapper + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }
        }

        /// <summary>
        /// Returns event-level template details using the same default parameter set as the other
        /// data view reads.
        /// </summary>
        internal DataTable GetTransactionEventTemplateDetails()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                return DbAccess.GetDataTableFromStProc(SP_Name_TransactionEventTemplateDetails, StoredProcedureParameters.InitializeSpParameters());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetTransactionEventTemplateDetails : " + SP_Name_TransactionEventTemplateDetails + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }
        }

        #endregion DataView

        /// <summary>
        /// The only procedure call here whose parameters depend on caller arguments.
        /// TagReadingMethod and IsNormalOrCustomTag are forwarded, together with the procedure
        /// name, into InitializeSpParameters. When they are omitted, "" and false are passed.
        /// </summary>
        internal DataTable GetTagLibrary(string TagReadingMethod = "", bool IsNormalOrCustomTag = false)
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                return DbAccess.GetDataTableFromStProc(SP_Name_TagLibrary, StoredProcedureParameters.InitializeSpParameters(SP_Name_TagLibrary, TagReadingMethod, IsNormalOrCustomTag));
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetTagLibrary : " + SP_Name_TagLibrary + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }
        }

        /// <summary>
        /// The finally block clears TemplateTagsDatabseColumns on the shared context whether the
        /// procedure succeeds or throws. Any code that still needs that column list must run before
        /// this call, and a later call sees an empty string unless the caller sets it again.
        /// </summary>
        internal DataTable GetTransactionNumberDetails()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                return DbAccess.GetDataTableFromStProc(SP_Name_TransactionNumberDetails, StoredProcedureParameters.InitializeSpParameters());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetTransactionNumberDetails : " + SP_Name_TransactionNumberDetails + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
                //To reset the selected tags in after generating the doc
                OCommonVariables.ODealLevelParameter.TemplateTagsDatabseColumns = string.Empty;
            }
        }

        /// <summary>
        /// Passes its own procedure name into InitializeSpParameters, so the parameter builder can
        /// tell this call apart from the default set.
        /// </summary>
        internal DataTable TagDataTypeFromTagInfoTables()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                return DbAccess.GetDataTableFromStProc(SP_Name_TagDataTypeFromTagInfoTables, StoredProcedureParameters.InitializeSpParameters(SP_Name_TagDataTypeFromTagInfoTables));
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while TagDataTypeFromTagInfoTables : " + SP_Name_TagDataTypeFromTagInfoTables + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }
        }

        /// <summary>
        /// Runs a caller-named procedure with the default parameter set. The name is trimmed first,
        /// so " Usp_X " runs Usp_X, while the error message shows the untrimmed text. A null SpName
        /// fails at Trim and is wrapped like any other error.
        /// </summary>
        internal DataTable GetStoredProcedureDataFromDataBase(string SpName)
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                return DbAccess.GetDataTableFromStProc(SpName.Trim(), StoredProcedureParameters.InitializeSpParameters());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetStoredProcedureDataFromDataBase : " + SpName + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }
        }


        /// <summary>
        /// Returns a DataSet filled by the accessor under the table name SpName, instead of a
        /// single DataTable from GetDataTableFromStProc. SpName is used untrimmed here.
        /// </summary>
        internal DataSet GetStoredProcedureDataSetFromDataBase(string SpName)
        {
            IFINIQDBAccess DbAccess = null;
            DataSet DS = null;
            // The command is created before the try block, so it exists even when obtaining the
            // accessor fails.
            System.Data.IDbCommand command = new System.Data.SqlClient.SqlCommand();
            StoredProcedureParameters StoredProcedureParameters = null;

            try
            {
                DS = new DataSet();

                DbAccess = this.FINIQDBAccess();

                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);

                // The connection is taken from the same accessor that later fills the DataSet, so
                // both use the database chosen in FINIQDBAccess.
                command.Connection = DbAccess.FINIQDBConnection();
                command.CommandText = SpName;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                // Only the first element of the array returned by InitializeSpParameters is
                // attached to the command; any further entries in that array are not sent.
                command.Parameters.Add(StoredProcedureParameters.InitializeSpParameters()[0]);

                DbAccess.FillDataSet(DS, command, SpName);
                return DS;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetStoredProcedureDataSetFromDataBase : " + SpName + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
                command = null;
            }
        }

        /// <summary>
        /// Returns the bookmark type master rows from the default parameter set; the table is
        /// returned as is.
        /// </summary>
        internal DataTable GetBooKmarkMasterDetails()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                return DbAccess.GetDataTableFromStProc(SP_Name_Template_Bookmark_Type, StoredProcedureParameters.InitializeSpParameters());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetBooKmarkMasterDetails : " + SP_Name_Template_Bookmark_Type + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }
        }

        /// <summary>
        /// Returns the default bookmark formatting rows. This class never combines them with the
        /// user-defined rows from GetBooKmarkUserDefinedFormatting; both tables go back to the
        /// caller separately.
        /// </summary>
        internal DataTable GetBooKmarkDefaultFormatting()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                return DbAccess.GetDataTableFromStProc(SP_Name_Template_Bookmark_Default_Formatting, StoredProcedureParameters.InitializeSpParameters());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetBooKmarkDefaultFormatting : " + SP_Name_Template_Bookmark_Default_Formatting + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }
        }

        /// <summary>
        /// Same call shape as GetBooKmarkDefaultFormatting but against the user-defined formatting
        /// procedure.
        /// </summary>
        internal DataTable GetBooKmarkUserDefinedFormatting()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                return DbAccess.GetDataTableFromStProc(SP_Name_Template_Bookmark_UserDefined_Formatting, StoredProcedureParameters.InitializeSpParameters());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetBooKmarkUserDefinedFormatting : " + SP_Name_Template_Bookmark_UserDefined_Formatting + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }
        }

        /// <summary>
        /// Executes the version-history procedure only for its effect on the database and reads no
        /// result. Success here means only that no exception was raised.
        /// </summary>
        internal void DocumentVersioning()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                DbAccess.ExecuteStoredProc(SP_Name_DocumentVersionHistory, StoredProcedureParameters.InitializeSpParameters());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while DocumentVersioning : " + SP_Name_DocumentVersionHistory + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }

        }


        /// <summary>
        /// Despite the Insert name, this returns the procedure's result table. It is built with the
        /// tracking-specific parameter set, so callers receive whatever rows the procedure selects.
        /// </summary>
        internal DataTable InsertGeneratedDocumentDetailsInTrakingTable()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                return DbAccess.GetDataTableFromStProc(SP_Name_Usp_Insert_DocGen_Traking, StoredProcedureParameters.InitializeGeneratedDocumentDetailsTrakingSpParameters());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while InsertGeneratedDocumentDetailsInTrakingTable : " + SP_Name_Usp_Insert_DocGen_Traking + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }

        }

        /// <summary>
        /// Unlike every other method, a failure here is written to ErrorLog and not rethrown, so
        /// the caller carries on as if it had succeeded. The Start and End debug lines bracket the
        /// call even when it fails.
        /// </summary>
        internal void OtherOperationsAfterDocGenTrackingInsert()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                OLogMessages.DebugLog("Start : OtherOperationsAfterDocGenTrackingInsert");

                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                DbAccess = this.FINIQDBAccess();
                // Passes the procedure name into InitializeSpParameters so the builder can choose
                // this procedure's own parameters.
                DbAccess.ExecuteStoredProc(SP_Name_Usp_DocGen_OtherOperations, StoredProcedureParameters.InitializeSpParameters(SP_Name_Usp_DocGen_OtherOperations));
            }
            catch (Exception ex)
            {
                OLogMessages.ErrorLog("Error occured while OtherOperationsAfterDocGenTrackingInsert : " + SP_Name_Usp_DocGen_OtherOperations + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;

                OLogMessages.DebugLog("End : OtherOperationsAfterDocGenTrackingInsert");
            }

        }

        /// <summary>
        /// Returns the share details table from the default parameter set.
        /// </summary>
        internal DataTable GetShareDetails()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);

                DbAccess = this.FINIQDBAccess();

                return DbAccess.GetDataTableFromStProc(SP_Name_DocGen_TransactionShareDetails, StoredProcedureParameters.InitializeSpParameters());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetShareDetails : " + SP_Name_DocGen_TransactionShareDetails + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }
        }

        /// <summary>
        /// Returns the stored share images from the default parameter set; the rows are handed back
        /// without inspection.
        /// </summary>
        internal DataTable GetShareImagesFromDocGenTracking()
        {
            IFINIQDBAccess DbAccess = null;
            StoredProcedureParameters StoredProcedureParameters = null;
            try
            {
                StoredProcedureParameters = new StoredProcedureParameters(OLogMessages, OCommonVariables);

                DbAccess = this.FINIQDBAccess();

                return DbAccess.GetDataTableFromStProc(SP_Name_Usp_Get_DocGen_TransactionShareImage, StoredProcedureParameters.InitializeSpParameters());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetShareImagesFromDocGenTracking : " + SP_Name_Usp_Get_DocGen_TransactionShareImage + " : Error - " + ex.Message, ex);
            }
            finally
            {
                StoredProcedureParameters = null;
                DbAccess = null;
            }
        }


        /// <summary>
        /// Runs SQL text that SqlQueries builds from UdfTags, through GetDataTable rather than a
        /// stored procedure. Unlike the other wrappers, its error message does not include the
        /// input.
        /// </summary>
        internal DataTable UdtTagDataTypes(string UdfTags)
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            try
            {
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);

                DbAccess = this.FINIQDBAccess();

                return DbAccess.GetDataTable(SqlQueries.GetUdfTagsInfoFromDbQuery(UdfTags));
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while UdtTagDataTypes : Error - " + ex.Message, ex);
            }
            finally
            {
                SqlQueries = null;
                DbAccess = null;
            }
        }

        /// <summary>
        /// Runs the query text that SqlQueries builds for FunctionName.
        /// GetCustomPasswordToProtectDocument calls this method and reads cell [0][0] of its
        /// result.
        /// </summary>
        internal DataTable GetFunctionDataFromDataBase(string FunctionName)
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);

                return DbAccess.GetDataTable(SqlQueries.GetFunctionDetailsFromDbQuery(FunctionName));
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetFunctionDataFromDataBase : " + FunctionName + " : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;
            }

        }

        /// <summary>
        /// Executes a scalar query built from the directory and extension, passing "" as the second
        /// argument. Convert.ToString turns a null object into "", and the trims strip surrounding
        /// whitespace, so " report_1.docx " becomes "report_1.docx".
        /// </summary>
        internal string GetTargetFileName(string DirectoryPath, string FileExtension)
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);

                return Convert.ToString(DbAccess.ExecuteScalar(SqlQueries.GetTargetFileNameFromDbQuery(DirectoryPath, FileExtension), "")).Trim().TrimStart().TrimEnd();

            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetTargetFileName : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;

            }
        }

        /// <summary>
        /// Returns cell [0][0] of the formula query result as text. An empty table raises
        /// IndexOutOfRangeException, which is wrapped with the formula in the message. A DBNull
        /// cell becomes "" through Convert.ToString.
        /// </summary>
        internal string GetFormulaValueFromDataBase(string Formula)
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            string ErrorMessage = string.Empty;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);

                return Convert.ToString(DbAccess.GetDataTable(SqlQueries.GetFormulaValueFromDbQuery(Formula)).Rows[0][0]);

            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetFormulaValueFromDataBase : " + Formula + " : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
            }
        }

        /// <summary>
        /// Runs the query text that SqlQueries builds for ViewName and returns the table unchanged.
        /// </summary>
        internal DataTable GetViewDataFromDataBase(string ViewName)
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            try
            {
                DbAccess = this.FINIQDBAccess();

                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);

                return DbAccess.GetDataTable(SqlQueries.GetViewDetailsFromDbQuery(ViewName));
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetViewDataFromDataBase : " + ViewName + " : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;
            }
        }

        /// <summary>
        /// Returns the boolean from ExecuteSQL, using the save-document query and parameters from
        /// SqlQueries. AttchedFilePath only decides which Start and End messages are logged. Both
        /// cases call the same query and parameter builder, so any difference between attached and
        /// generated files is handled in SqlQueries.
        /// </summary>
        internal bool InsertGeneratedOrAtachedFileDetailsInDatabse()
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            try
            {
                // A path counts as set only if it contains a non-whitespace character; "  " takes
                // the generated-file branch.
                if (!string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.AttchedFilePath) && !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.AttchedFilePath))
                {
                    if (OLogMessages != null)
                        OLogMessages.DebugLog("Start :Insert Attached file details in databasae.");
                }
                else
                {
                    if (OLogMessages != null)
                        OLogMessages.DebugLog("Start :Insert Generated file details in Databse");
                }

                DbAccess = this.FINIQDBAccess();

                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);

                return DbAccess.ExecuteSQL(SqlQueries.GetSaveDocumentImageInDbQuery(), SqlQueries.InitalizeSaveDocumentImageInDbParameter());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while InsertGeneratedOrAtachedFileDetailsInDatabse : Error - " + ex.Message, ex);
            }
            finally
            {
                // Repeats the check so the End message matches the Start message. It runs even
                // when the insert throws.
                if (!string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.AttchedFilePath) && !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.AttchedFilePath))
                {
                    if (OLogMessages != null)
                        OLogMessages.DebugLog("End :Insert Attached file details in databasae.");
                }
                else
                {
                    if (OLogMessages != null)
                        OLogMessages.DebugLog("End :Insert Generated file details in Databse");
                }
                DbAccess = null;
                SqlQueries = null;
            }

        }

        /// <summary>
        /// Loads the common-data list for the given type, upper-casing and trimming each
        /// CommonDataValue, so " pdf " becomes "PDF". Callers should compare against upper-case
        /// text. No rows gives an empty list, never null. The error message puts the type name
        /// where other methods put the method name.
        /// </summary>
        internal List<string> GetCommonDataValues(string commonDataType)
        {
            IFINIQDBAccess DbAccess;
            SqlQueries SqlQueries;
            DataTable commonData = null;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                commonData = DbAccess.GetDataTable(SqlQueries.GetCommonData(commonDataType));
                List<string> commonDataList = new List<string>();
                if (commonData.Rows.Count > 0)
                {
                    foreach (DataRow dr in commonData.Rows)
                    {
                        commonDataList.Add(dr["CommonDataValue"].ToString().ToUpper().Trim());
                    }
                }
                return commonDataList;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while " + commonDataType + " : Error - " + ex.Message, ex);
            }
            finally
            {
                // The table is disposed only after its values have been copied into plain strings,
                // so the returned list stays valid.
                if (commonData != null)
                    commonData.Dispose();
            }
        }

        /// <summary>
        /// Passes "" as the second argument to ExecuteScalar. Convert.ToString turns a null result
        /// into "". The code is returned untrimmed, unlike in GetTargetFileName.
        /// </summary>
        internal string GetEntityCode()
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            string entityCode = string.Empty;
            try
            {
                entityCode = "";
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);

                entityCode = Convert.ToString(DbAccess.ExecuteScalar(SqlQueries.GetEntityCodeFromDbQuery(), entityCode));

                return entityCode;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetEntityCode : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;
            }

        }

       

        /// <summary>
        /// Fetches only those transpose table's bookmarks names from the database 
        /// which are to be generated with their First Row or Column as Bold.
        /// </summary>
        internal List<string> GetTransposeTableBookmarks()
        {
            // Applies the GetCommonDataValues logic to the fixed type
            // DocGenTransposeTableBookmark, with each value upper-cased and trimmed.
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            DataTable DBDataTable = null;
            List<string> TransposeTableBookmarks = null;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                DBDataTable = DbAccess.GetDataTable(SqlQueries.GetCommonData("DocGenTransposeTableBookmark"));
                TransposeTableBookmarks = new List<string>();
                if (DBDataTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in DBDataTable.Rows)
                    {
                        TransposeTableBookmarks.Add(dr["CommonDataValue"].ToString().ToUpper().Trim());
                    }
                }
                return TransposeTableBookmarks;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetTransposeTableBookmarks : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;
                if (DBDataTable != null)
                {
                    DBDataTable.Dispose();
                    DBDataTable = null;
                }
                // Nulling the local after the return has been evaluated does not affect the
                // caller; the populated list was already returned.
                TransposeTableBookmarks = null;
            }

        }

        /// <summary>
        /// Fetches only those transpose table's bookmarks names from the database 
        /// which are to be generated with their First column Highlighted.
        /// </summary>
        internal List<string> GetTransposeTableBookmarksHighlightFirstColumn()
        {
            // Applies the same common-data read to the fixed type
            // DocGenTransposeTableBookmarksHighlightFirstColumn. Values are upper-cased and
            // trimmed, and no rows gives an empty list.
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            DataTable DBDataTable = null;
            List<string> TransposeTableBookmarksHighlightFirstColumn = null;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                DBDataTable = DbAccess.GetDataTable(SqlQueries.GetCommonData("DocGenTransposeTableBookmarksHighlightFirstColumn"));
                TransposeTableBookmarksHighlightFirstColumn = new List<string>();
                if (DBDataTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in DBDataTable.Rows)
                    {
                        TransposeTableBookmarksHighlightFirstColumn.Add(dr["CommonDataValue"].ToString().ToUpper().Trim());
                    }
                }
                return TransposeTableBookmarksHighlightFirstColumn;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetTransposeTableBookmarksHighlightFisrtColumn : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;
                if (DBDataTable != null)
                {
                    DBDataTable.Dispose();
                    DBDataTable = null;
                }
                TransposeTableBookmarksHighlightFirstColumn = null;
            }
        }

        /// <summary>
        /// Reads the type DocGenSkipCurrencyRoundigForTransactionType. Unlike the other common-data
        /// readers, values are trimmed but not upper-cased, so the list keeps the stored letter
        /// case.
        /// </summary>
        internal List<string> GetSkipCurrencyRoundigForTransactionType()
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            DataTable DBDataTable = null;
            List<string> skipCurrencyRoundigForTransactionType = null;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                DBDataTable = DbAccess.GetDataTable(SqlQueries.GetCommonData("DocGenSkipCurrencyRoundigForTransactionType"));
                skipCurrencyRoundigForTransactionType = new List<string>();
                if (DBDataTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in DBDataTable.Rows)
                    {
                        skipCurrencyRoundigForTransactionType.Add(dr["CommonDataValue"].ToString().Trim());
                    }
                }
                return skipCurrencyRoundigForTransactionType;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetSkipCurrencyRoundigForTransactionType : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;
                if (DBDataTable != null)
                {
                    DBDataTable.Dispose();
                    DBDataTable = null;
                }
                skipCurrencyRoundigForTransactionType = null;
            }
        }

        /// <summary>
        /// Reads the type DocGenEmailSendingEvent, upper-cased and trimmed. No rows gives an empty
        /// list, not null.
        /// </summary>
        internal List<string> GetEmailSendingEvents()
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            DataTable emailSendingEvents = null;
            List<string> emailSendingEventsIn = null;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                emailSendingEvents = DbAccess.GetDataTable(SqlQueries.GetCommonData("DocGenEmailSendingEvent"));
                emailSendingEventsIn = new List<string>();
                if (emailSendingEvents.Rows.Count > 0)
                {
                    foreach (DataRow dr in emailSendingEvents.Rows)
                    {
                        emailSendingEventsIn.Add(dr["CommonDataValue"].ToString().ToUpper().Trim());
                    }
                }
                return emailSendingEventsIn;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetEmailSendingEvents : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;
                if (emailSendingEvents != null)
                {
                    emailSendingEvents.Dispose();
                    emailSendingEvents = null;
                }
                emailSendingEventsIn = null;
            }
        }

        /// <summary>
        /// Reads the type DocGenLandScapeEvent, upper-cased and trimmed like the event list above.
        /// </summary>
        internal List<string> GetLandscapeEvents()
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            DataTable landscapeEvents = null;
            List<string> landscapeEventsList = null;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                landscapeEvents = DbAccess.GetDataTable(SqlQueries.GetCommonData("DocGenLandScapeEvent"));
                landscapeEventsList = new List<string>();
                if (landscapeEvents.Rows.Count > 0)
                {
                    foreach (DataRow dr in landscapeEvents.Rows)
                    {
                        landscapeEventsList.Add(dr["CommonDataValue"].ToString().ToUpper().Trim());
                    }
                }
                return landscapeEventsList;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetLandscapeEvents : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;
                if (landscapeEvents != null)
                {
                    landscapeEvents.Dispose();
                    landscapeEvents = null;
                }
                landscapeEventsList = null;
            }
        }


        /// <summary>
        /// Returns the amount decimal places for Currency, passing "0" as the second ExecuteScalar
        /// argument. Convert.ToInt32 maps a null result to 0 and parses "2" to 2. Non-numeric text
        /// throws FormatException, which is wrapped.
        /// </summary>
        internal int GetCurrencyRounding_AmountDecimalPlaces(string Currency)
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                return Convert.ToInt32(DbAccess.ExecuteScalar(SqlQueries.GetCurrencyRounding_AmountDecimalPlacesFromDbQuery(Currency), "0"));
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetCurrencyRounding_AmountDecimalPlaces : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;
            }
        }

        /// <summary>
        /// Same conversion as the amount variant but with the rate decimal-place query for a single
        /// currency.
        /// </summary>
        internal int GetCurrencyRounding_RateDecimalPlaces(string Currency)
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                return Convert.ToInt32(DbAccess.ExecuteScalar(SqlQueries.GetCurrencyRounding_RateDecimalPlacesFromDbQuery(Currency), "0"));
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetCurrencyRounding_RateDecimalPlaces : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;
            }
        }


        /// <summary>
        /// The currency pair string goes unchanged into the query builder, and the result is
        /// converted to int as in GetCurrencyRounding_RateDecimalPlaces.
        /// </summary>
        internal int GetCurrencyPairRounding_RateDecimalPlaces(string CurrencyPair)
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                return Convert.ToInt32(DbAccess.ExecuteScalar(SqlQueries.GetCurrencyPairRounding_RateDecimalPlacesFromDbQuery(CurrencyPair), "0"));
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetCurrencyPairRounding_RateDecimalPlaces : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;
            }
        }


        /// <summary>
        /// Returns the DOCGen database accessor when UseDocGenDbForStoredProcAndFunction is true,
        /// otherwise the common one. The flag is read on every call, so a change affects the next
        /// query. The SQL-text methods use it as well as the procedure calls.
        /// </summary>
        private IFINIQDBAccess FINIQDBAccess()
        {
            try
            {
                if (OCommonVariables.OConfigDataList.UseDocGenDbForStoredProcAndFunction)
                    return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                else
                    return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while FINIQDBAccess : Error - " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Uses ExecuteIntegerScalar, so turning the result into an int is left to the accessor
        /// rather than Convert.ToInt32.
        /// </summary>
        internal int GetProductId(string ProductCode)
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                return DbAccess.ExecuteIntegerScalar(SqlQueries.GetProductId(ProductCode));
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while Database.GetProductId : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;
            }
        }

        /// <summary>
        /// Returns the first cell of the result of Fun_DocGen_GetCustomPasswordToProtectDocument,
        /// read through GetFunctionDataFromDataBase. A null or empty table yields "". Failures from
        /// that method arrive already wrapped and are wrapped a second time here. The ErrorMessage
        /// local holds the returned value.
        /// </summary>
        internal string GetCustomPasswordToProtectDocument()
        {
            string ErrorMessage = string.Empty;
            DataTable dt = null;
            try
            {
                dt = GetFunctionDataFromDataBase("Fun_DocGen_GetCustomPasswordToProtectDocument");
                if (dt != null && dt.Rows.Count > 0)
                {
                    ErrorMessage = Convert.ToString(dt.Rows[0][0]);
                }
                else
                {
                    ErrorMessage = "";
                }

                return ErrorMessage;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while Database.GetCustomPasswordToProtectDocument : Error - " + ex.Message, ex);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Converts the note master id scalar with "0" as the second ExecuteScalar argument. A null
        /// result becomes 0 through Convert.ToInt32.
        /// </summary>
        internal int GetNoteMasterId()
        {
            IFINIQDBAccess DbAccess = null;
            SqlQueries SqlQueries = null;
            try
            {
                DbAccess = this.FINIQDBAccess();
                SqlQueries = new SqlQueries(OLogMessages, OCommonVariables);

                return Convert.ToInt32(DbAccess.ExecuteScalar(SqlQueries.GetNoteMasterId(), "0"));
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetNoteMasterId : Error - " + ex.Message, ex);
            }
            finally
            {
                DbAccess = null;
                SqlQueries = null;
            }
        }



    }
}
