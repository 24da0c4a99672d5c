/*
 * Reads and writes rule master and rule detail rows in the common database, and asset definitions
 * in the definition database, for the rule engine service. Each public method asks
 * PELRORIO_DB_FACTORY for an accessor, builds SQL in a StringBuilder, runs it through the
 * accessor, and clears the shared fields in its finally block, so nothing carries over between
 * calls. Lookups by key pass caller values as parameters, while the save and import paths write
 * values inline through SqlText. Every failure surfaces as a FaultException carrying the innermost
 * exception's message.
 */
#region NameSpaces
using System.Data;
using System;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using Pelrorio.Services.RuleEngineDetails.DataContract;
using System.ServiceModel;
#endregion

namespace Pelrorio.Services.RuleEngineDetails.DB_DataProvider
{
    /// <summary>
    /// The only state is the two fields below, which the methods replace on entry and set to null
    /// on exit.
    /// </summary>
    public class DP_RuleDetails
    {
        /// <summary>
        /// SQL text for the current statement; methods replace it with a new builder before each
        /// statement.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor for the current call; set from the factory at the start of each method and
        /// nulled in finally.
        /// </summary>
        IFINIQDBAccess Con;

        /// <summary>
        /// Wraps a caller-supplied table or column name in square brackets and doubles every ']'
        /// inside it, so the name cannot close the bracket early; for example a]b becomes [a]]b].
        /// Null becomes the empty name [].
        /// </summary>
        private static string QuoteSqlIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Builds a single-quoted SQL literal from the value after Core_String.gFixSQLString
        /// processes it; null is replaced by an empty string first, so that call never receives
        /// null.
        /// </summary>
        private static string SqlText(string value)
        {
            return "'" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(value ?? "") + "'";
        }

