/*
 * Data access for the FXCASHPricerMetaDATA table in the DCD database: a filtered listing that can
 * be paged, an insert-or-update keyed on ID, two count-based existence checks and a delete by ID.
 * Every method asks the factory for a new accessor, stores it in oConn, builds its SQL in a local
 * StringBuilder and runs it once. DB_Insert_UpdateFXCashPricer calls CheckDuplicate first to
 * choose between INSERT and UPDATE. Exceptions are passed on to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Service.FxCashPricer;

namespace PelroRio.Service.FxCashPricer.DB_Provider
{
    internal class DB_FxCashPricer
    {
        /// <summary>
        /// Holds the accessor from the most recent call. Each method replaces it, so it carries no
        /// state from one call to the next.
        /// </summary>
        IFINIQDBAccess oConn;
        private static DB_FxCashPricer _Instance;

        /// <summary>
        /// Each call builds a new instance and overwrites _Instance, so two callers never receive
        /// the same object.
        /// </summary>
        internal static DB_FxCashPricer GetInstance()
        {
            try
            {
                _Instance = new DB_FxCashPricer();
            }
            catch(Exception e)
            {
                throw e;
            }
            
            return _Instance;
        }

        internal DataTable DB_FXCASHPricerMetaDATADetail(long EntityId, string Mode, int PageNumber, int PageSize, string SearchText)
        {
            try
            {
                StringBuilder SQL = new StringBuilder();
                List<IDbDataParameter> oParamL = new List<IDbDataParameter>();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // COUNT(1) OVER () puts the total number of matching rows into a Records column on
                // every row. The window is computed before OFFSET/FETCH, so it gives the full
                // total even when only one page is returned.
                SQL.Append("SELECT COUNT(1) OVER () [Records], * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..FXCASHPricerMetaDATA").AppendLine(DB_Com_Methods.WNLC());
                // EntityId is a long, so concatenating it into the text yields only digits.
                SQL.AppendLine("where EntityID =" + EntityId + "");
                // Mode "ALL" in any letter case, such as "all", skips the mode filter, and any
                // other value filters on it. A null Mode throws here, before the query runs.
                if (Mode.ToUpper() != "ALL")
                {
                    SQL.AppendLine("And Mode=@Mode");
                    oParamL.Add(oConn.GetINParameter("@Mode", Mode, DbType.String));
                }
                // Only the empty string skips the search. A null SearchText passes this test, is
                // bound as an empty string and then matches every non-null FieldName through '%%'.
                if (SearchText != "")
                {
                    SQL.AppendLine("And FieldName like '%' + @SearchText + '%'");
                    oParamL.Add(oConn.GetINParameter("@SearchText", SearchText ?? string.Empty, DbType.String));
                }
                // Paging applies only when both values are non-zero. For example, PageNumber 3 and
                // PageSize 20 give OFFSET 40 ROWS FETCH NEXT 20 ROWS ONLY, which is rows 41 to 60
                // by FieldName. A zero in either value returns all matching rows with no ORDER BY.
                if(PageNumber != 0 && PageSize != 0)
                {
                    SQL.AppendLine(" order by FieldName  asc");
                    SQL.AppendLine(" OFFSET((" + PageNumber + "- 1) *" + PageSize + ") ROWS");
                    SQL.AppendLine(" FETCH NEXT " + PageSize + " ROWS ONLY");
                }
                return oConn.GetDataTable(SQL.ToString(), oParamL.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        internal bool DB_Insert_UpdateFXCashPricer(FxCashPricerContracts FxCashPricerContracts)
        {
            try
            {
                // All fifteen parameters are bound for both branches. The update uses all fifteen,
                // while the insert uses twelve and leaves @ID, @UpdatedAt and @UpdatedBy
                // unreferenced.
                IDbDataParameter[] oDbPara = new IDbDataParameter[15];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                oDbPara[0] = oConn.GetINParameter("@FieldName", FxCashPricerContracts.FieldName, DbType.String);
                oDbPara[1] = oConn.GetINParameter("@Mode", FxCashPricerContracts.Mode, DbType.String);
                oDbPara[2] = oConn.GetINParameter("@ForeColor", FxCashPricerContracts.ForeColor, DbType.String);
                oDbPara[3] = oConn.GetINParameter("@BackColor", FxCashPricerContracts.BackColor, DbType.String);
                oDbPara[4] = oConn.GetINParameter("@EntityID", FxCashPricerContracts.EntityID, DbType.String);
                oDbPara[5] = oConn.GetINParameter("@VisibleYN", FxCashPricerContracts.VisibleYN, DbType.String);
                oDbPara[6] = oConn.GetINParameter("@ReadOnlyYN", FxCashPricerContracts.ReadOnlyYN, DbType.String);
                oDbPara[7] = oConn.GetINParameter("@DisplayText", FxCashPricerContracts.DisplayText, DbType.String);
                oDbPara[8] = oConn.GetINParameter("@FontWeight", FxCashPricerContracts.FontWeight, DbType.String);
                oDbPara[9] = oConn.GetINParameter("@FontSize", FxCashPricerContracts.FontSize, DbType.String);
                oDbPara[10] = oConn.GetINParameter("@FontName", FxCashPricerContracts.FontName, DbType.String);
                oDbPara[11] =oConn.GetINParameter("@ID", FxCashPricerContracts.ID, DbType.String);
                oDbPara[12] = oConn.GetINParameter("@UpdatedAt", FxCashPricerContracts.UpdatedAt, DbType.String);
                oDbPara[13] = oConn.GetINParameter("@UpdatedBy", FxCashPricerContracts.UpdatedBy, DbType.String);
                oDbPara[14] = oConn.GetINParameter("@MandatoryOptionYN", FxCashPricerContracts.MandatoryOptionYN, DbType.String);
                StringBuilder SQL = new StringBuilder();

                // CheckDuplicate returns true when no row has this ID. An unknown or null ID
                // therefore leads to an insert, which supplies no ID column value, and an existing
                // ID leads to an update of that row.
                if (CheckDuplicate(FxCashPricerContracts.ID))
                {
                    SQL.Append("insert into " + PELRORIO_DBN.Instance().DCDDBName + "..FXCASHPricerMetaDATA");
                    SQL.AppendLine("(FieldName,Mode,ForeColor,BackColor,EntityID,VisibleYN,ReadOnlyYN,DisplayText,FontWeight,FontSize,FontName,MandatoryOptionYN) ");
                    SQL.AppendLine("values(@FieldName,@Mode,@ForeColor,@BackColor,@EntityID,@VisibleYN,@ReadOnlyYN,@DisplayText,@FontWeight,@FontSize,@FontName,@MandatoryOptionYN) ");
                }
                else
                {
                    SQL.Append("update " + PELRORIO_DBN.Instance().DCDDBName + "..FXCASHPricerMetaDATA ");
                    SQL.AppendLine("set FieldName = @FieldName ,Mode = @Mode ,ForeColor=@ForeColor ,BackColor =@BackColor  ,EntityID=@EntityID ,VisibleYN=@VisibleYN ,ReadOnlyYN=@ReadOnlyYN ,DisplayText=@DisplayText,FontWeight=@FontWeight,FontSize=@FontSize,FontName=@FontName,UpdatedAt=@UpdatedAt,UpdatedBy=@UpdatedBy,MandatoryOptionYN=@MandatoryOptionYN  ");
                    SQL.AppendLine("where ID = @ID ");
                }
                // ExecuteSQL's result is returned as it is, and no transaction wraps the
                // statement.
                if (oConn.ExecuteSQL(SQL.ToString(),oDbPara))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Returns true when the ID is absent: a count of 0, a null table or no rows. A count of 1
        /// or more gives false. A null ID is compared as an empty string.
        /// </summary>
        internal bool CheckDuplicate(string ID)
        {
            try
            {
                StringBuilder SQL = new StringBuilder();
                IDbDataParameter[] oDbPara = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                oDbPara[0] = oConn.GetINParameter("@ID", ID ?? string.Empty, DbType.String);
                SQL.Append("select Count(*) from " + PELRORIO_DBN.Instance().DCDDBName + "..FXCASHPricerMetaDATA ");
                SQL.AppendLine("where ID = @ID");
                DataTable dT = oConn.GetDataTable(SQL.ToString(), oDbPara);
                if (dT == null || dT.Rows.Count == 0 || Convert.ToInt32(dT.Rows[0][0]) <= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true when no other row has the same FieldName, Mode and EntityID, and false
        /// otherwise. A non-empty ID excludes that row, so a record being edited does not count
        /// against itself; for example, editing ID 7 with a FieldName that only row 7 holds gives
        /// true.
        /// </summary>
        internal bool DB_CheckDuplicateRecords(string FieldName,string Mode , Int64 EntityID,string ID)
        {
            try
            {
                StringBuilder SQL = new StringBuilder();
                List<IDbDataParameter> oParamL = new List<IDbDataParameter>();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.Append("select Count(*) from " + PELRORIO_DBN.Instance().DCDDBName + "..FXCASHPricerMetaDATA ");
                SQL.AppendLine("where FieldName = @FieldName and Mode = @Mode and EntityID= "+EntityID+"");
                oParamL.Add(oConn.GetINParameter("@FieldName", FieldName ?? string.Empty, DbType.String));
                oParamL.Add(oConn.GetINParameter("@Mode", Mode ?? string.Empty, DbType.String));
                // A null ID also passes this test and adds "ID <> @ID", which the ?? below binds
                // as an empty string.
                if(ID !="")
                {
                    SQL.AppendLine("and ID <> @ID");
                    oParamL.Add(oConn.GetINParameter("@ID", ID ?? string.Empty, DbType.String));
                }
                DataTable dT = oConn.GetDataTable(SQL.ToString(), oParamL.ToArray());
                if (dT == null || dT.Rows.Count == 0 || Convert.ToInt32(dT.Rows[0][0]) <= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal bool DB_DeleteFXCashPricerDetail(string ID)
        {
            try
            {
                StringBuilder SQL = new StringBuilder();
                IDbDataParameter[] oDbPara = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                oDbPara[0] = oConn.GetINParameter("@ID", ID ?? string.Empty, DbType.String);
                // Deletes by ID alone, and ExecuteSQL's boolean is returned unchanged.
                SQL.Append("Delete from " + PELRORIO_DBN.Instance().DCDDBName + "..FXCASHPricerMetaDATA ");
                SQL.AppendLine("where ID = @ID");
                if(oConn.ExecuteSQL(SQL.ToString(), oDbPara))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
