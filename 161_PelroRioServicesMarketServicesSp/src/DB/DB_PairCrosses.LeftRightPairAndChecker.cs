/*
 * Derives the two legs of a currency cross through a base currency (THB or USD) and maintains
 * CrossDef definition rows for maker/checker screens. The two pair builders look up "CCY - BASE"
 * codes in CrossDef, take each leg's base position from the stored AssetOrder, and pick bid/ask
 * calculation-method codes from where the base sits in both legs. The checker methods verify or
 * reject rows by an ID list, test whether a code exists, fetch one code's asset order, and list
 * rows for viewer or checker screens. Every method shares the class's oConn accessor, created from
 * the definition database when it is null; the update and lookup methods roll back through it in
 * finally unless a successful update has cleared it.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;
using System.Linq;
using Microsoft.VisualBasic;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;
namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
  partial class DB_PairCrosses
  {
    /// <summary>
    /// Builds THB-based legs for a cross. The result table has at most one row, created only when
    /// the first leg's lookup finds a CrossDef row; it comes back with no rows when either currency
    /// is THB or the first lookup misses.
    /// </summary>
    public DataTable CreateLeft_RightPair_IXVITO(string strCcy1, string strCcy2, string strSelOption, string I_IDCode, string I_AssetOrder)
      {
        DataTable resDT = new System.Data.DataTable("CreateLeft_RightPair");
        resDT.Columns.Add("O_LeftUSDPair");
        resDT.Columns.Add("O_RightUSDPair");
        resDT.Columns.Add("O_StrErrorMsg");
        resDT.Columns.Add("O_BidCalmethod");
        resDT.Columns.Add("O_AskCalmethod");
   
        string LeftUSDPair = "";
        string RightUSDPair = "";
        string strCcy = null;
        string strCode = null;
        bool isCode1 = false;
        bool isCode2 = false;
        DataTable DT_Pair;
        DataTable DT_Pair1 = new DataTable();
        string query;
        try
        {
          // The accessor is shared class state, so it is created here only when no earlier call
          // left one in place.
          if(oConn == null)
            {
              oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
    
          IDbDataParameter[] InSqlParams = new IDbDataParameter[5];
    
          // Only "I" means New; any other value, including null, is treated as Update.
          if (strSelOption=="I")
            {
              strSelOption="New";
            }
          else
            {
              strSelOption="Update";
            }

          if (strSelOption == "New")
          {
            // A cross that already involves THB has no THB legs to build, so the table is returned
            // with no rows.
            if (!(strCcy1 != "THB" && strCcy2 != "THB"))
            {
              if (resDT.Rows.Count > 0)
              {
                resDT.Rows[0]["O_LeftUSDPair"] = "";
                resDT.Rows[0]["O_RightUSDPair"] = "";
              }

              return resDT;
            }

            // strCcy and strCode keep the bare codes, and strCcy1/strCcy2 become CrossDef lookup
            // keys; for example "EUR" and "JPY" become "EUR - THB" and "JPY - THB".
            strCcy = strCcy1;
            strCode = strCcy2;
            strCcy1 = strCcy1 + " - THB";
            strCcy2 = strCcy2 + " - THB";
          }
          else
          {
            // Update mode takes the codes from the first and last three characters of I_IDCode, so
            // "EURJPY" yields EUR and JPY; if either is THB the empty table is returned.
            if (!(Strings.Left(I_IDCode, 3) != "THB" && Strings.Right(I_IDCode, 3) != "THB"))
              return resDT;

            strCcy1 = Strings.Left(I_IDCode, 3) + " - THB";
            strCcy2 = Strings.Right(I_IDCode, 3) + " - THB";
            strCcy = Strings.Left(I_IDCode, 3);
            strCode = Strings.Right(I_IDCode, 3);
          }

          // The same five-parameter array is passed to both CrossDef queries; each query's WHERE
          // clause picks out only its own code.
          InSqlParams[0] = oConn.GetINParameter("@strCcy1", strCcy1, DbType.String);
          InSqlParams[1] = oConn.GetINParameter("@strCcy2", strCcy2, DbType.String);
          InSqlParams[2] = oConn.GetINParameter("@strSelOption", strSelOption, DbType.String);
          InSqlParams[3] = oConn.GetINParameter("@I_IDCode", I_IDCode, DbType.String);
          InSqlParams[4] = oConn.GetINParameter("@I_AssetOrder", I_AssetOrder, DbType.String);

          query = "";
          // Only the first matching row's AssetOrder is read, and it decides whether THB is
          // written second ("EUR - THB") or first ("THB - EUR").
          query = query + "SELECT Assetorder,Asset1,Asset2 from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef With(NoLock)";
          query = query + " WHERE Code = @strCcy1 ";

          DT_Pair = oConn.GetDataTable(query, InSqlParams);
          if (DT_Pair.Rows.Count > 0)
          {
            // An I_AssetOrder of "Standard" puts the first currency's leg on the left and the
            // second's on the right; any other value swaps the sides.
            if (I_AssetOrder == "Standard")
            {
              if (DT_Pair.Rows[0]["AssetOrder"].ToString() == "Standard")
              {
                LeftUSDPair = strCcy + " - THB";
              }
              else
              {
                LeftUSDPair = "THB - " + strCcy;
              }
  
              // This is where the table's single row is created, so the later writes guarded by
              // Rows.Count only take effect after this lookup has succeeded.
              resDT.Rows.Add();
              resDT.Rows[0]["O_LeftUSDPair"] = LeftUSDPair;
              isCode1 = true;
            }
            else
            {
              if (DT_Pair.Rows[0]["AssetOrder"].ToString() == "Standard")
              {
                RightUSDPair = strCcy + " - THB";
              }
              else
              {
                RightUSDPair = "THB - " + strCcy;
              }

              resDT.Rows.Add();
              resDT.Rows[0]["O_RightUSDPair"] = RightUSDPair;
              isCode2 = true;
            }
          }
          else
          {
            // Neither flag has been set before this first lookup, so the final branch runs and
            // clears both legs.
            if (isCode2)
            {
              LeftUSDPair = "";
              if (resDT.Rows.Count > 0)
              {
                resDT.Rows[0]["O_LeftUSDPair"] = "";
              }
            }
            else if (isCode1)
            {
              RightUSDPair = "";
              if (resDT.Rows.Count > 0)
              {
                resDT.Rows[0]["O_RightUSDPair"] = "";
              }
            }
            else
            {
              LeftUSDPair = "";
              RightUSDPair = "";
              if (resDT.Rows.Count > 0)
              {
                resDT.Rows[0]["O_LeftUSDPair"] = "";
                resDT.Rows[0]["O_RightUSDPair"] = "";
              }
            }

            // The error text names the missing definition, for example "Please define EUR - THB",
            // and it is written only when a result row exists.
            if (!String.IsNullOrEmpty(strCcy) && resDT.Rows.Count > 0)
            {
              resDT.Rows[0]["O_StrErrorMsg"] = "Please define " + strCcy + " - THB";
            }
          }

          
          query = "";
          query = query + "SELECT Assetorder,Asset1,Asset2 from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef With(NoLock)";
          query = query + " WHERE Code = @strCcy2 ";
          // The second leg is resolved the same way from strCode, and it fills whichever side the
          // first leg left open.
          DT_Pair1 = oConn.GetDataTable(query, InSqlParams);
          if (DT_Pair1.Rows.Count > 0)
          {
            if (I_AssetOrder == "Standard")
            {
              if (DT_Pair1.Rows[0]["AssetOrder"].ToString() == "Standard")
              {
                RightUSDPair = strCode + " - THB";
              }
              else
              {
                RightUSDPair = "THB - " + strCode;
              }
              // The local leg value is always set so the calculation-method step can use it, but
              // it is stored only if the first lookup created the row.
              if (resDT.Rows.Count > 0)
              {
                resDT.Rows[0]["O_RightUSDPair"] = RightUSDPair;
              }
              isCode2 = true;
            }
            else
            {
              if (DT_Pair1.Rows[0]["AssetOrder"].ToString() == "Standard")
              {
                LeftUSDPair = strCode + " - THB";
              }
              else
              {
                LeftUSDPair = "THB - " + strCode;
              }

              if (resDT.Rows.Count > 0)
              {
                resDT.Rows[0]["O_LeftUSDPair"] = LeftUSDPair;
              }
              isCode1 = true;
            }
          }
          else
          {
            // A missing second definition clears the side opposite to the one the first lookup
            // filled, based on the flag that lookup set.
            if (isCode2)
            {
              LeftUSDPair = "";
              if (resDT.Rows.Count > 0)
              {
                resDT.Rows[0]["O_LeftUSDPair"] = "";
              }
            }
            else if (isCode1)
            {
              RightUSDPair = "";
              if (resDT.Rows.Count > 0)
              {
                resDT.Rows[0]["O_RightUSDPair"] = "";
              }
            }
            else
            {
              LeftUSDPair = "";
              RightUSDPair = "";
              if (resDT.Rows.Count > 0)
              {
                resDT.Rows[0]["O_LeftUSDPair"] = "";
                resDT.Rows[0]["O_RightUSDPair"] = "";
              }
            }

            if (!String.IsNullOrEmpty(strCode) && resDT.Rows.Count > 0)
            {
              resDT.Rows[0]["O_StrErrorMsg"] = "Please define " + strCode + " - THB";
            }
          }
    
          // Calculation methods are chosen only when both legs resolved. Example: "EUR - THB" and
          // "JPY - THB" do not both start with THB, so LBMRB/LAMRA is set first; both end in THB,
          // so the second test replaces it with LBDRA/LADRB.
          if (!String.IsNullOrEmpty(LeftUSDPair) && !String.IsNullOrEmpty(RightUSDPair))
          {
            if (Strings.Left(LeftUSDPair, 3) == "THB" && Strings.Left(RightUSDPair, 3) == "THB")
            {
              // Both legs can be non-empty only when the first lookup hit, so Rows[0] exists at
              // this point.
              resDT.Rows[0]["O_BidCalmethod"] = "RBDLA";
              resDT.Rows[0]["O_AskCalmethod"] = "RADLB";
            }
            else
            {
              resDT.Rows[0]["O_BidCalmethod"] = "LBMRB";
              resDT.Rows[0]["O_AskCalmethod"] = "LAMRA";
            }

            // This check runs after the first one and overrides its choice when THB is the second
            // currency in both legs.
            if (Strings.Right(LeftUSDPair, 3) == "THB" && Strings.Right(RightUSDPair, 3) == "THB")
            {
              resDT.Rows[0]["O_BidCalmethod"] = "LBDRA";
              resDT.Rows[0]["O_AskCalmethod"] = "LADRB";
            }
          }
  
          return resDT;
      }
        catch (Exception ex)
        {
          // The original exception is kept as the inner exception and its message is prefixed with
          // the method name.
          throw new Exception("Error occurred at CreateLeft_RightPair :" + ex.Message, ex);
        }
      }
    /// <summary>
    /// Builds USD-based legs for a cross. Results are appended as separate rows: row one holds the
    /// first lookup's leg or its error, row two holds the second lookup's, and row three holds the
    /// calculation methods only when both legs resolved. The table therefore has zero, two or three
    /// rows.
    /// </summary>
    public DataTable CreateLeft_RightPair(string strCcy1, string strCcy2, string strSelOption, string I_IDCode, string I_AssetOrder)
    {
      DataTable resDT = new DataTable("CreateLeft_RightPair");
      resDT.Columns.Add("O_LeftUSDPair");
      resDT.Columns.Add("O_RightUSDPair");
      resDT.Columns.Add("O_StrErrorMsg");
      resDT.Columns.Add("O_BidCalmethod");
      // The ask column here is named O_AskCalcMethod, unlike the THB variant, so callers must read
      // it by this name.
      resDT.Columns.Add("O_AskCalcMethod");
      string LeftUSDPair = "";
      string RightUSDPair = "";
      string strCcy = null;
      string strCode =null;
      bool isCode1 = false;
      bool isCode2 = false;
      DataTable DT_Pair;
      DataTable DT_Pair1 = new DataTable();
      string query;
      try
      {
        if (oConn == null)
        {
          oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
        }
        IDbDataParameter[] InSqlParams = new IDbDataParameter[5];
        if (strSelOption == "I")
        {
          strSelOption = "New";
        }
        else
        {
          strSelOption = "Update";
        }
        if (strSelOption == "New")
        {
          // If either currency is already USD, the empty table is returned before any lookup.
          if (!(strCcy1 != "USD" && strCcy2 != "USD"))
          {
            return resDT;
          }
          strCcy = strCcy1;
          strCode = strCcy2;
          strCcy1 = strCcy1 + " - USD";
          strCcy2 = strCcy2 + " - USD";
        }
        else
        {
          // In Update mode the codes come from I_IDCode's first and last three characters; for
          // example "GBPCHF" gives the lookup keys "GBP - USD" and "CHF - USD".
          if (!(Strings.Left(I_IDCode, 3) != "USD" && Strings.Right(I_IDCode, 3) != "USD"))
            return resDT;
          strCcy1 = Strings.Left(I_IDCode, 3) + " - USD";
          strCcy2 = Strings.Right(I_IDCode, 3) + " - USD";
          strCcy = Strings.Left(I_IDCode, 3);
          strCode = Strings.Right(I_IDCode, 3);
        }
        InSqlParams[0] = oConn.GetINParameter("@strCcy1", strCcy1, DbType.String);
        InSqlParams[1] = oConn.GetINParameter("@strCcy2", strCcy2, DbType.String);
        InSqlParams[2] = oConn.GetINParameter("@strSelOption", strSelOption, DbType.String);
        InSqlParams[3] = oConn.GetINParameter("@I_IDCode", I_IDCode, DbType.String);
        InSqlParams[4] = oConn.GetINParameter("@I_AssetOrder", I_AssetOrder, DbType.String);
        query = "";
        query = query + "SELECT Assetorder,Asset1,Asset2 from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef With(NoLock)";
        query = query + " WHERE Code = @strCcy1";
        // The row is created before the lookup and added in both branches, so row one always
        // exists once the first query returns.
        DataRow dr = resDT.NewRow();
        DT_Pair = oConn.GetDataTable(query, InSqlParams);
        if (DT_Pair.Rows.Count > 0)
        {
          if (I_AssetOrder == "Standard")
          {
            if (DT_Pair.Rows[0]["AssetOrder"].ToString() == "Standard")
            {
              LeftUSDPair = strCcy + " - USD";
            }
            else
            {
              // A non-standard stored order puts USD first in the left leg.
              LeftUSDPair = "USD - " + strCcy;
            }
            dr["O_LeftUSDPair"] = LeftUSDPair;
            isCode1 = true;
          }
          else
          {
            if (DT_Pair.Rows[0]["AssetOrder"].ToString() == "Standard")
            {
              RightUSDPair = strCcy + " - USD";
            }
            else
            {
              RightUSDPair = "USD - " + strCcy;
            }
            // Only one of the two leg columns is filled per row; the other stays DBNull.
            dr["O_RightUSDPair"] = RightUSDPair;
            isCode2 = true;
          }
          resDT.Rows.Add(dr);
        }
        else
        {
          // No flag has been set before this first lookup, so the final branch is the one that
          // clears both legs.
          if (isCode2)
          {
            LeftUSDPair = "";
            dr["O_LeftUSDPair"] = "";
          }
          else if (isCode1)
          {
            RightUSDPair = "";
            dr["O_RightUSDPair"] = "";
          }
          else
          {
            LeftUSDPair = "";
            RightUSDPair = "";
            dr["O_LeftUSDPair"] = "";
            dr["O_RightUSDPair"] = "";
          }
          if (!String.IsNullOrEmpty(strCcy))
          {
            // The indexer resolves "O_strErrorMsg" to the O_StrErrorMsg column because DataTable
            // column lookup ignores case when only one column matches.
            dr["O_strErrorMsg"] = "Please define " + strCcy + " - USD";
          }

          resDT.Rows.Add(dr);
        }
        query = "";
        query = query + "SELECT Assetorder,Asset1,Asset2 from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef With(NoLock)";
        query = query + " WHERE Code = @strCcy2";
        // A fresh row is created for the second leg, so its values never overwrite row one.
        dr = resDT.NewRow();
        DT_Pair1 = oConn.GetDataTable(query, InSqlParams);
        if (DT_Pair1.Rows.Count > 0)
        {
          if (I_AssetOrder == "Standard")
          {
            if (DT_Pair1.Rows[0]["AssetOrder"].ToString() == "Standard")
            {
              RightUSDPair = strCode + " - USD";
            }
            else
            {
              RightUSDPair = "USD - " + strCode;
            }
            dr["O_RightUSDPair"] = RightUSDPair;
            isCode2 = true;
          }
          else
          {
            if (DT_Pair1.Rows[0]["AssetOrder"].ToString() == "Standard")
            {
              LeftUSDPair = strCode + " - USD";
            }
            else
            {
              LeftUSDPair = "USD - " + strCode;
            }
            dr["O_LeftUSDPair"] = LeftUSDPair;
            isCode1 = true;
          }
          resDT.Rows.Add(dr);
        }
        else
        {
          // When the second definition is missing, the flags set by the first lookup decide which
          // side is cleared, and the error row is still appended.
          if (isCode2)
          {
            LeftUSDPair = "";
            dr["O_LeftUSDPair"] = "";
          }
          else if (isCode1)
          {
            RightUSDPair = "";
            dr["O_RightUSDPair"] = "";
          }
          else
          {
            LeftUSDPair = "";
            RightUSDPair = "";
            dr["O_LeftUSDPair"] = "";
            dr["O_RightUSDPair"] = "";
          }
          if (!String.IsNullOrEmpty(strCode))
          {
            dr["O_strErrorMsg"] = "Please define " + strCode + " - USD";
          }
          resDT.Rows.Add(dr);
        }
        // The legs are compared as local strings because they are spread across two different
        // rows.
        if (!String.IsNullOrEmpty(LeftUSDPair) && !String.IsNullOrEmpty(RightUSDPair))
        {
          // Example: "USD - EUR" and "USD - JPY" both start with USD, so RBDLA/RADLB is chosen;
          // their last three characters are EUR and JPY, so the override below does not apply.
          dr = resDT.NewRow();
          if (Strings.Left(LeftUSDPair, 3) == "USD" && Strings.Left(RightUSDPair, 3) == "USD")
          {
            dr["O_BidCalMethod"] = "RBDLA";
            dr["O_AskCalcMethod"] = "RADLB";
          }
          else
          {
            dr["O_BidCalMethod"] = "LBMRB";
            dr["O_AskCalcMethod"] = "LAMRA";
          }
          // When USD is the second currency in both legs, this replaces the choice made above with
          // LBDRA/LADRB.
          if (Strings.Right(LeftUSDPair, 3) == "USD" && Strings.Right(RightUSDPair, 3) == "USD")
          {
            dr["O_BidCalMethod"] = "LBDRA";
            dr["O_AskCalcMethod"] = "LADRB";
          }

          resDT.Rows.Add(dr);
        }

        return resDT;
      }
      catch (Exception ex)
      {
        throw new Exception("Error occurred at CreateLeft_RightPair :" + ex.Message, ex);
      }
    }
        public decimal Now { get; set; }

        /// <summary>
        /// Marks CrossDef rows as verified for a comma-separated ID list. It returns true only when
        /// ExecuteSQL reports success, and returns false for an invalid ID list, a failed execution
        /// or any exception.
        /// </summary>
        public bool DB_VerifyRecordsByChecker_EQC(MarketServices.DataContract.DCVerifyByChecker VerifyRecord)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            StringBuilder oSBQuery = new StringBuilder();
            IDbDataParameter[] oSQLParams = new IDbDataParameter[5];

            try
            {
                // The regex admits only digits separated by commas with optional whitespace; "12,
                // 15,20" passes, while "12;" or an empty string returns false before any SQL is
                // built.
                string strIDs = Convert.ToString(VerifyRecord.ID) ?? "";
                if (!System.Text.RegularExpressions.Regex.IsMatch(strIDs, @"^\s*\d+\s*(,\s*\d+\s*)*$"))
                {
                    return false;
                }

                oSBQuery = oSBQuery.Append(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..CrossDef WITH(ROWLOCK)");
                // ActivationFlag is copied from the maker's choice: 'Y' gives 1, 'N' gives 0, and
                // any other value, including NULL, gives 1.
                oSBQuery = oSBQuery.Append(" SET ActivationFlag = (CASE WHEN MakerActiveYN = 'Y' THEN 1 WHEN  MakerActiveYN = 'N' THEN 0 ELSE 1 END)");
                oSBQuery = oSBQuery.Append(" ,IsVerify = @IsVerify");
                oSBQuery = oSBQuery.Append(" ,Verified_By = @VerifyBy");
                oSBQuery = oSBQuery.Append(" ,Verified_At = @VerifyAt");
                oSBQuery = oSBQuery.Append(" ,IsPending = @IsPending");
                // The ID list is placed into the SQL text as is, so only the regex check above
                // limits what it can contain.
                oSBQuery = oSBQuery.Append(" WHERE ID in (" + strIDs + ")");

                oSQLParams[0] = oConn.GetINParameter("@ActivationFlag", VerifyRecord.ActivationFlag.ToString(), DbType.String);
                oSQLParams[1] = oConn.GetINParameter("@IsVerify", VerifyRecord.IsVerify, DbType.String);
                oSQLParams[2] = oConn.GetINParameter("@VerifyBy", VerifyRecord.Verified_By, DbType.String);
                // Verified_At is set from the application server's local clock, not the database
                // clock.
                oSQLParams[3] = oConn.GetINParameter("@VerifyAt", DateTime.Now.ToString(), DbType.DateTime);
                oSQLParams[4] = oConn.GetINParameter("@IsPending", VerifyRecord.IsPending, DbType.String);

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // On success oConn is cleared, so the finally block skips the rollback and the
                // next call creates a new accessor; on failure the accessor is kept and rolled
                // back.
                if (oConn.ExecuteSQL(oSBQuery.ToString(), oSQLParams))
                {
                    oConn = null;
                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch (Exception)
            {
                // Every exception is turned into false, so callers cannot tell a database error
                // from an ID list that failed validation.
                return false;
            }
            finally
            {
                // Runs after every path except a successful update, calling
                // RollBackTransaction(true) on the shared accessor.
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
            }

        }
        /// <summary>
        /// Marks CrossDef rows as rejected for a comma-separated ID list, using the same ID
        /// validation and connection handling as the verify method.
        /// </summary>
        public bool DB_RejectRecordsByChecker_EQC_MIDENO(MarketServices.DataContract.DCVerifyByChecker RejectRecord)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            StringBuilder oSBQuery = new StringBuilder();
            IDbDataParameter[] oSQLParams = new IDbDataParameter[5];

            try
            {
                // The ID list must match the same digits-and-commas pattern; anything else returns
                // false without touching the database.
                string strIDs = Convert.ToString(RejectRecord.ID) ?? "";
                if (!System.Text.RegularExpressions.Regex.IsMatch(strIDs, @"^\s*\d+\s*(,\s*\d+\s*)*$"))
                {
                    return false;
                }

                oSBQuery = oSBQuery.Append(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..CrossDef WITH(ROWLOCK)");
                oSBQuery.Append(" SET Rejected_YN= @Rejected_YN");
                oSBQuery.Append(",Rejected_At = @Rejected_At ");
                oSBQuery.Append(",Rejected_By = @Rejected_By ");
                oSBQuery.Append(" WHERE ID in (" + strIDs + ")");

                // A null Rejected_YN is sent as an empty string rather than as a null parameter
                // value.
                oSQLParams[0] = oConn.GetINParameter("@Rejected_YN", RejectRecord.Rejected_YN == null ? "" : RejectRecord.Rejected_YN, DbType.String);
                oSQLParams[1] = oConn.GetINParameter("@Rejected_By", RejectRecord.Rejected_By, DbType.String);
                // Rejected_At is taken from the application server's local time.
                oSQLParams[2] = oConn.GetINParameter("@Rejected_At", DateTime.Now.ToString(), DbType.DateTime);


                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // A successful update clears oConn so the finally block does not roll it back; a
                // failed one keeps it for the rollback.
                if (oConn.ExecuteSQL(oSBQuery.ToString(), oSQLParams))
                {
                    oConn = null;
                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
            }

        }
        /// <summary>
        /// Reports whether any CrossDef row already has the given code. An exception, including the
        /// one Code.ToString() throws on a null code, is caught and returns false, the same answer
        /// as "no duplicate".
        /// </summary>
        public bool DB_CheckForDuplicateRecord_EQC(string Code)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            StringBuilder oSBQuery = new StringBuilder();
            IDbDataParameter[] oSQLParams = new IDbDataParameter[1];

            try
            {
                // SELECT * is used only to count matches; no column values are read.
                oSBQuery = oSBQuery.Append(" SELECT * FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..CrossDef WITH(NOLOCK)");
                oSBQuery = oSBQuery.Append(" WHERE CODE = @Code");

                oSQLParams[0] = oConn.GetINParameter("@Code", Code.ToString(), DbType.String);

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                DataTable dt = oConn.GetDataTable(oSBQuery.ToString(), oSQLParams);
                if (dt.Rows.Count > 0)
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
                return false;
            }
            finally
            {
                // oConn is never cleared in this method, so RollBackTransaction(true) runs after
                // every lookup and the accessor stays in place for the next call.
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
            }

        }
        /// <summary>
        /// Returns the AssetOrder, Asset1 and Asset2 rows for one code, with an empty table when
        /// the code is not defined. Errors are rethrown with the method name prefixed, and the
        /// finally block rolls back the shared accessor.
        /// </summary>
        internal DataTable DB_GetLeftRightPair(string code)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            StringBuilder oSBQuery = new StringBuilder();
            try
            {
                IDbDataParameter[] InSqlParams = new IDbDataParameter[1];
                InSqlParams[0] = oConn.GetINParameter("@Code", code, DbType.String);
                oSBQuery = oSBQuery.Append(" Select Assetorder,Asset1,Asset2 from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..CrossDef WITH(NOLOCK)");
                oSBQuery = oSBQuery.Append(" Where Code = @Code");

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                return oConn.GetDataTable(oSBQuery.ToString(), InSqlParams);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetLeftRightPair :" + ex.Message, ex);
            }
            finally
            {
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
            }
        }
        /// <summary>
        /// Lists cross definitions for a viewer or checker grid, filtered by a code substring,
        /// market type, asset type and verification state. It returns null both when no rows match
        /// and when any exception occurs.
        /// </summary>
        public DataTable DB_GetAllAssetCrossPrioOrderDetails_EQC_checker(string strCaptureExternalCodeForYearBasis, string strUseNDFField, string StrSearch, string MarketType, string AssetType, string viewType, string strMode)
    {
      DataTable dt = new DataTable("AllAssetCrossPrioOrderDetails");
      if (oConn == null)
      {
        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
      }
      string strSqlCrs = "";
      try
      {
        IDbDataParameter[] InSqlParams = new IDbDataParameter[6];
        InSqlParams[0] = oConn.GetINParameter("@strCaptureExternalCodeForYearBasis", strCaptureExternalCodeForYearBasis, DbType.String);
        InSqlParams[1] = oConn.GetINParameter("@strUseNDFField", strUseNDFField, DbType.String);
        InSqlParams[2] = oConn.GetINParameter("@StrSearch", StrSearch.ToString(), DbType.String);
        InSqlParams[3] = oConn.GetINParameter("@MarketType", MarketType, DbType.String);
        InSqlParams[4] = oConn.GetINParameter("@AssetType", AssetType, DbType.String);
        InSqlParams[5] = oConn.GetINParameter("@viewType", viewType, DbType.String);

                // Each optional column is selected only when both CrossDef and its log table
                // contain it. The results are stored in class-level flags that every call
                // recomputes.
                if (oConn.ColumnExists("CrossDef", "spot_factor_revalrate") && oConn.ColumnExists("Crossdef_Log", "spot_factor_revalrate"))
                {
                    Spot_Factor_RevalRate = true;
                }
                else
                {
                    Spot_Factor_RevalRate = false;
                }
                if (oConn.ColumnExists("CrossDef", "CD_Ext_Ref_Location") && oConn.ColumnExists("Crossdef_Log", "CD_Ext_Ref_Location"))
                {
                    Ext_Ref_location = true;
                }
                else
                {
                    Ext_Ref_location = false;
                }
                if (oConn.ColumnExists("CrossDef", "Source_Smile_Input_Term") && oConn.ColumnExists("Crossdef_Log", "Source_Smile_Input_Term"))
                {
                    Source_Smile_Input_Term = true;
                }
                else
                {
                    Source_Smile_Input_Term = false;
                }
                if (oConn.ColumnExists("CrossDef", "Source_Delta_Type_Term") && oConn.ColumnExists("Crossdef_Log", "Source_Delta_Type_Term"))
                {
                    Source_Delta_Type_Term = true;
                }
                else
                {
                    Source_Delta_Type_Term = false;
                }
                if (oConn.ColumnExists("CrossDef", "Source_Atm_Type") && oConn.ColumnExists("Crossdef_Log", "Source_Atm_Type"))
                {
                    Source_Atm_Type = true;
                }
                else
                {
                    Source_Atm_Type = false;
                }
                if (oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") && oConn.ColumnExists("CrossDef_log", "FX_Spot_DecimalRate"))
                {
                    FX_Spot_DecimalRate = true;
                }
                else
                {
                    FX_Spot_DecimalRate = false;
                }
                if (oConn.ColumnExists("CrossDef", "FX_Swap_DecimalRate") && oConn.ColumnExists("CrossDef_log", "FX_Swap_DecimalRate"))
                {
                    FX_Swap_DecimalRate = true;
                }
                else
                {
                    FX_Swap_DecimalRate = false;
                }
                if (oConn.ColumnExists("CrossDef", "FX_Spot_Factor") && oConn.ColumnExists("CrossDef_log", "FX_Spot_Factor"))
                {
                    FX_Spot_Factor = true;
                }
                else
                {
                    FX_Spot_Factor = false;
                }
                if (oConn.ColumnExists("CrossDef", "FX_Swap_Factor") && oConn.ColumnExists("CrossDef_log", "FX_Swap_Factor"))
                {
                    FX_Swap_Factor = true;
                }
                else
                {
                    FX_Swap_Factor = false;
                }

                // Selection is always 'False' and displayColor is blank for the grid to fill. An
                // ActivationFlag of 0 shows as 'N', and every other value, including NULL, shows
                // as 'Y'.
                strSqlCrs = " SELECT 'False' as Selection,ID,Code,LongName,TypeMarket,TypeAsset,DecimalAmount,DecimalRate,ExternalRate_YN ,";
        strSqlCrs += "SettlementMode,QuoteType,AlternateIdentifierAlias,lotSize,Unit, ";
        strSqlCrs += " case when ActivationFlag = 0  then  'N' else 'Y' end ActivationFlag ,'' as displayColor";

        // "YES" or "Y" in any letter case selects the real NDF column; otherwise an empty column
        // with the same name keeps the result's shape the same.
        if (strUseNDFField.ToString().ToUpper() == "YES" | strUseNDFField.ToString().ToUpper() == "Y")
        {
          strSqlCrs += ",CD_NDF_YN ";
        }
        else
        {
          strSqlCrs += ",'' as CD_NDF_YN ";
        }

        // The two basis external-code columns follow the same rule, with blank placeholders when
        // capture is off.
        if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y")
        {
          strSqlCrs += ",CDF_Ccy1_Basis_Ext_Code,CDF_Ccy2_Basis_Ext_Code ";
        }
        else
        {
          strSqlCrs += ",'' as CDF_Ccy1_Basis_Ext_Code, '' as CDF_Ccy2_Basis_Ext_Code ";
        }
                strSqlCrs += ", displayColor  as displayColor1";
                // The schema-dependent columns are appended only when their flag is set, so the
                // result's column set depends on the database the accessor points to.
                if (Source_Smile_Input_Term == true)
                {
                    strSqlCrs += ",Source_Smile_Input_Term ";
                }

                if (Source_Delta_Type_Term == true)
                {
                    strSqlCrs += ", Source_Delta_Type_Term  ";
                }

                if (Source_Atm_Type == true)
                {
                    strSqlCrs += ", Source_Atm_Type";
                }
                if (FX_Spot_DecimalRate == true)
                { 
                    strSqlCrs += ", FX_Spot_DecimalRate ";
                }

                if (FX_Swap_DecimalRate == true)
                {
                    strSqlCrs += ", FX_Swap_DecimalRate  ";
                }
                if (FX_Spot_Factor == true)
                {
                    strSqlCrs += ", FX_Spot_Factor";
                }
                if (FX_Swap_Factor == true)
                {
                    strSqlCrs += ", FX_Swap_Factor";
                }
                strSqlCrs += ", IsVerify";
                strSqlCrs += ", Verified_By";
                strSqlCrs += ", Verified_At";
                strSqlCrs += ", IsPending";
                strSqlCrs += ", Rejected_YN";
                strSqlCrs += ",  PointShift,yearbasisshortterm,yearbasislongterm,MakerActiveYN,RateSave,AssetOrder,Spot_Factor ";
                // strMode is trimmed and upper-cased before comparison, so " viewer " reads
                // CrossDef and "Checker" reads CrossDef_checker.
                if (strMode.Trim().ToUpper() == "VIEWER")
        {
          strSqlCrs = strSqlCrs + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH (NOLOCK) ";
        }
        else if (strMode.Trim().ToUpper() == "CHECKER")
        {
          strSqlCrs = strSqlCrs + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_checker WITH (NOLOCK) ";
        }

        strSqlCrs = strSqlCrs + " where ";

        // "ALL" disables a filter; for example MarketType "FX" with AssetType "ALL" takes the
        // third branch and filters on the code substring and TypeMarket only.
        if ((MarketType == "ALL" & AssetType == "ALL"))
        {
          strSqlCrs += "  Code LIKE '%' + @StrSearch + '%' ";
        }
        else if ((MarketType != "ALL" & AssetType != "ALL"))
        {
          strSqlCrs += "  Code LIKE '%' + @StrSearch + '%' AND TypeMarket = @MarketType AND TypeAsset = @AssetType ";
        }
        else if ((MarketType != "ALL"))
        {
          strSqlCrs += "  Code LIKE '%' + @StrSearch + '%' AND TypeMarket = @MarketType ";
        }
        else if ((AssetType != "ALL"))
        {
          strSqlCrs += "  Code LIKE '%' + @StrSearch + '%' AND TypeAsset = @AssetType ";
        }
        // VERIFIED keeps rows with IsVerify 'Y'; UNVERIFIED keeps rows with 'N' or NULL that have
        // Rejected_YN 'N'; ALL keeps 'N', 'Y' and NULL; any other viewType adds no verification
        // filter.
        if (viewType != "ALL")
        {
          if (viewType == "VERIFIED")
          {
            strSqlCrs += "AND IsVerify = 'Y'";
          }
          else if (viewType == "UNVERIFIED")
          {
            strSqlCrs += "AND (IsVerify = 'N' OR Isverify IS NULL )";
            strSqlCrs += "AND Rejected_YN = 'N'";
          }
        }
        else
        {
          strSqlCrs += "AND (IsVerify = 'N' OR IsVerify = 'Y' OR Isverify IS NULL )";
        }
        strSqlCrs += " ORDER BY ID ASC";
        dt = oConn.GetDataTable(strSqlCrs.ToString(), InSqlParams);
        // An empty result becomes null, so callers must check for null rather than for zero rows.
        if (dt.Rows.Count > 0)
          return dt;
        else
          return null;
      }
      catch (Exception)
      {
        return null;
      }
    }
  }
}
