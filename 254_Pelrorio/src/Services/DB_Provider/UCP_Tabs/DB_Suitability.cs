/*
 * Reads customer and suitability data for a note from the common database. Each method asks the
 * factory for an accessor and builds its parameters. It then runs either SQL text or a stored
 * procedure command and returns a DataTable. The three instance fields are per-call scratch space:
 * every method assigns them at the start and clears them in finally, and any exception is rethrown
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System.Web;
using System.Xml.Serialization;
using System.Linq;



namespace PelroRio.Services.DB_Provider.UCP_Tabs
{
    class DB_Suitability
    {
        /// <summary>
        /// These fields hold values only during a call, because every method resets them to null in
        /// its finally block.
        /// </summary>
        private StringBuilder StrSql = null;
        private IFINIQDBAccess objDBAccessor = null;
        private List<IDbDataParameter> ParamList = null;


        /// <summary>
        /// Service to Retrieve Customer Only CustName
        /// </summary>
        /// <param name="I_strNoteMasterID"></param>
        /// <returns></returns>
        public DataTable DB_Get_OnlyCustName(string I_strNoteMasterID)
        {
            try
            {
                StrSql = new StringBuilder();
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                // DISTINCT collapses rows that repeat the same id, name, deal id and flag. Rows
                // whose deal customer type is Counterparty are dropped.
                StrSql.AppendLine(" Select DISTINCT Customer_Id,Customer_Name,note_deal_id ,Active_YNFlag FROM ");
                // Two dots follow the common database name, so the table is resolved in that
                // database's default schema.
                StrSql.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND WITH (NOLOCK) ");
                StrSql.AppendLine(" WHERE Note_Master_Id =@I_strNoteMasterID ");
                StrSql.AppendLine(" AND Deal_Customer_Type <> 'Counterparty' ");
                StrSql.AppendLine(" and (Active_YNFlag = 'Y' ");
                // A row is kept when it is active, or when it is inactive and its deletion reason
                // is not Uplift, Unwind, Transfer, Split or Switch, or is Closeout. isnull turns a
                // missing reason into an empty string. So an inactive row with no reason is kept,
                // while an inactive row deleted for Unwind is not.
                StrSql.AppendLine(" OR (ND.Active_YNFlag='N' AND (isnull(Nd.Deletion_Reason,'') <>'Uplift' AND isnull(Nd.Deletion_Reason,'') <>'Unwind' AND isnull(Nd.Deletion_Reason,'') <>'Transfer' ");
                StrSql.AppendLine(" AND isnull(Nd.Deletion_Reason, '') <> 'Split' AND isnull(Nd.Deletion_Reason, '') <> 'Switch') ");
                StrSql.AppendLine(" or  isnull(Nd.Deletion_Reason,'') ='Closeout' ) ) ");
                StrSql.AppendLine(" order by note_deal_id ");

                ParamList.Add(objDBAccessor.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String));

                return objDBAccessor.GetDataTable(StrSql.ToString(), ParamList.ToArray());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Checks customer suitability for the note
        /// </summary>
        /// <param name="strNoteMasterId"></param>
        /// <param name="strEntityId"></param>
        /// <param name="SchemeCode"></param>
        /// <param name="TemplateCode"></param>
        /// <param name="CustId"></param>
        /// <returns></returns>
        public DataTable DB_CheckCustomerSuitability(string strNoteMasterId, string strEntityId, string SchemeCode, string TemplateCode, string CustId)
        {
            try
            {
                StrSql = new StringBuilder();
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();



                // The DataSet holds a single table, Eligibility. The fill below targets it by
                // name, and it is the table at index 0 returned at the end.
                DataSet Details = new DataSet("Details");

                Details.Tables.Add("Eligibility");

                //Create a command to call the procedure
                IDbCommand CheckCmd = objDBAccessor.GetDBCommand("usp_CustomerSuitability_Workflow");
                CheckCmd.CommandType = CommandType.StoredProcedure;

                // Seven string parameters are sent: the note master id goes in as @RFQID and the
                // customer id string as @CustIds.
                ParamList.Add(objDBAccessor.GetINParameter("@RFQID", strNoteMasterId, DbType.String));
                ParamList.Add(objDBAccessor.GetINParameter("@EntityId", strEntityId, DbType.String));
                ParamList.Add(objDBAccessor.GetINParameter("@SchemeCode", SchemeCode, DbType.String));
                ParamList.Add(objDBAccessor.GetINParameter("@TemplateCode", TemplateCode, DbType.String));
                ParamList.Add(objDBAccessor.GetINParameter("@CustIds", CustId, DbType.String));
                // Both status parameters are given an empty value and a size of 500.
                ParamList.Add(objDBAccessor.GetINParameter("@Suitability_Status", "", 500, DbType.String));
                ParamList.Add(objDBAccessor.GetINParameter("@Suitability_Msg", "", 500, DbType.String));


                // The rows the stored procedure returns land in the Eligibility table of Details.
                objDBAccessor.FillDataSet(Details, CheckCmd, ParamList.ToArray(), "Eligibility");

                return Details.Tables[0];
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Looks up the deal customer type and name for one customer on one note. Unlike
        /// DB_Get_OnlyCustName, there is no active or deletion-reason filter and no DISTINCT, so
        /// each matching Note_deals row comes back.
        /// </summary>
        public DataTable GetCustomerType(string I_strNoteMasterID, string I_strCustId)
        {
            try
            {
                StrSql = new StringBuilder();
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                StrSql.AppendLine(" SELECT Deal_Customer_Type, Customer_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_deals with(NOLOCK) ");
                StrSql.AppendLine(" WHERE Customer_Id=@I_strCustId ");
                StrSql.AppendLine(" AND Note_Master_Id =@I_strNoteMasterID ");





                ParamList.Add(objDBAccessor.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String));
                ParamList.Add(objDBAccessor.GetINParameter("@I_strCustId", I_strCustId, DbType.String));

                return objDBAccessor.GetDataTable(StrSql.ToString(), ParamList.ToArray());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
                ParamList = null;
            }
        }
    }
}
