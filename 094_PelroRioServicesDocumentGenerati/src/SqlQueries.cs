/*
 * Builds T-SQL statement text for the document generation service. The statements cover
 * user-defined tag lookups, calls to table-valued functions and view functions, a formula
 * evaluation, reference-data lookups and an insert into the document image tracking table. Each
 * builder assembles its statement in a StringBuilder and qualifies objects with a database name
 * from the PELRORIO_DBN singleton, choosing between the DocGen and common databases by config flag
 * where the code branches. It logs the text when a logger is present and returns it for the caller
 * to execute. Most argument values are read from the shared CommonVariables object, so its
 * deal-level and request parameters must be filled in before these builders run.
 */
namespace PelroRio.Services.DocumentGeneration
{
    using System;
    using System.IO;
    using System.Text;
    using System.Data;
    using System.Data.SqlClient;
    using PELRORIO_DBN = PelroRio.SVCLib.Core.DB.PELRORIO_DBN;

    /// <summary>
    /// Holds no query state of its own: every builder starts a fresh StringBuilder, so calls are
    /// independent of each other and may come in any order.
    /// </summary>
    internal class SqlQueries
    {
        /// <summary>
        /// Optional logger; every builder checks it for null before logging, so passing null only
        /// suppresses the debug output.
        /// </summary>
        LogMessages OLogMessages = null;
        /// <summary>
        /// Shared run context read by most builders for database choice and argument values; it is
        /// never null-checked, so those builders throw if it is null.
        /// </summary>
        CommonVariables OCommonVariables = null;
        /// <summary>
        /// Only stores the two references; nothing is validated or copied here.
        /// </summary>
        internal SqlQueries(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages    = PLogMessages;
            OCommonVariables= PCommonVariables;
        }

        #region DocGenRelated

