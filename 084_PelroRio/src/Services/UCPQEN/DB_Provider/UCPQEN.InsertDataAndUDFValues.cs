/*
 * Reads, inserts and updates template rows, note master rows, lookup lists, spot rates and
 * verification flags by building SQL text or stored procedure calls against database accessors.
 * The methods share the class fields oConn (the accessor) and SQL (the query builder): each one
 * creates an accessor when oConn is null and clears both fields in its finally block, so every
 * call starts with a fresh accessor. DB_GetNextValue is the exception: it uses oConn if already
 * set, otherwise a local accessor, and leaves oConn untouched. Most methods turn failures into a
 * Database_Transaction_Response value rather than throwing; DB_GetNextValue and DB_GetUDF_Values
 * rethrow instead.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.UCPQEN.DB_Provider
{
    internal partial class UCPQEN
    {
        /// <summary>
        /// Returns one more than the largest value of I_strField in the given table: 1 when the
        /// column has no values yet, and 0 when the query returns no row at all.
        /// </summary>
        internal int DB_GetNextValue(string I_strTable, string I_strField)
        {
            DataTable objDt_NextValue = new DataTable("dtNextValue");
            StringBuilder sbNextSQL = new StringBuilder();
            // Borrows oConn when a caller has set it; otherwise it opens a local accessor so that
            // oConn is never changed here.
            IFINIQDBAccess oNextConn = oConn ?? PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

            try
            {
                // The table and field names are joined straight into the SQL text, so they must be
                // plain column and table identifiers.
                sbNextSQL.AppendLine("SELECT MAX(" + I_strField + ") AS MAXVAL FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".finiqapp." + I_strTable + " ").Append(DB_Com_Methods.WNLC());
                objDt_NextValue = oNextConn.GetDataTable(sbNextSQL.ToString());
                if (objDt_NextValue.Rows.Count > 0)
                {
                    // MAX over a table with no rows gives NULL, which reads back as an empty
                    // string, so an empty table yields 1.
                    if (objDt_NextValue.Rows[0]["MAXVAL"].ToString() != "")
                    {
                        // Example: if MAXVAL is 41, the next value is 42.
                        return Convert.ToInt32(objDt_NextValue.Rows[0]["MAXVAL"]) + 1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDt_NextValue = null;
            }
        }
        /// <summary>
        /// Saves one row of a template table and passes back its Sr_No. With btnUpdate it updates
        /// the row whose Sr_No equals the ref value, and otherwise it inserts a new row; either way
        /// the OUTPUT clause returns the row's Sr_No, which is written back into sr_no.
        /// strFieldsName and strValues are matching comma lists, and a literal comma inside a value
        /// must be sent as "**".
        /// </summary>
        internal Database_Transaction_Response DB_Insert_Data(string strTableName, int intTemplateID, string P_strUseMetaDataFieldsInExcel, string strFieldsName, string strValues, bool btnUpdate, ref int sr_no)
        {
            try
            {
                // SQL and oConn are fields shared by every method here, so each method rebuilds
                // SQL and reopens oConn when it is null; the finally block clears both again.
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                // The single slot is only filled on the update path, where it carries the Sr_No
                // for the WHERE clause.
                IDbDataParameter[] prs = new IDbDataParameter[1];

                #region Row save

                if (btnUpdate == true)
                {
                    string[] arr_fields;
                    string[] arr_val;

                    SQL.AppendLine(" UPDATE  ")
                   .Append(PELRORIO_DBN.Instance().CommonDBName)
                   .Append(".PelroRioApp." + strTableName + " ").AppendLine(DB_Com_Methods.WRLC());
                    // Field and value lists are split on plain commas and paired by position; a
                    // value list shorter than the field list throws here, and the catch block
                    // turns that into dtrUnknownError.
                    arr_fields = strFieldsName.Split(new char[] { ',' });
                    arr_val = strValues.Split(new char[] { ',' });
                    SQL.AppendLine(" SET ");
                    for (int i = 0; i <= arr_fields.Length - 1; i++)
                    {
                        // The last pair gets no trailing comma, so the SET list ends cleanly
                        // before the OUTPUT clause.
                        if (i == arr_fields.Length - 1)
                        {
                            // "**" stands in for commas that belong inside a value. Example:
                            // fields "A,B" with values "1,'x**y'" split into 1 and 'x**y', giving
                            // "A =1," and "B ='x,y'".
                            if (arr_val[i].Contains("**"))
                            {
                                SQL.AppendLine(" " + arr_fields[i] + " =" + arr_val[i].Replace("**", ","));

                            }
                            else
                            {
                                SQL.AppendLine(" " + arr_fields[i] + " =" + arr_val[i]);
                            }
                        }
                        else
                        {
                            if (arr_val[i].Contains("**"))
                            {
                                SQL.AppendLine(" " + arr_fields[i] + " =" + arr_val[i].Replace("**", ",") + ",");

                            }
                            else
                            {
                                SQL.AppendLine(" " + arr_fields[i] + " =" + arr_val[i] + ",");
                            }
                        }
                    }
                    // OUTPUT Inserted.Sr_No makes the UPDATE return the row's key as a result set,
                    // which ExecuteScalar below reads.
                    SQL.AppendLine(" OUTPUT Inserted.Sr_No" + "\t" + "  WHERE Sr_No = @sr_no");
                    prs[0] = oConn.GetINParameter("@sr_no", sr_no.ToString(), DbType.String);
                }
                else
                {
                    // The insert path keeps the field list as given and replaces every "**" in the
                    // whole value list with a comma before building the VALUES clause.
                    SQL.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".PelroRioApp." + strTableName + "(");
                    SQL.AppendLine(strFieldsName + "  " + ") OUTPUT Inserted.Sr_No" + "\t" + " VALUES" + " " + "(" + strValues.Replace("**", ",") + ")");
                }
                #endregion
                // The scalar returned by the OUTPUT clause becomes the new sr_no, so after an
                // insert the caller learns the key of the new row.
                sr_no = Convert.ToInt32(oConn.ExecuteScalar(SQL.ToString(), prs, "0").ToString());
                if (sr_no.ToString() != "")
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_Error;
                }
            }
            catch(Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                // Clearing oConn here means the next call on this object opens a new accessor.
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Writes a row into note_master, as an INSERT or, with btnUpdate, as an UPDATE keyed on
        /// Template_Sr_No. Unlike DB_Insert_Data it returns no key; success depends only on
        /// ExecuteSQL reporting true.
        /// </summary>
        internal Database_Transaction_Response DB_Insert_Intersection_Data(string strTableName, int intTemplateID, string P_strUseMetaDataFieldsInExcel, string strFieldsName, string strValues, bool btnUpdate)
        {
            // Defaults to "0", which becomes the WHERE value when the field list has no second
            // field captured below.
            string strserialno = "0";
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                IDbDataParameter[] prs = new IDbDataParameter[1];
                #region Row save

                if (btnUpdate == true)
                {
                    string[] arr_fields;
                    string[] arr_val;

                    SQL.AppendLine(" UPDATE  ")
                   .Append(PELRORIO_DBN.Instance().CommonDBName)
                   .Append("..note_master" + " ").AppendLine(DB_Com_Methods.WRLC());
                    arr_fields = strFieldsName.Split(new char[] { ',' });
                    arr_val = strValues.Split(new char[] { ',' });
                    SQL.AppendLine(" SET ");
                    for (int i = 0; i <= arr_fields.Length - 1; i++)
                    {
                        if (i == arr_fields.Length - 1)
                        {
                            if (arr_val[i].Contains("**"))
                            {
                                SQL.AppendLine(" " + arr_fields[i] + " =" + arr_val[i].Replace("**", ","));
                            }
                            else
                            {
                                SQL.AppendLine(" " + arr_fields[i] + " =" + arr_val[i]);
                            }
                        }
                        else
                        {
                            // The second value in the list (index 1) is taken as the
                            // Template_Sr_No to match. Example: fields "Note_ID,Template_Sr_No,X"
                            // with values "5,12,'a'" update the row where Template_Sr_No = 12. The
                            // capture sits in the non-last branch, so with exactly two fields it
                            // stays "0".
                            if (i == 1)
                            {
                                strserialno = arr_val[i];
                            }
                            if (arr_val[i].Contains("**"))
                            {
                                SQL.AppendLine(" " + arr_fields[i] + " =" + arr_val[i].Replace("**", ",") + ",");

                            }
                            else
                            {
                                SQL.AppendLine(" " + arr_fields[i] + " =" + arr_val[i] + ",");
                            }

                        }
                    }
                    // The matching value is passed as a parameter, while the SET values themselves
                    // are written straight into the SQL text.
                    SQL.AppendLine(" WHERE Template_Sr_No = @strSerialNo ");
                    prs[0] = oConn.GetINParameter("@strSerialNo", strserialno, DbType.String);
                }
                else
                {
                    // Inserts use the field list as given and turn every "**" in the value list
                    // back into a comma.
                    SQL.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_master(");
                    SQL.AppendLine(strFieldsName + " " + ") VALUES" + " " + "(" + strValues.Replace("**", ",") + " " + ")");
                }

                #endregion
                if (oConn.ExecuteSQL(SQL.ToString(), prs))
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_Error;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Fills dt_Get_UDF_Values with the rows of the named table that match both Sr_No and
        /// Template_ID. It returns Success when at least one row is found, Data_Exists when none is
        /// found, and dtrUnknownError if the query throws.
        /// </summary>
        internal Database_Transaction_Response DB_Get_Data_FromUDF(string strTableName, int intTemplateID, int Sr_No, ref DataTable dt_Get_UDF_Values)
        {
            IDbDataParameter[] prs = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                SQL.AppendLine("SELECT * FROM ")
                                   .Append(PELRORIO_DBN.Instance().CommonDBName)
                                   .Append(".PelroRioApp." + strTableName + " ").Append(DB_Com_Methods.WNLC());
                // The ids are sent as string parameters, so the database converts them when
                // comparing them with the columns.
                SQL.AppendLine("where  Sr_No= @Sr_No");
                SQL.AppendLine("AND Template_ID=@intTemplateID");
                prs[0] = oConn.GetINParameter("@Sr_No", Sr_No.ToString(), DbType.String);
                prs[1] = oConn.GetINParameter("@intTemplateID", intTemplateID.ToString(), DbType.String);
                dt_Get_UDF_Values = oConn.GetDataTable(SQL.ToString(), prs);
                if (dt_Get_UDF_Values.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Data_Exists;
                }
            }
            catch(Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }


        /// <summary>
        /// Returns a lookup list for the given type, chosen case-insensitively, with most branches
        /// giving Code and ID columns in code order. I_strSubType narrows some lists, entity_id
        /// narrows the frequency list, and a type that matches no branch leaves SQL empty, so null
        /// is returned. Errors are rethrown to the caller.
        /// </summary>
        internal DataTable DB_GetUDF_Values(string I_strType, string I_strSubType, int entity_id)
        {
            try
            {
                SQL = new StringBuilder();
                List<IDbDataParameter> prs = new List<IDbDataParameter>();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                // The type is upper-cased, so "share" and "SHARE" pick the same branch.
                switch (I_strType.ToUpper())
                {
                    #region Index
                    // Index and interest-rate underlyings: active AssetDef entries whose asset and
                    // market types both contain IR.
                    case "INDEX":
                    case "UNDERLYING_IX":
                        SQL.AppendLine(" Select Code, ID from ")
                            .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset like  '%IR%'");
                        SQL.AppendLine(" AND TypeMarket like '%IR%' and ActivationFlag = 1 order by code");
                        break;
                    #endregion
                    #region Commodity
                    // Commodities need an exact CO match on both asset and market type.
                    case "UNDERLYING_COM":
                        SQL.AppendLine(" Select Code, ID from ")
                            .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset='CO' ");
                        SQL.AppendLine(" AND TypeMarket ='CO' and ActivationFlag = 1 order by code");
                        break;
                    #endregion
                    #region Fixed Income
                    case "UNDERLYING_FI":
                        SQL.AppendLine(" Select Code, ID from ")
                            .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset like  '%FI%'");
                        SQL.AppendLine(" AND TypeMarket like '%FI%' and ActivationFlag = 1 order by code");
                        break;
                    #endregion
                    #region Currency
                    // Both names return the active FX assets from AssetDef.
                    case "CURRENCY":
                    case "UNDERLYING_IR":
                        SQL.AppendLine(" Select Code, ID from ")
                            .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'FX' and ActivationFlag = 1 order by code ");
                        break;
                    #endregion
                    #region SHARE
                    case "SHARE":
                    case "UNDERLYING_EQ":
                        SQL.AppendLine(" Select Code, ID from ")
                            .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                        // A subtype, when given, further limits equities to that SettlementMode;
                        // with a null or empty subtype all active equities are listed.
                        if (!string.IsNullOrEmpty(I_strSubType))
                        {
                            SQL.AppendLine("and SettlementMode=@SubType");
                            prs.Add(oConn.GetINParameter("@SubType", I_strSubType, DbType.String));
                        }
                        SQL.AppendLine(" order by code");
                        break;
                    #endregion

                    #region CURRENCY PAIR
                    // Currency pairs come from CrossDef, not AssetDef, and only standard-order FX
                    // pairs are listed.
                    case "UNDERLYING_FX":
                    case "CURRENCY PAIR":
                        SQL.AppendLine(" Select Code, ID from ")
                            .Append(PELRORIO_DBN.Instance().DefinitionDBName)
                            .Append("..CrossDef")
                            .AppendLine(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where Upper(AssetOrder) = 'STANDARD'");
                        SQL.AppendLine(" And ActivationFlag = '1'");
                        SQL.AppendLine(" And TypeAsset = 'FX'");
                        SQL.AppendLine(" And AssetOrder='Standard'");
                        SQL.AppendLine(" And TypeMarket = 'FX' and ActivationFlag = 1 order by code");
                        break;
                    #endregion
                    #region EXCHANGE
                    // The first SELECT adds a blank entry (empty Code and ID) to the list of
                    // active exchanges; the empty string sorts first under order by Code, so the
                    // list starts with it. Each exchange row uses '0' as its ID.
                    case "EXCHANGE":
                        SQL.AppendLine("SELECT '' AS CODE,'' AS ID");
                        SQL.AppendLine("UNION");
                        SQL.AppendLine(" Select Exchange_Name As Code, '0' As ID " + " from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Exchange ").AppendLine(DB_Com_Methods.WNLC()).Append(" where IsActiveYN='Y' order by Code");
                        break;
                    #endregion
                    #region BOOK
                    // Books come from the DCD database, not the common one, with BookName as Code
                    // and BookID as ID.
                    case "BOOK":
                        SQL.AppendLine(" Select BookName AS Code " + ", " + " BookID as ID from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..BookDetails").AppendLine(DB_Com_Methods.WNLC()).Append(" where BookActivationFlag=1 order by Code");
                        break;
                    #endregion
                    #region ISSUER
                    case "ISSUER":
                        SQL.AppendLine(" Select Issuer_Name AS Code " + ",  Issuer_ID as ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Issuer_Master ").AppendLine(DB_Com_Methods.WNLC()).Append(" where Active_YN='Y' order by Code");
                        break;
                    #endregion
                    #region FREQUENCY
                    case "FREQUENCY":
                        // Frequencies are limited to the given entity; entity_id is written into
                        // the SQL text as a quoted literal.
                        SQL.AppendLine("select FM_Code as Code,FM_Id as ID from  ")
                            .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Frequency_Master ").AppendLine(DB_Com_Methods.WNLC()).Append(" where FM_Active_YN='Y' and Entity_ID  = '" + entity_id + "'");
                        SQL.AppendLine("order by FM_Code ");
                        break;
                    #endregion
                    #region COMMON DATA
                    // Common data lists use Data_Value as both Code and ID, filtered by a
                    // Data_Type equal to the subtype; a null subtype is sent as an empty string.
                    case "COMMON DATA":
                        SQL.AppendLine("select  Data_Value AS CODE,Data_Value AS ID from ")
                            .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" where Data_Type = @SubType");
                        prs.Add(oConn.GetINParameter("@SubType", I_strSubType ?? "", DbType.String));
                        SQL.AppendLine(" Order By ");
                        // The ORDER BY makes numbers sort by value rather than as text. Numeric
                        // values and values that start with a digit are left-padded with zeros to
                        // 20 characters, so "5" becomes 000…05 and sorts before "12" as 000…012.
                        // Values starting with a non-digit are just cut to 20 characters.
                        SQL.AppendLine(" case When IsNumeric(Data_Value) = 1 then Right(Replicate('0',21) + Data_Value, 20)");
                        SQL.AppendLine(" When IsNumeric(Data_Value) = 0 and isnumeric(substring(Data_Value,1,1))=0 then Left(Data_Value + Replicate('',21), 20)");
                        SQL.AppendLine(" When IsNumeric(Data_Value) = 0 and isnumeric(substring(Data_Value,1,1))=1 then Right(Replicate('0',21) + Data_Value, 20)");
                        SQL.AppendLine(" Else  Data_Value");
                        SQL.AppendLine(" End");
                        break;
                    #endregion
                    #region FIXING_IR
                    // Fixing indexes are the Index_Master rows that apply to IR, listed by index
                    // code.
                    case "FIXING_IR":
                            SQL.AppendLine("select IM_Index_Code AS CODE" + ",IM_ID " + " AS ID " + " from ")
                            .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Index_Master ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.AppendLine("where Applicable_To_IR_YN='Y' order by IM_Index_Code asc");                        
                        break;
                    #endregion
                    #region UNDERLYING
                    case "UNDERLYING":
                        switch (I_strType.ToUpper())
                        {
                            #region WF
                            case "WF":

                                break;
                            #endregion
                            #region FX
                            case "FX":
                                SQL.AppendLine(" Select Code, ID from ")
                                    .Append(PELRORIO_DBN.Instance().DefinitionDBName)
                                    .Append("..CrossDef ")
                                    .AppendLine(DB_Com_Methods.WNLC());
                                SQL.AppendLine(" Where Upper(AssetOrder) = 'STANDARD'");
                                SQL.AppendLine(" And ActivationFlag = '1'");
                                SQL.AppendLine(" And TypeAsset = 'FX'");
                                SQL.AppendLine(" And TypeMarket = 'FX' and ActivationFlag = 1 order by code");
                                break;
                            #endregion
                            #region EQ
                            case "EQ":
                                SQL.AppendLine(" Select Code, ID from ")
                                    .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WNLC());
                                SQL.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                                if (!string.IsNullOrEmpty(I_strSubType))
                                {
                                    SQL.AppendLine("and SettlementMode=@SubType");
                                    prs.Add(oConn.GetINParameter("@SubType", I_strSubType, DbType.String));
                                }
                                SQL.AppendLine(" order by code");
                                break;
                            #endregion
                            #region IR
                            case "IR":
                                SQL.AppendLine(" Select Code, ID from ")
                                    .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WNLC());
                                SQL.AppendLine(" Where TypeAsset = 'FX' and ActivationFlag = 1 order by code ");
                                break;
                            #endregion
                            #region CO
                            case "CO":
                                SQL.AppendLine(" Select Code, ID from ")
                                    .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WNLC());
                                SQL.AppendLine(" Where TypeAsset='CO' ");
                                SQL.AppendLine(" AND TypeMarket ='CO' and ActivationFlag = 1 order by code");
                                break;
                            #endregion
                            #region FI
                            case "FI":
                                SQL.AppendLine(" Select Code, ID from ")
                                    .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WNLC());
                                SQL.AppendLine(" Where TypeAsset like  '%FI%'");
                                SQL.AppendLine(" AND TypeMarket like '%FI%' and ActivationFlag = 1 order by code");
                                break;
                            #endregion
                        }
                        break;
                    #endregion
                    #region OPTION STRATEGY
                    // Option strategies give template names as Code only, with no ID column,
                    // optionally limited to the subtype's market type.
                    case "OPTION STRATEGY":
                        SQL.AppendLine(" Select TH_Template_Name AS Code from ")
                            .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Trends_Template_Header ").AppendLine(DB_Com_Methods.WNLC());
                        if (!string.IsNullOrEmpty(I_strSubType))
                        {
                            SQL.AppendLine("where TH_Market_Type=@SubType");
                            prs.Add(oConn.GetINParameter("@SubType", I_strSubType, DbType.String));
                        }
                        SQL.AppendLine("Order by Code");
                        break;
                        #endregion
                }
                // An empty builder means no branch matched the type, and null is returned instead
                // of running a query.
                if (SQL.ToString() == "")
                {
                    return null;
                }
                return oConn.GetDataTable(SQL.ToString(), prs.ToArray());

            }
            catch(Exception exp)
            {
                throw exp;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Finds the highest spot bid quote among all rate pairs whose PairCode contains strAsset1,
        /// and writes it to dblRate. It returns Success on a match, Data_Exists when no pair
        /// matches (dblRate is then left unchanged), and dtrUnknownError if anything throws.
        /// </summary>
        internal Database_Transaction_Response db_GetRate(string strAsset1, ref double dblRate)
        {
            DataTable dt = new DataTable("Rate");
            IDbDataParameter[] prs = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                SQL.AppendLine("SELECT top 1 SpotBidQuote" + "  " + "FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..ratesspotbidask ").Append(DB_Com_Methods.WNLC());
                // The asset is matched anywhere in the pair code. Example: "EUR" matches both
                // "EURUSD" and "USDEUR", and the larger of their bid quotes wins through the
                // descending order and top 1.
                SQL.AppendLine(" WHERE PairCode like '%' + @strAsset1 + '%'");
                SQL.AppendLine(" order by SpotBidQuote Desc ");
                // A null asset becomes an empty string, and LIKE '%%' then matches every pair.
                prs[0] = oConn.GetINParameter("@strAsset1", strAsset1 ?? "", DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), prs);
                if (dt.Rows.Count > 0)
                {
                    dblRate = Convert.ToDouble(dt.Rows[0]["SpotBidQuote"].ToString());
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Data_Exists;
                }
            }
            catch(Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
                dt = null;
            }
        }

        /// <summary>
        /// Loads the active UCP_Intersection_Mapping rows with Deal_Dir 'Product' for the template
        /// into dt. It returns Success when there are rows and Data_Exists when there are none.
        /// </summary>
        internal Database_Transaction_Response DB_ChkIntersction(int TemplateID, ref DataTable dt)
        {
            IDbDataParameter[] prs = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                SQL.AppendLine(" SELECT * FROM ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Intersection_Mapping ")
                    .AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Template_ID = @TemplateID  and Deal_Dir = 'Product' and Active_YN = 'Y'");
                prs[0] = oConn.GetINParameter("@TemplateID", TemplateID.ToString(), DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), prs);
                if (dt.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Data_Exists;
                }
            }
            catch(Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Stores the given XML text in the FX1 column of the note_master row with the matching
        /// Note_Master_Id. The ref string is only read here, never changed.
        /// </summary>
        internal Database_Transaction_Response DB_Insert_FX_XML(int Note_ID, ref string XML_String)
        {
            IDbDataParameter[] prs = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                SQL.AppendLine("UPDATE ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_master ")
                    .AppendLine(DB_Com_Methods.WRLC());
                SQL.AppendLine("set FX1= @XML_String ");
                SQL.AppendLine(" WHERE Note_Master_Id = @Note_ID ");
                prs[0] = oConn.GetINParameter("@XML_String", XML_String, DbType.String);
                prs[1] = oConn.GetINParameter("@Note_ID", Note_ID.ToString(), DbType.String);
                // Success depends only on ExecuteSQL reporting true, so whether any row was
                // actually updated is not checked here.
                if (oConn.ExecuteSQL(SQL.ToString(), prs))
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_Error;
                }
            }
            catch(Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Calls the USP_UpdateDealsFxUdfs stored procedure with the template id, Sr_No, UDF type,
        /// deal number and login id. The two numeric ids are converted to strings before they are
        /// sent.
        /// </summary>
        internal Database_Transaction_Response DB_Update_UpdateDealsFXUDFS_StoreProc(int intTemplate_id, int intSrNo, string strUdfType, string intDeal_no, string strLoginId)
        {
            IDbDataParameter[] arrParams = new IDbDataParameter[5];
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                arrParams[0] = oConn.GetINParameter("@template_id", intTemplate_id.ToString(), DbType.String);
                arrParams[1] = oConn.GetINParameter("@sr_no", intSrNo.ToString(), DbType.String);
                arrParams[2] = oConn.GetINParameter("@UdfType", strUdfType, DbType.String);
                arrParams[3] = oConn.GetINParameter("@Deal_no", intDeal_no, DbType.String);
                arrParams[4] = oConn.GetINParameter("@loginId", strLoginId, DbType.String);
                // The procedure's own boolean result decides between Success and Db_Error; any
                // exception becomes dtrUnknownError.
                if (oConn.ExecuteStoredProc("USP_UpdateDealsFxUdfs", arrParams))
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_Error;
                }
            }
            catch(Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                oConn = null;
            }
        }

        internal Database_Transaction_Response DB_Update_ProductDetails_StoreProc(int I_strNoteMasterID, string deal_input, ref string O_StrTemplate_Name)
        {            
            IDbDataParameter[] arrParams = new IDbDataParameter[3];
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                arrParams[0] = oConn.GetINParameter("@Note_Master_ID", I_strNoteMasterID.ToString(), DbType.String);
                // The output parameter holds up to 500 characters, and its value is read only
                // after the procedure has run.
                arrParams[1] = oConn.GetOUTParameter("@Strategy_Name", 500, DbType.String);
                arrParams[2] = oConn.GetINParameter("@DealInput", deal_input, DbType.String);

                if (oConn.ExecuteStoredProc("Get_Strategy_Template_Name_MULTI", arrParams))
                {
                    // A NULL output converts to an empty string, so a missing name and an empty
                    // name both set the result to "".
                    if (string.IsNullOrEmpty(arrParams[1].Value.ToString()))
                    {
                        O_StrTemplate_Name = "";
                    }
                    else
                    {
                        O_StrTemplate_Name = arrParams[1].Value.ToString();
                    }
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    // On failure the template name is reset to empty; when an exception is caught,
                    // the ref value is left as the caller passed it.
                    O_StrTemplate_Name = "";
                    return Database_Transaction_Response.Db_Error;
                }

            }
            catch(Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Marks a Note_Master row as verified by setting Verify_YN_Flag to 'Y', recording launchby
        /// as both Launched_by and Verified_By, and storing Verified_At.
        /// </summary>
        internal Database_Transaction_Response DB_Verify_Prod(string Note_Master_id, string Uname, string launchby, string Verified_At)
        {
            IDbDataParameter[] prs = new IDbDataParameter[5];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // Verified_At is sent as a string parameter, so the database converts it to the
                // column's type.
                SQL.AppendLine(" Update ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master ")
                    .AppendLine(DB_Com_Methods.WRLC())
                    .Append(" SET Verify_YN_Flag='Y' , Launched_by=@launchby ,Verified_At=@Verified_At ,Verified_By=@launchby where " +
                    "Note_Master_id=@Note_Master_id  ");

                prs[0] = oConn.GetINParameter("@Note_Master_id", Note_Master_id, DbType.String);
                prs[1] = oConn.GetINParameter("@Uname", Uname, DbType.String);
                prs[3] = oConn.GetINParameter("@launchby", launchby, DbType.String);
                prs[4] = oConn.GetINParameter("@Verified_At", Verified_At, DbType.String);
                if (oConn.ExecuteSQL(SQL.ToString(), prs))
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_Error;
                }
            }
            catch(Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
    }
}
