/*
 * Reads tax setup rows for an entity from Entity_Tax_Master, and the rows of Tax_UnderLined_Type,
 * both qualified with the database name from DCDDBName. The three methods share the SQL and oConn
 * fields. Each builds a new query text and fetches an accessor when oConn is null. Each clears
 * both fields in finally, so after any call returns or throws, the next call starts with a new
 * accessor.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Static.Common_Data;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    internal class TaxRateToCustomer
    {
        StringBuilder SQL;
        IFINIQDBAccess oConn;

        /// <summary>
        /// Returns every listed column for rows matching both the entity id and the tax type, with
        /// both values bound as string parameters.
        /// </summary>
        internal DataTable DB_Get_EntityTaxMapping_Data(string EntityID, string TaxType)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                IDbDataParameter[] arrPara = new IDbDataParameter[2];

                SQL.AppendLine("SELECT  ");
                SQL.AppendLine("  TaxID,Entity_ID,Entity_Code,Entity_Name,Tax_Type,Fixed_Rate_YN,Tax_Rate,Tax_Pointer, ");
                SQL.AppendLine("  Tax_FreeSlab_Amt,Tax_FreeSlab_Ccy,Tax_Underlined_Type,Customer_Tax_Residency,CreatedAt,CreatedBy,UpdatedAt,UpdatedBy,Misc1,Misc2,Misc3,Misc4,Misc5,Tax_Threshold  ");
                // The FROM line is continued with Append calls that add no line break. The leading
                // space in the WHERE text keeps it apart from the table and WNLC text.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Entity_Tax_Master ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Entity_ID=@EntityID  AND Tax_Type=@TaxType ");

                arrPara[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                arrPara[1] = oConn.GetINParameter("@TaxType", TaxType, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// Takes no filter and returns only ID, Code and UnderlineType for every row of
        /// Tax_UnderLined_Type.
        /// </summary>
        internal DataTable DB_Get_Tax_Underlinded_Type_Data()
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL.AppendLine("SELECT  ");
                SQL.AppendLine("  ID,Code,UnderlineType");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Tax_UnderLined_Type ").Append(DB_Com_Methods.WNLC());

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// The first flag picks the shape of the result. "N", after trimming and upper-casing (so "
        /// n " also counts), returns only Tax_Type; anything else returns the full row. A null flag
        /// throws at Trim before any query is built.
        /// </summary>
        internal DataTable DB_GetTaxTypeData(string EntityID, string CustomerCreationDate, string EnableMultiPeriodTaxSetupAtAccountLevel, String DCDMOD_EnableMultiPeriodTaxSetup)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                // Two slots are reserved up front; the second stays null unless the date filter
                // below is added.
                IDbDataParameter[] oParam = new IDbDataParameter[2] { null, null };

                if (EnableMultiPeriodTaxSetupAtAccountLevel.Trim().ToUpper() == "N")
                {
                    SQL.AppendLine("SELECT Tax_Type ");
                    SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Entity_Tax_Master ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" WHERE Entity_Id=@EntityID ");
                    oParam[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                }
                else
                {
                    SQL.AppendLine("SELECT  ");
                    SQL.AppendLine("  TaxID,Entity_ID,Entity_Code,Entity_Name,Tax_Type,Fixed_Rate_YN,Tax_Rate,Tax_Pointer, ");
                    SQL.AppendLine("  Tax_FreeSlab_Amt,Tax_FreeSlab_Ccy,Tax_Underlined_Type,Customer_Tax_Residency,CreatedAt,CreatedBy,UpdatedAt,UpdatedBy,Misc1,Misc2,Misc3,Misc4,Misc5,Tax_Threshold  ");
                    SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Entity_Tax_Master ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" WHERE Entity_Id=@EntityID  ");

                    oParam[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);

                    // This flag is read only when the first flag is not "N". With "Y", a row is
                    // kept only when its Misc5, converted to datetime, is on or after the customer
                    // creation date; a row whose Misc5 is earlier is dropped.
                    if (DCDMOD_EnableMultiPeriodTaxSetup.Trim().ToUpper() == "Y")
                    {
                        SQL.AppendLine(" AND  convert(datetime,@CustomerCreationDate  ) <= convert(datetime, misc5) ");
                        oParam[1] = oConn.GetINParameter("@CustomerCreationDate", CustomerCreationDate, DbType.String);
                    }
                }
                return oConn.GetDataTable(SQL.ToString(), oParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }
    }
}
