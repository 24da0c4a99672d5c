/*
 * Data access for the used-tag feature. Each method builds stored-procedure parameters through
 * StoredProcedureParameters or a query string through SqlQueries, gets an accessor from the
 * factory, and returns a DataTable, a bool or a scalar. Only FINIQDBAccess, used by GetTagLibrary,
 * picks the database from configuration; every other method targets the common database. Methods
 * that create helpers pass along the LogMessages and CommonVariables from the full constructor.
 */
using System;
using System.Data;

using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
    class Database
    {
        #region Private readonly variables for SP name
        /// <summary>
        /// The tag-library procedure runs on whichever database FINIQDBAccess selects. The insert
        /// procedure always runs on the common database.
        /// </summary>
        private readonly string SP_Name_TagLibrary = "Usp_Get_DocGen_TagLibrary";
        private readonly string SP_Name_TemplateUsedTags = "USP_Insert_TemplateUsedTags";
        #endregion
        #region Variables declaration 
        private LogMessages OLogMessages;
        /// <summary>
        /// Shared per-request state. FINIQDBAccess and TagDataTypeFromTagInfoTables dereference it
        /// directly, so it must be non-null when they run.
        /// </summary>
        private CommonVariables OCommonVariables;
        #endregion

        #region
        internal Database(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }

        /// <summary>
        /// Leaves both fields null. With this constructor, FINIQDBAccess and
        /// TagDataTypeFromTagInfoTables throw NullReferenceException, and the helpers created by
        /// other methods receive nulls. Only GetMappedTempalteDetailsForUpdatingUseTagTable touches
        /// neither field.
        /// </summary>
        internal Database()
        {
        }
        #endregion

        #region
        /// <summary>
        /// Returns the DocGen database accessor when UseDocGenDbForStoredProcAndFunction is true,
        /// and the common one otherwise. Because ConfigData falls back to "Y" for this flag, an
        /// unset value selects the DocGen database. CreateFactory is called on every call.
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
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region
        internal DataTable GetTagLibrary(DC_UsedTagRequest OUsedTagRequest)
        {
            StoredProcedureParameters StParams = null;
            try
            {
                // The parameter helper receives the same log and shared state as this class and
                // builds the procedure arguments from the request.
                StParams = new StoredProcedureParameters(OLogMessages, OCommonVariables);
                return FINIQDBAccess()
                            .GetDataTableFromStProc
                                (SP_Name_TagLibrary, StParams.InitializeSpParameters(OUsedTagRequest));
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StParams = null;
            }
        }
        #endregion

        internal bool InsertUsedTemplateTagsInDataBase(DC_UsedTagRequest OUsedTagRequest)
        {
            StoredProcedureParameters StParams = null;
            try
            {
                StParams = new StoredProcedureParameters(OLogMessages, OCommonVariables);
               // Returns the accessor's bool result from ExecuteStoredProc unchanged. Unlike
               // GetTagLibrary, this does not go through FINIQDBAccess, so the configuration flag
               // does not affect it.
               return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).ExecuteStoredProc(SP_Name_TemplateUsedTags, StParams.InitializeInsetUsedTagSpParameters(OUsedTagRequest));
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StParams = null;
            }
        }

        /// <summary>
        /// The column list comes from CommonVariables.TemplateTagsDatabseColumns, which
        /// CommonVariables never sets itself. A caller must assign it before this call, or the
        /// query builder receives null.
        /// </summary>
        internal DataTable TagDataTypeFromTagInfoTables(DC_UsedTagRequest OUsedTagRequest)
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                return PELRORIO_DB_FACTORY.CreateFactory()
                            .GetAccessor(DBN.CommonDBName)
                                .GetDataTable(OSqlQueries.GetUsedTagsInfoFromDbQuery
                                    (OUsedTagRequest,OCommonVariables.TemplateTagsDatabseColumns)
                                    );
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                OSqlQueries = null;
            }
        }

        /// <summary>
        /// UdfTags is handed to the query builder as one string; the builder decides how it appears
        /// in the SQL.
        /// </summary>
        internal DataTable UdtTagDataTypes(DC_UsedTagRequest OUsedTagRequest,string UdfTags)
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                return PELRORIO_DB_FACTORY.CreateFactory()
                            .GetAccessor(DBN.CommonDBName)
                                .GetDataTable(OSqlQueries.GetUdfTagsInfoFromDbQuery(UdfTags));
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                OSqlQueries = null;
            }
        }

        internal string GetBookMarkType(string BookMarkName)
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(OLogMessages, OCommonVariables);


                // The scalar's ToString() becomes the bookmark type. If the accessor returns null,
                // ToString throws NullReferenceException and the exception propagates.
                return PELRORIO_DB_FACTORY.CreateFactory()
                            .GetAccessor(DBN.CommonDBName)
                                .ExecuteScalar(OSqlQueries.GetBookmarkTypeFromDbQuery(BookMarkName), "").ToString();
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                OSqlQueries = null;
            }
        }

        #region
        /// <summary>
        /// Runs a parameterless query from SqlQueries on the common database and returns the whole
        /// result table.
        /// </summary>
        public DataTable DB_GetUsedTagDetails()
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                return PELRORIO_DB_FACTORY.CreateFactory()
                            .GetAccessor(DBN.CommonDBName)
                                .GetDataTable(OSqlQueries.GetUsedTagDetailsFromDbQuery());
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                OSqlQueries = null;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Same pattern as DB_GetUsedTagDetails, using the template-details query.
        /// </summary>
        internal DataTable DB_GetTemplateDetails()
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                return PELRORIO_DB_FACTORY.CreateFactory()
                            .GetAccessor(DBN.CommonDBName)
                                .GetDataTable(OSqlQueries.GetTemplateDetailsFromDbQuery());
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                OSqlQueries = null;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Same pattern again, using the event-details query.
        /// </summary>
        internal DataTable DB_GetEventDetails()
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                return PELRORIO_DB_FACTORY.CreateFactory()
                            .GetAccessor(DBN.CommonDBName)
                                .GetDataTable(OSqlQueries.GetEventDetailsFromDbQuery());
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                OSqlQueries = null;
            }
        }
        #endregion

        /// <summary>
        /// templateCode is passed to the query builder, which decides how it is placed in the query
        /// text.
        /// </summary>
        internal DataTable DB_GetTagLibrary(string templateCode)
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(OLogMessages, OCommonVariables);
                return PELRORIO_DB_FACTORY.CreateFactory()
                            .GetAccessor(DBN.CommonDBName)
                                .GetDataTable(OSqlQueries.GetTagLibraryFromDBQuery(templateCode));
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                OSqlQueries = null;
            }
        }

        /// <summary>
        /// Reads one Template_Document_Map row by TDP_Id, joined to its event, template, product
        /// and entity master rows. It returns the fields that fill a DC_UsedTagRequest plus the
        /// unverified file image. An unknown id gives an empty table, and because these are inner
        /// joins, a row whose referenced master row is missing is dropped.
        /// </summary>
        internal DataTable GetMappedTempalteDetailsForUpdatingUseTagTable(int Tdp_Id)
        {
            StringBuilder QrySb = null;
            try
            {
                var oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                QrySb = new StringBuilder();
                QrySb.AppendLine("  SELECT ");
                QrySb.AppendLine("  ENM.entity_id, ");
                QrySb.AppendLine("  ENM.entity_code, ");
                QrySb.AppendLine("  ENM.entity_name, ");
                QrySb.AppendLine("  PC.Product_Id, ");
                QrySb.AppendLine("  PC.Product_Code, ");
                QrySb.AppendLine("  TM.Template_Id, ");
                QrySb.AppendLine("  TM.Template_Code, ");
                QrySb.AppendLine("  EM.Event_Id, ");
                QrySb.AppendLine("  EM.Event_Code, ");
                QrySb.AppendLine("  TDM.Source_File_Extension, ");
                QrySb.AppendLine("  TDM.Unverified_File_Image ");
                // "CommonDBName.." resolves each table in that database's default schema, whatever
                // database the connection is currently on. WITH(NOLOCK) reads without shared
                // locks, so uncommitted changes by other transactions can be seen.
                QrySb.AppendLine("  FROM  " + PELRORIO_DBN.Instance().CommonDBName + @"..Template_Document_Map TDM WITH(NOLOCK) ");
                QrySb.AppendLine("  JOIN  " + PELRORIO_DBN.Instance().CommonDBName + @"..Event_Master EM WITH(NOLOCK) ");
                QrySb.AppendLine("    ON EM.Event_Id = TDM.TDP_Event_Id ");
                QrySb.AppendLine("  JOIN  " + PELRORIO_DBN.Instance().CommonDBName + @"..Template_Master TM WITH(NOLOCK) ");
                QrySb.AppendLine("    ON TM.Template_Id = TDM.TDP_Template_Id ");
                QrySb.AppendLine("  JOIN  " + PELRORIO_DBN.Instance().CommonDBName + @"..Product_Class PC WITH(NOLOCK) ");
                QrySb.AppendLine("    ON PC.Product_Id = TDM.TDP_Product_ID ");
                QrySb.AppendLine("  JOIN  " + PELRORIO_DBN.Instance().CommonDBName + @"..Entity_Master ENM WITH(NOLOCK) ");
                QrySb.AppendLine("    ON ENM.Entity_id = TDM.TDP_Entity_Id ");
                // Tdp_Id is an int concatenated as text; for example, 42 gives "WHERE  TDM.TDP_Id
                // = 42".
                QrySb.AppendLine("  WHERE  TDM.TDP_Id = " + Convert.ToString(Tdp_Id) + "  ");
                return oAccessor.GetDataTable(QrySb.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                QrySb = null;
            }
        }
    }
}
