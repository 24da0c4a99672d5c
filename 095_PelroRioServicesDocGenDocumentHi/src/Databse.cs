/*
 * Runs the SQL behind document history: it looks up entities, products, templates and events,
 * searches generated-document tracking rows, reads stored file bytes, archives documents, and
 * keeps export, index, download and search records. Most tracking calls first choose an accessor
 * from a configuration flag, using the DocGen database when the flag is Y/YES and the common
 * database otherwise. They then call a stored procedure whose parameters come from a matching
 * Initialize helper, or run inline SQL. Inline SQL qualifies tables with database names from
 * PELRORIO_DBN, so it reaches the named database whichever accessor is open. The two config checks
 * turn any error into false; every other catch rethrows to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.Linq;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    internal class Databse
    {
        /// <summary>
        /// Returns the view-detail rows for a search string from
        /// USP_GetAllGeneratedDocumentViewDetails.
        /// </summary>
        public DataTable Db_GetAllGeneratedDocumentViewDetails(string SearchField)
        {
            IFINIQDBAccess oPelrorio = null;
            try
            {
                StringBuilder sb = new StringBuilder();

                // The tracking tables are read from the DocGen database when the tracking flag for
                // entity 0 says so, and from the common database otherwise.
                if (IsDocGenDBUsedForGeneration(0))
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                return oPelrorio.GetDataTableFromStProc("USP_GetAllGeneratedDocumentViewDetails", InitializeGetAllGeneratedDocumentViewDetailsSpParameters(SearchField));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oPelrorio = null;
            }
        }
        internal IDbDataParameter[] InitializeGetAllGeneratedDocumentViewDetailsSpParameters(string SearchField)
        {
            IDbDataParameter[] oSpParameters = new IDbDataParameter[3];
            try
            {
                oSpParameters[0] = new SqlParameter("@SearchField", SearchField);
                return oSpParameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Fetches every generated-document row with a null parameter array, so the procedure alone
        /// decides which rows and order come back.
        /// </summary>
        public DataTable Db_GetAllGeneratedDocumentDetails(string SearchField)
        {
            IFINIQDBAccess oPelrorio = null;
            try
            {
                if (IsDocGenDBUsedForGeneration(0))
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                return oPelrorio.GetDataTableFromStProc("USP_GetAllGeneratedDocumentDetails", null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oPelrorio = null;
            }
        }

        /// <summary>
        /// Runs the filtered grid search; all filter, paging and archive values come from
        /// DCFilteredGrid through InitializeFilteredSpParameters.
        /// </summary>
        public DataTable Db_GetFilteredDocumentDetails(DCFilteredGrid dCFilteredGrid)
        {
            IFINIQDBAccess oPelrorio = null;
            try
            {
                StringBuilder sb = new StringBuilder();

                if (IsDocGenDBUsedForGeneration(0))
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                return oPelrorio.GetDataTableFromStProc("Usp_GetFilteredGeneratedDocumentDetails", InitializeFilteredSpParameters(dCFilteredGrid));

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oPelrorio = null;
            }
        }
        /// <summary>
        /// Maps DCFilteredGrid onto the 14 parameters of Usp_GetFilteredGeneratedDocumentDetails,
        /// filling slots 0 to 13. Adding a parameter to the procedure means enlarging this array
        /// and adding a slot with the matching name.
        /// </summary>
        internal IDbDataParameter[] InitializeFilteredSpParameters(DCFilteredGrid dCFilteredGrid)
        {
            IDbDataParameter[] oSpParameters = new IDbDataParameter[14];
            try
            {
                oSpParameters[0] = new SqlParameter("@EntityId", dCFilteredGrid.EntityId);
                oSpParameters[1] = new SqlParameter("@ProductId", dCFilteredGrid.productId);
                oSpParameters[2] = new SqlParameter("@TemplateId", dCFilteredGrid.templateId);
                oSpParameters[3] = new SqlParameter("@EventId", dCFilteredGrid.eventId);
                oSpParameters[4] = new SqlParameter("@FromDate", dCFilteredGrid.fromdate);
                oSpParameters[5] = new SqlParameter("@ToDate", dCFilteredGrid.todate);
                oSpParameters[6] = new SqlParameter("@SearchText", dCFilteredGrid.searchtext);
                oSpParameters[7] = new SqlParameter("@IsMaturedDeals", dCFilteredGrid.IsMaturedDeals);
                // Both database names are passed as plain values, which lets the procedure refer
                // to tables in either database by name.
                oSpParameters[8] = new SqlParameter("@DocGenDbName", PELRORIO_DBN.Instance().DOCGENDBName);
                oSpParameters[9] = new SqlParameter("@CommonDbName", PELRORIO_DBN.Instance().CommonDBName);
                oSpParameters[10] = new SqlParameter("@IsArchive", dCFilteredGrid.IsArchive);
                oSpParameters[11] = new SqlParameter ("@Page" , dCFilteredGrid.PageNumber);
                oSpParameters[12] = new SqlParameter("@Size", dCFilteredGrid.PageSize);
                oSpParameters[13] = new SqlParameter("@EDMSYN", dCFilteredGrid.EDMSYN);
                return oSpParameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

       
        /// <summary>
        /// Reads the bytes, extension, event code and note reference of one stored image. The value
        /// is matched against DGI_ID on DocGen_Tracking_Image, and the tracking row is reached
        /// through the DGT_ID join. The column aliases equal the DCFileDetails member names.
        /// </summary>
        public DataTable DB_GetGeneratedDocumentDetails(int DgtId)
        {
            StringBuilder sb = null;
            IFINIQDBAccess oPelrorio = null;
            try
            {
                sb = new StringBuilder();
                if (IsDocGenDBUsedForGeneration(0))
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sb.AppendLine(" SELECT  DTI.DGI_IMAGE AS GeneratedFileBytes,");
                sb.AppendLine(" DTI.DOC_TYPE AS    GeneratedFileExtension "); 
                sb.AppendLine(" ,DT.Event_Code AS TransactionEvent ");
                sb.AppendLine(" ,DT.Note_Ref_ID AS PrimaryTransactionNumber");
                sb.AppendLine(" FROM	DocGen_Tracking DT WITH(NOLOCK)");
                sb.AppendLine(" JOIN DocGen_Tracking_Image DTI WITH(NOLOCK)");
                sb.AppendLine(" ON DTI.DGT_ID =DT.DGT_ID ");
                // DgtId is an int, so only digits and possibly a leading minus sign reach the SQL
                // text here.
                sb.AppendLine(" WHERE DTI.DGI_ID='" + DgtId.ToString() + "'");
                return oPelrorio.GetDataTable(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sb = null;
                oPelrorio = null;
            }
        }
        /// <summary>
        /// Returns the EventId/EventName list. When EDMS_UsedForEvent is Y/YES, the list comes from
        /// GetDocumentHistoryEvent on the common database and the method returns at that point;
        /// otherwise it runs the inline query built below.
        /// </summary>
        public DataTable DB_GetEventDetails()
        {
            StringBuilder sb = new StringBuilder();
            IFINIQDBAccess oPelrorio = null;
            try
            {

                if (IsEDMSUsedForEvent(0))
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    return oPelrorio.GetDataTableFromStProc("GetDocumentHistoryEvent", null);
                }
                else
                {
                    if (IsDocGenDBUsedForGeneration(0))
                    {
                        oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                    }
                    else
                    {
                        oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }
                    // Event_Master and Template_Document_Map are qualified with the common
                    // database name, so they are read from there even when the DocGen accessor is
                    // open. Only events mapped with TypeFilter 'Document' are listed, sorted by
                    // name.
                    sb.AppendLine(" SELECT Event_Id AS EventId,");
                    sb.AppendLine(" Event_Name AS EventName");
                    sb.AppendLine(" FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master WITH(Nolock) ");
                    sb.AppendLine(" where Event_Id in ( select TDP_Event_Id from "+ PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map with (nolock)");
                    sb.AppendLine(" where TypeFilter = 'Document' ) order by Event_Name ");
                }

                // Reached only on the inline-query path, because the procedure path has already
                // returned, so sb always holds the query here.
                return oPelrorio.GetDataTable(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sb = null;
                oPelrorio = null;
            }
        }
        /// <summary>
        /// Overload that looks up generated documents by tranche reference, event code and Pan_Id
        /// through Usp_GetGeneratedDocumentDetails; the int overload instead reads file bytes by
        /// image id.
        /// </summary>
        public DataTable DB_GetGeneratedDocumentDetails(string TrancheRefId, string EventCode, string PanId)
        {
            IFINIQDBAccess oPelrorio = null;
            try
            {
                StringBuilder sb = new StringBuilder();

                if (IsDocGenDBUsedForGeneration(0))
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                return oPelrorio.GetDataTableFromStProc("Usp_GetGeneratedDocumentDetails", InitializeGeneratedDocumentDetailsSpParameters(TrancheRefId, EventCode, PanId));

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oPelrorio = null;
            }
        }
        internal IDbDataParameter[] InitializeGeneratedDocumentDetailsSpParameters(string Tranche_Ref_ID , string Event_Code , string Pan_Id)
        {
            IDbDataParameter[] oSpParameters = new IDbDataParameter[3];
            try
            {
                oSpParameters[0] = new SqlParameter("@Tranche_Ref_ID", Tranche_Ref_ID);
                oSpParameters[1] = new SqlParameter("@Event_code", Event_Code);
                oSpParameters[2] = new SqlParameter("@Pan_Id", Pan_Id);
                return oSpParameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Loads type, bytes, note reference, event, product, template code and DGT_ID for a
        /// comma-separated list of tracking ids. Because it filters on DGT_ID, a tracking row with
        /// several image rows yields one result row per image. Template_Master is read from the
        /// common database.
        /// </summary>
        public DataTable DB_GetGeneratedFileDetails(string DocumentTrakingId)
        {
            StringBuilder sb = null;
            IFINIQDBAccess oPelrorio = null;
            try
            {
                sb = new StringBuilder();
                if (IsDocGenDBUsedForGeneration(0))
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sb.AppendLine(" SELECT DTI.DOC_TYPE,");
                sb.AppendLine(" DTI.DGI_Image,");
                sb.AppendLine(" DT.Note_Ref_ID,");
                sb.AppendLine(" DT.Event_Code,");
                sb.AppendLine(" DT.Product_Code,");
                sb.AppendLine(" TM.template_code,");
                sb.AppendLine(" DT.DGT_ID");
                sb.AppendLine(" FROM DocGen_Tracking DT WITH(NOLOCK)");
                sb.AppendLine(" JOIN DocGen_Tracking_Image DTI WITH(NOLOCK)");
                sb.AppendLine(" ON DTI.DGT_ID = DT.DGT_ID");
                sb.AppendLine(" JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(nolock)");
                sb.AppendLine(" ON TM.Template_Id = DT.Template_Id");
                // The id list is rebuilt by ToNumericIdList before it is placed in the SQL, so
                // only parsed integers appear inside IN (...).
                sb.AppendLine(" WHERE  DT.DGT_ID IN ( " + ToNumericIdList(DocumentTrakingId) + " ) ");
                return oPelrorio.GetDataTable(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sb = null;
                oPelrorio = null;
            }
        }
        /// <summary>
        /// Splits on commas, trims each piece and keeps only pieces that parse as a long, rewritten
        /// by long.ToString. For example, " 12, abc,007,,-3" becomes "12,7,-3". A null input, or
        /// one with no numeric piece, gives an empty string and therefore an empty IN list.
        /// </summary>
        private string ToNumericIdList(string ids)
        {
            List<string> numericIds = new List<string>();
            foreach (string id in (ids ?? string.Empty).Split(','))
            {
                long value;
                if (long.TryParse(id.Trim(), out value))
                {
                    numericIds.Add(value.ToString());
                }
            }
            return string.Join(",", numericIds);
        }
        /// <summary>
        /// Reads EDMS_UsedForEvent for the entity with an empty default. It returns true only for Y
        /// or YES after trimming, in any case, so " yes" counts but "1" does not. A null value
        /// throws inside the try and, like any config error, yields false.
        /// </summary>
        private bool IsEDMSUsedForEvent(int HomeEntityId)
        {
            try
            {
                string EDMS = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EDMS_UsedForEvent", HomeEntityId, "");
                if (EDMS.ToUpper().Trim() == "Y" || EDMS.ToUpper().Trim() == "YES")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Applies the same Y/YES test to DocGen_UseDocGenDbForDocumentTracking. Every caller here
        /// passes entity 0 and opens the DocGen database on true and the common database on false,
        /// so a config failure falls back to the common database.
        /// </summary>
        private bool IsDocGenDBUsedForGeneration(int HomeEntityId)
        {
            string BlnValue = string.Empty;
            try
            {
                BlnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseDocGenDbForDocumentTracking", HomeEntityId, "");
                if (BlnValue.ToUpper().Trim() == "Y" || BlnValue.ToUpper().Trim() == "YES")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Lists entity ids and names from the common database, excluding the five names in the NOT
        /// IN list. ORDER BY 2 sorts on the second selected column, the name.
        /// </summary>
        internal DataTable GetEntityDetails()
        {
            StringBuilder sb = null;
            try
            {
                IFINIQDBAccess oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                sb.AppendLine(" SELECT EM.Entity_id,");
                sb.AppendLine(" Em.Entity_name ");
                sb.AppendLine(" FROM ");
                sb.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) ");
                sb.AppendLine(" WHERE ");
                sb.AppendLine(" EM.entity_name NOT IN( 'SysAdm', 'SysAut', 'SysReg','SupAdm','SupAut'  )");
                sb.AppendLine(" ORDER BY 2 ASC");
                return oPelrorio.GetDataTable(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sb = null;
            }
        }
        /// <summary>
        /// Lists the id and name of products with the single Product_Document_Type value in the
        /// WHERE clause, sorted by name.
        /// </summary>
        internal DataTable GetProductDetails()
        {
            StringBuilder sb = null;
            try
            {
                IFINIQDBAccess oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                sb.AppendLine(" SELECT PC.Product_Id,");
                sb.AppendLine(" PC.Product_Name ");
                sb.AppendLine(" FROM ");
                sb.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + ".. Product_Class PC WITH(nolock) ");
                sb.AppendLine(" WHERE  Product_Document_Type='UCPQEN'");
                sb.AppendLine(" ORDER BY 2 ASC");
                return oPelrorio.GetDataTable(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sb = null;
            }
        }
        /// <summary>
        /// Returns distinct template ids and names from Template_Master in the common database,
        /// sorted by name.
        /// </summary>
        internal DataTable GetTemplateDetails(int ProductId)
        {
            StringBuilder sb = null;
            try
            {
                IFINIQDBAccess oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                sb.AppendLine(" SELECT DISTINCT TM.Template_Id ,TM.Template_Name    ");
                sb.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ");
                sb.AppendLine(" ORDER BY 2 ASC");
                return oPelrorio.GetDataTable(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sb = null;
            }
        }
        /// <summary>
        /// Calls USP_ArchiveGeneratedDocuments on the database chosen by the tracking flag and
        /// returns the bool reported by ExecuteStoredProc.
        /// </summary>
        internal bool Db_GetArchiveGeneratedDoc(string NoteRefId_DGT_ID, string IsArchive, string UserID, int EntityId)
        {
            IFINIQDBAccess oPelrorio = null;
            try
            {
                StringBuilder sb = new StringBuilder();

                if (IsDocGenDBUsedForGeneration(0))
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                return oPelrorio.ExecuteStoredProc("USP_ArchiveGeneratedDocuments", InitializeArchiveGeneratedDocSpParameters(NoteRefId_DGT_ID, IsArchive, UserID, EntityId));

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oPelrorio = null;
            }
        }
        /// <summary>
        /// Fills all five slots: the id string, the user, the entity, and the names of both the
        /// archive DocGen database and the live DocGen database.
        /// </summary>
        internal IDbDataParameter[] InitializeArchiveGeneratedDocSpParameters(string NoteRefId_DGT_ID, string IsArchive, string UserID, int EntityId)
        {
            IDbDataParameter[] oSpParameters = new IDbDataParameter[5];
            try
            {
                oSpParameters[0] = new SqlParameter("@NoteRefId_DGT_ID", NoteRefId_DGT_ID);
                oSpParameters[1] = new SqlParameter("@UserID", UserID);
                oSpParameters[2] = new SqlParameter("@EntityId", EntityId);                
                oSpParameters[3] = new SqlParameter("@ArchiveDocGenDbName", PELRORIO_DBN.Instance().ArchiveDOCGENDBName);
                oSpParameters[4] = new SqlParameter("@DocGenDbName", PELRORIO_DBN.Instance().DOCGENDBName);
                return oSpParameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Runs FetchParametersForDocumentUploadAPI on the common database; dgtid is sent as text,
        /// so 42 reaches the procedure as "42".
        /// </summary>
        internal DataTable DB_GetDetailsForDocumentUploadAPI(string notedealid, int dgtid)
        {
            IFINIQDBAccess oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                DCDocumentUploadAPI dCDocumentDownload = new DCDocumentUploadAPI();
                List<IDbDataParameter> parameters = new List<IDbDataParameter>()
                {
                 oPelrorio.GetINParameter("@notedealid",notedealid,DbType.String),
                 oPelrorio.GetINParameter("@dgtid", Convert.ToString(dgtid), DbType.String)

                };
                return oPelrorio.GetDataTableFromStProc("FetchParametersForDocumentUploadAPI", parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs two updates in order and returns true only if both ExecuteSQL calls return true.
        /// The first stores the flag in Misc5 of the tracking row that owns image dgtid; the second
        /// sets that image's DGI_Image to NULL. The second runs even when the first returns false,
        /// but an exception from the first stops the method before the second.
        /// </summary>
        internal bool DB_UpdateDocumentExportFlag(string notedealid, int dgtid, char DocumentExportYN)
        {
            IFINIQDBAccess oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IFINIQDBAccess oDocGen = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sb = null;
            StringBuilder sb1 = null;
            try
            {
                sb = new StringBuilder();
                sb1 = new StringBuilder();
                // The tables are qualified with the DocGen database name, so the statement targets
                // that database through the common accessor. The = subquery raises a SQL error if
                // more than one image row has this DGI_ID.
                sb.Append("Update " + PELRORIO_DBN.Instance().DOCGENDBName + "..Docgen_Tracking WITH(ROWLOCK) Set Misc5=@DocumentExportYN where  DGT_Id=(select DGT_ID from " + PELRORIO_DBN.Instance().DOCGENDBName + "..Docgen_tracking_Image WITH(NOLOCK) where DGI_ID=@dgtid)");
                // The char flag becomes a one-character string, so 'Y' is sent as "Y".
                List<IDbDataParameter> parameters = new List<IDbDataParameter>()
                {
                 oPelrorio.GetINParameter("@dgtid", Convert.ToString(dgtid), DbType.String),
                 oPelrorio.GetINParameter("@DocumentExportYN", Convert.ToString(DocumentExportYN), DbType.String)

                };
                bool isTrackingUpdated = oPelrorio.ExecuteSQL(sb.ToString(), parameters.ToArray());
                sb1.Append("Update " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking_Image WITH(ROWLOCK) Set DGI_Image=NULL where DGI_ID=@dgtid");
                List<IDbDataParameter> parameters1 = new List<IDbDataParameter>()
                {
                 oDocGen.GetINParameter("@dgtid", Convert.ToString(dgtid), DbType.String)

                };
                bool isImageCleared = oDocGen.ExecuteSQL(sb1.ToString(), parameters1.ToArray());
                return isTrackingUpdated && isImageCleared;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads misc1, misc2 and misc3 of the tracking row that owns image dgtid, aliased as
        /// docIndex, parentFolderIndex and refid. If no image row matches, the subquery yields NULL
        /// and the table comes back empty.
        /// </summary>
        internal DataTable DB_GetDocParameter(string notedealid, int dgtid)
        {
            IFINIQDBAccess oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sb = null;
           
            try
            {
                sb = new StringBuilder();
                sb.Append("Select misc1 AS [docIndex], misc2 AS [parentFolderIndex], misc3 as [refid] from " + PELRORIO_DBN.Instance().DOCGENDBName + "..Docgen_Tracking WITH(NOLOCK)  where  DGT_Id=(select DGT_ID from " + PELRORIO_DBN.Instance().DOCGENDBName + "..Docgen_tracking_Image WITH(NOLOCK) where DGI_ID=@dgtid)");
                List<IDbDataParameter> parameters = new List<IDbDataParameter>()
                {
                 oPelrorio.GetINParameter("@dgtid", Convert.ToString(dgtid), DbType.String)
                };             
                return  oPelrorio.GetDataTable(sb.ToString(),parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the base64 column of the first DocumentDownloadAPI row whose docIndex matches.
        /// With no matching row, Rows[0] throws and the exception is rethrown; a DBNull value turns
        /// into an empty string through ToString.
        /// </summary>
        internal string DB_ReturnBase64ForDocIndex(string docIndexID)
        {
            IFINIQDBAccess oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sb = null;

            try
            {
                sb = new StringBuilder();
                sb.Append("Select * from " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocumentDownloadAPI WITH(NOLOCK)  where  docIndex=@docIndexID");
                List<IDbDataParameter> parameters = new List<IDbDataParameter>()
                {
                 oPelrorio.GetINParameter("@docIndexID", docIndexID, DbType.String)
                };
                return oPelrorio.GetDataTable(sb.ToString(), parameters.ToArray()).Rows[0]["base64"].ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Wraps base64 text in a one-row table with the same four column names as the single-file
        /// query, ready to be read like a stored image. Invalid base64 throws FormatException and
        /// null throws ArgumentNullException, both before any column is added.
        /// </summary>
        internal DataTable DB_ReturnDocumentDetailsToRender(string base64,string doctype, string dealNum)
        {
            IFINIQDBAccess oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            byte[] bytes = null;
            DataTable dt = new DataTable();
            try
            {
                bytes = Convert.FromBase64String(base64);
                dt.Columns.Add("GeneratedFileBytes", typeof(byte[]));
                dt.Columns.Add("GeneratedFileExtension", typeof(string));
                dt.Columns.Add("PrimaryTransactionNumber", typeof(string));
                dt.Columns.Add("TransactionEvent", typeof(string));
                dt.Rows.Add();
                dt.Rows[0].SetField("GeneratedFileBytes", bytes);
                dt.Rows[0].SetField("GeneratedFileExtension", doctype);
                dt.Rows[0].SetField("PrimaryTransactionNumber", dealNum);
                // TransactionEvent is always this fixed label, not an event code taken from the
                // database.
                dt.Rows[0].SetField("TransactionEvent", "EDMS Document Download");

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only when DocumentSearchAPI has at least one row for refid and the first
        /// row's status, upper-cased, equals SUCCESS, so "success" also counts. Later rows are not
        /// checked, and the row-count test runs before Rows[0] is read.
        /// </summary>
        internal bool DB_SearchDocumentValidation(string refid)
        {
            IFINIQDBAccess oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable searchDt = null;
            StringBuilder sb = null;

            try
            {
                sb = new StringBuilder();
                sb.Append("Select * from " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocumentSearchAPI WITH(NOLOCK)  where  refid=@refid");
                List<IDbDataParameter> parameters = new List<IDbDataParameter>()
                {
                 oPelrorio.GetINParameter("@refid", refid, DbType.String)
                };
                 searchDt = oPelrorio.GetDataTable(sb.ToString(), parameters.ToArray());
                if(searchDt.Rows.Count > 0 && searchDt.Rows[0]["status"].ToString().ToUpper() == "SUCCESS")
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A DataTable value makes SqlParameter infer SqlDbType.Structured, a table-valued
        /// parameter, so the table's columns must match the table type the procedure declares. The
        /// method returns whatever ExecuteStoredProc reports.
        /// </summary>
        internal bool DB_UpdateEmail_Notification_Status(DataTable EmailNotificationStatus, string UserID)
        {
            IFINIQDBAccess oPelrorio = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                List<IDbDataParameter> parameters = new List<IDbDataParameter>
                {
                    new SqlParameter("@udt_EmailNotificationStatus", EmailNotificationStatus),
                    new SqlParameter("@UserID", UserID)
                };
                return oPelrorio.ExecuteStoredProc("usp_Update_Email_Notification_Status", parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
