/*
 * Builds and runs SQL against the Country_Master table. One method reads every row sorted by
 * Country_Code. The other inserts a row, rewrites a row, or changes a row's Active_YN_Flag,
 * depending on the option passed. The class has no fields, and each call gets its own accessor
 * from the factory, so the two methods can be called in any order. The write method first builds a
 * query text and a matching parameter array, then runs it inside a transaction. The transaction is
 * committed when execution reports success and rolled back otherwise. Failures are rethrown
 * wrapped with the method name, keeping the original exception as the inner one.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Static.Country_Setup;
using PelroRio.DataContracts.Static.CustomerAccount;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.Static.Country_Setup.DB_Provider
{
    /// <summary>
    /// Country class 
    /// </summary>
    internal class CountrySetup
    {
        #region DB_Get_Country_Master
        /// <summary>
        /// To retrieve the Country Master details
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Get_Country_Master()
        {
            IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder Sql_Query = new StringBuilder();
            try
            {
                // The db..table form names the database with its default schema. There is no WHERE
                // clause, so rows with every Active_YN_Flag value are returned, ordered by
                // Country_Code.
                Sql_Query.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Country_Master " + DB_Com_Methods.WNLC() + " ORDER By Country_Code");
                return oConn.GetDataTable(Sql_Query.ToString());
            }
            catch (Exception ex)
            {
                // The message is prefixed with the method name, and the caught exception is kept
                // as the inner exception, so its details stay reachable.
                throw new Exception("Error occurred at DB_Get_Country_Master : " + ex.Message, ex);
            }
            finally
            {
                oConn = null;
                Sql_Query = null;
            }
        }
        #endregion
        #region DB_Insert_Update_Country_Details
        /// <summary>
        /// To update the COuntry Details
        /// </summary>
        ///  <param name="I_UdtCountryMaster"></param>
        ///  <param name="I_udtOption"></param>
        /// <param name="strActive"></param>
        /// <returns>True-Success,False-failure</returns>
        internal bool DB_Insert_Update_Country_Details(InsertUpdateOptions I_udtOption, PelroRio_Country_Details I_UdtCountryMaster, String strActive, String CaptureCountryIdInCountrySetup)
        {
            // The write queries below name Country_Master without a database prefix, so they run
            // against whichever database this accessor connects to.
            IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder oQuery = new StringBuilder();
            //declare Array to hold the parameters
            IDbDataParameter[] arrPara = new IDbDataParameter[] { };
            try
            {
                //initialize the Array depending on query to execute
                if (I_udtOption == InsertUpdateOptions.INSERT)
                {
                    // Both conditional blocks below test this one flag. When the check reports
                    // true, Country_Id is left out of both the column list and VALUES. When it
                    // reports false, it appears in both, so the two lists stay aligned.
                    bool IdentitySet = oConn.IsIdentitySet("Country_Master", "Country_Id");
                    // Fourteen slots, one per placeholder from @strCountry_Code to @strMisc3.
                    arrPara = new IDbDataParameter[14];
                    oQuery.AppendLine("INSERT INTO Country_Master (");
                    if (!IdentitySet)
                    {
                        oQuery.AppendLine("Country_Id,");
                    }
                    oQuery.AppendLine(" Country_Code,Country_Name,Country_FullName,");
                    oQuery.AppendLine(" Country_Currency,Country_Capital,Country_Region,");
                    oQuery.AppendLine(" Country_Block,Country_Type,Rating_Short_Term,");
                    oQuery.AppendLine(" Rating_Long_Term,Active_YN_Flag,Misc1,Misc2,Misc3)");
                    oQuery.AppendLine(" Values(");
                    if (!IdentitySet)
                    {
                        // The comparison is case sensitive, so only an exact "Y" uses the caller's
                        // Country_ID; any other value, including null, takes the number from
                        // GetNextValue. Either way the id is written into the SQL text as a
                        // literal, e.g. a Country_ID of 42 adds the line "42,".
                        if (CaptureCountryIdInCountrySetup == "Y")
                        {
                            oQuery.AppendLine(I_UdtCountryMaster.Country_ID.ToString() + ",");
                        }
                        else
                        {
                            oQuery.AppendLine(DB_Com_Methods.GetNextValue(oConn, "Country_Master", "Country_Id").ToString() + ",");
                        }
                    }
                    // The first placeholder has no leading comma because the optional id line
                    // already ends with one. Every following line starts with the comma that
                    // separates it.
                    oQuery.AppendLine(" @strCountry_Code ");
                    oQuery.AppendLine(",@strCountry_Name ");
                    oQuery.AppendLine(",@strCountry_FullName ");
                    oQuery.AppendLine(",@strCountry_Currency ");
                    oQuery.AppendLine(",@strCountry_Capital ");
                    oQuery.AppendLine(",@strCountry_Region ");
                    oQuery.AppendLine(",@strCountry_Block ");
                    oQuery.AppendLine(",@strCountry_Type ");
                    oQuery.AppendLine(",@strRating_Short_Term ");
                    oQuery.AppendLine(",@strRating_Long_Term ");
                    oQuery.AppendLine(",@strActive_YN_Flag");
                    oQuery.AppendLine(",@strMisc1 ");
                    oQuery.AppendLine(",@strMisc2");
                    oQuery.AppendLine(",@strMisc3");
                    oQuery.AppendLine(")");


                    // Each value is bound by name to its placeholder and sent as DbType.String.
                    // Active_YN_Flag here comes from the contract, not from strActive, which only
                    // the DELETE branch reads.
                    arrPara[0] = oConn.GetINParameter("@strCountry_Code", I_UdtCountryMaster.Country_Code, DbType.String);
                    arrPara[1] = oConn.GetINParameter("@strCountry_Name", I_UdtCountryMaster.Country_Name, DbType.String);
                    arrPara[2] = oConn.GetINParameter("@strCountry_FullName", I_UdtCountryMaster.Country_FullName, DbType.String);
                    arrPara[3] = oConn.GetINParameter("@strCountry_Currency", I_UdtCountryMaster.Country_Currency, DbType.String);
                    arrPara[4] = oConn.GetINParameter("@strCountry_Capital", I_UdtCountryMaster.Country_Capital, DbType.String);
                    arrPara[5] = oConn.GetINParameter("@strCountry_Region", I_UdtCountryMaster.Country_Region, DbType.String);
                    arrPara[6] = oConn.GetINParameter("@strCountry_Block", I_UdtCountryMaster.Country_Block, DbType.String);
                    arrPara[7] = oConn.GetINParameter("@strCountry_Type", I_UdtCountryMaster.Country_Type, DbType.String);
                    arrPara[8] = oConn.GetINParameter("@strRating_Short_Term", I_UdtCountryMaster.Rating_Short_Term, DbType.String);
                    arrPara[9] = oConn.GetINParameter("@strRating_Long_Term", I_UdtCountryMaster.Rating_Long_Term, DbType.String);
                    arrPara[10] = oConn.GetINParameter("@strActive_YN_Flag", I_UdtCountryMaster.Active_YN_Flag, DbType.String);
                    arrPara[11] = oConn.GetINParameter("@strMisc1", I_UdtCountryMaster.Misc1, DbType.String);
                    arrPara[12] = oConn.GetINParameter("@strMisc2", I_UdtCountryMaster.Misc2, DbType.String);
                    arrPara[13] = oConn.GetINParameter("@strMisc3", I_UdtCountryMaster.Misc3, DbType.String);
                }
                else if (I_udtOption == InsertUpdateOptions.UPDATE)
                {
                    // Fifteen slots: the thirteen columns set below, the Country_ID written back,
                    // and Country_Code, used only to find the row.
                    arrPara = new IDbDataParameter[15];

                    arrPara[0] = oConn.GetINParameter("@strCountry_Name", I_UdtCountryMaster.Country_Name, DbType.String);
                    arrPara[1] = oConn.GetINParameter("@strCountry_FullName", I_UdtCountryMaster.Country_FullName, DbType.String);
                    arrPara[2] = oConn.GetINParameter("@strCountry_Currency", I_UdtCountryMaster.Country_Currency, DbType.String);
                    arrPara[3] = oConn.GetINParameter("@strCountry_Capital", I_UdtCountryMaster.Country_Capital, DbType.String);
                    arrPara[4] = oConn.GetINParameter("@strCountry_Region", I_UdtCountryMaster.Country_Region, DbType.String);
                    arrPara[5] = oConn.GetINParameter("@strCountry_Block", I_UdtCountryMaster.Country_Block, DbType.String);
                    arrPara[6] = oConn.GetINParameter("@strCountry_Type", I_UdtCountryMaster.Country_Type, DbType.String);
                    arrPara[7] = oConn.GetINParameter("@strRating_Short_Term", I_UdtCountryMaster.Rating_Short_Term, DbType.String);
                    arrPara[8] = oConn.GetINParameter("@strRating_Long_Term", I_UdtCountryMaster.Rating_Long_Term, DbType.String);
                    arrPara[9] = oConn.GetINParameter("@strActive_YN_Flag", I_UdtCountryMaster.Active_YN_Flag, DbType.String);
                    arrPara[10] = oConn.GetINParameter("@strMisc1", I_UdtCountryMaster.Misc1, DbType.String);
                    arrPara[11] = oConn.GetINParameter("@strMisc2", I_UdtCountryMaster.Misc2, DbType.String);
                    arrPara[12] = oConn.GetINParameter("@strMisc3", I_UdtCountryMaster.Misc3, DbType.String);
                    // Country_ID is converted to text and bound as a string, and the update writes
                    // it back, so the matched row takes whatever id the contract carries.
                    arrPara[13] = oConn.GetINParameter("@strCountry_ID", I_UdtCountryMaster.Country_ID.ToString(), DbType.String);
                    arrPara[14] = oConn.GetINParameter("@strCountry_Code", I_UdtCountryMaster.Country_Code, DbType.String);


                    oQuery.AppendLine("UPDATE Country_Master SET ");
                    oQuery.AppendLine("Country_Name=@strCountry_Name");
                    oQuery.AppendLine(",Country_FullName=@strCountry_FullName");
                    oQuery.AppendLine(",Country_Currency=@strCountry_Currency");
                    oQuery.AppendLine(",Country_Capital=@strCountry_Capital");
                    oQuery.AppendLine(",Country_Region=@strCountry_Region");
                    oQuery.AppendLine(",Country_Block=@strCountry_Block");
                    oQuery.AppendLine(",Country_Type=@strCountry_Type");
                    oQuery.AppendLine(",Rating_Short_Term=@strRating_Short_Term");
                    oQuery.AppendLine(",Rating_Long_Term=@strRating_Long_Term");
                    oQuery.AppendLine(",Active_YN_Flag=@strActive_YN_Flag");
                    oQuery.AppendLine(",Misc1=@strMisc1");
                    oQuery.AppendLine(",Misc2=@strMisc2");
                    oQuery.AppendLine(",Misc3=@strMisc3");
                    oQuery.AppendLine(",Country_ID=@strCountry_ID ");
                    // Rows are matched by Country_Code, so this branch cannot change a country's
                    // code, and every row sharing that code is updated.
                    oQuery.AppendLine(" WHERE Country_Code=@strCountry_Code");
                }
                else if (I_udtOption == InsertUpdateOptions.DELETE && strActive != null)
                {
                    // This DELETE option removes nothing. It only sets Active_YN_Flag to strActive
                    // on the rows with the given code, and the branch is taken only when strActive
                    // is not null.
                    arrPara = new IDbDataParameter[2];
                    arrPara[0] = oConn.GetINParameter("@strActive", strActive, DbType.String);
                    arrPara[1] = oConn.GetINParameter("@strCountry_Code", I_UdtCountryMaster.Country_Code, DbType.String);

                    oQuery.AppendLine("UPDATE Country_Master SET Active_YN_Flag=@strActive WHERE Country_Code=@strCountry_Code");
                }
                // When no branch above matched, for example DELETE with a null strActive,
                // execution reaches this point with an empty query and the empty parameter array
                // declared earlier.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                //Execute Sql
                if (oConn.ExecuteSQL(oQuery.ToString(), arrPara))
                {
                    // A true result from ExecuteSQL commits and returns true; a false result rolls
                    // back and returns false. Exceptions go to the wrapping catch below instead.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Insert_Update_Country_Details : " + ex.Message, ex);
            }
            finally
            {
                oConn = null;
                oQuery = null;
            }
        }
        #endregion
    }
}
