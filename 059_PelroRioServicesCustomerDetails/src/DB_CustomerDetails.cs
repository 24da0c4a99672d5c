/*
 * Builds and runs SQL Server queries for one customer's note deals, name and SSI defaults, and
 * calls a stored procedure for event-calendar rows. Each method first resets the shared builder
 * and parameter fields. It then obtains an accessor for the common database from the factory,
 * binds the customer id as a parameter and returns a DataTable or scalar. Queries reach other
 * databases by three-part names and read with nolock. Exceptions are rethrown to the service
 * layer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.Customer_Details
{
    /// <summary>
    /// Holds per-call state in fields, so an instance must not serve two calls at once.
    /// </summary>
    internal class DB_CustomerDetails
    {
        /// <summary>
        /// Replaced at the start of each query method and nulled again in most finally blocks.
        /// </summary>
        private StringBuilder strSQL;
        private IFINIQDBAccess I_dbConn;
        /// <summary>
        /// Rebuilt in each method so parameters from an earlier call are never resent.
        /// </summary>
        private List<IDbDataParameter> ParamList;

        public string DB_Get_CustomerName(string CustomerId)
        {
            strSQL = new StringBuilder();
            ParamList = new List<IDbDataParameter>();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The accessor is opened on the common database, while the table is named as
                // database..table in the customer database, which SQL Server resolves with the
                // default schema. Nolock reads skip shared locks and may return uncommitted rows.
                strSQL.AppendLine("select CustomerName from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails with (nolock)");
                strSQL.AppendLine("where CustomerId = @CustomerId");

                // The id is trimmed before binding, so padded input still matches. A null id
                // throws here before any query runs.
                ParamList.Add(I_dbConn.GetINParameter("@CustomerId", CustomerId.Trim(), DbType.String));
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), ParamList.ToArray(), "");
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                
            }
        }

        /// <summary>
        /// Returns one row per note deal of the customer that has a matching Template_Master row.
        /// The inner join drops deals whose template id has no match.
        /// </summary>
        internal DataTable DB_Get_Transaction_Details(string Customer_Id)
        {
            strSQL = new StringBuilder();
            ParamList = new List<IDbDataParameter>();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("SELECT ND.Customer_Id, ND.Note_Deal_Id,ND.Note_Ref,ND.Customer_Name,ND.Note_Product_Name,ND.Nominal_Amt,");
                // Dates are formatted to text on the server, which suits the string-typed contract
                // members. Created_At uses a 12-hour clock with an AM/PM marker.
                strSQL.AppendLine("ND.Note_Ccy,FORMAT (ND.Start_Date,'dd-MMM-yyyy') as Start_Date,FORMAT(ND.Maturity_Date,'dd-MMM-yyyy') as Maturity_Date,");
                strSQL.AppendLine("ND.Tenor_Code,TM.Template_Name,FORMAT (ND.Created_At,'dd-MMM-yyyy hh:mm:ss tt') as Created_At,ND.Created_By,");
                // Both NULL and empty RM_Name come back as an empty string, so this column is
                // never NULL in the result.
                strSQL.AppendLine(" CASE when ISNULL([ND].[RM_Name],'')='' ");
                strSQL.AppendLine("THEN '' ");
                strSQL.AppendLine(" ELSE [ND].[RM_Name]");
                strSQL.AppendLine(" END AS [RM_Name]");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with(nolock) ");
                strSQL.AppendLine("Join " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM with(nolock)");
                strSQL.AppendLine(" ON ND.Template_ID = TM.Template_Id");
                strSQL.AppendLine("where ND.Customer_Id = @Customer_Id");

                // Bound as a parameter rather than concatenated, so the id text cannot alter the
                // SQL.
                ParamList.Add(I_dbConn.GetINParameter("@Customer_Id", Customer_Id.Trim(), DbType.String));
                DataTable tbltemp = I_dbConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                return tbltemp;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                I_dbConn = null;
                strSQL =null;
            }

        }

        /// <summary>
        /// Joins the customer's SSI definitions to its limit deals in the collateral database. An
        /// SSI row is repeated once per limit deal, and SSI rows with no limit deal are dropped.
        /// </summary>
        internal DataTable DB_Get_SSIDefault_Details(string CustomerId)
        {
            strSQL = new StringBuilder();
            ParamList = new List<IDbDataParameter>();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Distinct removes only rows identical in every selected column, including
                // FacDesc. The select list has no CustomerId column.
                strSQL.AppendLine("SELECT  distinct Product, AccountType, AccountNo,SICurrency,SIRule,SIDefault, ");
                // A flag of 1 gives 'Active'. Every other value, NULL included, gives 'InActive'.
                strSQL.AppendLine("CASE WHEN ActivationFlag = 1 THEN 'Active'");
                strSQL.AppendLine("ELSE 'InActive'");
                strSQL.AppendLine("END AS ActivationFlag,");
                strSQL.AppendLine("LD.FacDesc");                
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition with(nolock) ");
                strSQL.AppendLine(" inner Join " + PELRORIO_DBN.Instance().CollateralDBName + "..limit_deals LD with(nolock)");
                // Unqualified CustomerId refers to SSIDefinition, because limit_deals is joined on
                // its own Customer_ID column.
                strSQL.AppendLine("on LD.Customer_ID = SSIDefinition.CustomerId where CustomerId = @CustomerId ");

                ParamList.Add(I_dbConn.GetINParameter("@CustomerId", CustomerId.Trim(), DbType.String));

                DataTable tbltemp = I_dbConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

                return tbltemp;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Calls the USP_EventCalendar_ReadAllProductAllEvent_Customer procedure with parameters
        /// taken from the contract object. The oEventList and oGroupEvent arrays are not sent.
        /// </summary>
        public DataTable ReadAllProductAllEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            try
            {
                strSQL = new StringBuilder(); ;
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Sized for exactly the 22 values set below, indices 0 to 21. Adding a parameter
                // means growing this array too.
                IDbDataParameter[] param = new IDbDataParameter[22];
                DataTable dt = new DataTable();

                param[0] = I_dbConn.GetINParameter("@ProductName", oParameterForReadAllProductAllEventContracts.ProductName, DbType.String);
                param[1] = I_dbConn.GetINParameter("@SchemeCode", oParameterForReadAllProductAllEventContracts.SchemeCode, DbType.String);
                param[2] = I_dbConn.GetINParameter("@EventName", oParameterForReadAllProductAllEventContracts.EventName, DbType.String);
                param[3] = I_dbConn.GetINParameter("@Frequency", oParameterForReadAllProductAllEventContracts.Frequency, DbType.String);
                param[4] = I_dbConn.GetINParameter("@Processed ", oParameterForReadAllProductAllEventContracts.Processed, DbType.String);
                param[5] = I_dbConn.GetINParameter("@strProductID", oParameterForReadAllProductAllEventContracts.ProductID, DbType.String);
                // DateTime.ToString with a format uses the current culture, so the month
                // abbreviation depends on the server's culture settings.
                param[6] = I_dbConn.GetINParameter("@FromDate", oParameterForReadAllProductAllEventContracts.FromDate.ToString("dd-MMM-yyyy"), DbType.String);
                param[7] = I_dbConn.GetINParameter("@ToDate", oParameterForReadAllProductAllEventContracts.ToDate.ToString("dd-MMM-yyyy"), DbType.String);
                param[8] = I_dbConn.GetINParameter("@EntityID", oParameterForReadAllProductAllEventContracts.EntityID, DbType.String);
                param[9] = I_dbConn.GetINParameter("@strEventgrouping", oParameterForReadAllProductAllEventContracts.strEventgrouping, DbType.String);

                // The bool is sent as the text True or False.
                param[10] = I_dbConn.GetINParameter("@chkLauchedProdState ", oParameterForReadAllProductAllEventContracts.chkLauchedProdState.ToString(), DbType.String);
                param[11] = I_dbConn.GetINParameter("@CboDailyValue", oParameterForReadAllProductAllEventContracts.CboDailyValue, DbType.String);
                param[12] = I_dbConn.GetINParameter("@CboDealValue", oParameterForReadAllProductAllEventContracts.CboDealValue, DbType.String);
                param[13] = I_dbConn.GetINParameter("@cboShowEvents ", oParameterForReadAllProductAllEventContracts.cboShowEvents, DbType.String);
                param[14] = I_dbConn.GetINParameter("@cboIssuer", oParameterForReadAllProductAllEventContracts.cboIssuer, DbType.String);
                param[15] = I_dbConn.GetINParameter("@sendEmail", oParameterForReadAllProductAllEventContracts.sendEmail, DbType.String);
                param[16] = I_dbConn.GetINParameter("@cboTemplate", oParameterForReadAllProductAllEventContracts.cboTemplate, DbType.String);
                param[17] = I_dbConn.GetINParameter("@EventNameActual ", oParameterForReadAllProductAllEventContracts.EventNameActual, DbType.String);
                param[18] = I_dbConn.GetINParameter("@Str_Event_Group_Name", oParameterForReadAllProductAllEventContracts.Str_Event_Group_Name, DbType.String);
                param[19] = I_dbConn.GetINParameter("@cboRM ", oParameterForReadAllProductAllEventContracts.cboRM, DbType.String);
                param[20] = I_dbConn.GetINParameter("@cboCustid", oParameterForReadAllProductAllEventContracts.cboCustid, DbType.String);
                param[21] = I_dbConn.GetINParameter("@todatefilter", oParameterForReadAllProductAllEventContracts.todatefilter, DbType.String);


                dt = I_dbConn.GetDataTableFromStProc("USP_EventCalendar_ReadAllProductAllEvent_Customer", param);

                return dt;

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                // Clearing the fields leaves no connection reference on the instance after the
                // call.
                I_dbConn = null;
                strSQL = null;
            }
        }
    }
}
