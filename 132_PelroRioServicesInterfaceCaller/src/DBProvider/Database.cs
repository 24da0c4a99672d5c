/*
 * Runs the read-only database queries the caller needs: a stored-procedure lookup of deal numbers,
 * a single-value fetch of an exported message, and a multi-join authorization lookup. Each method
 * gets a new accessor for the common database from the factory, adds string input parameters, runs
 * its query and returns the result. Each method also logs begin and end markers through the logger
 * passed to the constructor. The message and authorization methods choose their source table by
 * the upper-cased product code, so one call shape reaches different monitor tables. Failures are
 * rethrown as a plain Exception whose message names the failing query.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Services.InterfaceCaller.DBProvider
{
    /// <summary>
    /// Class handles all db call.
    /// </summary>
    internal class Database
    {
        /// <summary>
        /// object to hold the logger
        /// </summary>
        private Logger oLogger;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="oLogger"></param>
        public Database(Logger oLogger)
        {
            // Each method calls this logger before its query and again in its finally block, so it
            // must be non-null for any query to run.
            this.oLogger = oLogger;
        }

        /// <summary>
        /// This method gets all the deal nos satisfied the passed criteria.
        /// </summary>
        /// <param name="TemplateCode"></param>
        /// <param name="EntityIDs"></param>
        /// <param name="ExportPendingFlag"></param>
        /// <returns></returns>
        internal DataTable DB_GetDealNos(string TemplateCode, string EntityIDs, string ExportPendingFlag, string ProductCode,string ExportReadyFlag,string ExcludeDcdTrade)
        {
            // Passes all six filters unchanged as string input parameters to the stored procedure
            // and returns its result set as a DataTable. The column shape is whatever the
            // procedure returns, and the flags and entity id list must already be in the form it
            // expects.
            IFINIQDBAccess oFINIQDBAccess = null;
            List<IDbDataParameter> parameters = null;
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                // The accessor is resolved by database name on each call rather than cached, so
                // every call works with its own accessor.
                oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<IDbDataParameter>();
                parameters.Add(oFINIQDBAccess.GetINParameter("@Template_Code", TemplateCode, DbType.String));
                parameters.Add(oFINIQDBAccess.GetINParameter("@Entity_Ids", EntityIDs, DbType.String));
                parameters.Add(oFINIQDBAccess.GetINParameter("@Export_Pending_Flag", ExportPendingFlag, DbType.String));
                parameters.Add(oFINIQDBAccess.GetINParameter("@Product_Code", ProductCode, DbType.String));
                parameters.Add(oFINIQDBAccess.GetINParameter("@Export_Ready_Flag", ExportReadyFlag, DbType.String));
                parameters.Add(oFINIQDBAccess.GetINParameter("@Exclude_DCD_Trades", ExcludeDcdTrade, DbType.String));
                return oFINIQDBAccess.GetDataTableFromStProc("usp_FXO_Message_Generation_SIBS", parameters.ToArray());
            }
            catch (Exception ex)
            {
                // The new exception keeps the original message text but takes ex.InnerException as
                // its inner exception, so InnerException shows the level below the original
                // failure, or null.
                throw new Exception("Error while  executing stored procedure 'usp_FXO_Message_Generation_SIBS' : " + ex.Message.ToString(), ex.InnerException);
            }
            finally
            {
                // Runs on both the return and the throw path, so the end marker is written either
                // way.
                parameters = null;
                oFINIQDBAccess = null;
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Gets the exported xml message for the given interface file monitor id and product code
        /// </summary>
        /// <param name="FIMID"></param>
        /// <param name="ProductCode"></param>
        /// <returns></returns>
        internal string DB_GetXML(int FIMID, string ProductCode)
        {
            // Returns the stored export message for one monitor row, with the monitor table chosen
            // from the product code. For example, "fxw" upper-cases to "FXW" and reads the FXC
            // table, "EQ" reads the EQD table, "BOND" reads the BOND table, and any other code,
            // including an empty one, falls through to the FXO table.
            IFINIQDBAccess oFINIQDBAccess = null;
            List<IDbDataParameter> parameters = null;
            StringBuilder sb = null;
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                sb = new StringBuilder();
                oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<IDbDataParameter>();

                sb.AppendLine("SELECT FIM_Trade_Export_Message ");
                // A null ProductCode throws here before any query runs, and the catch below wraps
                // that exception.
                switch (ProductCode.ToUpper())
                {
                    case "EQ":
                        // Table names are built from the configured common database name in the
                        // two-dot form, which leaves the schema to the server default. Only FIM_ID
                        // is sent as a parameter.
                        sb.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQD_TELVODEX_Interface_File_Monitor WITH(NOLOCK) ");
                        break;
                    case "FXC":
                    case "FXW":
                    case "FXSW":
                    case "FXNF":
                        sb.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FXC_TELVODEX_Interface_File_Monitor WITH(NOLOCK) ");
                        break;
                        case "BOND":
                        sb.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..BOND_TELVODEX_Interface_File_Monitor WITH(NOLOCK) ");
                        break;
                    default :
                        sb.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FXO_TELVODEX_Interface_File_Monitor WITH(NOLOCK) ");
                        break;
                }
                sb.AppendLine("WHERE FIM_ID = @FIMID ");
                // FIMID is sent as a string parameter, so the comparison with FIM_ID relies on the
                // database converting it.
                parameters.Add(oFINIQDBAccess.GetINParameter("@FIMID", FIMID.ToString(), DbType.String));

                return oFINIQDBAccess.ExecuteStringScalar(sb.ToString(), parameters.ToArray(), "");
            }
            catch (Exception ex)
            {
                throw new Exception("Error while getting xml file in DB_GetXML " + ex.Message.ToString(), ex.InnerException);
            }
            finally
            {
                parameters = null;
                oFINIQDBAccess = null;
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// This method gets the dealnos required for authorization source request and processing.
        /// </summary>
        /// <param name="dealNo"></param>
        /// <param name="productCode"></param>
        /// <returns></returns>
        internal DataTable DB_GetAuthorizationData(string dealNo, string productCode)
        {
            // Returns the active AUTHORIZE_TRADE monitor rows for one deal, with the event code,
            // product code and template code attached. EQ, the four FX cash codes and BOND each
            // read their own monitor table through the same joins. Any other code starts instead
            // from the deal table in the DCD database.
            IFINIQDBAccess oFINIQDBAccess = null;
            List<IDbDataParameter> parameters = null;
            StringBuilder sb = null;
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                sb = new StringBuilder();
                oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<IDbDataParameter>();

                // This column list is shared by all branches. Every branch joins the FIM, FTM,
                // FEM and PC aliases it refers to.
                sb.AppendLine("SELECT FIM.FIM_Deal_No AS Deal_No,FIM_ID,FIM_Template_ID,FIM_Event_ID,FIM_Leg_Authorized_YN,FIM_Trade_Authorization_Status,FIM_Active_YN,FEM.TELVODEX_Event_Code,PC.Product_Code,FTM.TELVODEX_Template_Code ");
                // The switch compares the upper-cased code, but the parameter values below send
                // productCode as passed. A null productCode or dealNo throws inside the try and is
                // wrapped by the catch.
                switch (productCode.ToUpper())
                {
                    case "EQ":
                        sb.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQD_TELVODEX_Interface_File_Monitor FIM WITH(NOLOCK) ");
                        // The inner join to the template master keeps only rows whose template is
                        // AUTHORIZE_TRADE. The outer joins keep a row even when its event or
                        // product class is missing, and leave those columns null.
                        sb.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Master FTM WITH(NOLOCK)  ON FIM.FIM_Template_ID = FTM.TELVODEX_Template_ID AND FTM.TELVODEX_Template_Code = 'AUTHORIZE_TRADE' ");
                        sb.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master FEM WITH(NOLOCK) ON FEM.TELVODEX_Event_Id = FIM.FIM_Event_ID ");
                        // Product_Class is joined on the passed code, not on any column of the
                        // monitor row, so every returned row carries the same product code.
                        sb.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ON PC.Product_Code = @Product_Code ");
                        sb.AppendLine("WHERE FIM.FIM_Active_YN = 'Y' AND FIM_Deal_No = @FIM_Deal_No ");
                        parameters.Add(oFINIQDBAccess.GetINParameter("@FIM_Deal_No", dealNo.ToString(), DbType.String));
                        parameters.Add(oFINIQDBAccess.GetINParameter("@Product_Code", productCode.ToString(), DbType.String));
                        break;
                    case "FXC":
                    case "FXW":
                    case "FXSW":
                    case "FXNF":
                        // Same query as the EQ branch apart from the monitor table. FXC, FXW, FXSW
                        // and FXNF all share the FXC table.
                        sb.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FXC_TELVODEX_Interface_File_Monitor FIM WITH(NOLOCK) ");
                        sb.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Master FTM WITH(NOLOCK)  ON FIM.FIM_Template_ID = FTM.TELVODEX_Template_ID AND FTM.TELVODEX_Template_Code = 'AUTHORIZE_TRADE' ");
                        sb.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master FEM WITH(NOLOCK) ON FEM.TELVODEX_Event_Id = FIM.FIM_Event_ID ");
                        sb.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ON PC.Product_Code = @Product_Code ");
                        sb.AppendLine("WHERE FIM.FIM_Active_YN = 'Y' AND FIM_Deal_No = @FIM_Deal_No ");
                        parameters.Add(oFINIQDBAccess.GetINParameter("@FIM_Deal_No", dealNo.ToString(), DbType.String));
                        parameters.Add(oFINIQDBAccess.GetINParameter("@Product_Code", productCode.ToString(), DbType.String));
                        break;
                    case "BOND":
                        // Same query as the EQ branch apart from the BOND monitor table.
                        sb.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..BOND_TELVODEX_Interface_File_Monitor FIM WITH(NOLOCK) ");
                        sb.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Master FTM WITH(NOLOCK)  ON FIM.FIM_Template_ID = FTM.TELVODEX_Template_ID AND FTM.TELVODEX_Template_Code = 'AUTHORIZE_TRADE' ");
                        sb.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master FEM WITH(NOLOCK) ON FEM.TELVODEX_Event_Id = FIM.FIM_Event_ID ");
                        sb.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ON PC.Product_Code = @Product_Code ");
                        sb.AppendLine("WHERE FIM.FIM_Active_YN = 'Y' AND FIM_Deal_No = @FIM_Deal_No ");
                        parameters.Add(oFINIQDBAccess.GetINParameter("@FIM_Deal_No", dealNo.ToString(), DbType.String));
                        parameters.Add(oFINIQDBAccess.GetINParameter("@Product_Code", productCode.ToString(), DbType.String));
                        break;
                    default:
						// Appended before FROM, so it extends the shared column list with a tenth
						// column. This branch's DataTable therefore has one more column than the
						// other branches return.
						sb.AppendLine(" ,FX_Product_Code ");
						// Rows start from the deal table in the DCD database. The
						// template-document map ties the deal's entity to active template and
						// event pairs, and the product class must match both the deal's product
						// code and the map's product id.
						sb.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..dealsFx DFX WITH(NOLOCK)  ");
						sb.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Document_Map FTDP WITH(NOLOCK) ON FTDP.FTDP_Entity_ID = DFX.ENTITY_ID AND FTDP_Active_YN = 'Y' ");
						sb.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Master FTM WITH(NOLOCK) ON FTM.TELVODEX_Template_Id = FTDP.FTDP_Template_ID AND FTM.TELVODEX_Template_Code = 'AUTHORIZE_TRADE' ");
						sb.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master FEM WITH(NOLOCK) ON FEM.TELVODEX_Event_Id = FTDP.FTDP_Event_ID  ");
						sb.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ON PC.Product_Code = DFX.FX_Product_Code AND FTDP.FTDP_Product_ID = PC.Product_Id");
						// The monitor table is left-joined on deal, template and event, but the
						// WHERE clause below requires FIM.FIM_Active_YN = 'Y' and a matching
						// FIM_Deal_No. Only deals that have an active monitor row therefore come
						// back.
						sb.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..FXO_TELVODEX_Interface_File_Monitor FIM WITH(NOLOCK)  ");
						sb.AppendLine(" ON FIM.FIM_Deal_No = DFX.Deal_No AND FIM.FIM_Active_YN = 'Y' AND FIM.FIM_Template_ID = FTDP.FTDP_Template_ID  AND FIM.FIM_Event_ID = FTDP.FTDP_Event_ID ");
						sb.AppendLine("WHERE FIM.FIM_Active_YN = 'Y' AND FIM_Deal_No = @FIM_Deal_No ");
						sb.AppendLine("AND FX_Product_Code = @FX_Product_Code ");
						// This branch binds the product value as @FX_Product_Code. The
						// @Product_Code name used by the other branches does not appear in this
						// query text.
						parameters.Add(oFINIQDBAccess.GetINParameter("@FIM_Deal_No", dealNo.ToString(), DbType.String));
						parameters.Add(oFINIQDBAccess.GetINParameter("@FX_Product_Code", productCode.ToString(), DbType.String));
                        break;
                }
                // Runs the assembled text as an ad hoc query rather than a stored procedure. The
                // deal number and product code reach it only as parameters.
                return oFINIQDBAccess.GetDataTable(sb.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one logs the full exception text, including the
                // stack trace, before rethrowing.
                oLogger.LogErrorMessage("Error while getting data in DB_GetAuthorizationData " + ex.ToString());
                throw new Exception("Error while getting data in DB_GetAuthorizationData " + ex.Message.ToString(), ex.InnerException);
            }
            finally
            {
                parameters = null;
                oFINIQDBAccess = null;
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