        /// <summary>
        /// UdfTags is placed verbatim between the IN parentheses, so the caller must pass an
        /// already formatted, quoted and comma-separated list, e.g. 'TAG1','TAG2'. An empty string
        /// yields "IN ( )", which SQL Server rejects.
        /// </summary>
        internal string GetUdfTagsInfoFromDbQuery(string UdfTags)
        {
            StringBuilder SBQuery = null;
            try
            {
                SBQuery = new StringBuilder();
                // DUT_TAG_TYPE is returned upper-cased, so readers of the result can compare tag
                // types without regard to case.
                SBQuery.Append(" SELECT DUT_TAG_VALUE, DUT_TAG_FORMAT,UPPER(DUT_TAG_TYPE) AS DUT_TAG_TYPE");
                SBQuery.Append(" FROM ");
                // The tag table always lives in the common database; unlike the function and view
                // builders, no config flag is consulted here.
                SBQuery.Append(" [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("].[DBO].[DOCGEN_UDF_TAGS] DUT WITH(NOLOCK)");
                SBQuery.Append(" WHERE DUT.DUT_TAG_VALUE IN ");
                SBQuery.Append(" (");
                SBQuery.Append(UdfTags);
                SBQuery.Append(" )");

                if(OLogMessages!=null)OLogMessages.DetailedDebugLog("SQL :GetUdfTagsInfoFromDbQuery :" + SBQuery.ToString());

                return SBQuery.ToString();
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally 
            { 
                SBQuery = null; 
            }
        }

        /// <summary>
        /// Produces "SELECT * FROM [db].[DBO].[name] (args)", which treats the named object as a
        /// table-valued function taking the same seven deal arguments as the view builder below.
        /// </summary>
        internal string GetFunctionDetailsFromDbQuery(string FunctionName)
        {
            StringBuilder SBQuery = null;
            try
            {
                SBQuery = new StringBuilder();

                SBQuery.Append(" Select *  ");
                SBQuery.Append(" From ");
                // The UseDocGenDbForStoredProcAndFunction flag decides whether the function is
                // looked up in the DocGen database or the common database; the same switch appears
                // in the target file name and view builders.
                if (OCommonVariables.OConfigDataList.UseDocGenDbForStoredProcAndFunction)
                {
                    SBQuery.Append(" [").Append(PELRORIO_DBN.Instance().DOCGENDBName).Append("]");
                }
                else
                {
                    SBQuery.Append(" [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("]");
                }
                // Whitespace is stripped from both ends before the name is bracket-escaped; a null
                // FunctionName throws here before any escaping happens.
                SBQuery.Append(".[DBO].[").Append(ToSqlIdentifier(FunctionName.Trim().TrimStart(null).TrimEnd(null))).Append("]");
                // TransactionEntityId is appended without quotes, as a numeric argument, while
                // every other argument is wrapped in quotes with embedded quotes doubled. The
                // argument order must match the function's parameter list on the server.
                SBQuery.Append(" (").Append("  ")
                    .Append(OCommonVariables.ODealLevelParameter.TransactionEntityId).Append(",")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.OProgramRequestParamter.TransactionEventCode)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.OProgramRequestParamter.TransactionType)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.TransactionProductCode)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.SecondaryTransactionNumber)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.TertiaryTransactionNumber)).Append("'")
                    .Append(")");

                if(OLogMessages!=null)OLogMessages.DetailedDebugLog("SQL :GetFunctionDetails() :" + SBQuery.ToString());

                return SBQuery.ToString();
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally
            {
                SBQuery = null;
            }
        }

        /// <summary>
        /// Returns a scalar "SELECT [db].[DBO].[DCGFUN_GetTargetFileName](...)" whose single value
        /// is the target file name; the caller supplies the folder and extension, and the deal and
        /// request fields supply the rest.
        /// </summary>
        internal string GetTargetFileNameFromDbQuery(string DirectoryPath,string FileExtension)
        {
            StringBuilder SBQuery = null;
            try
            {
                SBQuery = new StringBuilder();

                SBQuery.Append(" Select ");
                if (OCommonVariables.OConfigDataList.UseDocGenDbForStoredProcAndFunction)
                {
                    SBQuery.Append(" [").Append(PELRORIO_DBN.Instance().DOCGENDBName).Append("]");
                }
                else
                {
                    SBQuery.Append(" [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("]");
                }
                // The function name is fixed here, unlike the function and view builders, which
                // take the name from the caller.
                SBQuery.Append(".[DBO].[DCGFUN_GetTargetFileName]");
                // Nine quoted arguments in this order: directory path, product code, template
                // code, transaction type, event code, then the primary, secondary and tertiary
                // transaction numbers, and finally the file extension.
                SBQuery.Append(" (")
                    .Append("  '").Append(ToSqlLiteral(DirectoryPath)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.TransactionProductCode)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.TransactionTemplateCode)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.OProgramRequestParamter.TransactionType)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.OProgramRequestParamter.TransactionEventCode)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.SecondaryTransactionNumber)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.TertiaryTransactionNumber)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(FileExtension)).Append("'")
                    .Append(")");

                if (OLogMessages != null) OLogMessages.DetailedDebugLog("SQL :GetFunctionDetails() :" + SBQuery.ToString());

                return SBQuery.ToString();
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally
            {
                SBQuery = null;
            }
        }

        /// <summary>
        /// Same shape and seven-argument order as GetFunctionDetailsFromDbQuery. The one difference
        /// is that ViewName is bracket-escaped without being trimmed, so surrounding spaces stay
        /// part of the name.
        /// </summary>
        internal string GetViewDetailsFromDbQuery(string ViewName)
        {
            StringBuilder SBQuery = null;
            try
            {
                SBQuery = new StringBuilder();

                SBQuery.Append(" Select *  ");
                SBQuery.Append(" From ");
                if (OCommonVariables.OConfigDataList.UseDocGenDbForStoredProcAndFunction)
                {
                    SBQuery.Append(" [").Append(PELRORIO_DBN.Instance().DOCGENDBName).Append("]");
                }
                else
                {
                    SBQuery.Append(" [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("]");
                }
                SBQuery.Append(".[DBO].[").Append(ToSqlIdentifier(ViewName)).Append("]");
                SBQuery.Append("(").Append("  ")
                    .Append(OCommonVariables.ODealLevelParameter.TransactionEntityId).Append(",")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.OProgramRequestParamter.TransactionEventCode)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.OProgramRequestParamter.TransactionType)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.TransactionProductCode)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.SecondaryTransactionNumber)).Append("',")
                    .Append(" '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.TertiaryTransactionNumber)).Append("'")
                    .Append(")");

                if (OLogMessages != null) OLogMessages.DetailedDebugLog("SQL :GetViewDetails() :" + SBQuery.ToString());

                return SBQuery.ToString();
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally
            {
                SBQuery = null;
            }
        }

        /// <summary>
        /// Formula is embedded verbatim as a SELECT expression, e.g. "1+2" becomes " SELECT  (1+2
        /// )"; it must already be valid T-SQL, because nothing is quoted or escaped.
        /// </summary>
        internal string GetFormulaValueFromDbQuery(string Formula)
        {
            StringBuilder SBQuery = null;
            try
            {
                SBQuery = new StringBuilder();
                SBQuery.Append(" SELECT  (").Append(Formula).Append(" )");

                if(OLogMessages!=null)OLogMessages.DetailedDebugLog("SQL :GetFormulaValueFromDbQuery :" + SBQuery.ToString());

                return SBQuery.ToString();
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally
            {
                SBQuery = null;
            }
        }
        
        /// <summary>
        /// The values are supplied as named parameters instead of being spliced into the text. The
        /// three placeholder names must stay identical to those created in
        /// InitalizeSaveDocumentImageInDbParameter.
        /// </summary>
        internal string GetSaveDocumentImageInDbQuery()
        {
            StringBuilder SBQuery = null;
            try
            {
                SBQuery = new StringBuilder();
                SBQuery.Append(" INSERT ");
                SBQuery.Append(" INTO ");
                // The tracking table is placed by UseDocGenDbForDocumentTracking, a different flag
                // from the one used by the function and view builders.
                if (OCommonVariables.OConfigDataList.UseDocGenDbForDocumentTracking)
                {
                    SBQuery.Append(" [").Append(PELRORIO_DBN.Instance().DOCGENDBName).Append("]");
                }
                else
                {
                    SBQuery.Append(" [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("]");
                }
                SBQuery.Append(".[DBO].[DocGen_Tracking_Image]");
                SBQuery.Append(" (DGI_Image,DOC_TYPE,DGT_ID)");
                SBQuery.Append(" VALUES ");
                SBQuery.Append(" (@FileDataInByates,@FileExtension,@Dgt_Id)");
                
                if(OLogMessages!=null)OLogMessages.DetailedDebugLog("SQL :GetSaveDocumentImageInDbQuery :" + SBQuery.ToString());

                return SBQuery.ToString();
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally
            {
                SBQuery = null;
            }
        }
        
        /// <summary>
        /// Builds the three parameters for GetSaveDocumentImageInDbQuery in placeholder order: file
        /// bytes, upper-cased extension without the dot, and the tracking id.
        /// </summary>
        internal IDbDataParameter[] InitalizeSaveDocumentImageInDbParameter()
        {
            IDbDataParameter[] ODBParameter = new IDbDataParameter[3];
            string DocType = string.Empty;
            try
            {
                // The extension of the temporary output path is read before the branch, so that
                // path must be non-null even when an attachment is used; otherwise
                // DocType.Contains throws. For example, "C:\out\deal.docx" gives ".docx", and the
                // next line turns it into "docx".
                DocType = System.IO.Path.GetExtension(OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                if (DocType.Contains(".")) DocType = DocType.Replace(".", "");


                // A non-blank attachment path means the stored image comes from the attachment
                // bytes already held in the request, and its extension is taken from the
                // attachment path.
                if (!string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.AttchedFilePath) && !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.AttchedFilePath))
                {
                    ODBParameter[0] = new SqlParameter("@FileDataInByates", OCommonVariables.OProgramRequestParamter.AttchedFileDetails);
                    ODBParameter[1] = new SqlParameter("@FileExtension", System.IO.Path.GetExtension(OCommonVariables.OProgramRequestParamter.AttchedFilePath).Replace(".","").ToUpper());
                   
                }
                else
                {
                    // Without an attachment the generated output file is read from disk in full,
                    // so it must exist and be readable at this point; a missing file raises the IO
                    // exception to the caller.
                    ODBParameter[0] = new SqlParameter("@FileDataInByates", File.ReadAllBytes(OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath));
                    ODBParameter[1] = new SqlParameter("@FileExtension", DocType.ToUpper());
                }

                // DocgenTraking_DGT_ID links the image row to its tracking record, so it must
                // already be set before this method runs.
                ODBParameter[2] = new SqlParameter("@Dgt_Id", OCommonVariables.ODealLevelParameter.DocgenTraking_DGT_ID);

                return ODBParameter;
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally
            {
                // Clearing the local does not affect the caller, because the return value was
                // evaluated before the finally block ran.
                ODBParameter = null;
            }
        }

        #endregion

        #region Commmon

        /// <summary>
        /// Entity id is compared as a quoted string literal here, while the function and view
        /// builders pass it unquoted.
        /// </summary>
        internal string GetEntityCodeFromDbQuery()
        {
            StringBuilder SBQuery = null;
            try
            {
                SBQuery = new StringBuilder();
                SBQuery.Append(" SELECT EM.entity_code ");
                SBQuery.Append(" FROM  [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("].[DBO].[Entity_master] EM WITH (NOLOCK)");
                SBQuery.Append(" WHERE EM.entity_id   = '").Append(ToSqlLiteral(OCommonVariables.ODealLevelParameter.TransactionEntityId)).Append("'");

                if (OLogMessages != null) OLogMessages.DetailedDebugLog("SQL :GetEntityCodeFromDbQuery :" + SBQuery.ToString());

                return SBQuery.ToString();
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally
            {
                SBQuery = null;
            }
        }

        /// <summary>
        /// Data_Value is returned upper-cased under the alias CommonDataValue, which is the column
        /// name a reader must use; no ordering is applied, so several matching rows come back in an
        /// unspecified order.
        /// </summary>
        internal string GetCommonData(string CommonDataType)
        {
            StringBuilder SBQuery = null;
            try
            {
                SBQuery = new StringBuilder();
                SBQuery.Append(" SELECT UPPER(CD.Data_Value) AS [CommonDataValue]");
                SBQuery.Append(" FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("].[DBO].Common_Data CD WITH(NOLOCK)");
                SBQuery.Append(" WHERE CD.Data_Type = '").Append(ToSqlLiteral(CommonDataType)).Append("'");

                if(OLogMessages!=null)OLogMessages.DetailedDebugLog("SQL :GetCommonData :" + SBQuery.ToString());

                return SBQuery.ToString();
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally
            {
                SBQuery = null;
            }
        }

        /// <summary>
        /// Looks up Product_Id in the common database's Product_Class table by exact product code
        /// match after quote escaping.
        /// </summary>
        internal string GetProductId(string ProductCode)
        {
            StringBuilder SBQuery = null;
            try
            {
                SBQuery = new StringBuilder();
                SBQuery.Append(" SELECT Product_Id ");
                SBQuery.Append(" FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("].[DBO].Product_Class WITH(NOLOCK) ");
                SBQuery.Append(" WHERE Product_Code = '").Append(ToSqlLiteral(ProductCode)).Append("'");

                if(OLogMessages!=null)OLogMessages.DetailedDebugLog("SQL :GetProductId :" + SBQuery.ToString());

                return SBQuery.ToString();
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally
            {
                SBQuery = null;
            }
        }

        /// <summary>
        /// Reads the amount decimal places for a currency code from AssetDef in the definition
        /// database. Currency is trimmed first, so " USD " matches "USD"; a null Currency throws
        /// before the query is built.
        /// </summary>
        internal string GetCurrencyRounding_AmountDecimalPlacesFromDbQuery(string Currency)
        {
            StringBuilder SBQuery = null;
            try
            {
                SBQuery = new StringBuilder();
                SBQuery.Append(" SELECT DecimalAmount");
                SBQuery.Append(" FROM   [").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("].[DBO].[AssetDef] WITH(NOLOCK)");
                SBQuery.Append(" WHERE  Code = '").Append(ToSqlLiteral(Currency.Trim())).Append("'");

                if (OLogMessages != null) OLogMessages.DetailedDebugLog("SQL :GetCurrencyRounding_AmountDecimalPlacesFromDbQuery :" + SBQuery.ToString());

                return SBQuery.ToString();
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally
            {
                SBQuery = null;
            }
        }

        /// <summary>
        /// Same lookup as the amount version but returns the DecimalRate column; the trimming and
        /// null behaviour are identical.
        /// </summary>
        internal string GetCurrencyRounding_RateDecimalPlacesFromDbQuery(string Currency)
        {
            StringBuilder SBQuery = null;
            try
            {
                SBQuery = new StringBuilder();
                SBQuery.Append(" SELECT DecimalRate");
                SBQuery.Append(" FROM   [").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("].[DBO].[AssetDef] WITH(NOLOCK)");
                SBQuery.Append(" WHERE  Code = '").Append(ToSqlLiteral(Currency.Trim())).Append("'");
                if(OLogMessages!=null)OLogMessages.DetailedDebugLog("SQL :GetCurrencyRounding_RateDecimalPlacesFromDbQuery :" + SBQuery.ToString());

                return SBQuery.ToString();
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally
            {
                SBQuery = null;
            }
        }

        /// <summary>
        /// Uses the CrossDef table, keyed by a currency pair code, instead of AssetDef; the pair is
        /// trimmed in the same way.
        /// </summary>
        internal string GetCurrencyPairRounding_RateDecimalPlacesFromDbQuery(string CurrencyPair)
        {
            StringBuilder SBQuery = null;
            try
            {
                SBQuery = new StringBuilder();
                SBQuery.Append(" SELECT Decimalrate");
                SBQuery.Append(" FROM   [").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("].[DBO].[CrossDef] WITH (NOLOCK)");
                SBQuery.Append(" WHERE Code = '").Append(ToSqlLiteral(CurrencyPair.Trim())).Append("'");

                if (OLogMessages != null) OLogMessages.DetailedDebugLog("SQL :GetCurrencyPairRounding_RateDecimalPlacesFromDbQuery :" + SBQuery.ToString());

                return SBQuery.ToString();
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally
            {
                SBQuery = null;
            }
        }

        /// <summary>
        /// Turns any value into text for a single-quoted SQL literal by doubling each quote, e.g.
        /// O'Neil becomes O''Neil. Because the parameter is typed object, a null value converts to
        /// an empty string rather than throwing.
        /// </summary>
        private string ToSqlLiteral(object Value)
        {
            return Convert.ToString(Value).Replace("'", "''");
        }

        /// <summary>
        /// Doubles closing brackets so a name can sit inside [ ], e.g. a]b becomes a]]b. The string
        /// overload of Convert.ToString returns null unchanged, so a null name throws on Replace.
        /// </summary>
        private string ToSqlIdentifier(string Name)
        {
            return Convert.ToString(Name).Replace("]", "]]");
        }
        #endregion

        #region DocRetrive


        /// <summary>
        /// Finds the note master for the current deal by matching Note_Deal_Id against the primary
        /// transaction number.
        /// </summary>
        internal string GetNoteMasterId()
        {
            StringBuilder SBQuery = null;
            try
            {
                SBQuery = new StringBuilder();                
                SBQuery.Append(" SELECT Note_Master_Id ");
                // The database name is not bracketed here, and the ".." form leaves the schema to
                // the connection's default, unlike the explicit [DBO] used elsewhere.
                SBQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals WITH(NOLOCK) ");
                SBQuery.Append(" WHERE Note_Deal_Id = '" + ToSqlLiteral(OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber) + "' ");
                
                if(OLogMessages!=null)OLogMessages.DetailedDebugLog("SQL :GetNoteMasterId :" + SBQuery.ToString());

                return SBQuery.ToString();
            }
            catch (Exception OEx)
            {
                throw OEx;
            }
            finally
            {
                SBQuery = null;
            }
        }

        #endregion
    }
}
