/*
 * Looks up account-type rows whose visibility map matches a LIKE pattern. An entity config value
 * decides whether they come from a legacy lookup table or the definition table. The single method
 * builds the SQL in a StringBuilder, binds parameters through the accessor field and returns the
 * resulting DataTable. The accessor is created on demand and cleared in the finally block, so each
 * call fetches its own from the factory.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    internal class AttachAccount
    {
        /// <summary>
        /// Database accessor, created on demand inside the call and reset to null when the call
        /// ends, whether it succeeds or throws.
        /// </summary>
        private IFINIQDBAccess oConn;

        internal DataTable DB_Get_ACType_By_Visibility_Bitmap(
            string VisibilityPattern,
            long EntityID,
            string RestrictionCode,
            bool IsMultiEntityEnabled)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                // The finally block always clears the field, so a new accessor for the DCD
                // database is fetched on every call.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                IDbDataParameter[] oParamArr = new IDbDataParameter[2];

                // The value is compared after ToUpper, so "old", "Old" and "OLD" all pick the
                // legacy table. A missing setting yields "" and takes the definition-table branch.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ACCodeSource", EntityID, "").ToUpper() == "OLD")
                {
                    SQL.AppendLine("SELECT ");
                    // Legacy columns are aliased to the definition table's names, with NULL for
                    // columns the lookup table lacks, so callers see the same column names from
                    // either branch.
                    SQL.AppendLine(" LookupID [AC_Type_ID], NULL [Entity_ID], Their_Code [AC_Type_Code], NULL [AC_Type_Desc], ");
                    // Export_Code is the last three characters of Their_Code, e.g. 'ABC123' gives
                    // '123'.
                    SQL.AppendLine(" Our_Code [Our_Code], Our_SubCode [Our_SubCode], Right(Their_Code, 3) [Export_Code], Visibility_Bitmap [Visibility_Map], ");
                    SQL.AppendLine(" NULL [AC_No_BasedYN], NULL [Tenor_BasedYN], NULL [AC_No_RequiredYN], NULL [Tenor_RequiredYN], NULL [Early_Uplift_RequiredYN], ");
                    SQL.AppendLine(" NULL [Residual_RelatedYN], NULL [Created_By], NULL [Created_At], NULL [Updated_By], NULL [Updated_At], NULL [ActiveYN], ");
                    SQL.AppendLine(" Misc1 [Misc1], Misc2 [Misc2], Misc3 [Misc3], Misc4 [Misc4], Misc5 [Misc5] ");
                    SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..AttAcc_Lookup ").Append(DB_Com_Methods.WNLC());
                    // LIKE is used rather than equality, so wildcards in the caller's pattern
                    // decide the matches, e.g. '1%' matches any map starting with 1.
                    SQL.AppendLine(" WHERE Visibility_Bitmap like  @VisibilityPattern ");
                    SQL.AppendLine(" ORDER BY Their_Code");

                    oParamArr[0] = oConn.GetINParameter("@VisibilityPattern", VisibilityPattern, DbType.String);

                }
                else
                {
                    SQL.AppendLine("SELECT AC_Type_ID,Entity_ID,AC_Type_Code,AC_Type_Desc,Our_Code,Our_SubCode,Export_Code,Visibility_Map,AC_No_BasedYN,");
                    SQL.AppendLine(" Tenor_BasedYN,AC_No_RequiredYN,Tenor_RequiredYN,Early_Uplift_RequiredYN,Residual_RelatedYN,Created_By,Created_At,Updated_By ");
                    SQL.AppendLine(" ,Updated_At,ActiveYN,Misc1,Misc2,Misc3,Misc4,Misc5");
                    // These columns are selected only when they exist in the table, so the
                    // returned column set depends on the schema.
                    if (oConn.ColumnExists("ACTypeDefinition", "AC_Category"))
                        SQL.AppendLine(" ,AC_Category");
                    if (oConn.ColumnExists("ACTypeDefinition", "Thick_Thin_Visibility"))
                        SQL.AppendLine(" ,Thick_Thin_Visibility");
                    SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..ACTypeDefinition ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" WHERE ");
                    // An EntityID of 0, or multi-entity turned off, drops the entity filter and
                    // returns rows for every entity.
                    if (IsMultiEntityEnabled && EntityID != 0)
                        SQL.AppendLine(" Entity_ID = @EntityID  AND ");
                    SQL.AppendLine(" ActiveYN = 'Y' ");
                    SQL.AppendLine(" AND Visibility_Map like @VisibilityPattern  ");
                    // The setting is matched by prefix after upper-casing, so "y" and "Yes" both
                    // count, and a non-empty RestrictionCode is also required. When both hold,
                    // codes listed as active 'DCD COMMODITY' restrictions are excluded.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowSpecialProcessingForMetalsInDCD", EntityID, "").ToUpper().ToString().StartsWith("Y", StringComparison.Ordinal) && !string.IsNullOrEmpty(RestrictionCode))
                    {
                        SQL.AppendLine(" AND AC_Type_Code NOT IN");
                        SQL.AppendLine(" (");
                        SQL.AppendLine(" Select PRM_Object_Value");
                        SQL.AppendLine(" From ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Product_Restriction_Matrix").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where PRM_Object_type=@RestrictionCode  ");
                        SQL.AppendLine(" AND PRM_Product_Code='DCD COMMODITY'");
                        SQL.AppendLine(" AND PRM_Active_YN='Y'");
                        if (IsMultiEntityEnabled && EntityID != 0)
                            SQL.AppendLine(" AND PRM_Entity_ID = @EntityID  ");
                        SQL.AppendLine(" )");
                    }
                    SQL.AppendLine("ORDER BY AC_Type_Code");

                    // This branch binds three parameters, so the two-slot array is grown to three.
                    Array.Resize(ref oParamArr, 3);
                    oParamArr[0] = oConn.GetINParameter("@VisibilityPattern", VisibilityPattern, DbType.String);
                    oParamArr[1] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                    oParamArr[2] = oConn.GetINParameter("@RestrictionCode", RestrictionCode, DbType.String);
                }

                return oConn.GetDataTable(SQL.ToString(), oParamArr);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
