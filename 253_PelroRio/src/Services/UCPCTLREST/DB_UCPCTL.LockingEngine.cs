/*
 * Reads and writes the UCP database through accessors from PELRORIO_DB_FACTORY, run either as
 * stored procedures with parameter arrays or as SQL text built with quote-doubled literals. A row
 * in UCP_LockStatus acts as a lock on an object: one method checks for it, one writes it and one
 * removes it for the user who holds it. Two further methods run a stored procedure with fixed
 * parameter sets, and one works out the quantity still open on a holding. Insert, delete and the
 * quantity check assign the class-level SQLData and oConn, so these calls share that state with
 * the rest of the class.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;
using System.ServiceModel;

namespace PelroRio.Services.UCPCTLREST
{
    internal partial class DB_UCPCTL
    {
        internal void DB_InsertData(string SpName, int Note_master_Id, string ApplicationId)
        {

            try
            {

                IFINIQDBAccess oData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UCPDB);



                oData.ExecuteStoredProc(SpName, InitializeSpParameters(Note_master_Id, ApplicationId));

                return;
            }
            catch (Exception err)
            {
                throw err;
            }

            finally
            {
            }

        }

        /// <summary>
        /// Builds the parameters by name, so the procedure matches them by name rather than by
        /// position.
        /// </summary>
        internal IDbDataParameter[] InitializeSpParameters(int NoteMasterId, string ApplicationId)
        {


            IDbDataParameter[] idbparam = new IDbDataParameter[2];
            try
            {

                idbparam[0] = new SqlParameter("@NoteMasterId", NoteMasterId);
                idbparam[1] = new SqlParameter("@ApplicationId", ApplicationId);

                return idbparam;
            }
            catch (Exception err)
            {
                throw err;

            }


        }

        /// <summary>
        /// Doubles each single quote so the value cannot end the quoted SQL literal it is placed
        /// in, e.g. O'Neil becomes O''Neil; null stays null, and concatenating null adds nothing,
        /// which gives ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Locking Engine
        /// <summary>
        /// Returns every column of the lock rows whose objectid equals the token; the caller
        /// decides from the rows whether the object is locked.
        /// </summary>
        public DataTable DB_Check_Lock_Status(string inttokenID)
        {


            StringBuilder SQLData = null;
            try
            {


                SQLData = new StringBuilder();
                SQLData.AppendLine("select * from UCP_LockStatus with(nolock)");
                SQLData.AppendLine("where objectid ='" + EscapeSqlLiteral(inttokenID) + "'");
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UCPDB).GetDataTable(SQLData.ToString());

            }
            catch (Exception err)
            {
                throw err;
            }

        }

        /// <summary>
        /// Writes the lock row. The result is whatever ExecuteSQL reports, and any exception
        /// reaches the caller as a FaultException holding only the base exception's message.
        /// </summary>
        public bool DB_Insert_Lock_Status(string inttokenID, string sUserId, string sHostName)
        {


            try
            {
                SQLData = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UCPDB);
                SQLData.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LockStatus WITH (ROWLOCK)  ");
                SQLData.AppendLine("(ObjectType,ObjectCode,ObjectID,LockedAt,LockedBy,LockedIP,LockType,Misc1,Misc2,Misc3) VALUES (");
                // ObjectType and ObjectCode are fixed to UCPWFL, LockedAt takes the server's
                // getdate(), and LockType and the Misc columns are empty strings.
                SQLData.AppendLine("'UCPWFL','UCPWFL','" + EscapeSqlLiteral(inttokenID) + "',getdate(),'" + EscapeSqlLiteral(sUserId) + "','" + EscapeSqlLiteral(sHostName) + "','','','','')");
                if (oConn.ExecuteSQL(SQLData.ToString()))
                {
                    return true;
                }

                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Matches on both objectid and LockedBy, so a lock held by another user is left in place.
        /// </summary>
        public bool DB_Delete_Lock_Status(string inttokenId, string sUserID)
        {


            try
            {
                SQLData = new StringBuilder();


                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UCPDB);
                SQLData.AppendLine(" delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LockStatus ");
                SQLData.AppendLine("where objectid='" + EscapeSqlLiteral(inttokenId) + "' and LockedBy='" + EscapeSqlLiteral(sUserID) + "'");

                if (oConn.ExecuteSQL(SQLData.ToString()))
                {
                    return true;
                }
                else
                {
                    // When ExecuteSQL reports failure, rolls back the accessor's transaction
                    // before returning false.
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception err)
            {

                throw new FaultException(err.GetBaseException().Message);
            }

        }

        #endregion



        /// <summary>
        /// Passes the five values to USP_RIS_FATE_UPDATE and returns the accessor's result for that
        /// call.
        /// </summary>
        public bool DB_CallFateSp(string Unique_MIDENO_ref_Number, string FUNDCODE, string Investment_Type, string accountNumberUTA, string Mode)
        {

            try
            {

                IFINIQDBAccess oData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UCPDB);

                return oData.ExecuteStoredProc("USP_RIS_FATE_UPDATE", InitializeFateSpSpParameters(Unique_MIDENO_ref_Number, FUNDCODE, Investment_Type, accountNumberUTA, Mode));

            }
            catch (Exception err)
            {
                throw err;
            }

            finally
            {
            }

        }

        /// <summary>
        /// The parameter names must match those of USP_RIS_FATE_UPDATE; the values go in as
        /// strings.
        /// </summary>
        internal IDbDataParameter[] InitializeFateSpSpParameters(string Unique_MIDENO_ref_Number, string FUNDCODE, string Investment_Type, string accountNumberUTA, string Mode)
        {


            IDbDataParameter[] idbparam = new IDbDataParameter[5];
            try
            {

                idbparam[0] = new SqlParameter("@Unique_MIDENO_ref_Number", Unique_MIDENO_ref_Number);
                idbparam[1] = new SqlParameter("@FUNDCODE", FUNDCODE);
                idbparam[2] = new SqlParameter("@Investment_Type", Investment_Type);
                idbparam[3] = new SqlParameter("@accountNumberUTA", accountNumberUTA);
                idbparam[4] = new SqlParameter("@Mode", Mode);

                return idbparam;
            }
            catch (Exception err)
            {
                throw err;

            }


        }


        /// <summary>
        /// Returns the available quantity less the pending-payment quantity for one facility, fund
        /// and investment type.
        /// </summary>
        internal decimal ValidateRealisedAmount(string AccountNumber, string strFundCode,string strInvestmentType)
        {

            StringBuilder SqlData = null;
           DataTable dtbstrResult = null;
           string strGetInvestmenttype = string.Empty;
            try
            {
                SqlData = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UCPDB);
                // Maps the incoming investment type through the UCP_Get_Investment_type database
                // function, and the result is what the holding is filtered on.
                strGetInvestmenttype = oConn.ExecuteStringScalar("select dbo.UCP_Get_Investment_type('" + EscapeSqlLiteral(strInvestmentType) + "')", "");

                // ISNULL turns a missing quantity into 0, so available 100 with pending 30 gives
                // 70, and available 100 with pending NULL gives 100.
                SqlData.AppendLine(" SELECT ISNULL(CEHDF_Available_Qty, 0) - ISNULL(CEHDF_Pending_pay_Qty, 0) as RemainingQTY ");
                SqlData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details_ByFacility WITH(nolock)");
                SqlData.AppendLine(" WHERE CEHDF_Facility_Code ='" + EscapeSqlLiteral(AccountNumber) + "'");
                SqlData.AppendLine(" AND CEHDF_Investment_Type ='" + EscapeSqlLiteral(strGetInvestmenttype) + "'");
                SqlData.AppendLine(" AND CEHDF_Stock_Code ='" + EscapeSqlLiteral(strFundCode) + "'");


                dtbstrResult = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UCPDB);

                dtbstrResult = oConn.GetDataTable(SqlData.ToString());
                if (dtbstrResult.Rows.Count > 0)
                {
                    // Only the first row's first column is read, parsed from its string form.
                    return Convert.ToDecimal(dtbstrResult.Rows[0][0].ToString());
                }
                else
                {
                    // With no matching holding, the remaining quantity is 0.
                    return 0;
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

    }
}
