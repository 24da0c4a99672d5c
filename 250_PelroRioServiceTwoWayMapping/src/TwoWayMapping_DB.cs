/*
 * Reads and writes two-way mapping data in the common database. Each method gets a fresh accessor
 * from the factory, builds either SQL text or parameters, and runs a query or a stored procedure.
 * The procedure or table name is prefixed with the configured common database name. Reads return a
 * DataTable and writes return the bool from ExecuteStoredProc. The read methods log failures
 * through the constructor's logger and rethrow, while the write methods rethrow without logging.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.Data.Common;

namespace PelroRio.Service.TwoWayMapping
{
    class TwoWayMapping_DB
    {
        /// <summary>
        /// Every method shares this field: each call replaces it with a new accessor and most clear
        /// it again in finally. Two calls running at once on one instance would overwrite each
        /// other's accessor.
        /// </summary>
        IFINIQDBAccess dbConn;
        /// <summary>
        /// Set once by the constructor; the read methods log their errors through this field.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// Only keeps the logger; no accessor is created until a method runs.
        /// </summary>
        internal TwoWayMapping_DB(Logger pLogger)
        {
            this.oLogger = pLogger;
        }

        /// <summary>
        /// Returns the grid's mapping rows from usp_GetData_For_TwoWayMap_Table, filtered by the
        /// three trimmed values.
        /// </summary>
        public DataTable FillValuesInGrid(Logger PLogger, string Price_Provider, string Buyer_Entity, string Product)
        {
            DataTable odt = new DataTable();
            string strSQL = string.Empty;
            IDbDataParameter[] Pars = null;
            Pars = new IDbDataParameter[3];
            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Parameters go in as Product, Buyer_Entity, Price_Provider, the reverse of the
                // argument order. A null argument throws here and reaches the caller as a plain
                // Exception from the catch.
                Pars[0] = dbConn.GetINParameter("@Product", Product.ToString().Trim(), DbType.String);
                Pars[1] = dbConn.GetINParameter("@Buyer_Entity", Buyer_Entity.ToString().Trim(), DbType.String);
                Pars[2] = dbConn.GetINParameter("@Price_Provider", Price_Provider.ToString().Trim(), DbType.String);

                // The stored procedure is named through the common database, so the query follows
                // whatever database PELRORIO_DBN is configured with.
                odt = dbConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_GetData_For_TwoWayMap_Table", Pars);
                if (odt.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception ex)
            {
                // The log gets the inner exception if there is one, else the exception itself, in
                // full with its stack trace. The caller receives a new Exception holding only the
                // message, so the original type is lost.
                oLogger.LogErrorMessage("Error in function 'FillValuesInGrid' in TwoWayMapping_DB.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                // Clearing the field leaves no accessor held between calls.
                dbConn = null;
                strSQL = string.Empty;
            }
            return odt;
        }

        /// <summary>
        /// Loads product ids and names for a drop-down; the aliases Product_ID and Product match
        /// the members of DropDownProductNames.
        /// </summary>
        public DataTable FillDdlProductNames(Logger PLogger)
        {
            DataTable odt = new DataTable();
            string strSQL = string.Empty;
            try
            {
                // Only the configured database name is joined into the text, since SQL cannot take
                // an object name as a parameter. NOLOCK lets the read see uncommitted rows instead
                // of waiting on locks.
                strSQL = "Select  TOM_ID As Product_ID, TOM_Sub_Template_Name As Product from " + PELRORIO_DBN.Instance().CommonDBName + "..template_override_master with (NOLOCK)";
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                odt = dbConn.GetDataTable(strSQL.ToString());
                if (odt.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FillDdlProductNames' in TwoWayMapping_DB.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                dbConn = null;
                strSQL = string.Empty;
            }
            return odt;
        }
        /// <summary>
        /// Uses the common database's accessor, like the other reads; the procedure is named
        /// through the common database.
        /// </summary>
        public DataTable FillDdlBuyerEntity(string user, string CVPType)
        {
            DataTable odt = new DataTable();
            IDbDataParameter[] Pars = null;
            Pars = new IDbDataParameter[9];
            // The first parameter goes to index intParam - 1 = 0 without moving the counter; each
            // later post-increment writes, then advances. So @prmFILTER lands at 1 and
            // @prmRatesDBName at 8, filling all nine slots. A tenth parameter would need the array
            // size raised above 9.
            int intParam = 1;
            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // CVPType is passed as given while user is trimmed; a null user throws on ToString
                // and is logged and rethrown below.
                Pars[intParam - 1] = dbConn.GetINParameter("@prmCVPType", CVPType, DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmFILTER", user.ToString().Trim(), DbType.String);
                // @prmDM and @prmVM are always sent as empty strings.
                Pars[intParam++] = dbConn.GetINParameter("@prmDM", "", DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmVM", "", DbType.String);
                // The procedure receives the five configured database names as plain string
                // values.
                Pars[intParam++] = dbConn.GetINParameter("@prmDefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName.ToString().Trim(), DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmDCDDBName", PELRORIO_DBN.Instance().DCDDBName.ToString().Trim(), DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmCustomerDBName", PELRORIO_DBN.Instance().CustomerDbName.ToString().Trim(), DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmCommonDBName", PELRORIO_DBN.Instance().CommonDBName.ToString().Trim(), DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmRatesDBName", PELRORIO_DBN.Instance().RatesDBName.ToString().Trim(), DbType.String);

                // The table comes straight from the procedure with no row check; finally still
                // runs and clears dbConn after the value is produced.
                return dbConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..PELRORIO_CVP_DATA_EmailPricer", Pars);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FillDdlBuyerEntity' in TwoWayMapping_DB.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                dbConn = null;
            }

        }

        /// <summary>
        /// Lists each price provider code once, as a Price_Provider column matching
        /// DropDownPriceProvider. The parentheses around PP_Code do not limit DISTINCT, which
        /// applies to the whole row.
        /// </summary>
        public DataTable FillDdlPriceProvider(Logger PLogger)
        {
            DataTable odt = new DataTable();
            string strSQL = string.Empty;
            try
            {
                strSQL = "select distinct(PP_Code) As Price_Provider from " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider with (NOLOCK)";
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                odt = dbConn.GetDataTable(strSQL.ToString());
                if (odt.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FillDdlPriceProvider' in TwoWayMapping_DB.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                dbConn = null;
                strSQL = string.Empty;
            }
            return odt;
        }

        /// <summary>
        /// Runs the same query as FillDdlProductNames and returns the same columns.
        /// </summary>
        public DataTable FillDdlGrd_ProductNames(Logger PLogger)
        {
            DataTable odt = new DataTable();
            string strSQL = string.Empty;
            try
            {
                strSQL = "Select  TOM_ID As Product_ID, TOM_Sub_Template_Name As Product from " + PELRORIO_DBN.Instance().CommonDBName + "..template_override_master with (NOLOCK)";
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                odt = dbConn.GetDataTable(strSQL.ToString());
                if (odt.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FillDdlGrd_ProductNames' in TwoWayMapping_DB.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                dbConn = null;
                strSQL = string.Empty;
            }
            return odt;
        }
        /// <summary>
        /// Same procedure and nine parameters as FillDdlBuyerEntity, filled the same way; only the
        /// method name in the log message differs.
        /// </summary>
        public DataTable FillDdlGrd_BuyerEntity(string user, string CVPType)
        {
            DataTable odt = new DataTable();
            IDbDataParameter[] Pars = null;
            Pars = new IDbDataParameter[9];
            int intParam = 1;
            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                Pars[intParam - 1] = dbConn.GetINParameter("@prmCVPType", CVPType, DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmFILTER", user.ToString().Trim(), DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmDM", "", DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmVM", "", DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmDefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName.ToString().Trim(), DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmDCDDBName", PELRORIO_DBN.Instance().DCDDBName.ToString().Trim(), DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmCustomerDBName", PELRORIO_DBN.Instance().CustomerDbName.ToString().Trim(), DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmCommonDBName", PELRORIO_DBN.Instance().CommonDBName.ToString().Trim(), DbType.String);
                Pars[intParam++] = dbConn.GetINParameter("@prmRatesDBName", PELRORIO_DBN.Instance().RatesDBName.ToString().Trim(), DbType.String);

                return dbConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..PELRORIO_CVP_DATA_EmailPricer", Pars);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FillDdlGrd_BuyerEntity' in TwoWayMapping_DB.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                dbConn = null;
            }

        }

        /// <summary>
        /// Same query and columns as FillDdlPriceProvider.
        /// </summary>
        public DataTable FillDdlGrd_PriceProvider(Logger PLogger)
        {
            DataTable odt = new DataTable();
            string strSQL = string.Empty;
            try
            {
                strSQL = "select distinct(PP_Code) As Price_Provider from " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider with (NOLOCK)";
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                odt = dbConn.GetDataTable(strSQL.ToString());
                if (odt.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FillDdlGrd_PriceProvider' in TwoWayMapping_DB.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                dbConn = null;
                strSQL = string.Empty;
            }
            return odt;
        }

        /// <summary>
        /// Inserts one mapping through usp_Insert_TwoWayMap. All thirteen values are sent as
        /// strings, including the numeric ids, so a BuyerEntityID of 42 is sent as "42".
        /// </summary>
        internal bool DB_Insert_Data(string PriceProvider, string BuyerEntity, string Product, string IssuerYN, string BuyerYN, long BuyerEntityID, long IssuerEntityID, string StartTime, string EndTime, string WindowYN, string SendRFQ, string ModeOfCommunication, string Priority)
        {
            string str = string.Empty;
            try
            {

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dt = new DataTable();

                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                // Every argument is converted and trimmed, so a null string argument throws
                // NullReferenceException here, and the catch rethrows it without logging.
                parameters.Add(dbConn.GetINParameter("@PriceProvider", PriceProvider.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@BuyerEntity", BuyerEntity.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@Product_ID", Product.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@IssuerYN", IssuerYN.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@BuyerYN", BuyerYN.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@BuyerEntityID", BuyerEntityID.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@IssuerEntityID", IssuerEntityID.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@StartTime", StartTime.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@EndTime", EndTime.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@WindowYN", WindowYN.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@SendRfqToCp", SendRFQ.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@ModeOfComm", ModeOfCommunication.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@Priority", Priority.ToString().Trim(), DbType.String));
                // The bool from ExecuteStoredProc is passed back unchanged as the method's result.
                return dbConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + @"..usp_Insert_TwoWayMap", parameters.ToArray()) ? true : false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Unlike the read methods, this finally does not clear dbConn, so the field keeps
                // the insert's accessor until the next call replaces it.
                str = string.Empty;
            }
        }

        internal bool DB_Update_Data(long ID, string PriceProvider, string BuyerEntity, string Product, string IssuerYN, string BuyerYN, long BuyerEntityID, long IssuerEntityID, string StartTime, string EndTime, string WindowYN, string SendRFQ, string ModeOfCommunication, string Priority, string UpdatedAt, string UpdatedBy)
        {
            string str = string.Empty;
            try
            {

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dt = new DataTable();

                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(dbConn.GetINParameter("@ID", ID.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@PriceProvider", PriceProvider.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@BuyerEntity", BuyerEntity.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@Product_ID", Product.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@IssuerYN", IssuerYN.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@BuyerYN", BuyerYN.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@BuyerEntityID", BuyerEntityID.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@IssuerEntityID", IssuerEntityID.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@StartTime", StartTime.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@EndTime", EndTime.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@WindowYN", WindowYN.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@SendRfqToCp", SendRFQ.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@ModeOfComm", ModeOfCommunication.ToString().Trim(), DbType.String));
                parameters.Add(dbConn.GetINParameter("@Priority", Priority.ToString().Trim(), DbType.String));
                // @UpdatedAt always goes out as an empty string; @UpdatedBy carries the trimmed
                // caller value.
                parameters.Add(dbConn.GetINParameter("@UpdatedAt", "", DbType.String));
                parameters.Add(dbConn.GetINParameter("@UpdatedBy", UpdatedBy.ToString().Trim(), DbType.String));
                return dbConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + @"..usp_Update_TwoWayMap", parameters.ToArray()) ? true : false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                str = string.Empty;
                dbConn = null;
            }
        }
        /// <summary>
        /// Sends the whole DataTable to usp_Import_TwoWayMapData as one table-valued parameter. The
        /// parameter is built directly as a SqlParameter instead of through GetINParameter, so this
        /// call depends on SQL Server.
        /// </summary>
        internal bool DB_ImportData(DataTable dtImport)
        {
            try
            {

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                // SQL Server matches a table-valued parameter's columns to the user-defined table
                // type by position, so dtImport's column order and types must follow that type.
                parameters.Add(new SqlParameter("@UDT_TwoWayMapData", dtImport));
                return dbConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + @"..usp_Import_TwoWayMapData", parameters.ToArray()) ? true : false; ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
