/*
 * Builds and runs the SQL behind customer-group and industry mapping: segment and industry lookups
 * with optional LIKE filters, and per-element check-then-write loops that add and deactivate
 * mappings. Each method takes a fresh accessor from the database factory, keeps it and the query
 * text in the two instance fields while it runs, and clears both in finally. Table names are
 * qualified with database names from PELRORIO_DBN, so one query can reach the customer, common and
 * definition databases. Mappings are not physically removed: Active_YN 'Y' marks a live row and
 * 'N' a deactivated one.
 */
using PelroRio.DataContracts.Static.CustomerGroup_Industry_Map;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Services.Static.CustomerGroup_Industry_Map.DB_Provider
{
    internal class CustomerGroup_Industry
    {
        /// <summary>
        /// Query text and accessor for the call in progress; each method assigns them at its start
        /// and nulls them in finally, so they hold nothing between calls.
        /// </summary>
        private StringBuilder SQL;
        private IFINIQDBAccess oConn;

        internal DataTable DB_Get_CustGroupDetails(string CustGrp_Code)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                IDbDataParameter[] oSQLParams = new IDbDataParameter[1];

                SQL = new StringBuilder();
                // NOLOCK reads without taking shared locks, so rows from uncommitted transactions
                // can appear in the result.
                SQL.AppendLine(" SELECT Group_Id, Group_Name FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customer_Segment WITH (NOLOCK) ");
                // The parameter is bound whether or not the WHERE clause is added. For
                // CustGrp_Code "Ret" the bound value is "%Ret%", matching any Group_Name
                // containing Ret.
                if ((CustGrp_Code != null))
                {
                    SQL.AppendLine(" WHERE Group_Name LIKE @CustGrp_Code ");
                }
                oSQLParams[0] = oConn.GetINParameter("@CustGrp_Code", ("%" + CustGrp_Code + "%"), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oSQLParams);
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Lists an entity's industries, hiding those already actively mapped to Group_id. When
        /// strFndCrt is null no text filter is added, and strCustgrp has no effect.
        /// </summary>
        internal DataTable DB_Get_IndustryDetails(int I_strEntityID, string Group_id, string strCustgrp, string strFndCrt)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oSQLParams = new IDbDataParameter[3];

                SQL = new StringBuilder();

                SQL.AppendLine("SELECT IndustryId ,Code\t,Description_ENG FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Industry_Description WITH (NOLOCK)  WHERE EntityID = @I_strEntityID ");
                if ((Group_id != null))
                {
                    // Drops any industry code that already has a mapping to this group not marked
                    // 'N', so only unmapped industries are offered.
                    SQL.AppendLine(" AND Code NOT IN (SELECT IndustryCode FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CustomerGroup_Industry_Map WHERE Group_ID = @Group_id And Active_YN <> 'N') ");
                    oSQLParams[0] = this.oConn.GetINParameter("@Group_id", (Group_id), DbType.String);
                }
                else
                {
                    // With no group there is no exclusion clause, but the slot is still filled
                    // with an empty-string parameter.
                    oSQLParams[0] = this.oConn.GetINParameter("@Group_id", (""), DbType.String);
                }
                if ((strFndCrt != null))
                {
                    // The mode is matched by substring after upper-casing, and NAME is tested
                    // first: "byName" filters Description_ENG, "Code" filters Code, and any other
                    // text searches both columns.
                    if ((strFndCrt.ToUpperInvariant().Contains("NAME")))
                    {
                        SQL.AppendLine(" AND Description_ENG LIKE @strCustgrp ");
                    }
                    else if ((strFndCrt.ToUpperInvariant().Contains("CODE")))
                    {
                        SQL.AppendLine(" AND Code LIKE @strCustgrp ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND (Description_ENG LIKE @strCustgrp OR Code LIKE @strCustgrp ) ");
                    }
                }
                oSQLParams[1] = oConn.GetINParameter("@I_strEntityID", (I_strEntityID.ToString()), DbType.String);
                // A null strCustgrp concatenates to "%%", which matches every non-null value.
                oSQLParams[2] = oConn.GetINParameter("@strCustgrp", ("%" + strCustgrp + "%"), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oSQLParams);
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Joins the definition database's map to the common database's Industry_Description on the
        /// industry code and returns only active mappings. Group_id and strFndCrt add optional
        /// filters, using the same NAME/CODE/both choice as DB_Get_IndustryDetails.
        /// </summary>
        internal DataTable DB_Get_MappedIndustryDetails(string Group_id, string strCustgrp, string strFndCrt)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] oSQLParams = new IDbDataParameter[2];

                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT ID.IndustryId , ID.Code ,ID.Description_ENG , CGM.CustomerGroup,CGM.Group_ID FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CustomerGroup_Industry_Map CGM WITH (NOLOCK) ");
                SQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Industry_Description ID WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE  ID.Code = CGM.IndustryCode And Active_YN='Y' ");
                if ((Group_id != null))
                {
                    SQL.AppendLine(" AND Group_ID = @Group_id  ");
                }
                if ((strFndCrt != null || strFndCrt == ""))
                {
                    if ((strFndCrt.ToUpperInvariant().Contains("NAME")))
                    {
                        SQL.AppendLine(" AND ID.Description_ENG LIKE @strCustgrp ");
                    }
                    else if ((strFndCrt.ToUpperInvariant().Contains("CODE")))
                    {
                        SQL.AppendLine(" AND ID.Code LIKE @strCustgrp ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND (ID.Description_ENG LIKE @strCustgrp OR Code LIKE @strCustgrp ) ");
                    }
                }

                oSQLParams[0] = oConn.GetINParameter("@Group_id", (Group_id), DbType.String);
                oSQLParams[1] = oConn.GetINParameter("@strCustgrp", ("%" + strCustgrp + "%"), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oSQLParams);
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Adds each requested mapping unless an active row with the same industry id, code and
        /// group name already exists. The returned flag belongs to the last element processed, and
        /// an empty array returns false.
        /// </summary>
        internal bool DB_Insert_CustGroup_Industry_Map(saveIndustry[] IA_CustGroup)
        {
            System.Int32 iCount = default(System.Int32);
            bool blnFlag = false;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // One transaction is begun before the loop; each iteration then commits after an
                // insert or rolls back when it meets a duplicate.
                oConn.BeginTransaction(OnErrorAction.DoNothing);

                for (iCount = 0; iCount <= (IA_CustGroup.Length - 1); iCount++)
                {
                    SQL = new StringBuilder();
                    IDbDataParameter[] oSQLParams1 = new IDbDataParameter[3];
                    // The duplicate check ignores Group_Id and rows marked 'N', so a deactivated
                    // mapping can be added again as a new active row.
                    SQL.AppendLine(" SELECT IndustryId FROM " + PELRORIO_DBN.Instance().DefinitionDBName + " ..CustomerGroup_Industry_Map WHERE IndustryId = @IndustryId AND IndustryCode=@Industry_Code AND CustomerGroup = @CustGroup_Name AND Active_YN <> 'N' ");
                    oSQLParams1[0] = new SqlParameter("@IndustryId", IA_CustGroup[iCount].IndustryId);
                    oSQLParams1[1] = new SqlParameter("@Industry_Code", IA_CustGroup[iCount].Industry_Code);
                    oSQLParams1[2] = new SqlParameter("@CustGroup_Name", IA_CustGroup[iCount].CustGroup_Name);
                    DataTable DTO_Check = new DataTable();
                    DTO_Check = oConn.GetDataTable(SQL.ToString(), oSQLParams1);
                    if ((DTO_Check.Rows.Count == 0))
                    {
                        //Code to Insert Data in to CustomerGroup_Industry_Map

                        SQL = new StringBuilder();
                        IDbDataParameter[] oSQLParams = new IDbDataParameter[6];
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CustomerGroup_Industry_Map ");
                        SQL.AppendLine("(IndustryId,IndustryCode,Group_Id,CustomerGroup,Created_At,Created_By,Active_YN )");
                        SQL.AppendLine(" VALUES(@IndustryId,@Industry_Code,@CustGroup_ID,@CustGroup_Name,@CreatedAt,@CreatedBy,'Y' )");

                        oSQLParams[0] = new SqlParameter("@IndustryId", IA_CustGroup[iCount].IndustryId);
                        oSQLParams[1] = new SqlParameter("@Industry_Code", IA_CustGroup[iCount].Industry_Code);
                        oSQLParams[2] = new SqlParameter("@CustGroup_ID", IA_CustGroup[iCount].CustGroup_ID);
                        oSQLParams[3] = new SqlParameter("@CustGroup_Name", IA_CustGroup[iCount].CustGroup_Name);
                        oSQLParams[4] = new SqlParameter("@CreatedAt", IA_CustGroup[iCount].CreatedAt);
                        oSQLParams[5] = new SqlParameter("@CreatedBy", IA_CustGroup[iCount].CreatedBy);

                        blnFlag = oConn.ExecuteSQL(SQL.ToString(), oSQLParams);
                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    }
                    else
                    {
                        // A duplicate sets the flag to false, but a later element that inserts
                        // overwrites it.
                        oConn.RollBackTransaction(true);
                        blnFlag = false;
                    }
                }
                return blnFlag;
            }
            catch (System.Exception Ex)
            {
                oConn.RollBackTransaction(true);
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Deactivates each matching mapping by setting Active_YN to 'N' and recording VerifiedAt
        /// and VerifiedBy instead of deleting the row. An element that matches no row on id, code,
        /// group name and group id is skipped with a rollback.
        /// </summary>
        internal bool DB_Delete_CustGroup_Industry_Map(deleteIndustry[] IA_mapIndustry)
        {
            System.Int32 iCount = default(System.Int32);

            bool blnFlag = false;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                oConn.BeginTransaction(OnErrorAction.DoNothing);

                for (iCount = 0; iCount <= (IA_mapIndustry.Length - 1); iCount++)
                {
                    SQL = new StringBuilder();
                    IDbDataParameter[] oSQLParams1 = new IDbDataParameter[4];
                    // Unlike the insert check, this lookup does not filter on Active_YN, so a row
                    // already marked 'N' still matches and is updated again with new verification
                    // values.
                    SQL.AppendLine(" SELECT IndustryID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CustomerGroup_Industry_Map ");
                    SQL.AppendLine(" WHERE IndustryID = @mapIndustry_ID AND IndustryCode=@mapIndustry_Code AND CustomerGroup = @CustGroup_Name AND Group_id = @CustGroup_ID ");
                    oSQLParams1[0] = new SqlParameter("@mapIndustry_ID", IA_mapIndustry[iCount].mapIndustry_ID);
                    oSQLParams1[1] = new SqlParameter("@mapIndustry_Code", IA_mapIndustry[iCount].mapIndustry_Code);
                    oSQLParams1[2] = new SqlParameter("@CustGroup_Name", IA_mapIndustry[iCount].CustGroup_Name);
                    oSQLParams1[3] = new SqlParameter("@CustGroup_ID", IA_mapIndustry[iCount].CustGroup_ID);
                    DataTable DTO_Check = new DataTable();
                    DTO_Check = oConn.GetDataTable(SQL.ToString(), oSQLParams1);
                    if ((DTO_Check.Rows.Count > 0))
                    {
                        SQL = new StringBuilder();
                        IDbDataParameter[] oSQLParams = new IDbDataParameter[6];
                        SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().DefinitionDBName + "..CustomerGroup_Industry_Map ");
                        SQL.AppendLine(" Set Active_YN ='N' ,Verified_At = @VerifiedAt , Verified_By =@VerifiedBy ");
                        SQL.AppendLine(" WHERE IndustryID = @mapIndustry_ID AND IndustryCode= @mapIndustry_Code AND CustomerGroup = @CustGroup_Name AND Group_id = @CustGroup_ID ");
                        oSQLParams[0] = new SqlParameter("@mapIndustry_ID", IA_mapIndustry[iCount].mapIndustry_ID);
                        oSQLParams[1] = new SqlParameter("@mapIndustry_Code", IA_mapIndustry[iCount].mapIndustry_Code);
                        oSQLParams[2] = new SqlParameter("@CustGroup_Name", IA_mapIndustry[iCount].CustGroup_Name);
                        oSQLParams[3] = new SqlParameter("@CustGroup_ID", IA_mapIndustry[iCount].CustGroup_ID);
                        oSQLParams[4] = new SqlParameter("@VerifiedAt", IA_mapIndustry[iCount].VerifiedAt);
                        oSQLParams[5] = new SqlParameter("@VerifiedBy", IA_mapIndustry[iCount].VerifiedBy);

                        blnFlag = oConn.ExecuteSQL(SQL.ToString(), oSQLParams);
                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        blnFlag = false;
                    }
                }
                // As with insert, only the last element decides the result, and an empty array
                // gives false.
                return blnFlag;
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
