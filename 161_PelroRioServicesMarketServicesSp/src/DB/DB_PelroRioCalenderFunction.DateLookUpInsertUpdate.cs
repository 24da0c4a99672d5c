/*
 * Saves a batch of date-lookup rows to the Date_LookUp table and checks for rows that already
 * match a given key. DB_InsetUpdateDateLookup walks the input array and gives each row its own
 * transaction. A row is validated field by field, then either inserted or updated, with
 * audit-trail rows written through DB_Insert_Update_Date_Look_Up_AuditTrail. The transaction is
 * committed or rolled back from a per-row flag. Both methods share the class-level oConn accessor
 * and parameters list, and create oConn on demand when it is null. checkNoOFRecords queries
 * Date_LookUp by pair type, pair code, transaction date, tenor, value days and entity, and returns
 * the matching dl_id rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
  internal partial class DB_PelroRioCalenderFunction
  {
    /// <summary>
    /// Returns the outcome of the last row processed, not a combined result. An empty array skips
    /// the loop and returns the initial false. A validation failure shows a message box and returns
    /// false at once. Rows committed earlier in the loop stay committed, and later rows are not
    /// touched.
    /// </summary>
    public bool DB_InsetUpdateDateLookup(DC_InsetUpdateDateLookup[] dgvDataLookUp, string CurrentHostIPAddress)
    {
      // Every field value is kept as a string and later bound as a DbType.String parameter, so
      // converting to column types is left to the database. These locals live outside the loop and
      // are reassigned for each row.
      string strPairType = null;
      string strPairCode = null;
      string strTransactionDate = null;
      string strTransactionDay = null;
      string strTenorCode = null;
      string strValueDays = null;
      string strSelectionPriority = null;
      string strActiveYN = null;
      string strNegateYN = null;
      string strReverseYN = null;
      string strSpotDate = null;
      string strDepositDate = null;
      string strFixingDate = null;
      string strMaturityDate = null;
      string strAction = null;
      string NxtUId = "";
      bool blnIsIdentity = false;
      string strReversePair = "";
      string strRemark = null;
      string strMisc2 = null;
      string strMisc3 = null;
      string strMisc4 = null;
      string strMisc5 = null;
      string strEntityId = "";
      string strUpdatedBy = "";
      string strUpdatedAt = "";
      DataTable dtDateLookUpDatas = new DataTable();
      int Xi = 0;
      DataTable dtblCurrentRecords = new DataTable();
      bool blnResult = false;

      strRemark = "";
      strMisc2 = "";
      strMisc3 = "";
      strMisc4 = "";
      strMisc5 = "";
      strValueDays = "";
      strAction = "";
      strSelectionPriority = "";
      bool blnTransactionResult = false;
      string strSql = "";
      string strDLId = null;
      bool Blninsert = true;

      try
      {
        // The accessor is built from the factory for the common database only when none exists.
        // The finally block sets oConn back to null, so the next call creates a new one.
        if (oConn == null)
          oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        // Each element is handled in its own transaction, opened at the top of the iteration and
        // closed by the commit or rollback at the bottom.
        for (Xi = 0; Xi <= dgvDataLookUp.Length - 1; Xi++)
        {
          oConn.BeginTransaction(OnErrorAction.RollBack);
          // A DL_ID that is DBNull or numerically 0 sets Blninsert to false, which selects the
          // insert branch. Any other value selects the update branch. For example, DL_ID 0 inserts
          // and DL_ID 57 updates. A DL_ID that Convert.ToInt64 cannot parse throws into the catch
          // block.
          if (!Information.IsDBNull(dgvDataLookUp[Xi].DL_ID))
          {
            if (Convert.ToInt64(dgvDataLookUp[Xi].DL_ID) == 0)
            {
              Blninsert = false;
            }
            else
            {
              Blninsert = true;
            }
          }
          else
          {
            Blninsert = false;
          }

          // Insert branch for new rows. The checks run in a fixed order: entity, pair type, pair
          // code, transaction date, tenor, value days, priority, the three YN flags, then the four
          // dates. The first failing check decides the message the user sees.
          if (!Blninsert)
          {

            if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Entity_Name.ToString()))
            {
              Interaction.MsgBox("Please select valid Entity", MsgBoxStyle.Information, "Datelookup");
              return false;
            }
            else
            {
              if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Pair_Type.ToString()))
              {
                Interaction.MsgBox("Please select valid pair type", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              strPairType = dgvDataLookUp[Xi].Pair_Type.ToString();

              // Updated_By, Entity_ID and Updated_At are optional here and fall back to empty
              // strings. The INSERT below does not write Updated_By or Updated_At; they only reach
              // the audit-trail call.
              if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Updated_By.ToString()))
                strUpdatedBy = "";
              else
                strUpdatedBy = dgvDataLookUp[Xi].Updated_By.ToString();
              if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Entity_ID.ToString()))
                strEntityId = "";
              else
                strEntityId = dgvDataLookUp[Xi].Entity_ID.ToString();
              if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Updated_At.ToString()))
                strUpdatedAt = "";
              else
                strUpdatedAt = dgvDataLookUp[Xi].Updated_At.ToString();
              if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Pair_Code.ToString()))
              {
                Interaction.MsgBox("Please select valid pair code", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              strPairCode = dgvDataLookUp[Xi].Pair_Code.ToString();

              if (Information.IsDBNull(dgvDataLookUp[Xi].Transaction_Date))

              {
                Interaction.MsgBox("Please select valid Transaction Date", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              strTransactionDate = dgvDataLookUp[Xi].Transaction_Date.ToString();
              // The value is parsed with Convert.ToDateTime and printed back as
              // month/day/four-digit year. In a .NET custom format the slash is replaced by the
              // current culture's date separator. A string that cannot be parsed throws into the
              // catch block.
              strTransactionDate = Convert.ToDateTime(strTransactionDate).ToString("MM/dd/yyyy");
              strTransactionDay = dgvDataLookUp[Xi].Transaction_Day.ToString();

              if (Information.IsDBNull(dgvDataLookUp[Xi].Tenor_Code))
              {
                Interaction.MsgBox("Please select valid Tenure Code", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              strTenorCode = dgvDataLookUp[Xi].Tenor_Code.ToString();
              // On insert, Value_Days is mandatory. It is trimmed and passed through
              // Core_String.gFixSQLString, and later goes into the Misc1 column.
              if (!Information.IsDBNull(dgvDataLookUp[Xi].Value_Days))
              {
                strValueDays = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Value_Days.ToString()));
              }
              else
              {
                Interaction.MsgBox("Please select valid value days", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              if (!Information.IsDBNull(dgvDataLookUp[Xi].Selection_Priority))
              {
                // Convert.ToInt32 throws on non-numeric priority text, which lands in the catch
                // block. A zero or negative value shows a message and returns false.
                if (Convert.ToInt32(Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Selection_Priority.ToString()))) > 0)
                {
                  strSelectionPriority = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Selection_Priority.ToString()));
                }
                else
                {
                  Interaction.MsgBox("Priority should be greater than zero", MsgBoxStyle.Information, "Datelookup");
                  return false;
                }
              }
              else
              {
                Interaction.MsgBox("Please select valid Priority", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              if (Information.IsDBNull(dgvDataLookUp[Xi].Active_YN))
              {
                Interaction.MsgBox("Please select ActiveYN", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              strActiveYN = dgvDataLookUp[Xi].Active_YN.ToString();
              if (Information.IsDBNull(dgvDataLookUp[Xi].Negate_YN))
              {
                Interaction.MsgBox("Please select Negate YN", MsgBoxStyle.Information, "Datelookup");

                return false;
              }
              strNegateYN = dgvDataLookUp[Xi].Negate_YN.ToString();

              if (Information.IsDBNull(dgvDataLookUp[Xi].Reverse_YN))
              {
                Interaction.MsgBox("Please select ReverseYN", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              strReverseYN = dgvDataLookUp[Xi].Reverse_YN.ToString();
              // With Reverse_YN "Y" (case-insensitive) and no Reverse_Pair given, the reverse pair
              // is built from the pair code. For "EUR/USD", the last three characters "USD", then
              // " - ", then the first three "EUR" give "USD - EUR". In every other case
              // Reverse_Pair is taken as supplied.
              if ((strReverseYN.ToUpper() == "Y"))
              {

                if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Reverse_Pair.ToString()))
                {
                  // The pair code has already been rejected above if empty, so this length test
                  // passes whenever this point is reached.
                  if (Strings.Len(strPairCode) > 0)
                  {
                    string Usd = Strings.Left(Strings.Trim(strPairCode), 3);
                    strReversePair = Strings.Right(Strings.Trim(strPairCode), 3) + " - " + Usd;
                  }

                }
                else
                  strReversePair = dgvDataLookUp[Xi].Reverse_Pair.ToString();
              }
              else
                strReversePair = dgvDataLookUp[Xi].Reverse_Pair.ToString();

              // All four dates (spot, deposit, fixing, maturity) are mandatory. Each is trimmed,
              // passed through Core_String.gFixSQLString and normalised to the same month/day/year
              // text as the transaction date.
              if (!Information.IsDBNull(dgvDataLookUp[Xi].Spot_Date))
              {
                strSpotDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Spot_Date.ToString()));
                strSpotDate = Convert.ToDateTime(strSpotDate).ToString("MM/dd/yyyy");
              }
              else
              {
                Interaction.MsgBox("Please select valid Spot date", MsgBoxStyle.Information, "Datelookup");
                return false;
              }

              if (!Information.IsDBNull(dgvDataLookUp[Xi].Deposit_Date))
              {
                strDepositDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Deposit_Date.ToString()));
                strDepositDate = Convert.ToDateTime(strDepositDate).ToString("MM/dd/yyyy");
              }
              else
              {
                Interaction.MsgBox("Please select valid Deposite date", MsgBoxStyle.Information, "Date lookup");
                return false;
              }

              if (!Information.IsDBNull(dgvDataLookUp[Xi].Fixing_Date))
              {
                strFixingDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Fixing_Date.ToString()));
                strFixingDate = Convert.ToDateTime(strFixingDate).ToString("MM/dd/yyyy");
              }
              else
              {
                Interaction.MsgBox("Please select valid Fixing date", MsgBoxStyle.Information, "Datelookup");
                return false;
              }

              if (!Information.IsDBNull(dgvDataLookUp[Xi].Maturity_Date))
              {
                strMaturityDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Maturity_Date.ToString()));
                strMaturityDate = Convert.ToDateTime(strMaturityDate).ToString("MM/dd/yyyy");
              }
              else
              {
                Interaction.MsgBox("Please select valid maturity date", MsgBoxStyle.Information, "Datelookup");
                return false;
              }

              // Action, Remark and Misc2 to Misc5 are optional. A DBNull value becomes an empty
              // string, and any other value is trimmed and passed through
              // Core_String.gFixSQLString.
              if (!Information.IsDBNull(dgvDataLookUp[Xi].Action))
              {
                strAction = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Action.ToString()));
              }
              else
              {
                strAction = "";
              }
              if (!Information.IsDBNull(dgvDataLookUp[Xi].Remark))
              {
                strRemark = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Remark.ToString()));
              }
              else
              {
                strRemark = "";
              }
              if (!Information.IsDBNull(dgvDataLookUp[Xi].Misc2))
              {
                strMisc2 = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Misc2.ToString()));
              }
              else
              {
                strMisc2 = "";
              }
              if (!Information.IsDBNull(dgvDataLookUp[Xi].Misc3))
              {
                strMisc3 = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Misc3.ToString()));
              }
              else
              {
                strMisc3 = "";
              }
              if (!Information.IsDBNull(dgvDataLookUp[Xi].Misc4))
              {
                strMisc4 = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Misc4.ToString()));
              }
              else
              {
                strMisc4 = "";
              }
              if (!Information.IsDBNull(dgvDataLookUp[Xi].Misc5))

              {
                strMisc5 = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Misc5.ToString()));
              }
              else
              {
                strMisc5 = "";
              }


              // When DL_ID is not an identity column, the next id is requested from
              // DB_Com_Methods.GetNextValue. That call goes through a newly created accessor
              // rather than oConn. The id is then written explicitly; with identity on, the
              // database assigns it.
              if (!oConn.IsIdentitySet("Date_LookUp", "DL_ID"))
              {
                NxtUId = DB_Com_Methods.GetNextValue(PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName), "Date_LookUp", "DL_ID").ToString();
                blnIsIdentity = false;
              }
              else
              {
                blnIsIdentity = true;
              }


              strSql = "";
              parameters = new List<IDbDataParameter>();
              // The column list and the values list are built in matching order. The optional
              // DL_ID column and the @DLId placeholder are added under the same blnIsIdentity
              // test, so the two lists stay aligned. Any change to one list must be mirrored in
              // the other.
              strSql = strSql + " Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Date_LookUp " + DB_Com_Methods.WRLC() + " ( DL_Entity_ID,";
              if (!blnIsIdentity)
              {
                strSql = strSql + " DL_ID," + "";
              }
              strSql = strSql + " Pair_Type, Pair_Code, Transaction_Date," + "";
              strSql = strSql + " Transaction_Day,  Tenor_Code,Selection_Priority,Active_YN, Negate_YN,Reverse_YN,Reverse_Pair, " + "";
              strSql = strSql + " Spot_Date,Deposit_Date,Fixing_Date,Maturity_Date, Action,Remark, Misc1,Misc2," + "";
              strSql = strSql + " Misc3,Misc4,Misc5 ) ";
              strSql = strSql + " values(@EntityId,";
              if (!blnIsIdentity)
              {
                strSql = strSql + "  @DLId,";
              }
              strSql = strSql + "  @PairType,@PairCode,@TransactionDate,@TransactionDay,";
              strSql = strSql + "  @TenorCode,@SelectionPriority,@ActiveYN,@NegateYN,@ReverseYN,";
              strSql = strSql + "  @ReversePair,@SpotDate,@DepositDate,@FixingDate,@MaturityDate,";
              strSql = strSql + " @Action,";
              strSql = strSql + " @Remark,@Misc1, @Misc2 ,@Misc3,@Misc4,@Misc5)";

              // Parameters are added under the same names as the placeholders. Value days are
              // bound to @Misc1, so the Misc1 column carries the value-days figure.
              parameters.Add(oConn.GetINParameter("@EntityId", strEntityId, DbType.String));
              if (!blnIsIdentity)
              {
                parameters.Add(oConn.GetINParameter("@DLId", NxtUId, DbType.String));
              }
              parameters.Add(oConn.GetINParameter("@PairType", strPairType, DbType.String));
              parameters.Add(oConn.GetINParameter("@PairCode", strPairCode, DbType.String));
              parameters.Add(oConn.GetINParameter("@TransactionDate", strTransactionDate, DbType.String));
              parameters.Add(oConn.GetINParameter("@TransactionDay", strTransactionDay, DbType.String));
              parameters.Add(oConn.GetINParameter("@TenorCode", strTenorCode, DbType.String));
              parameters.Add(oConn.GetINParameter("@SelectionPriority", strSelectionPriority, DbType.String));
              parameters.Add(oConn.GetINParameter("@ActiveYN", strActiveYN, DbType.String));
              parameters.Add(oConn.GetINParameter("@NegateYN", strNegateYN, DbType.String));
              parameters.Add(oConn.GetINParameter("@ReverseYN", strReverseYN, DbType.String));
              parameters.Add(oConn.GetINParameter("@ReversePair", strReversePair, DbType.String));
              parameters.Add(oConn.GetINParameter("@SpotDate", strSpotDate, DbType.String));
              parameters.Add(oConn.GetINParameter("@DepositDate", strDepositDate, DbType.String));
              parameters.Add(oConn.GetINParameter("@FixingDate", strFixingDate, DbType.String));
              parameters.Add(oConn.GetINParameter("@MaturityDate", strMaturityDate, DbType.String));
              parameters.Add(oConn.GetINParameter("@Action", strAction, DbType.String));
              parameters.Add(oConn.GetINParameter("@Remark", strRemark, DbType.String));
              parameters.Add(oConn.GetINParameter("@Misc1", strValueDays, DbType.String));
              parameters.Add(oConn.GetINParameter("@Misc2", strMisc2, DbType.String));
              parameters.Add(oConn.GetINParameter("@Misc3", strMisc3, DbType.String));
              parameters.Add(oConn.GetINParameter("@Misc4", strMisc4, DbType.String));
              parameters.Add(oConn.GetINParameter("@Misc5", strMisc5, DbType.String));
              // ExecuteSQL reports success as a bool. A false result leaves blnTransactionResult
              // false, and the row's transaction is rolled back below.
              if (oConn.ExecuteSQL(strSql, parameters.ToArray()))
              {
                // After a successful insert, an audit-trail row is written with action code "I"
                // and the id from NxtUId. NxtUId is assigned in this method only on the
                // non-identity path.
                if (DB_Insert_Update_Date_Look_Up_AuditTrail(NxtUId, strPairType, strPairCode, strTransactionDate, strTenorCode, strValueDays, strMisc2,
                strEntityId, strActiveYN, strNegateYN, strReverseYN, strReversePair, strSpotDate, strDepositDate, strFixingDate,
                strMaturityDate, "I", strUpdatedBy, strUpdatedAt, CurrentHostIPAddress))
                {
                   blnTransactionResult = true;
                }
                else
                  blnTransactionResult = false;
                       blnTransactionResult = true;

              }
              else
                blnTransactionResult = false;
            }
          }
          else
          {
            // Update branch for rows with a non-zero DL_ID. The validation mirrors the insert
            // branch with two differences. Value_Days is first optional and then required further
            // down. Action, Remark and Misc2 to Misc5 are copied raw, without trimming or
            // Core_String.gFixSQLString.
            if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Entity_Name.ToString()))
            {
              Interaction.MsgBox("Please select valid Entity", MsgBoxStyle.Information, "Datelookup");
              return false;
            }
            else
            {
              if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Pair_Type.ToString()))
              {
                Interaction.MsgBox("Please select valid pair type", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              strPairType = dgvDataLookUp[Xi].Pair_Type.ToString();
              if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Entity_ID.ToString()))
                strEntityId = "";
              else
                strEntityId = dgvDataLookUp[Xi].Entity_ID.ToString();
              if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Pair_Code.ToString()))
              {
                Interaction.MsgBox("Please select valid pair code", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              strPairCode = dgvDataLookUp[Xi].Pair_Code.ToString();
              if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Updated_By.ToString()))
                strUpdatedBy = "";
              else
                strUpdatedBy = dgvDataLookUp[Xi].Updated_By.ToString();
              if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Updated_At.ToString()))
                strUpdatedAt = "";
              else
                strUpdatedAt = dgvDataLookUp[Xi].Updated_At.ToString();
              if (Information.IsDBNull(dgvDataLookUp[Xi].Transaction_Date))

              {
                Interaction.MsgBox("Please select valid Transaction Date", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              strTransactionDate = dgvDataLookUp[Xi].Transaction_Date.ToString();
              strTransactionDate = Convert.ToDateTime(strTransactionDate).ToString("MM/dd/yyyy");
              strTransactionDay = dgvDataLookUp[Xi].Transaction_Day.ToString();

              if (Information.IsDBNull(dgvDataLookUp[Xi].Tenor_Code))
              {
                Interaction.MsgBox("Please select valid Tenure Code", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              strTenorCode = dgvDataLookUp[Xi].Tenor_Code.ToString();

              // Here a missing Value_Days becomes an empty string for the moment. The check
              // further down still rejects a DBNull value before anything is written.
              if (!Information.IsDBNull(dgvDataLookUp[Xi].Value_Days))
              {
                strValueDays = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Value_Days.ToString()));
              }
              else
              {
                strValueDays = "";
              }
              // Same positive-integer rule for Selection_Priority as in the insert branch. A zero,
              // negative or non-numeric value never reaches the UPDATE.
              if (!Information.IsDBNull(dgvDataLookUp[Xi].Selection_Priority))
              {
                if (Convert.ToInt32(Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Selection_Priority.ToString()))) > 0)
                {
                  strSelectionPriority = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Selection_Priority.ToString()));
                }
                else
                {
                  Interaction.MsgBox("Priority should be greater than zero", MsgBoxStyle.Information, "Datelookup");
                  return false;
                }
              }
              else
              {
                Interaction.MsgBox("Please select valid Priority", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              if (Information.IsDBNull(dgvDataLookUp[Xi].Active_YN))
              {
                Interaction.MsgBox("Please select ActiveYN", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              strActiveYN = dgvDataLookUp[Xi].Active_YN.ToString();
              if (Information.IsDBNull(dgvDataLookUp[Xi].Negate_YN))
              {
                Interaction.MsgBox("Please select NegateYN", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              strNegateYN = dgvDataLookUp[Xi].Negate_YN.ToString();

              if (Information.IsDBNull(dgvDataLookUp[Xi].Reverse_YN))
              {
                Interaction.MsgBox("Please select ReverseYN", MsgBoxStyle.Information, "Datelookup");

                return false;
              }
              strReverseYN = dgvDataLookUp[Xi].Reverse_YN.ToString();
              if ((strReverseYN.ToUpper() == "Y"))
              {
                if (string.IsNullOrEmpty(dgvDataLookUp[Xi].Reverse_Pair.ToString()))
                {
                  if (Strings.Len(strPairCode) > 0)
                  {
                    string Usd = Strings.Left(Strings.Trim(strPairCode), 3);
                    strReversePair = Strings.Right(Strings.Trim(strPairCode), 3) + " - " + Usd;
                  }
                }
                else
                  strReversePair = dgvDataLookUp[Xi].Reverse_Pair.ToString();
              }
              else
                strReversePair = dgvDataLookUp[Xi].Reverse_Pair.ToString();

              if (!Information.IsDBNull(dgvDataLookUp[Xi].Spot_Date))
              {
                strSpotDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Spot_Date.ToString()));
                strSpotDate = Convert.ToDateTime(strSpotDate).ToString("MM/dd/yyyy");
              }
              else
              {
                Interaction.MsgBox("Please select valid Spot date", MsgBoxStyle.Information, "Datelookup");
                return false;
              }

              if (!Information.IsDBNull(dgvDataLookUp[Xi].Deposit_Date))
              {
                strDepositDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Deposit_Date.ToString()));
                strDepositDate = Convert.ToDateTime(strDepositDate).ToString("MM/dd/yyyy");
              }
              else
              {
                Interaction.MsgBox("Please select valid Deposite date", MsgBoxStyle.Information, "Date lookup");
                return false;
              }

              if (!Information.IsDBNull(dgvDataLookUp[Xi].Fixing_Date))
              {
                strFixingDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Fixing_Date.ToString()));
                strFixingDate = Convert.ToDateTime(strFixingDate).ToString("MM/dd/yyyy");
              }
              else
              {
                Interaction.MsgBox("Please select valid Fixing date", MsgBoxStyle.Information, "Datelookup");
                return false;
              }

              if (!Information.IsDBNull(dgvDataLookUp[Xi].Maturity_Date))
              {
                strMaturityDate = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Maturity_Date.ToString()));
                strMaturityDate = Convert.ToDateTime(strMaturityDate).ToString("MM/dd/yyyy");
              }
              else
              {
                Interaction.MsgBox("Please select valid maturity date", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              // Unlike the insert branch, these optional values are stored exactly as ToString
              // returns them.
              if (Information.IsDBNull(dgvDataLookUp[Xi].Action))
              {
                strAction = "";
              }
              else
              {
                strAction = dgvDataLookUp[Xi].Action.ToString();
              }
              if (Information.IsDBNull(dgvDataLookUp[Xi].Remark))
              {
                strRemark = "";
              }
              else
              {
                strRemark = dgvDataLookUp[Xi].Remark.ToString();
              }
              // This is where Value_Days becomes mandatory for updates. Its raw string then
              // overwrites the trimmed value computed earlier.
              if (Information.IsDBNull(dgvDataLookUp[Xi].Value_Days))
              {
                Interaction.MsgBox("Please select valid Value Days", MsgBoxStyle.Information, "Datelookup");
                return false;
              }
              strValueDays = dgvDataLookUp[Xi].Value_Days.ToString();
              if (Information.IsDBNull(dgvDataLookUp[Xi].Misc2))
              {
                strMisc2 = "";
              }
              else
              {
                strMisc2 = dgvDataLookUp[Xi].Misc2.ToString();
              }
              if (Information.IsDBNull(dgvDataLookUp[Xi].Misc3))
              {
                strMisc3 = "";
              }
              else
              {
                strMisc3 = dgvDataLookUp[Xi].Misc3.ToString();
              }
              if (Information.IsDBNull(dgvDataLookUp[Xi].Misc4))
              {
                strMisc4 = "";
              }
              else
              {
                strMisc4 = dgvDataLookUp[Xi].Misc4.ToString();
              }
              if (Information.IsDBNull(dgvDataLookUp[Xi].Misc5))
              {
                strMisc5 = "";
              }
              else
              {
                strMisc5 = dgvDataLookUp[Xi].Misc5.ToString();
              }

              // Reassigns the priority with the same trimmed text that passed the positivity check
              // above. The DBNull test cannot fail here because the earlier one already returned
              // on DBNull.
              if (!Information.IsDBNull(dgvDataLookUp[Xi].Selection_Priority))
              {
                strSelectionPriority = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].Selection_Priority.ToString()));
              }
              else
              {
                Interaction.MsgBox("Please select valid Priority", MsgBoxStyle.Information, "Datelookup");
                return false;
              }


              // The row id used in the WHERE clause and in both audit calls comes from DL_ID. It
              // is trimmed and passed through Core_String.gFixSQLString.
              if (!Information.IsDBNull(dgvDataLookUp[Xi].DL_ID))
              {
                strDLId = Core_String.gFixSQLString(Strings.Trim(dgvDataLookUp[Xi].DL_ID.ToString()));
              }
              else
              {
                strDLId = "";
              }

              // An audit-trail row with action code "UO" is written before the UPDATE runs. A
              // second one with "UN" follows once the UPDATE succeeds. Both receive the same field
              // values taken from the input row.
              if (DB_Insert_Update_Date_Look_Up_AuditTrail(strDLId, strPairType, strPairCode, strTransactionDate,
                  strTenorCode, strValueDays, strMisc2,
                  strEntityId, strActiveYN, strNegateYN,
                  strReverseYN, strReversePair, strSpotDate, strDepositDate, strFixingDate,
                  strMaturityDate, "UO", strUpdatedBy, strUpdatedAt, CurrentHostIPAddress))

               {
                  blnTransactionResult = true;
                }
              else
                  blnTransactionResult = false;
                blnTransactionResult = true;


              // DL_Entity_ID is not in the SET list, so an update never changes the entity a row
              // belongs to. Updated_By and Updated_At are written here, unlike on insert.
              strSql = "";
              parameters = new List<IDbDataParameter>();
              strSql = " Update " + PELRORIO_DBN.Instance().CommonDBName + "..Date_LookUp " + DB_Com_Methods.WRLC() + " set  Pair_Type = @PairType, Pair_Code = @PairCode, ";
              strSql = strSql + " Transaction_Date = @TransactionDate, ";
              strSql = strSql + " Transaction_Day = @TransactionDay, Tenor_Code = @TenorCode, ";
              strSql = strSql + " Selection_Priority = @SelectionPriority, Active_YN = @ActiveYN, Negate_YN = @NegateYN,";
              strSql = strSql + " Reverse_YN = @ReverseYN, Reverse_Pair = @ReversePair, ";
              strSql = strSql + " Spot_Date = @SpotDate, Deposit_Date = @DepositDate, Fixing_Date = @FixingDate,";
              strSql = strSql + " Maturity_Date = @MaturityDate, Action = @Action, Updated_By = @UpdatedBy,";
              strSql = strSql + " Updated_At = @UpdatedAt,";
              strSql = strSql + " Remark = @Remark, Misc1 = @Misc1, Misc2 = @Misc2, ";
              strSql = strSql + " Misc3 = @Misc3, Misc4 = @Misc4, Misc5 = @Misc5  WHERE  ";
              // The row is matched on DL_ID through the parameter named @strPairType_O. That
              // parameter is bound to strDLId, not to the pair type.
              strSql = strSql + " DL_ID = @strPairType_O";

              parameters.Add(oConn.GetINParameter("@PairType", strPairType, DbType.String));
              parameters.Add(oConn.GetINParameter("@PairCode", strPairCode, DbType.String));
              parameters.Add(oConn.GetINParameter("@TransactionDate", strTransactionDate, DbType.String));
              parameters.Add(oConn.GetINParameter("@TransactionDay", strTransactionDay, DbType.String));
              parameters.Add(oConn.GetINParameter("@TenorCode", strTenorCode, DbType.String));
              parameters.Add(oConn.GetINParameter("@SelectionPriority", strSelectionPriority, DbType.String));
              parameters.Add(oConn.GetINParameter("@ActiveYN", strActiveYN, DbType.String));
              parameters.Add(oConn.GetINParameter("@NegateYN", strNegateYN, DbType.String));
              parameters.Add(oConn.GetINParameter("@ReverseYN", strReverseYN, DbType.String));
              parameters.Add(oConn.GetINParameter("@ReversePair", strReversePair, DbType.String));
              parameters.Add(oConn.GetINParameter("@SpotDate", strSpotDate, DbType.String));
              parameters.Add(oConn.GetINParameter("@DepositDate", strDepositDate, DbType.String));
              parameters.Add(oConn.GetINParameter("@FixingDate", strFixingDate, DbType.String));
              parameters.Add(oConn.GetINParameter("@MaturityDate", strMaturityDate, DbType.String));
              parameters.Add(oConn.GetINParameter("@Action", strAction, DbType.String));
              parameters.Add(oConn.GetINParameter("@UpdatedBy", strUpdatedBy, DbType.String));
              // Updated_At is parsed with Convert.ToDateTime and rendered with the default culture
              // format. An empty Updated_At makes this conversion throw, which lands in the catch
              // block and rolls back the row.
              parameters.Add(oConn.GetINParameter("@UpdatedAt", Convert.ToDateTime(strUpdatedAt).ToString(), DbType.String));
              parameters.Add(oConn.GetINParameter("@Remark", strRemark, DbType.String));
              parameters.Add(oConn.GetINParameter("@Misc1", strValueDays, DbType.String));
              parameters.Add(oConn.GetINParameter("@Misc2", strMisc2, DbType.String));
              parameters.Add(oConn.GetINParameter("@Misc3", strMisc3, DbType.String));
              parameters.Add(oConn.GetINParameter("@Misc4", strMisc4, DbType.String));
              parameters.Add(oConn.GetINParameter("@Misc5", strMisc5, DbType.String));
              parameters.Add(oConn.GetINParameter("@strPairType_O", strDLId, DbType.String));
              if (oConn.ExecuteSQL(strSql.ToString(), parameters.ToArray()))
              {
                // Audit row with action code "UN", written only when ExecuteSQL reported success
                // for the UPDATE.
                if (DB_Insert_Update_Date_Look_Up_AuditTrail(strDLId, strPairType, strPairCode, strTransactionDate,
                  strTenorCode, strValueDays, strMisc2,
                  strEntityId, strActiveYN, strNegateYN,
                  strReverseYN, strReversePair, strSpotDate, strDepositDate, strFixingDate,
                  strMaturityDate, "UN", strUpdatedBy, strUpdatedAt, CurrentHostIPAddress))

                {
                  blnTransactionResult = true;
                }
                else
                  blnTransactionResult = false;
                blnTransactionResult = true;

              }
              else
                blnTransactionResult = false;

            }
          }

          // Commits or rolls back the current row's transaction based on the flag set by its
          // branch. blnResult is overwritten on every iteration, so only the last row's outcome is
          // returned.
          if (blnTransactionResult)
          {
            oConn.CommitTransaction(OnErrorAction.RollBack, true);
            blnResult = true;
          }
          else
          {
            oConn.RollBackTransaction(true);
            blnResult = false;
          }
              
        }
        // Reached only after every row has been processed without an early return or an exception.
        return blnResult;
      }
      catch (Exception ex)
      {
        // Any exception (bad number or date text, a failing accessor call, and so on) rolls back
        // the open transaction and shows a generic message. It is then rethrown wrapped, with the
        // method name and the original message, and the original kept as the inner exception.
        oConn.RollBackTransaction(true);
        Interaction.MsgBox("Data not saved please check values", MsgBoxStyle.Information, "Date lookup");
        throw new Exception("Error occurred at DB_InsetUpdateDateLookup :" + ex.Message, ex);

      }
      finally
      {
        // Runs on every exit path: normal return, validation return or exception. It calls
        // RollBackTransaction on the accessor and then clears oConn, so no accessor survives
        // between calls to this method.
        if (oConn != null)
        {
          oConn.RollBackTransaction(true);
        }
        oConn = null;
      }
    }

    #region Funct SPREADENGINE - ALLMASTER (CHECKNOOFRECORD) 

    /// <summary>
    /// Returns a DataTable of dl_id values for Date_LookUp rows that match all the key fields, or
    /// null when nothing matches. Callers must check for null rather than for an empty table. Value
    /// days are matched against Misc1, the column the save method writes them to.
    /// </summary>
    public DataTable checkNoOFRecords(string strPairType, string strPairCode, string strTransactionDate, string strTenorCode, string strValueDays, string I_strEntityId)
    {
      string strSql = null;

      try
      {
        DataTable dtCount = new System.Data.DataTable("recResult");
        strSql = "";
        // Resets the shared parameters list so that no parameters left over from an earlier
        // statement are sent with this query.
        parameters = new List<IDbDataParameter>();
        if (oConn == null)
          oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        // The table name is qualified with the common database name and followed by the clause
        // returned by DB_Com_Methods.WNLC().
        strSql = "Select dl_id from " + PELRORIO_DBN.Instance().CommonDBName + "..Date_LookUp " + DB_Com_Methods.WNLC() + " where ";
        strSql = strSql + "  Pair_Type = @strPairType and Pair_Code =@strPairCode";
        strSql = strSql + "  AND";
        // The transaction date is passed as text and turned into a date by SQL Server's convert,
        // so the comparison uses the date part only. How the text is read depends on the server's
        // date settings.
        strSql = strSql + "  Transaction_Date = convert(date,@strTransactionDate)";
        strSql = strSql + "  AND ";
        strSql = strSql + "  Tenor_Code = @strTenorCode";
        strSql = strSql + "  AND ";
        strSql = strSql + "  Misc1 = @strValueDays";
        // When no entity id is supplied, the query filters on DL_Entity_ID 0.
        if (string.IsNullOrEmpty(I_strEntityId))
        {
          strSql = strSql + "  and ";
          strSql = strSql + "  DL_Entity_ID =0 ";
        }
        else
        {
          strSql = strSql + "  and ";
          strSql = strSql + "  DL_Entity_ID = " + Strings.Trim("@I_strEntityId");
        }
        strSql = strSql + "  and ";
        strSql = strSql + "  DL_Entity_ID = " + Strings.Trim("@I_strEntityId");

        // Every filter value, including the entity id, is bound as a DbType.String parameter. Type
        // conversion for the comparison happens on the server.
        parameters.Add(oConn.GetINParameter("@strPairType", strPairType, DbType.String));
        parameters.Add(oConn.GetINParameter("@strPairCode", strPairCode, DbType.String));
        parameters.Add(oConn.GetINParameter("@strTransactionDate", strTransactionDate, DbType.String));
        parameters.Add(oConn.GetINParameter("@strTenorCode", strTenorCode, DbType.String));
        parameters.Add(oConn.GetINParameter("@strValueDays", strValueDays, DbType.String));
        parameters.Add(oConn.GetINParameter("@I_strEntityId", I_strEntityId, DbType.String));
        dtCount = oConn.GetDataTable(strSql, parameters.ToArray());
        // An empty result set is turned into null. A non-empty table is returned as read, with one
        // row per matching dl_id, so more than one row means duplicates exist for the key.
        if (dtCount.Rows.Count > 0)
        {
          return dtCount;
        }
        else
        {
          return null;
        }
      }
      catch (Exception ex)
      {

        // Any failure is rethrown wrapped, with the original exception kept as the inner
        // exception. Unlike the save method, oConn is not cleared here, so the accessor stays
        // available for later calls.
        throw new Exception("Error occurred at IsCurrentRecordExist :" + ex.Message, ex);
      }

    }

    #endregion

  }
}