        /// <summary>
        /// Returns rules as Name/ID pairs, where Name joins the id and the description with a pipe;
        /// for example id 5 with description Tax gives 5|Tax. Only the mode RM_DETAILS, compared
        /// after trimming and case-sensitively, restricts the result to the rule with I_RM_ID_11.
        /// Any other mode returns every rule, and the parameter is still passed even though the SQL
        /// does not use it. A null mode throws and is reported as a FaultException.
        /// </summary>
        public DataTable DB_Get_Rule(string I_APP_MODE_6, int I_RM_ID_11)
        {
            try
            {
                IDbDataParameter[] oDbDataParameter = new IDbDataParameter[1];
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine(" SELECT convert(varchar,RM_ID) + '|' + RM_Description as [Name], RM_ID as [ID] ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master" + DB_Com_Methods.WNLC());
                if (I_APP_MODE_6.Trim() == "RM_DETAILS")
                {
                    strSQL.AppendLine(" WHERE RM_ID = @I_RM_ID_11");
                }
                // The id is sent as a string parameter rather than an int.
                oDbDataParameter[0] = Con.GetINParameter("@I_RM_ID_11", I_RM_ID_11.ToString(), System.Data.DbType.String);
                strSQL.AppendLine(" ORDER BY RM_Id");

                return Con.GetDataTable(strSQL.ToString(), oDbDataParameter);

            }
            catch (Exception ex)
            {
                // GetBaseException unwraps inner exceptions, so the FaultException carries the
                // deepest cause's message rather than the message of any wrapper.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Cleared whether the method returned or threw, so the fields hold nothing after
                // the call.
                Con = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns every detail row of one rule master, filtered on RD_RM_ID and ordered by RD_Id.
        /// </summary>
        public DataTable DB_Get_Rule_Engine_Details(int Rule)
        {
            try
            {
                IDbDataParameter[] oDbDataParameter = new IDbDataParameter[1];
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT ");
                strSQL.AppendLine(" RD_ID ");
                strSQL.AppendLine(" ,RD_RM_ID ");
                strSQL.AppendLine(" ,RD_Seq_No ");
                strSQL.AppendLine(" ,RD_Condition_Text ");
                strSQL.AppendLine(" ,RD_Result_Text ");
                strSQL.AppendLine(" ,RD_Payment_Type");
                strSQL.AppendLine(" ,RD_Asset ");
                strSQL.AppendLine(" ,RD_Result_Text ");
                strSQL.AppendLine(" ,RD_Start_Date");
                strSQL.AppendLine(" ,RD_End_Date");
                strSQL.AppendLine(" ,RD_Formula");
                // Turns the stored flag into text: Y gives YES, while N, NULL or any other value
                // gives NO.
                strSQL.AppendLine(" ,Case When RD_Active_YN = 'N' Then 'NO' When RD_Active_YN = 'Y' Then 'YES'");
                strSQL.AppendLine(" Else 'NO' End As Active_YN");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE RD_RM_ID = @Rule");
                // The rule id goes in as a string parameter matched against RD_RM_ID.
                oDbDataParameter[0] = Con.GetINParameter("@Rule", Rule.ToString(), System.Data.DbType.String);
                strSQL.AppendLine(" ORDER BY RD_Id");

                return Con.GetDataTable(strSQL.ToString(), oDbDataParameter);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Reports whether any row in a caller-named table matches the given field values. Table
        /// and field names come from the parameter object and are bracket-quoted, and the values go
        /// in as parameters. The first value is trimmed and upper-cased before the comparison,
        /// while the other values are sent as given, with null turned into an empty string. A null
        /// MODE or I_STRFIELDVALUE throws and becomes a FaultException.
        /// </summary>
        public bool IsValueExist_InRule_Details(DC_IsValueExist_Parm I_IsValueExist)
        {
            DataTable dt;
            try
            {
                IDbDataParameter[] oDbDataParameter;
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                #region Update

                // A non-blank MODE uses two equality tests. A blank MODE adds an inequality on a
                // third field, so a row whose third field equals I_STRFIELDVALUE2 does not count
                // as a match. Rows where that field is NULL are excluded too, because <> against
                // NULL is never true in SQL.
                if (I_IsValueExist.MODE.Trim().Length > 0)
                {
                    oDbDataParameter = new IDbDataParameter[2];
                    strSQL.AppendLine(" SELECT " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME));
                    strSQL.AppendLine(" FROM   " + QuoteSqlIdentifier(I_IsValueExist.I_STRTABLENAME));
                    strSQL.AppendLine(" WHERE  " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME));
                    strSQL.AppendLine(" =     @I_STRFIELDVALUE");
                    strSQL.AppendLine(" AND    " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME1));
                    strSQL.AppendLine(" =      @I_STRFIELDVALUE1");
                    oDbDataParameter[0] = Con.GetINParameter("@I_STRFIELDVALUE", I_IsValueExist.I_STRFIELDVALUE.Trim().ToUpper(), System.Data.DbType.String);
                    oDbDataParameter[1] = Con.GetINParameter("@I_STRFIELDVALUE1", I_IsValueExist.I_STRFIELDVALUE1 ?? "", System.Data.DbType.String);

                }
                else
                {
                    oDbDataParameter = new IDbDataParameter[3];
                    strSQL.AppendLine(" SELECT " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME));
                    strSQL.AppendLine(" FROM   " + QuoteSqlIdentifier(I_IsValueExist.I_STRTABLENAME));
                    strSQL.AppendLine(" WHERE  " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME));
                    strSQL.AppendLine(" =     @I_STRFIELDVALUE");
                    strSQL.AppendLine(" AND    " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME1));
                    strSQL.AppendLine(" =      @I_STRFIELDVALUE1");
                    strSQL.AppendLine(" AND    " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME2));
                    strSQL.AppendLine(" <>     @I_STRFIELDVALUE2");
                    oDbDataParameter[0] = Con.GetINParameter("@I_STRFIELDVALUE", I_IsValueExist.I_STRFIELDVALUE.Trim().ToUpper(), System.Data.DbType.String);
                    oDbDataParameter[1] = Con.GetINParameter("@I_STRFIELDVALUE1", I_IsValueExist.I_STRFIELDVALUE1 ?? "", System.Data.DbType.String);
                    oDbDataParameter[2] = Con.GetINParameter("@I_STRFIELDVALUE2", I_IsValueExist.I_STRFIELDVALUE2 ?? "", System.Data.DbType.String);
                }

                #endregion


                dt = Con.GetDataTable(strSQL.ToString(), oDbDataParameter);

