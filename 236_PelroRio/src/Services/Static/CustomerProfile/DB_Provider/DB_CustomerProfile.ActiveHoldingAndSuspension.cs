/*
 * Reads customer-profile lookup data (suggested spread, identity document types, product
 * categories, constitutions, account holders, SBU codes, suspension remarks), checks whether a
 * customer still holds live deals, and suspends or unsuspends those deals. Each method gets an
 * accessor from PELRORIO_DB_FACTORY, builds its SQL in the class-wide strSQL field, binds
 * parameters and returns a DataTable or a bool. Every method that uses strSQL assigns a fresh
 * StringBuilder before building, so none depends on text left by another call. Errors are
 * rethrown, some as a new Exception that carries only the innermost message.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.Static.CustomerProfile.DB_Provider
{
    internal partial class DB_CustomerProfile
    {
        /// <summary>
        /// Reads the average sales margin for one customer from View_Suggested_Spread in the DCD
        /// database and returns it under the column name Suggested_Spread. The customer id is bound
        /// as text.
        /// </summary>
        internal DataTable DB_Get_SuggestedSpread(int CustomerID)
        {
            IFINIQDBAccess FDB = null;
            IDbDataParameter[] Param = new IDbDataParameter[2];
            try
            {
                FDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("Select [Avg. Sales Margin ] as [Suggested_Spread] ");
                strSQL.AppendLine(" FROM").Append( PELRORIO_DBN.Instance().DCDDBName).Append("..View_Suggested_Spread" );
                strSQL.AppendLine(" WHERE CustomerID =@custid ");
                Param[0] = FDB.GetINParameter("@custid", CustomerID.ToString(), System.Data.DbType.String);
                return FDB.GetDataTable(strSQL.ToString(), Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists the identity document types set up for one entity, with the type trimmed and
        /// upper-cased for display and comparison.
        /// </summary>
        internal DataTable DB_Get_Customer_Id_Doc_Type(string EntityID)
        {
            IFINIQDBAccess FDB = null;
            IDbDataParameter[] Param = new IDbDataParameter[2];
            try
            {
                FDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                strSQL = new StringBuilder();
                // The table name is qualified with the common database name, and
                // DB_Com_Methods.WNLC() supplies the table hint text appended after it.
                strSQL.AppendLine("SELECT Identity_Doc_Id, RTrim(Upper(Id_Doc_Type)) as 'Id_Doc_Type', Misc1, Doc_No_Format FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Identity_Document_Types").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE Entity_Id = @EntityId");
                strSQL.AppendLine("order by Id_Doc_Type ");

                Param[0] = FDB.GetINParameter("@EntityId", EntityID.ToString(), System.Data.DbType.String);
                return FDB.GetDataTable(strSQL.ToString(), Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the shared builder here means that after this method strSQL is null
                // until the next method assigns a new one.
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the active product categories of one entity. DISTINCT collapses rows whose name
        /// and id pair repeat.
        /// </summary>
        internal DataTable DB_Get_Category(string EntityID)
        {
            IFINIQDBAccess FDB = null;
            IDbDataParameter[] Param = new IDbDataParameter[1];
            try
            {

                FDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT distinct PCM_name, PCM_id  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Category_Master").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE PCM_Entity_Id = @EntityId AND PCM_Active_YN = 'Y'");

                Param[0] = FDB.GetINParameter("@EntityId", EntityID.ToString(), System.Data.DbType.String);
                return FDB.GetDataTable(strSQL.ToString(), Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the active constitutions of an entity, narrowed to a single code when CCM_Code
        /// is non-empty. For example, CCM_Code "" or null returns every active row for the entity.
        /// </summary>
        internal DataTable DB_Constitution_Master(Int64 EntityID, string CCM_Code)
        {
            IFINIQDBAccess FDB = null;
            IDbDataParameter[] Param = new IDbDataParameter[2];
            try
            {

                FDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT  CCM_Code,CCM_Description,CCM_SBU_Code  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Constitution_Master").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE  CCM_Entity_Id = @EntityId AND CCM_Active_YN = 'Y'");
                // The code filter and its parameter are added together under one test, so the SQL
                // and the bound parameters stay in step. When the test fails, slot 1 stays null.
                if (!string.IsNullOrEmpty(CCM_Code))
                {
                    strSQL.AppendLine(" AND CCM_Code =@CCM_Code ");
                    Param[1] = FDB.GetINParameter("@CCM_Code", CCM_Code.ToString(), System.Data.DbType.String);
                }
                // The Int64 entity id is converted to text and bound as a string parameter.
                Param[0] = FDB.GetINParameter("@EntityId", EntityID.ToString(), System.Data.DbType.String);
                return FDB.GetDataTable(strSQL.ToString(), Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
            }
        }
        /// <summary>
        /// Finds account holders joined to their customer links. An account holder id takes
        /// precedence over a document lookup, and the entity filter applies only for ids above
        /// zero.
        /// </summary>
        internal DataTable DB_Get_AH_CAH_Details(string I_strAHId, string I_strDocType, string I_strDocId, long I_lngEntityId, string I_strWhereClause)
        {

            IFINIQDBAccess FDB = null;

            IDbDataParameter[] Param = new IDbDataParameter[4];
            try
            {
                FDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                // All four parameters are bound whether or not the SQL built below references
                // them. Each argument is read through ToString or Trim, so every string argument
                // must be non-null.
                Param[0] = FDB.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(), System.Data.DbType.Int64);
                Param[1] = FDB.GetINParameter("@I_strAHId", I_strAHId.ToString(), System.Data.DbType.String);
                Param[2] = FDB.GetINParameter("@I_strDocType", I_strDocType.ToString(), System.Data.DbType.String);
                Param[3] = FDB.GetINParameter("@I_strDocId", I_strDocId.ToString(), System.Data.DbType.String);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT  CAH_Customer_Id,CAH_Account_Holder_Id ,CAH_Misc2,CAH_Sequence_Id,* ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("  inner join " + PELRORIO_DBN.Instance().CommonDBName + " ..Customer_Account_Holder CAH " + DB_Com_Methods.WNLC() + "  ON AH.AH_ID =CAH.CAH_Account_Holder_ID  WHERE 1=1 ");
                // When I_strAHId is blank the document pair is used, and the type filter is added
                // only when I_strDocId is non-blank. For example, AHId "" with DocId "X1" filters
                // on AH_Doc_Type and AH_Doc_Id, while AHId "A7" ignores both document arguments.
                if (I_strAHId.Trim().Length > 0)
                {
                    strSQL.AppendLine(" And AH_Id = @I_strAHId");
                }
                else if (I_strDocId.Trim().Length > 0)
                {
                    strSQL.AppendLine(" ANd  AH_Doc_Type = @I_strDocType AND AH_Doc_Id=@I_strDocId");
                }
                if (I_strWhereClause.Trim().Length > 0)
                {
                    strSQL.AppendLine(" AND " + I_strWhereClause + " ");
                }
                // An entity id of zero or less adds no entity filter, so holders from every entity
                // can be returned.
                if (I_lngEntityId > 0)
                {
                    strSQL.AppendLine(" AND AH_Entity_Id= @I_lngEntityId ");
                }
                strSQL.AppendLine(" ORDER BY AH_Name");
                return FDB.GetDataTable(strSQL.ToString(), Param);
            }
            catch (Exception ex)
            {
                // Only the innermost exception's message survives. Its type and stack trace are
                // not carried into the new Exception.
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns every SBU_Code row from COMMON_DATA. No entity filter is applied, so callers get
        /// the codes for all entities.
        /// </summary>
        internal DataTable Get_SBU_Code_Details()
        {
            try
            {
                IFINIQDBAccess FDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Type,Data_Value,Misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..COMMON_DATA " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE Data_Type = 'SBU_Code' ");
                return FDB.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Reports whether the customer still has live holdings: an option deal maturing after the
        /// current server time with activation flag '0', or an active note deal maturing after it.
        /// </summary>
        internal bool DB_Get_Active_Holding_Checking(string CustomerID)
        {
            IFINIQDBAccess FDB = null;
            IDbDataParameter[] Param = new IDbDataParameter[1];
            DataTable dt_NonCommon = null;
            try
            {
                FDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // Deals is not qualified with a database name, so it resolves in the common
                // database that this accessor was opened on. The note_deals query below names that
                // database explicitly.
                strSQL.AppendLine(" SELECT * FROM Deals WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE CustomerID = @CustomerID AND OptionMaturity > GETDATE() AND OPTIONACTIVATIONFLAG ='0'  ");
                Param[0] = FDB.GetINParameter("@CustomerID", CustomerID, System.Data.DbType.String);
                DataTable CustomerTable = FDB.GetDataTable(strSQL.ToString(), Param);


                // The second query runs even when the first already found rows. Both tables are
                // always read before the result is decided.
                strSQL = new StringBuilder();
                Param = new IDbDataParameter[1];
                strSQL.AppendLine(" SELECT * FROM ").Append( PELRORIO_DBN.Instance().CommonDBName).Append("..note_deals WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE Customer_Id = @CustomerID AND Maturity_Date > GETDATE() AND UPPER(ACTIVE_YNFLAG) ='Y' ");
                Param[0] = FDB.GetINParameter("@CustomerID", CustomerID, System.Data.DbType.String);
                dt_NonCommon = FDB.GetDataTable(strSQL.ToString(), Param);

                // A single row in either table is enough to return true. False means neither query
                // matched anything.
                if (CustomerTable.Rows.Count > 0 || dt_NonCommon.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception EX)
            {
                throw EX;
            }
            finally
            {
                FDB = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Runs the suspend or unsuspend stored procedure for all of a customer's deals and returns
        /// whatever success flag the accessor reports.
        /// </summary>
        internal bool DB_Suspend_Active_deals(string CustomerID, string Activeflag, string LoginId)
        {
            IFINIQDBAccess FDB = null;
            IDbDataParameter[] Param = new IDbDataParameter[3];
            string Opeation_type = string.Empty;
            try
            {
                FDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                // Only the exact text "0" selects unsuspend. Any other value, including empty or
                // null, selects suspend.
                if (Activeflag == "0")
                {
                    Opeation_type = "unsuspend";
                }
                else
                {
                    Opeation_type = "suspend";
                }
                Param[0] = FDB.GetINParameter("@customerId", CustomerID, System.Data.DbType.String);
                Param[1] = FDB.GetINParameter("@OperationType", Opeation_type, System.Data.DbType.String);
                Param[2] = FDB.GetINParameter("@login_ID", LoginId, System.Data.DbType.String);
                if (FDB.ExecuteStoredProc("USP_PUSH_NEXT_Suspend_UnSuspend_Operation", Param))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception EX)
            {
                throw new Exception(EX.GetBaseException().Message);
            }
            finally
            {
                FDB = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Returns the suspension remark of the account holder linked to the customer at sequence
        /// 1. Holders at other sequences are ignored.
        /// </summary>
        internal DataTable Get_Suspension_Remark(string CustomerID)
        {
            IFINIQDBAccess FDB = null;
            IDbDataParameter[] Param = new IDbDataParameter[1];
            try
            {
                FDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                strSQL = new StringBuilder();

                strSQL.AppendLine("SELECT AH_Suspension_Remark FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH " + DB_Com_Methods.WNLC());

                strSQL.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder CAH " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" ON AH.AH_ID =CAH.CAH_Account_Holder_Id ");

                strSQL.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC());

                // The customer filter sits in the inner join condition, so a customer with no
                // sequence-1 holder returns an empty table rather than an error.
                strSQL.AppendLine(" ON CAH.CAH_Customer_Id = CD.CustomerID AND CAH.CAH_Sequence_Id = 1 AND CD.CustomerID = @CustomerID ");


                Param[0] = FDB.GetINParameter("@CustomerID", CustomerID, System.Data.DbType.String);
                return FDB.GetDataTable(strSQL.ToString(), Param);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }


    }
}
