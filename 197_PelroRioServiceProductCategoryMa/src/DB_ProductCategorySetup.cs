/*
 * Reads and writes rows of the Product_Category_Mapping table in the common database, and loads
 * the lookup lists that go with it: categories, templates, entities and the sub-templates of one
 * template. Each method puts a fresh accessor from the factory into the shared oConn field. It
 * then runs one query or stored procedure, with named parameters where it takes input, and returns
 * either the resulting table or the accessor's execution flag. Failures in those steps are logged
 * through the constructor's logger and rethrown wrapped in PelroRioServiceException. Beyond
 * construction, no call order is needed.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace PelroRio.Service.ProductCategoryMapping
{
    class DB_ProductCategorySetup
    {
        /// <summary>
        /// Shared by every method of the instance. Each method overwrites it with a new accessor,
        /// and the methods that have a finally block reset it to null, so no method relies on a
        /// value left behind by another.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Supplied by the service class, which uses the same logger; error text and end-of-method
        /// debug markers go through it.
        /// </summary>
        Logger oLogger;

        /// <summary>
        /// Stores the logger only; no database access happens until a method is called.
        /// </summary>
        public DB_ProductCategorySetup(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        /// <summary>
        /// Returns the table produced by the stored procedure USP_Get_Product_Category_Mapping, so
        /// its columns are whatever that procedure selects.
        /// </summary>
        public DataTable DB_GetProductCategoryData()
        {
            DataTable dtproductCategory = new DataTable();
            try
            {

                // The factory key is DBN.CommonDBName, while the object prefix comes from
                // PELRORIO_DBN.Instance().CommonDBName; the other methods pair them the same way.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The database..name form leaves the schema out, so SQL Server resolves the
                // procedure in the default schema of the common database.
                dtproductCategory = oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_Get_Product_Category_Mapping");

                if (dtproductCategory.Rows.Count < 0)
                {
                    throw new Exception("Table not defined");
                }
                return dtproductCategory;
            }
            catch (Exception ex)
            {
                // Only the inner exception is logged, which is empty for exceptions thrown without
                // one; the full exception still goes up inside PelroRioServiceException.
                oLogger.LogErrorMessage("Error in function 'Get Product Category Data' " + ex.InnerException);
                // The wrapper keeps the whole original exception, stack included, for the service
                // layer, which logs it in full and wraps it a second time.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Runs on both success and failure, so the accessor reference is dropped even
                // while an exception propagates.
                oConn = null;
                // Only an end marker is written here; the matching begin marker comes from the
                // calling service method.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Overwrites the editable columns of the row whose PCM_Id matches and stamps
        /// PCM_Updated_At with getdate(); the created-by and created-at columns are not touched. A
        /// null argument throws on ToString(), lands in the catch, and comes back as
        /// PelroRioServiceException.
        /// </summary>
        public bool DB_UpdateProductRecord(string PCM_Id, string PCM_Entity_Id, string PCM_ProductCategory, string SubTemplate_Id, string PCM_Template_Code, string PCM_Updated_By, string PCM_Email_Subject, string PCM_Misc1, string PCM_Misc2, string PCM_Misc3)
        {
            String sqlCommand = String.Empty;
            // Ten slots, one per @ placeholder in the statement; every slot is filled before
            // ExecuteSQL runs.
            IDbDataParameter[] parameters = new IDbDataParameter[10];
            try
            {
                // The statement text is built only from literals, the configured database name and
                // DB_Com_Methods.WRLC(), which sits between the table name and SET; argument
                // values reach the server only as parameters.
                sqlCommand += " UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Category_Mapping " + DB_Com_Methods.WRLC() + " ";

                sqlCommand += " SET PCM_Entity_Id = @PCM_Entity_Id, ";
                sqlCommand += " PCM_ProductCategory = @PCM_ProductCategory, ";
                sqlCommand += " SubTemplate_Id = @SubTemplate_Id, ";
                sqlCommand += " PCM_Updated_By = @PCM_Updated_By, ";
                // The update time comes from the database server clock, so callers cannot supply
                // it.
                sqlCommand += " PCM_Updated_At = getdate(), ";
                sqlCommand += " PCM_Email_Subject = @PCM_Email_Subject, ";
                sqlCommand += " PCM_Misc1 = @PCM_Misc1, ";
                sqlCommand += " PCM_Misc2 = @PCM_Misc2, ";
                sqlCommand += " PCM_Misc3 = @PCM_Misc3, ";
                // The PCM_Template_Code argument is stored in the PCM_Template_Name column, which
                // DB_Get_PCMCodes and DB_Get_Product_List_Mapped read back.
                sqlCommand += " PCM_Template_Name = @PCM_Template_Code ";
                // When no row has this PCM_Id, the statement changes nothing and raises no SQL
                // error.
                sqlCommand += " WHERE PCM_Id = @PCM_Id ";

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Trim removes surrounding spaces before binding, so " 17 " is sent as "17"; the
                // same applies to every string argument below.
                parameters[0] = oConn.GetINParameter("@PCM_Id", PCM_Id.ToString().Trim(), DbType.String);
                parameters[1] = oConn.GetINParameter("@PCM_Entity_Id", PCM_Entity_Id.ToString().Trim(), DbType.String);
                parameters[2] = oConn.GetINParameter("@PCM_ProductCategory", PCM_ProductCategory.ToString().Trim(), DbType.String);
                parameters[3] = oConn.GetINParameter("@SubTemplate_Id", SubTemplate_Id.ToString().Trim(), DbType.String);
                parameters[4] = oConn.GetINParameter("@PCM_Updated_By", PCM_Updated_By.ToString().Trim(), DbType.String);
                parameters[5] = oConn.GetINParameter("@PCM_Email_Subject", PCM_Email_Subject.ToString().Trim(), DbType.String);
                parameters[6] = oConn.GetINParameter("@PCM_Misc1", PCM_Misc1.ToString().Trim(), DbType.String);
                parameters[7] = oConn.GetINParameter("@PCM_Misc2", PCM_Misc2.ToString().Trim(), DbType.String);
                parameters[8] = oConn.GetINParameter("@PCM_Misc3", PCM_Misc3.ToString().Trim(), DbType.String);
                // Its position in the array differs from its position in the statement; each
                // parameter carries its own name.
                parameters[9] = oConn.GetINParameter("@PCM_Template_Code", PCM_Template_Code.ToString().Trim(), DbType.String);

                // Returns the accessor's flag unchanged.
                if (oConn.ExecuteSQL(sqlCommand.ToString(), parameters)) return true;
                else return false;


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UpdateProductRecord' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                sqlCommand = String.Empty;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Adds one mapping row whose created time is taken from the server through getdate().
        /// Columns outside the list are filled by the table itself. As in the update, a null
        /// argument that gets bound fails on ToString() and surfaces as PelroRioServiceException.
        /// </summary>
        public bool DB_InsertProductRecord(string PCM_Id, string PCM_Entity_Id, string PCM_ProductCategory, string SubTemplate_Id, string PCM_Template_Code, string PCM_Created_By, string PCM_Updated_By, string PCM_Email_Subject, string PCM_Misc1, string PCM_Misc2, string PCM_Misc3)
        {

            String sqlCommand = String.Empty;
            // Nine slots for the nine @ placeholders in the VALUES list.
            IDbDataParameter[] parameters = new IDbDataParameter[9];
            try
            {
                // The column list and the VALUES list must keep the same order. Ten columns pair
                // with nine parameters plus getdate() in fifth place, so inserting a column in one
                // list and not the other shifts every later value.
                sqlCommand += "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Category_Mapping " + DB_Com_Methods.WRLC() + "(PCM_Entity_Id, PCM_ProductCategory, SubTemplate_Id, PCM_Created_By, PCM_Created_At,  PCM_Email_Subject, PCM_Misc1, PCM_Misc2, PCM_Misc3, PCM_Template_Name " +
                    " ) VALUES (";
                sqlCommand += "@PCM_Entity_Id, ";
                sqlCommand += "@PCM_ProductCategory, ";
                sqlCommand += "@SubTemplate_Id, ";
                sqlCommand += "@PCM_Created_By, ";
                sqlCommand += "getdate(), ";
                sqlCommand += "@PCM_Email_Subject, ";
                sqlCommand += "@PCM_Misc1, ";
                sqlCommand += "@PCM_Misc2, ";
                sqlCommand += "@PCM_Misc3, ";
                // As in the update, the template code argument is stored in PCM_Template_Name.
                sqlCommand += "@PCM_Template_Code) ";

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters[0] = oConn.GetINParameter("@PCM_Entity_Id", PCM_Entity_Id.ToString().Trim(), DbType.String);
                parameters[1] = oConn.GetINParameter("@PCM_ProductCategory", PCM_ProductCategory.ToString().Trim(), DbType.String);
                parameters[2] = oConn.GetINParameter("@SubTemplate_Id", SubTemplate_Id.ToString().Trim(), DbType.String);
                parameters[3] = oConn.GetINParameter("@PCM_Created_By", PCM_Created_By.ToString().Trim(), DbType.String);
                parameters[4] = oConn.GetINParameter("@PCM_Email_Subject", PCM_Email_Subject.ToString().Trim(), DbType.String);
                parameters[5] = oConn.GetINParameter("@PCM_Misc1", PCM_Misc1.ToString().Trim(), DbType.String);
                parameters[6] = oConn.GetINParameter("@PCM_Misc2", PCM_Misc2.ToString().Trim(), DbType.String);
                parameters[7] = oConn.GetINParameter("@PCM_Misc3", PCM_Misc3.ToString().Trim(), DbType.String);
                parameters[8] = oConn.GetINParameter("@PCM_Template_Code", PCM_Template_Code.ToString().Trim(), DbType.String);

                if (oConn.ExecuteSQL(sqlCommand.ToString(), parameters)) return true;
                else return false;


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_InsertProductRecord' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                sqlCommand = String.Empty;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Loads category codes and names from Category_Master. The NOLOCK hint reads without
        /// taking shared locks, so rows from uncommitted transactions can appear.
        /// </summary>
        public DataTable DB_GetProductCategoryList()
        {

            String sqlCommand = String.Empty;
            DataTable dtProductCategory = new DataTable();
            try
            {

                sqlCommand += "Select Category_Code, Category_Name From " + PELRORIO_DBN.Instance().CommonDBName + "..Category_Master with(NOLOCK) ";

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The table is returned directly; the finally block still runs after the return
                // value has been computed.
                return oConn.GetDataTable(sqlCommand.ToString());

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get Product Category Data' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                sqlCommand = String.Empty;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Loads template codes and names from Template_Master under the same NOLOCK hint.
        /// </summary>
        public DataTable DB_Get_Product_List()
        {

            String sqlCommand = String.Empty;
            DataTable dtProductCategory = new DataTable();
            try
            {

                sqlCommand += "Select Template_Code, Template_Name From " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master with(NOLOCK)";

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                return oConn.GetDataTable(sqlCommand.ToString());

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Product_List' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                sqlCommand = String.Empty;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns entity ids with their names, sorted by entity_id. This method has no finally
        /// block, so oConn keeps its accessor after the call and no end marker is written.
        /// </summary>
        public DataTable DB_Get_EntityIDs()
        {

            String sqlCommand = String.Empty;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dtEntities = new DataTable();

                // DISTINCT applies to the pair, so an id stored with two different names appears
                // twice.
                sqlCommand += "Select distinct entity_id, entity_name from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master order by entity_id";

                return oConn.GetDataTable(sqlCommand.ToString());

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_EnityIDs' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Reads the category and template name of one mapping row; only these two columns are
        /// selected. Like DB_Get_EntityIDs, it has no finally block.
        /// </summary>
        public DataTable DB_Get_PCMCodes(long PCM_ID)
        {

            String sqlCommand = String.Empty;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dtEntities = new DataTable();
                IDbDataParameter[] parameters = null;
                parameters = new IDbDataParameter[1];

                // The long is turned into text before binding, so 42 is sent as "42"; Trim has
                // nothing to remove from a number.
                parameters[0] = oConn.GetINParameter("@PCM_ID", PCM_ID.ToString().Trim(), DbType.String);

                sqlCommand += "Select PCM_ProductCategory, PCM_Template_Name  from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Category_Mapping where PCM_ID = @PCM_ID";

                // An id with no matching row yields an empty table rather than an error.
                return oConn.GetDataTable(sqlCommand.ToString(), parameters);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_EnityIDs' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Removes the mapping row with the given id and returns the accessor's flag. The accessor
        /// is obtained before the try, so a failure there is not logged or wrapped here; it
        /// propagates straight to the caller.
        /// </summary>
        public bool DB_DeleteProduct(long PCM_ID)
        {
            String sqlCommand = String.Empty;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                IDbDataParameter[] parameters = null;
                parameters = new IDbDataParameter[1];

                // An id with no row deletes nothing and raises no SQL error.
                sqlCommand += " Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Category_Mapping where PCM_Id = @PCM_Id";
                parameters[0] = oConn.GetINParameter("@PCM_Id", PCM_ID.ToString().Trim(), DbType.String);

                if (oConn.ExecuteSQL(sqlCommand.ToString(), parameters)) return true;
                else return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_DeleteProduct' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                sqlCommand = null;
                oConn = null;
                oLogger.WriteMethodEndDebugSymbol();


            }

        }

        /// <summary>
        /// Lists the template value stored on each mapping row, ordered by PCM_ID, and renames the
        /// column Template_Code to match ProductName's member of that name. Template_Name is not
        /// selected, and a template mapped on several rows appears once per row.
        /// </summary>
        public DataTable DB_Get_Product_List_Mapped()
        {

            String sqlCommand = String.Empty;
            DataTable dtProductCategory = new DataTable();
            try
            {

                sqlCommand += "Select  PCM_Template_Name as Template_Code From " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Category_Mapping with(NOLOCK) order by PCM_ID";

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                return oConn.GetDataTable(sqlCommand.ToString());

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Product_List' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                sqlCommand = String.Empty;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Gets the sub-templates of one template through USP_Get_SubTemplates_For_Template. Unlike
        /// the other methods, the procedure name has no database prefix, and the parameter is built
        /// directly as an untrimmed SqlParameter instead of through the accessor.
        /// </summary>
        public DataTable DB_GetProductVariationList(String TemplateCode)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                // The cast to object selects the SqlParameter(string, object) constructor, which
                // infers the database type from the value.
                parameters[0] = new SqlParameter("@Template_Code", (object)TemplateCode);

                return oConn.GetDataTableFromStProc("USP_Get_SubTemplates_For_Template", parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetProductVariationList' " + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