                // A null table and an empty table both mean that no row matched.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
                dt = null;
            }
        }

        /// <summary>
        /// Updates or inserts Rule_Details rows, sending one statement for each array element, then
        /// commits or rolls back on the accessor based on isSaved. Mode U updates only the rows
        /// whose strID already exists and skips the others without touching isSaved, while any
        /// other mode inserts every element. isSaved holds the result of the last statement
        /// executed. With an empty array, or in U mode when no id is found, it stays false, the
        /// work is rolled back and the method returns false.
        /// </summary>
        public bool DB_save_Rule_Engine_Details_data(DC_Save_Data I_Save_Data, DC_Save_RM_Master_data[] I_Udt_Rule_Engine_Details)
        {
            bool isSaved = false;
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                for (int iRow = 0; iRow <= I_Udt_Rule_Engine_Details.Length - 1; iRow++)
                {
                    // Only the exact, untrimmed string U selects update; the comparison is
                    // case-sensitive.
                    if (I_Save_Data.strUpdateInsertMode == "U")
                    {
                        strSQL = new StringBuilder();
                        IDbDataParameter[] oDbDataParameter = new IDbDataParameter[1];

                        strSQL.AppendLine(" SELECT * ");
                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details" + DB_Com_Methods.WNLC());

                        strSQL.AppendLine(" WHERE");
                        strSQL.AppendLine(" RD_Id = @RD_Id");
                        // The lookup passes strID as a parameter, while the UPDATE below writes
                        // the same id inline in its WHERE clause.
                        oDbDataParameter[0] = Con.GetINParameter("@RD_Id", I_Udt_Rule_Engine_Details[iRow].strID ?? "", System.Data.DbType.String);

                        DataTable dtgetData = Con.GetDataTable(strSQL.ToString(), oDbDataParameter);


                        // The UPDATE is built and run only when the lookup found the row.
                        if (dtgetData != null && dtgetData.Rows.Count > 0)
                        {
                            strSQL = new StringBuilder();
                            strSQL.AppendLine(" UPDATE");
                            strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details" + DB_Com_Methods.WRLC());
                            strSQL.AppendLine(" SET");
                            // strRMID.ToString() throws on a null id, which ends the whole save
                            // with a FaultException.
                            strSQL.AppendLine(" RD_RM_Id = " + SqlText(I_Udt_Rule_Engine_Details[iRow].strRMID.ToString()));
                            strSQL.AppendLine(", RD_Seq_No = " + SqlText(I_Udt_Rule_Engine_Details[iRow].strSEQNO));
                            strSQL.AppendLine(", RD_Condition_Text = " + SqlText(I_Udt_Rule_Engine_Details[iRow].strCONTEXT));

                            #region New Infrastructure Changes

                            // The flag Y, in either case, also writes payment type, asset and
                            // formula; a null flag throws.
                            if (I_Save_Data.strNewRuleEngineFlow_YN.ToUpper() == "Y")
                            {
                                strSQL.AppendLine(",  RD_Payment_Type = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_Udt_Rule_Engine_Details[iRow].str_Payment_Type) + "'");
                                strSQL.AppendLine(", RD_Asset = " + SqlText(I_Udt_Rule_Engine_Details[iRow].str_Asset));
                                strSQL.AppendLine(", RD_Formula = " + SqlText(I_Udt_Rule_Engine_Details[iRow].str_Formula));
                            }

                            #endregion
                            strSQL.AppendLine(", RD_Result_Text = " + SqlText(I_Udt_Rule_Engine_Details[iRow].strRESTEXT));
                            // Dates arrive as strings and are written as quoted text exactly as
                            // supplied.
                            strSQL.AppendLine(", RD_Start_Date = " + SqlText(I_Udt_Rule_Engine_Details[iRow].dtSTDATE));
                            strSQL.AppendLine(", RD_End_Date = " + SqlText(I_Udt_Rule_Engine_Details[iRow].dtENDDATE));
                            strSQL.AppendLine(", RD_Active_YN = " + SqlText(I_Udt_Rule_Engine_Details[iRow].strACTIVE));
                            strSQL.AppendLine(" WHERE RD_Id = " + SqlText(I_Udt_Rule_Engine_Details[iRow].strID));

                            if (Con.ExecuteSQL(strSQL.ToString()))
                            {
                                isSaved = true;
                            }
                            else
                            {
                                isSaved = false;
                            }

                        }
                    }
                    else // SAVE
                    {


                        strSQL = new StringBuilder();
                        // The column list and the value list below must stay in the same order.
                        // Both add the three flow columns at the end under the same flag test, so
                        // the counts match either way.
                        strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details(");
                        strSQL.AppendLine(" RD_RM_Id, RD_Seq_No,RD_Condition_Text,RD_Result_Text,RD_Start_Date,RD_End_Date,RD_Active_YN");
                        if (I_Save_Data.strNewRuleEngineFlow_YN.ToUpper() == "Y")
                        {
                            strSQL.AppendLine(" ,RD_Payment_Type , RD_Asset,RD_Formula ");

                        }
                        strSQL.AppendLine(" ) Values");
                        strSQL.AppendLine(" (");
                        strSQL.AppendLine(" " + SqlText(I_Udt_Rule_Engine_Details[iRow].strRMID));
                        strSQL.AppendLine(" ," + SqlText(I_Udt_Rule_Engine_Details[iRow].strSEQNO));
                        strSQL.AppendLine(" , " + SqlText(I_Udt_Rule_Engine_Details[iRow].strCONTEXT));
                        strSQL.AppendLine(" , " + SqlText(I_Udt_Rule_Engine_Details[iRow].strRESTEXT));
                        strSQL.AppendLine(" , " + SqlText(I_Udt_Rule_Engine_Details[iRow].dtSTDATE));
                        strSQL.AppendLine(" , " + SqlText(I_Udt_Rule_Engine_Details[iRow].dtENDDATE));
                        strSQL.AppendLine(" , " + SqlText(I_Udt_Rule_Engine_Details[iRow].strACTIVE));

                        if (I_Save_Data.strNewRuleEngineFlow_YN.ToUpper() == "Y")
                        {
                            strSQL.AppendLine(",'''" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_Udt_Rule_Engine_Details[iRow].str_Payment_Type ?? "") + "'''");
                            strSQL.AppendLine(", " + SqlText(I_Udt_Rule_Engine_Details[iRow].str_Asset));
                            strSQL.AppendLine(", " + SqlText(I_Udt_Rule_Engine_Details[iRow].str_Formula));

                        }

                        // Closes the VALUES list opened above.
                        strSQL.Append(")");

                        if (Con.ExecuteSQL(strSQL.ToString()))
                        {
                            isSaved = true;
                        }
                        else
                        {
                            isSaved = false;
                        }

                    }

                }

                // Commits or rolls back once for the whole loop, after every row has been sent.
                if (isSaved)
                {
                    Con.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    Con.RollBackTransaction(true);
                }

                return isSaved;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns asset definitions from the definition database. A mode of cash, in any case and
        /// after trimming, selects rows with TypeAsset FX, and share selects rows with EQ. An empty
        /// mode returns null without querying, and a null mode throws.
        /// </summary>
        public DataTable DB_Get_CCy_Share(string I_strMode)
        {
            try
            {
                strSQL = new StringBuilder();
                // This method uses the definition database accessor, while the others use the
                // common database.
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                if (I_strMode.Length > 0)
                {
                    if (I_strMode.Trim().ToUpper() == "Cash".ToUpper())
                    {
                        strSQL.AppendLine(" SELECT LongName,id,code,YearBasisShortTerm ,lotSize from ");
                        strSQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef" + DB_Com_Methods.WNLC());
                        strSQL.AppendLine(" WHERE TypeAsset= 'FX'");
                    }
                    else if (I_strMode.Trim().ToUpper() == "Share".ToUpper())
                    {
                        strSQL.AppendLine(" SELECT LongName,id,code,YearBasisShortTerm ,lotSize from ");
                        strSQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef" + DB_Com_Methods.WNLC());
                        strSQL.AppendLine(" WHERE TypeAsset = 'EQ'");
                    }
                    return Con.GetDataTable(strSQL.ToString());
                }
                else { return null; }

              
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                Con = null;
            }
        }

        /// <summary>
        /// Replaces the detail rows of one rule master with the supplied array, inside a
        /// transaction begun here. It deletes every Rule_Details row whose RD_RM_ID equals the
        /// first element's strRMID, then inserts each element in turn. The inserts run only if the
        /// delete succeeded. The method returns false if the delete failed, and otherwise the
        /// result of the last insert.
        /// </summary>
        public bool DB_Import_Save_data(DC_Save_Data I_Save_Data, DC_Save_RM_Master_data[] I_Udt_Rule_Engine_Details)
        {
            bool isSaved = false;
            // Fixed at 0, so only the first element's strRMID chooses which rows are deleted; rows
            // of any other rule master named later in the array are left in place.
            int iRow = 0;
            // This local hides the strSQL field, so the finally block below clears only this
            // local.
            StringBuilder strSQL;
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Opens the transaction that the commits and rollbacks below end.
                Con.BeginTransaction(OnErrorAction.RollBack);

                strSQL.AppendLine(" Delete From " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details" + DB_Com_Methods.WRLC());
                // An empty array fails here on index 0; the catch then rolls back and raises a
                // FaultException.
                strSQL.AppendLine("where RD_RM_ID = " + SqlText(I_Udt_Rule_Engine_Details[iRow].strRMID.ToString().Trim()) + " ");


                if (Con.ExecuteSQL(strSQL.ToString()))
                {
                    isSaved = true;
                }
                else
                {
                    isSaved = false;
                }
                if (isSaved)
                {
                    for (int Row = 0; Row <= I_Udt_Rule_Engine_Details.Length - 1; Row++)
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details(");
                        // When RD_ID is not an identity column, the statement supplies the id
                        // itself. The check runs twice per row, and both answers must agree so
                        // that the column list and the value list line up.
                        if (Con.IsIdentitySet("Rule_Details", "RD_ID") == false)
                        {
                            strSQL.Append("RD_ID,");
                        }
                        strSQL.AppendLine(" RD_RM_Id, RD_Seq_No,RD_Condition_Text,RD_Result_Text,RD_Start_Date,RD_End_Date,RD_Active_YN");
                        if (I_Save_Data.strNewRuleEngineFlow_YN.ToUpper() == "Y")
                        {
                            strSQL.AppendLine(" ,RD_Payment_Type , RD_Asset,RD_Formula ");

                        }
                        strSQL.AppendLine(" ) Values");
                        strSQL.AppendLine(" (");
                        if (Con.IsIdentitySet("Rule_Details", "RD_ID") == false)
                        {
                            // The new id is one more than the current maximum, read inside the
                            // same statement; for example a highest RD_ID of 41 gives 42.
                            strSQL.Append("(SELECT MAX (RD_ID) + 1 From " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details" + DB_Com_Methods.WNLC() + ") , ");
                        }

                        strSQL.AppendLine(" " + SqlText(I_Udt_Rule_Engine_Details[Row].strRMID));
                        strSQL.AppendLine(" ," + SqlText(I_Udt_Rule_Engine_Details[Row].strSEQNO));
                        strSQL.AppendLine(" , " + SqlText(I_Udt_Rule_Engine_Details[Row].strCONTEXT));
                        strSQL.AppendLine(" , " + SqlText(I_Udt_Rule_Engine_Details[Row].strRESTEXT));
                        strSQL.AppendLine(" , " + SqlText(I_Udt_Rule_Engine_Details[Row].dtSTDATE));
                        strSQL.AppendLine(" , " + SqlText(I_Udt_Rule_Engine_Details[Row].dtENDDATE));
                        strSQL.AppendLine(" , " + SqlText(I_Udt_Rule_Engine_Details[Row].strACTIVE));

                        if (I_Save_Data.strNewRuleEngineFlow_YN.ToUpper() == "Y")
                        {
                            strSQL.AppendLine("," + SqlText(I_Udt_Rule_Engine_Details[Row].str_Payment_Type));
                            strSQL.AppendLine(", " + SqlText(I_Udt_Rule_Engine_Details[Row].str_Asset));
                            strSQL.AppendLine(", " + SqlText(I_Udt_Rule_Engine_Details[Row].str_Formula));

                        }

                        strSQL.Append(")");


                        // Each insert commits or rolls back on its own result, and isSaved ends as
                        // the outcome of the last insert.
                        if (Con.ExecuteSQL(strSQL.ToString()))
                        {
                            isSaved = true;
                            Con.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            isSaved = false;
                            Con.RollBackTransaction(true);
                        }
                    }

                }


                return isSaved;
            }
            catch (Exception ex)
            {
                // Rolls back whatever the transaction still holds before the FaultException is
                // raised.
                Con.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns RM_Rule_Level of the first matching rule master as a string, or an empty string
        /// when no row matches. A database NULL also yields an empty string, since DBNull.ToString
        /// returns one. RM_Id is trimmed and sent as a parameter, and a null RM_Id throws and
        /// becomes a FaultException.
        /// </summary>
        public string DB_Get_RuleLevel(string RM_Id)
        {
            string strRuleRes = "";
            DataTable dtRule = new DataTable();
            try
            {
                IDbDataParameter[] oDbDataParameter = new IDbDataParameter[1];
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine(" SELECT ");
                strSQL.AppendLine(" RM_Rule_Level ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..rule_master" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE RM_Id = @RM_Id ");
                oDbDataParameter[0] = Con.GetINParameter("@RM_Id", RM_Id.ToString().Trim(), System.Data.DbType.String);

                dtRule = Con.GetDataTable(strSQL.ToString(), oDbDataParameter);
                if (dtRule.Rows.Count > 0)
                {
                    strRuleRes = dtRule.Rows[0]["RM_Rule_Level"].ToString();
                    return strRuleRes;
                }
                else
                {
                    strRuleRes = "";
                    return strRuleRes;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }

        }


    }
}
