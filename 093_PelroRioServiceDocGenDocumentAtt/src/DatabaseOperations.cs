/*
 * Reads and updates document-attachment data for the DocGen attachment service through the
 * platform database factory, and returns DataTables or success flags to callers. Each data method
 * wraps its work in the logger's begin and end debug markers when a logger was supplied. Most of
 * them rethrow failures, but DBGetAttachedDocumentsCount logs the failure and returns null
 * instead. The attached-document list, the file fetch and the delete choose between the DocGen and
 * DCD databases using the DocGen_UseDocGenDbForDocumentTracking setting; the other methods always
 * use DCD. Values reach SQL either as parameters or, in the update and delete statements, as
 * quoted literals passed through EscapeSqlLiteral.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Service.DocGen.DocumentAttachment
{
    /// <summary>
    /// Holds no state apart from the logger, so one instance can serve any sequence of calls; each
    /// method gets its own accessor from the factory.
    /// </summary>
    class DatabaseOperations
    {

        /// <summary>
        /// May be null: every use is guarded, so logging is simply skipped when the constructor
        /// receives null.
        /// </summary>
        private Logger OLogger;
        public DatabaseOperations(Logger PLogger)
        {
            OLogger = PLogger;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted T-SQL literal, e.g. a'b
        /// becomes a''b. A null input returns null, and string concatenation then turns it into an
        /// empty literal ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region "  Document Attachment "

        /// <summary>
        /// Runs Usp_Get_Transaction_Details on the DCD database with the parameters built by
        /// InitializeSPParamsAttachmentDetails, and returns the procedure's result set unchanged.
        /// </summary>
        internal DataTable GetDocumentAttachmentDetails(DC_RequestDocumentAttachDetails objReq)
        {
            try
            {
                // The begin marker here pairs with the end marker in finally, so the end marker is
                // written even when the call throws.
                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }

                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).GetDataTableFromStProc("[Usp_Get_Transaction_Details]", this.InitializeSPParamsAttachmentDetails(objReq));
            }
            catch (Exception GenEx)
            {
                throw GenEx;
            }
            finally
            {
                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }
            }
        }

        private IDbDataParameter[] InitializeSPParamsAttachmentDetails(DC_RequestDocumentAttachDetails objReq)
        {
            IDbDataParameter[] prams = new IDbDataParameter[2];
            try
            {
                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }

                prams[0] = new SqlParameter("@TransactionType", Convert.ToString(objReq.TransactionType));
                // The request's TransactionId is what the procedure receives as
                // @TransactionNumber.
                prams[1] = new SqlParameter("@TransactionNumber", Convert.ToString(objReq.TransactionId));

                return prams;
            }
            catch (Exception GenEx)
            {
                throw GenEx;
            }
            finally
            {
                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }
            }
        }
        #endregion

        #region  "Get Attached Documents "
        internal DataTable GetAttachedDocuments(string PrimaryTransactionNUmber, string SecondaryTransactionNUmber, string TertiaryTransactionNumber)
        {
            StringBuilder strQuery;
             IFINIQDBAccess ObjFINIQDB = null;
            IDbDataParameter[] prams = new IDbDataParameter[1];
            try
            {
                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }

                strQuery = new StringBuilder();
                // The outer SELECT numbers the rows as SerialNo with ORDER BY (SELECT NULL), so
                // that number is not tied to any column, then sorts by the inner RowIndex in
                // descending order.
                strQuery.Append(" SELECT Row_Number() OVER( ORDER BY (SELECT NULL) ASC) AS 'SerialNo', A.Version ,A.Note_Ref_ID ,A.Document_Output_Path ,A.[View] ,A.Inserted_At ,A.Inserted_By ,A.DGT_ID ,A.DGI_ID ,A.Event_Name FROM (");
                // Version labels restart for each Event_Code in insertion order: three rows for
                // one event and one row for another give Version 1, Version 2, Version 3 and
                // Version 1.
                strQuery.Append(" SELECT 'Version ' + Convert(NVARCHAR(100), ROW_NUMBER() OVER (");
                strQuery.Append(" PARTITION BY DT.Event_Code ORDER BY DT.Inserted_At ASC)) AS 'Version' ");
                strQuery.Append(" , DT.note_ref_id");
                strQuery.Append(" , DT.Document_output_path");
                strQuery.Append(" , 'View' AS 'View'");
                // Style 113 cut to 11 characters gives dd mon yyyy, with the spaces turned into
                // dashes. Style 22 gives a 20-character US date with 12-hour time, and its right
                // 11 characters are the hh:mi:ss AM/PM part.
                strQuery.Append(" , REPLACE( CONVERT(VARCHAR(11), DT.Inserted_At, 113),' ','-') + ' ' + LTRIM(RIGHT(CONVERT(CHAR(20), DT.Inserted_At, 22), 11))  As Inserted_At,   DT.Inserted_By");
                strQuery.Append(" , DT.DGT_ID");
                strQuery.Append(" , DTI.DGI_ID");
                // RowIndex numbers all rows by insertion time across every event. It only drives
                // the outer sort and is not selected outward.
                strQuery.Append(" , EM.Event_Name, Row_number() OVER ( ORDER BY DT.Inserted_At ASC) AS 'RowIndex'");
                strQuery.Append(" FROM DOCGEN_TRACKING DT WITH (NOLOCK) ");
                // The inner join keeps only tracking rows that have image rows, and a tracking row
                // with several images appears once for each image.
                strQuery.Append(" INNER JOIN DOCGEN_TRACKING_IMAGE DTI WITH (NOLOCK) ON DT.DGT_ID = DTI.DGT_ID");
                // Event names come from Event_Master in the common database, so rows whose event
                // code has no master entry drop out.
                strQuery.Append(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master EM WITH (NOLOCK) ON DT.Event_Code=EM.Event_Code");
                strQuery.Append(" WHERE ");
                // Only rows flagged IMPORTYN = 'Y' are listed.
                strQuery.Append(" DT.IMPORTYN='Y' ");
                strQuery.Append(" AND NOTE_REF_ID = @NoteRefId)A ");
                strQuery.Append(" ORDER BY A.RowIndex DESC");

                // Upper-casing and trimming let values such as ' yes' or 'y' select the DocGen
                // database. Any value that does not start with Y falls back to DCD.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseDocGenDbForDocumentTracking", 0, "").ToUpper().Trim().StartsWith("Y"))
                {
                    ObjFINIQDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    ObjFINIQDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                // The parameter is created by the accessor that will run the query.
                prams[0] = ObjFINIQDB.GetINParameter("@NoteRefId", PrimaryTransactionNUmber ?? "", DbType.String);
                return ObjFINIQDB.GetDataTable(strQuery.ToString(), prams);
            }
            catch (Exception GenEx)
            {
                throw GenEx;
            }
            finally
            {
                strQuery = null;
                ObjFINIQDB = null;
	            if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol();  }
            }
        }
        #endregion

        #region  "Get Attached File"
        /// <summary>
        /// Fetches the document type and stored image bytes of one DOCGEN_TRACKING_IMAGE row. The
        /// argument is matched against DGI_ID.
        /// </summary>
        internal DataTable GetAttachedFile(String DTI_ID)
        {
            IFINIQDBAccess ObjFINIQDB = null;
            StringBuilder strSql = null;
            IDbDataParameter[] prams = new IDbDataParameter[1];
            try
            {
                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }

                strSql = new StringBuilder();

                strSql.AppendLine("  SELECT  DOC_TYPE");
                strSql.AppendLine(",DGI_Image");
                strSql.AppendLine(" FROM ");
                strSql.AppendLine(" DOCGEN_TRACKING_IMAGE DTI WITH(NOLOCK)");
                strSql.AppendLine(" WHERE ");
                strSql.AppendLine(" DGI_ID = @DGI_ID");
                // Uses the same switch as GetAttachedDocuments, so the image is read from the
                // database that holds the listed tracking rows under the current setting.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseDocGenDbForDocumentTracking", 0, "").ToUpper().Trim().StartsWith("Y"))
                {
                    ObjFINIQDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    ObjFINIQDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                // Convert.ToString of a string returns it unchanged, so only a null ID is replaced
                // by an empty string.
                prams[0] = ObjFINIQDB.GetINParameter("@DGI_ID", Convert.ToString(DTI_ID) ?? "", DbType.String);
                return ObjFINIQDB.GetDataTable(strSql.ToString(), prams);
            }
            catch (Exception GenEx)
            {
                throw GenEx;
            }
            finally
            {
                ObjFINIQDB = null;
                strSql = null;
                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }
            }

        }
        #endregion "  Get Attached File"

        #region  "Push Next Token Instance"

        /// <summary>
        /// Calls USP_PUSH_NEXT_Wrapper on the DCD database and returns the accessor's success flag.
        /// Failures are logged with the procedure name before being rethrown.
        /// </summary>
        internal bool UpdateTokenInstance(string TokenInstancePushPara)
        {
             IFINIQDBAccess ObjFINIQDB = null;

            try
            {
                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }

                ObjFINIQDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                // The accessor is passed by ref so the parameter builder creates its parameters
                // through the same accessor that runs the procedure.
                return ObjFINIQDB.ExecuteStoredProc("USP_PUSH_NEXT_Wrapper", this.InitializeTokenInstancePushSpParameters(TokenInstancePushPara, ref ObjFINIQDB));
            }
            catch (Exception GenEx)
            {
                if (OLogger != null) { OLogger.LogErrorMessage("USP_PUSH_NEXT_Wrapper : " + GenEx.ToString()); }
                throw GenEx;
            }
            finally
            {
                ObjFINIQDB = null;
                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }
            }
        }

        /// <summary>
        /// Expects token:button:remark:login separated by colons; fewer than four parts throws
        /// IndexOutOfRangeException. A colon inside the remark shifts the fields: T1:B2:a:b:u1
        /// sends remark a and login b.
        /// </summary>
        internal IDbDataParameter[] InitializeTokenInstancePushSpParameters(string TokenInstancePushPara, ref IFINIQDBAccess OIFINIQDBAccess)
        {
            string[] InSttSplit;
            string StrOutFromUSP = string.Empty;
            IDbDataParameter[] prams = new IDbDataParameter[6];
            try
            {
                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }

                InSttSplit = TokenInstancePushPara.Split(':');
                prams[0] = OIFINIQDBAccess.GetINParameter("@tokenid ", (InSttSplit[0] ?? ""), DbType.String);
                prams[1] = OIFINIQDBAccess.GetINParameter("@button_id", (InSttSplit[1] ?? ""), DbType.String);
                prams[2] = OIFINIQDBAccess.GetINParameter("@Remark", (InSttSplit[2] ?? ""), DbType.String);
                prams[3] = OIFINIQDBAccess.GetINParameter("@login_ID", (InSttSplit[3] ?? ""), DbType.String);
                // @return_queue_name is always sent as the empty StrOutFromUSP.
                prams[4] = OIFINIQDBAccess.GetINParameter("@return_queue_name", (StrOutFromUSP ?? ""), DbType.String);

                return prams;
            }
            catch (Exception GenEx)
            {
                throw GenEx;
            }
            finally
            {
                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }
            }
        }
        #endregion "Push Next Token Instance"
        #region UpdateNoteMasterDocAttchButtonPressedFlag

        /// <summary>
        /// Sets DocAttachButtonPressed on the Note_Master row linked to the given deal through
        /// Note_Deals. Both values are inlined as escaped string literals, not parameters.
        /// </summary>
        internal void UpdateNoteMasterDocAttchButtonPressedFlag(string ButtonPressed, string DealNumber)
        {
            var strQuery = new StringBuilder();

            try
            {
                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }

                strQuery.AppendLine(" UPDATE NM ");
                strQuery.AppendLine(" SET NM.DocAttachButtonPressed = '" + EscapeSqlLiteral(ButtonPressed) + "' ");
                strQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH (ROWLOCK) ");
                strQuery.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH (ROWLOCK) ON NM.Note_Master_Id = ND.Note_Master_Id ");
                strQuery.AppendLine(" WHERE ND.Note_Deal_Id = '" + EscapeSqlLiteral(DealNumber) + "' ");

                // The full statement is logged at debug level before it runs. The accessor's
                // result is discarded, so callers learn about failure only through an exception.
                if (OLogger != null) { OLogger.LogDebugMessage("UpdateNoteMasterDocAttchButtonPressedFlag SQL : " + strQuery.ToString()); }
                PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ExecuteSQL(strQuery.ToString());
            }
            catch (Exception GenEx)
            {
                throw GenEx;
            }
            finally
            {
                strQuery = null;
                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }
            }
        }
        #endregion "UpdateNoteMasterDocAttchButtonPressedFlag"

        #region  "Get Document Event Details"

        /// <summary>
        /// Returns every event in the common database's Event_Master, sorted by name, with no
        /// filter.
        /// </summary>
        internal DataTable GetEventDetails()
        {
            StringBuilder strQuery;

            try
            {

                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }


                strQuery = new StringBuilder();


                strQuery.AppendLine(" SELECT EM.Event_Id, ");
                strQuery.AppendLine("        EM.Event_Code, ");
                strQuery.AppendLine("        EM.Event_Name ");
                strQuery.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master EM WITH(nolock)    ORDER  BY Event_Name ASC ");
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).GetDataTable(strQuery.ToString());
            }
            catch (Exception GenEx)
            {
                throw GenEx;
            }
            finally
            {
                strQuery = null;
                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }
            }
        }

        #endregion "Get Document Event Details"

        #region "Push Next Token Instance"
        

        /// <summary>
        /// Runs usp_FetchAttachedDocuments on the DCD database with the deal number and the Misc5
        /// code. Null arguments are passed to the accessor as given, with no ?? "" substitution.
        /// </summary>
        internal DataTable DBAttachedDocumentDetails(string DealNumber, string MiscData)
        {
            DataTable dsOutput = null; 

            DataTable tblImage = null;
            IFINIQDBAccess ObjFINIQDB = null;
            IDbDataParameter[] prams = null;

            try
            {
                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }
                ObjFINIQDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                prams = null;
                prams = new IDbDataParameter[2];

                prams[0] = ObjFINIQDB.GetINParameter("@DealNumber", DealNumber, DbType.String);
                prams[1] = ObjFINIQDB.GetINParameter("@Code_Misc5", MiscData, DbType.String);


                tblImage = ObjFINIQDB.GetDataTableFromStProc("usp_FetchAttachedDocuments", prams);

                return tblImage;

            }
            catch (Exception GenEx)
            {
                throw GenEx;
            }
            finally
            {

                ObjFINIQDB = null;

                prams = null;
                if(tblImage != null) { tblImage.Dispose(); }
                if (dsOutput != null) { dsOutput.Dispose(); }

                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }
            }
        }

        /// <summary>
        /// Returns events whose Misc5 equals MiscData, optionally narrowed by issuer, ordered by
        /// Event_Id.
        /// </summary>
        internal DataTable DBGetEventDetailsByMisc(string MiscData, string Issuer)
        {
            StringBuilder strQuery = null;
            DataTable dtEventMasterTable = null;
            IFINIQDBAccess ObjFINIQDB = null;
            IDbDataParameter[] prams = null;
            try
            {

                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }


                strQuery = new StringBuilder();
                ObjFINIQDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);


                strQuery.AppendLine("SELECT Event_Id, Event_Code, Event_Name ");
                strQuery.Append(" FROM   ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Event_Master WITH(nolock)");
                strQuery.AppendLine("where Misc5 = @MiscData");
                // With an issuer, a row qualifies when Misc4 contains it or equals ALL: issuer AB
                // matches Misc4 XABY and ALL, but not XY. A null or empty issuer skips this
                // filter.
                if (Issuer != null && Issuer != "")
                {
                    strQuery.AppendLine("AND (Misc4 LIKE '%' + @Issuer + '%' OR ISNULL(Misc4,'') = 'ALL')");
                    // The array is sized to the parameters actually used. @MiscData always goes in
                    // slot 0, and @Issuer goes in slot 1 only on this branch.
                    prams = new IDbDataParameter[2];
                    prams[1] = ObjFINIQDB.GetINParameter("@Issuer", Issuer, DbType.String);
                }
                else
                {
                    prams = new IDbDataParameter[1];
                }
                prams[0] = ObjFINIQDB.GetINParameter("@MiscData", MiscData ?? "", DbType.String);
                // ORDER BY is appended after the optional filter so it stays the last clause.
                strQuery.AppendLine("ORDER  BY Event_Id ASC");
                dtEventMasterTable = ObjFINIQDB.GetDataTable(strQuery.ToString(), prams);
                if (dtEventMasterTable.Rows.Count < 0)
                {
                    throw new Exception("No docgen events definde.");
                }
                return dtEventMasterTable;
            }
            catch (Exception GenEx)
            {
                throw GenEx;
            }
            finally
            {
                strQuery = null;
                ObjFINIQDB = null;
                if (dtEventMasterTable != null) { dtEventMasterTable.Dispose(); }
                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }
            }

        }

        #endregion "Push Next Token Instance"

        #region "Get Deal Details"

        /// <summary>
        /// Returns the template name and product name for one Note_Master_Id, aliased as Template
        /// and ProductName, which match the DocDealDetails property names.
        /// </summary>
        internal DataTable DBDealDetails(string DealNo)
        {
            StringBuilder strQuery;
            IFINIQDBAccess ObjFINIQDB = null;
            IDbDataParameter[] prams = new IDbDataParameter[1];

            try
            {
                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }


                strQuery = new StringBuilder();

                strQuery.Append("SELECT \n");
                strQuery.Append("TM.Template_Name AS Template, \n");
                strQuery.Append("NM.Product_Name AS ProductName \n");
                strQuery.Append("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..note_master NM WITH(nolock) \n");
                strQuery.Append("       INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(nolock) \n");
                strQuery.Append("               ON TM.Template_ID = NM.Template_ID  \n");
                strQuery.Append("WHERE  NM.Note_Master_Id = @DealNo");

                ObjFINIQDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // A null deal number is sent as an empty string.
                prams[0] = ObjFINIQDB.GetINParameter("@DealNo", DealNo ?? "", DbType.String);
                return ObjFINIQDB.GetDataTable(strQuery.ToString(), prams);

            }
            catch (Exception GenEx)
            {
                throw GenEx;
            }
            finally
            {
                strQuery = null;
                ObjFINIQDB = null;
                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }
            }
        }

        #endregion "Get Deal Details"

        #region  "Get Attach Documents Count "
        /// <summary>
        /// Metod gets attached document count
        /// </summary>
        /// <param name="strNoteMasterID"></param>
        /// <param name="Issuer"></param>
        /// <param name="strTokenID"></param>
        /// <returns></returns>
        public DataTable DBGetAttachedDocumentsCount(string strNoteMasterID, string Issuer, string strTokenID)
        {

             IDbDataParameter[] prams = null;
             IFINIQDBAccess _ObjFINIQDB = null;
            

            try
            {
                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }

                // Calls usp_ELI_GetAttachedDocumentsCount on the DCD database with the note master
                // id, issuer and token id, each passed as given.
                _ObjFINIQDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                prams = new IDbDataParameter[3];

                prams[0] = _ObjFINIQDB.GetINParameter("@Note_Master_Id", strNoteMasterID, DbType.String);
                prams[1] = _ObjFINIQDB.GetINParameter("@Issuer", Issuer, DbType.String);
                prams[2] = _ObjFINIQDB.GetINParameter("@TokenID", strTokenID, DbType.String);
                return _ObjFINIQDB.GetDataTableFromStProc("usp_ELI_GetAttachedDocumentsCount", prams);

            }
            catch (Exception GenEx)
            {
                // Here a failure is logged and null is returned instead of rethrown, so callers
                // must check the result for null.
                if (OLogger != null) { OLogger.LogErrorMessage("Error occured while executing SP usp_InsertBRIRITOR_Schedule_ELI : " + GenEx.ToString()); }
                return null;
            }
            finally
            {
                _ObjFINIQDB = null;
                prams = null;
                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }
            }
        }
        #endregion "Get Attach Documents Count "

        #region "Update Promotion YN"

        /// <summary>
        /// Marks one Note_Master row as promoted by setting PromotionYN to Y. The id is inlined as
        /// an escaped literal, and the accessor's bool result is returned.
        /// </summary>
        internal bool DBUpdatePromotionYN(string NMID)
        {

            StringBuilder strBuilder = null;
            try
            {
                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }

                strBuilder = new StringBuilder();

                strBuilder.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master WITH (ROWLOCK)");
                strBuilder.AppendLine(" SET PromotionYN = 'Y'");
                strBuilder.Append(" WHERE Note_Master_Id = '").Append(EscapeSqlLiteral(NMID)).AppendLine("'");
                if (OLogger != null) { OLogger.LogDebugMessage("DBUpdatePromotionYN : " + strBuilder.ToString()); }
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ExecuteSQL(strBuilder.ToString());
            }
            catch (Exception GenEx)
            {
                throw GenEx;

            }
            finally
            {
                strBuilder = null;
                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }

            }

        }
        #endregion "Update Promotion YN"

        #region "Delete Attached Document"

        /// <summary>
        /// Removes one tracking entry in a single batch: first the version history rows, then the
        /// image rows, then the DOCGEN_TRACKING row, all matched on the same DGT_ID.
        /// </summary>
        internal bool DBDeleteAttachedDocument(string DGT_ID)
        {
            StringBuilder strSql = null;
             IFINIQDBAccess ObjFINIQDB = null;

            try
            {
                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }

                strSql = new StringBuilder();

                strSql.AppendLine(" DELETE FROM Document_Version_History WHERE DVH_DGT_ID = '" + EscapeSqlLiteral(Convert.ToString(DGT_ID)) + "'");
                strSql.AppendLine(" DELETE FROM DOCGEN_TRACKING_IMAGE WHERE DGT_ID  ='" + EscapeSqlLiteral(Convert.ToString(DGT_ID)) + "'");
                strSql.AppendLine(" DELETE FROM DOCGEN_TRACKING WHERE DGT_ID  ='" + EscapeSqlLiteral(Convert.ToString(DGT_ID)) + "'");

                if (OLogger != null) { OLogger.LogDebugMessage("DBDeleteAttachedDocument : " + strSql.ToString()); }


                // Uses the same database choice as the list and file queries, so the deletes hit
                // the tables those reads use.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseDocGenDbForDocumentTracking", 0, "").ToUpper().Trim().StartsWith("Y"))
                {
                    ObjFINIQDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    ObjFINIQDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                return ObjFINIQDB.ExecuteSQL(strSql.ToString());
            }
            catch (Exception GenEx)
            {
                throw GenEx;

            }
            finally
            {
                ObjFINIQDB = null;
                strSql = null;
                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }
            }
        }
        #endregion "Delete Attached Document"

        #region "GetFilteredEventDetails"

        /// <summary>
        /// Works like GetEventDetails but keeps only events whose misc5 equals EventType; a null
        /// EventType is passed through unchanged.
        /// </summary>
        internal DataTable GetFilteredEventDetails(string EventType)
        {
            StringBuilder strQuery = null;
            IFINIQDBAccess ObjFINIQDB = null;
            IDbDataParameter[] OTemplateTypePram = null;

            try
            {

                if (OLogger != null) { OLogger.WriteMethodBeginDebugSymbol(); }

                strQuery = new StringBuilder();

                OTemplateTypePram = new IDbDataParameter[1];


                strQuery.AppendLine(" SELECT EM.Event_Id, ");
                strQuery.AppendLine("        EM.Event_Code, ");
                strQuery.AppendLine("        EM.Event_Name ");
                strQuery.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master EM WITH(nolock)");
                strQuery.AppendLine(" WHERE misc5 = @EventType ORDER  BY Event_Name ASC ");
                ObjFINIQDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                OTemplateTypePram[0] = ObjFINIQDB.GetINParameter("@EventType", EventType, DbType.String);
                return ObjFINIQDB.GetDataTable(strQuery.ToString(), OTemplateTypePram);
            }
            catch (Exception GenEx)
            {
                throw GenEx;
            }
            finally
            {
                ObjFINIQDB = null;
                strQuery = null;
                if (OLogger != null) { OLogger.WriteMethodEndDebugSymbol(); }
            }
        }

        #endregion "GetFilteredEventDetails"

    }
}
