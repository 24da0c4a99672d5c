/*
 * Reads and writes FX deal-entry data: notes, remarks and flags on deal rows, lookups of scheme,
 * user group, customer group, settlement and export settings, and an overnight carry-cost table
 * for currency pairs with its history table. Each method builds SQL in the shared this.SQL builder
 * and runs it on the shared this.oConn accessor, and most of them set both to null in finally, so
 * one instance must not run two of these methods at once. A method that calls another must get a
 * new accessor afterwards, because the callee clears it. On the carry-cost path, DB_GetpastDueCost
 * first seeds rows for missing pairs. DB_UpdatePairCarryCost writes a new rate and, when a
 * previous rate is given, marks old history rows 'N' before it adds a new 'Y' row.
 */
using PelroRio.DataContracts.DealEntry.FX;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
	internal partial class DealEntry
	{
        /// <summary>
        /// Saves a note and a remark for one or more deals in two round trips. The first batch
        /// writes the note to a column chosen by Mode and sets Misc_short2 to a letter for that
        /// mode. The second batch writes the remark to Deal_Remark1. The remark is written only
        /// when the first batch reports success. The method returns the result of whichever batch
        /// ran last.
        /// </summary>
        internal bool DB_UpdateNote(string Mode, string SubMode, string Note, string Remark, string Deal_No)
        {
            // Each of the two ExecuteSQL calls gets its own parameter array, filled just before
            // that call.
            IDbDataParameter[] oParms1 = new IDbDataParameter[2];
            IDbDataParameter[] oParms2 = new IDbDataParameter[2];
            try
            {
                this.SQL = new StringBuilder();
                // This accessor is opened for CommonDBName, but every table below is named in full
                // with the DCDDBName prefix.
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Mode is compared after ToUpper, so "verify" and "Verify" both match; a null Mode
                // throws here. Within each branch the conditions use ||, so several modes share
                // one branch.
                if (Mode.ToUpper() == "VERIFY" || Mode.ToUpper() == "REVERSE_VERIFY" || Mode.ToUpper() == "VERIFYUSER")
                {
                    // Two UPDATE statements go in one batch, joined by ';' and run by a single
                    // ExecuteSQL call. Deal_No is handed whole to ParmsToList with ',' as the
                    // separator, and every row whose deal number equals a returned Value is
                    // updated. DealsFX_Misc is keyed by DFM_Deal_No and DealsFX by Deal_No. This
                    // branch writes Notes and sets the flag to 'V'.
                    this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Misc ")
                                              .AppendLine(DB_Com_Methods.WRLC())
                                              .Append(" SET Notes = @Note where DFM_Deal_No in (SELECT Value from ").Append(PELRORIO_DBN.Instance().DCDDBName)
                                              .AppendLine(".[dbo].ParmsToList(@Deal_No,',')); Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ")
                                               .AppendLine(DB_Com_Methods.WRLC()).Append(" SET Misc_short2 = 'V' where Deal_No in (SELECT Value from ")
                                              .Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".[dbo].ParmsToList(@Deal_No,','))  ");
                }
                else if (Mode.ToUpper() == "CANCEL" || Mode.ToUpper() == "APPROVECANCEL" || Mode.ToUpper() == "DELAYFX")
                {
                    // CANCEL, APPROVECANCEL and DELAYFX all write CancelNotes and set the flag to
                    // 'C'. The statements have the same shape as the VERIFY branch.
                    this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Misc ")
                                             .AppendLine(DB_Com_Methods.WRLC())
                                             .Append(" SET CancelNotes = @Note where DFM_Deal_No in (SELECT Value from ").Append(PELRORIO_DBN.Instance().DCDDBName)
                                             .AppendLine(".[dbo].ParmsToList(@Deal_No,',')); Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ")
                                              .AppendLine(DB_Com_Methods.WRLC()).Append(" SET Misc_short2 = 'C' where Deal_No in (SELECT Value from ")
                                             .Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".[dbo].ParmsToList(@Deal_No,',')) ");
                }
                else if (Mode.ToUpper() == "UNWIND" || Mode.ToUpper() == "APPROVEUNWIND")
                {
                    // UNWIND and APPROVEUNWIND write UnwindNotes and set the flag to 'U'.
                    this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Misc ")
                                              .AppendLine(DB_Com_Methods.WRLC())
                                              .Append(" SET UnwindNotes = @Note where DFM_Deal_No in (SELECT Value from ").Append(PELRORIO_DBN.Instance().DCDDBName)
                                              .AppendLine(".[dbo].ParmsToList(@Deal_No,',')); Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ")
                                               .AppendLine(DB_Com_Methods.WRLC()).Append(" SET Misc_short2 = 'U' where Deal_No in (SELECT Value from ")
                                              .Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".[dbo].ParmsToList(@Deal_No,',')) ");
                }
                else if (Mode.ToUpper() == "AMEND" || Mode.ToUpper() == "APPROVEAMEND")
                {
                    // SubMode is read only inside the AMEND branch, so callers passing any other
                    // Mode may leave it null. With SubMode "VERIFY", both statements target
                    // DealsFX_Request, matched on Deal_No, instead of DealsFX_Misc and DealsFX.
                    if (SubMode.ToUpper() == "VERIFY")
                    {
                        this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Request ")
                                                  .AppendLine(DB_Com_Methods.WRLC())
                                                  .Append(" SET AmendNotes = @Note where Deal_No in (SELECT Value from ").Append(PELRORIO_DBN.Instance().DCDDBName)
                                                  .AppendLine(".[dbo].ParmsToList(@Deal_No,',')); Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Request ")
                                                   .AppendLine(DB_Com_Methods.WRLC()).Append(" SET Misc_short2 = 'A' where Deal_No in (SELECT Value from ")
                                                  .Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".[dbo].ParmsToList(@Deal_No,',')) ");
                    }
                    else
                    {
                        // Any other SubMode, including an empty one, writes AmendNotes to
                        // DealsFX_Misc and flags DealsFX with 'A', as the other modes do.
                        this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Misc ")
                                                 .AppendLine(DB_Com_Methods.WRLC())
                                                 .Append(" SET AmendNotes = @Note where DFM_Deal_No in (SELECT Value from ").Append(PELRORIO_DBN.Instance().DCDDBName)
                                                 .AppendLine(".[dbo].ParmsToList(@Deal_No,',')); Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ")
                                                  .AppendLine(DB_Com_Methods.WRLC()).Append(" SET Misc_short2 = 'A' where Deal_No in (SELECT Value from ")
                                                 .Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".[dbo].ParmsToList(@Deal_No,',')) ");
                    }
                }
                else
                {
                    // Any Mode not listed above falls through to the VERIFY statements: Notes on
                    // DealsFX_Misc and 'V' on DealsFX. For example, Mode "SAVE" behaves exactly
                    // like "VERIFY".
                    this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Misc ")
                                             .AppendLine(DB_Com_Methods.WRLC())
                                             .Append(" SET Notes = @Note where DFM_Deal_No in (SELECT Value from ").Append(PELRORIO_DBN.Instance().DCDDBName)
                                             .AppendLine(".[dbo].ParmsToList(@Deal_No,',')); Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ")
                                              .AppendLine(DB_Com_Methods.WRLC()).Append(" SET Misc_short2 = 'V' where Deal_No in (SELECT Value from ")
                                             .Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".[dbo].ParmsToList(@Deal_No,',')) ");
                }

                // The same @Note value feeds whichever column the chosen branch names, and
                // @Deal_No serves both statements of the batch.
                oParms1[0] = this.oConn.GetINParameter("@Note", Note, DbType.String);
                oParms1[1] = this.oConn.GetINParameter("@Deal_No", Deal_No.ToString(), DbType.String);

                // When the first batch fails, the remark update is skipped and false is returned.
                // The note and flag writes and the remark write therefore depend on each other
                // only in this one direction.
                if (this.oConn.ExecuteSQL(SQL.ToString(), oParms1))
                {
                    // The builder is emptied and reused, so the remark SQL does not get appended
                    // to the batch that already ran.
                    this.SQL.Remove(0, this.SQL.Length);

                    // The remark goes to DealsFX.Deal_Remark1 for every deal in the list, whatever
                    // the Mode.
                    this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ").AppendLine(DB_Com_Methods.WRLC())
                                 .Append(" SET Deal_Remark1 = @Remark where Deal_No in (SELECT Value from ").Append(PELRORIO_DBN.Instance().DCDDBName)
                                 .AppendLine(".[dbo].ParmsToList(@Deal_No,',')) ");

                    // @Deal_No is created again for the second call instead of reusing the
                    // parameter from the first array.
                    oParms2[0] = this.oConn.GetINParameter("@Remark", Remark, DbType.String);
                    oParms2[1] = this.oConn.GetINParameter("@Deal_No", Deal_No.ToString(), DbType.String);

                    return this.oConn.ExecuteSQL(SQL.ToString(), oParms2);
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
            finally
            {
                // Both shared fields are cleared whether the method returns or throws, so the next
                // method starts without a previous connection or SQL text.
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Writes the applied reason, its free-text "others" value and the settlement account to
        /// the DealsFX_Misc row of one deal. It returns ExecuteSQL's result.
        /// </summary>
        internal bool DB_UpdateAppliedReason(string Applied_Reason,string Applied_Reason_Others, string Settlement_Account, long Deal_No)
        {
            IDbDataParameter[] oParms = new IDbDataParameter[4];

            try
            {
                this.SQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Misc ")
                                   .AppendLine(DB_Com_Methods.WRLC())
                                   .Append(" SET Applied_Reason = @Applied_Reason, Applied_Reason_Others = @Applied_Reason_Others, Settlement_Account = @Settlement_Account where DFM_Deal_No = @Deal_No ");
                
                oParms[0] = this.oConn.GetINParameter("@Applied_Reason", Applied_Reason, DbType.String);
                oParms[1] = this.oConn.GetINParameter("@Applied_Reason_Others", Applied_Reason_Others, DbType.String);
                oParms[2] = this.oConn.GetINParameter("@Settlement_Account", Settlement_Account, DbType.String);
                // The long deal number is sent as text. Unlike DB_UpdateNote, only one deal is
                // matched here, with = instead of a list.
                oParms[3] = this.oConn.GetINParameter("@Deal_No", Deal_No.ToString(), DbType.String);
         
                return this.oConn.ExecuteSQL(SQL.ToString(), oParms);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Sets the DelayFX_YN column of one deal's DealsFX_Misc row to the given text.
        /// DB_GetDelayFX_YN reads the same column back.
        /// </summary>
        internal bool DB_UpdateDelayFX_YN(string DelayFX_YN, long Deal_No)
        {
            IDbDataParameter[] oParms = new IDbDataParameter[2];

            try
            {
                this.SQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Misc ")
                                   .AppendLine(DB_Com_Methods.WRLC())
                                   .Append(" SET DelayFX_YN = @DelayFX_YN where DFM_Deal_No = @Deal_No ");

                oParms[0] = this.oConn.GetINParameter("@DelayFX_YN", DelayFX_YN, DbType.String);
                oParms[1] = this.oConn.GetINParameter("@Deal_No", Deal_No.ToString(), DbType.String);

                return this.oConn.ExecuteSQL(SQL.ToString(), oParms);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Reports whether ucp_botmap has at least one row matching all three of product id, code
        /// and name.
        /// </summary>
        internal bool DB_CheckBOTMap(long Product_ID, long Product_Code, string Product_Name)
        {
            IDbDataParameter[] oParms = new IDbDataParameter[3];
            try
            {
                this.SQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.SQL.Append("SELECT BOTMAP_Scheme_Code FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ucp_botmap ").AppendLine(DB_Com_Methods.WNLC());
                // The SQL placeholder is @Praduct_Name, and the parameter created for the name
                // must carry exactly that name or the query will not bind.
                this.SQL.Append("WHERE BOTMAP_Product_Id=@Product_ID AND BOTMAP_Product_Code=@Product_Code AND BOTMAP_Product_Name = @Praduct_Name");
                oParms[0] = this.oConn.GetINParameter("@Product_ID", Product_ID.ToString(), DbType.String);
                oParms[1] = this.oConn.GetINParameter("@Product_Code", Product_Code.ToString(), DbType.String);
                oParms[2] = this.oConn.GetINParameter("@Praduct_Name", Product_Name.ToString(), DbType.String);

                DataTable dt = oConn.GetDataTable(this.SQL.ToString(), oParms);

                // Any number of matching rows above zero gives true. Duplicates do not change the
                // answer, and no match gives false.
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
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Returns the text produced by the database function Get_scheme_from_template for a
        /// template id.
        /// </summary>
        internal string DB_Get_Scheme_Name(long Template_ID)
        {
            try
            {
                this.SQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Template_ID is a long, so its text is only digits with an optional minus sign
                // when it is joined into the SQL instead of being bound as a parameter.
                this.SQL.AppendLine("SELECT dbo.Get_scheme_from_template (" + Template_ID.ToString() + ")");
                
                // string.Empty is passed as the second argument to ExecuteStringScalar, and the
                // result is returned as text.
                return this.oConn.ExecuteStringScalar(this.SQL.ToString(), string.Empty).ToString();

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Computes the next package id as one more than the highest Package_ID in DealsFX_Misc.
        /// </summary>
        internal long DB_GetNextPackageID()
        {
            try
            {
                this.SQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The table is named with a bare '..' prefix, so it resolves against the
                // connection's current database. MAX returns NULL when no row has a Package_ID,
                // and NULL+1 is still NULL, so ISNULL supplies the fixed start value. For example,
                // a highest id of 20150000200007 yields 20150000200008, and an empty table yields
                // 20150000200000.
                this.SQL.AppendLine("SELECT ISNULL(MAX(Package_ID)+1,20150000200000) FROM ..DealsFX_Misc WITH(NOLOCK)");

                // The same start value is given as ExecuteStringScalar's second argument.
                // Convert.ToInt64 then parses the returned text into the long that is returned.
                return Convert.ToInt64(oConn.ExecuteStringScalar(this.SQL.ToString(), "20150000200000"));

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Lists current carry costs for active FX pairs. It first calls InsertintoPairCarrycost so
        /// that every active FX pair in CrossDef has a PAIROVERNIGHTCARRY row before the query
        /// runs.
        /// </summary>
        internal DataTable DB_GetpastDueCost(string LoginId)
        {
            try
            {
                // The insert's finally sets this.oConn and this.SQL to null, so both must be set
                // again after it returns. Here the accessor is fetched only when the insert
                // reports true.
                if (InsertintoPairCarrycost(LoginId))
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // The builder is created after the nested call, because that call clears this.SQL
                // on the way out.
                this.SQL = new StringBuilder();

                // Returns pair code, carry cost, who updated it, when, and the active flag.
                this.SQL.Append("SELECT CD.CODE,POC.CARRYCOST,POC.UPDATEDBY,POC.UPDATEDAT,POC.ACTIVE_YN FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PAIROVERNIGHTCARRY POC ").AppendLine(DB_Com_Methods.WNLC());

                this.SQL.Append("RIGHT OUTER JOIN ");
                this.SQL.Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef CD ").AppendLine(DB_Com_Methods.WNLC());
                this.SQL.Append("ON ").Append("POC.Pair = CD.Code").AppendLine(" WHERE");
                // The filter keeps FX-market, FX-asset pairs whose ACTIVATIONFLAG is 1.
                // InsertintoPairCarrycost uses the same filter.
                this.SQL.Append(" TYPEMARKET = 'FX' ").Append("AND TYPEASSET = 'FX'").AppendLine("AND ACTIVATIONFLAG = 1");
                // Only carry rows whose Active_YN is 'Y' are returned. Rows seeded by
                // InsertintoPairCarrycost are always 'Y'.
                this.SQL.Append(" AND POC.Active_YN = 'Y'");
                this.SQL.Append(" ORDER BY CD.CODE");

                return this.oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Adds a PAIROVERNIGHTCARRY row for each active FX pair in CrossDef that has none yet.
        /// Each new row gets carry cost '0', the caller's login, the server time and Active_YN 'Y'.
        /// </summary>
        internal bool InsertintoPairCarrycost(string LoginId)
        {
            try
            {
                List<IDbDataParameter> oParms = new List<IDbDataParameter>();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                this.SQL = new StringBuilder();
                this.SQL.Append(" INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PAIROVERNIGHTCARRY ");
                this.SQL.Append(" (PAIR,CarryCost,UpdatedBy,UpdatedAt,Active_YN ) ");
                // The values come from an INSERT ... SELECT, so one statement inserts any number
                // of pairs, including none.
                this.SQL.Append(" (SELECT Code ,").Append("'0', ").Append("@User,").AppendLine("Getdate(),'Y' ");
                this.SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef ").AppendLine(DB_Com_Methods.WNLC());
                this.SQL.Append(" WHERE TYPEMARKET = 'FX' ").Append("AND TYPEASSET = 'FX'").AppendLine("AND ACTIVATIONFLAG = 1");
                // The NOT IN subquery skips pairs that already have a row, so calling this again
                // does not duplicate rows. For example, with pairs A, B and C active and only A
                // stored, B and C are added, and a second call adds nothing.
                this.SQL.Append(" AND Code NOT IN (SELECT PAIR FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PAIROVERNIGHTCARRY WITH(NOLOCK)))");
                oParms.Add(this.oConn.GetINParameter("@User", LoginId.ToString(), DbType.String));

                if (this.oConn.ExecuteSQL(SQL.ToString(), oParms.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch
            {
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Returns the history rows of one pair from PAIROVERNIGHTHISTORY, kept only while that
        /// pair is an active FX pair in CrossDef.
        /// </summary>
        internal DataTable DB_GetPastDueCostHistory(string Pair_request)
        {
            try
            {
                IDbDataParameter[] oParms = new IDbDataParameter[1];
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                this.SQL = new StringBuilder();

                // The columns are aliased with a _History suffix, so their names differ from the
                // PAIR, CARRYCOST, UPDATEDBY and UPDATEDAT columns that DB_GetpastDueCost returns.
                this.SQL.Append("SELECT POH.Pair as [PAIR_History],POH.CarryCost as [CARRYCOST_History],POH.Firm_Rate,POH.UPDATEDBY as [UPDATEDBY_History],POH.UPDATEDAT as [UPDATEDAT_History],POH.Firm_YN FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PAIROVERNIGHTHISTORY POH ").AppendLine(DB_Com_Methods.WNLC());
                this.SQL.Append("INNER JOIN  ");
                this.SQL.Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef CD ").AppendLine(DB_Com_Methods.WNLC());
                this.SQL.Append("ON ").Append("POH.Pair = CD.Code").AppendLine(" WHERE");
                this.SQL.Append(" TYPEMARKET = 'FX' ").Append("AND TYPEASSET = 'FX'").AppendLine("AND ACTIVATIONFLAG = 1");
                // Only the requested pair is returned, so ORDER BY CD.CODE sorts rows that all
                // share the same code.
                this.SQL.Append(" AND POH.Pair = @Pair_request ");
                this.SQL.AppendLine(" ORDER BY CD.CODE");

                oParms[0] = this.oConn.GetINParameter("@Pair_request", Pair_request.ToString(), DbType.String);

                return this.oConn.GetDataTable(this.SQL.ToString(), oParms);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Adds one history row for a pair. The previous rate goes into CarryCost and the new rate
        /// into Firm_Rate, and the row is marked Firm_YN 'Y'. For example, moving a pair from 0.5
        /// to 0.7 stores CarryCost 0.5 and Firm_Rate 0.7.
        /// </summary>
        internal bool DB_InsertIntoPastDueHistory(PastDueCostResp PastDueReq,string PrevRate)
        {
            try
            {
                List<IDbDataParameter> oParms = new List<IDbDataParameter>();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                this.SQL = new StringBuilder();
                this.SQL.Append(" INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PAIROVERNIGHTHISTORY ");
                this.SQL.Append(" (PAIR, CarryCost, UpdatedBy, UpdatedAt, Firm_YN, Firm_Rate ) ");
                this.SQL.Append(" VALUEs ( @Pair ,@Carrycost, @User,@UpdatedAt,'Y',@FirmRate )");
                oParms.Add(this.oConn.GetINParameter("@Pair", PastDueReq.CODE, DbType.String));
                oParms.Add(this.oConn.GetINParameter("@Carrycost", PrevRate.ToString(), DbType.String));
                oParms.Add(this.oConn.GetINParameter("@User", PastDueReq.UPDATEDBY, DbType.String));
                // UpdatedAt comes from the request object and is sent as a string, so the database
                // must be able to convert that text to the column's type.
                oParms.Add(this.oConn.GetINParameter("@UpdatedAt", PastDueReq.UPDATEDAT, DbType.String));
                oParms.Add(this.oConn.GetINParameter("@FirmRate", PastDueReq.CARRYCOST.ToString(), DbType.String));

                if (this.oConn.ExecuteSQL(SQL.ToString(), oParms.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch
            {
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Sets Firm_YN to 'N' on every history row of the pair. Run just before
        /// DB_InsertIntoPastDueHistory, it leaves the new row as the only 'Y' row for that pair.
        /// </summary>
        internal bool DB_UpdateFirmRate_FirmYN(PastDueCostResp PastDueReq)
        {
            List<IDbDataParameter> oParms = new List<IDbDataParameter>();
            // This method has no finally block, so it leaves this.oConn and this.SQL set when it
            // returns.
            this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            this.SQL = new StringBuilder();
            this.SQL.Append(" Update " + PELRORIO_DBN.Instance().DefinitionDBName + "..PAIROVERNIGHTHISTORY").AppendLine(DB_Com_Methods.WRLC());
            this.SQL.Append(" SET Firm_YN = 'N' ");
            this.SQL.Append(" WHERE Pair = @CODE");
            oParms.Add(this.oConn.GetINParameter("@CODE", PastDueReq.CODE, DbType.String));

            if (this.oConn.ExecuteSQL(SQL.ToString(), oParms.ToArray()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes a new carry cost, updater and update time to a pair's PAIROVERNIGHTCARRY row.
        /// When a previous rate is supplied, it also records the change in the history table.
        /// </summary>
        internal bool DB_UpdatePairCarryCost(PastDueCostResp PastdueInfo, string PrevRate , string LoginId, string UpdatedAt)
        {
            try
            {
                List <IDbDataParameter> oParms = new List<IDbDataParameter>();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                this.SQL = new StringBuilder();
                // Only the current-cost row is updated here. History is handled by the two calls
                // after a successful update.
                this.SQL.Append(" Update " + PELRORIO_DBN.Instance().DefinitionDBName + "..PAIROVERNIGHTCARRY").AppendLine(DB_Com_Methods.WRLC());
                this.SQL.Append(" SET Carrycost = @Rate");
                this.SQL.Append(" ,UpdatedAt = @UpdatedAt");
                this.SQL.Append(" ,UpdatedBy = @LoginId ");
                this.SQL.Append(" WHERE Pair = @CODE");
                oParms.Add(this.oConn.GetINParameter("@Rate", PastdueInfo.CARRYCOST.ToString(), DbType.String));
                oParms.Add(this.oConn.GetINParameter("@CODE", PastdueInfo.CODE.ToString(), DbType.String));
                oParms.Add(this.oConn.GetINParameter("@LoginId", LoginId.ToString(), DbType.String));
                oParms.Add(this.oConn.GetINParameter("@UpdatedAt", UpdatedAt.ToString(), DbType.String));

                if (this.oConn.ExecuteSQL(SQL.ToString(), oParms.ToArray()))
                {
                    // An empty or null PrevRate skips the history steps entirely. The order
                    // matters: old rows are set to 'N' first, then the new 'Y' row is inserted.
                    // Running them the other way round would also set the new row to 'N'.
                    if (!string.IsNullOrEmpty(PrevRate))
                    {
                        this.DB_UpdateFirmRate_FirmYN(PastdueInfo);
                        // The results of both history calls are not checked. The method returns
                        // true once the carry-cost update has succeeded.
                        this.DB_InsertIntoPastDueHistory(PastdueInfo, PrevRate);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Returns the group of a login as computed by the database function GetUserGroupByLogin,
        /// with string.Empty as the second argument to ExecuteStringScalar.
        /// </summary>
        internal string DB_GetUserGroupByLogin(string LoginID)
        {
            IDbDataParameter[] oParms;
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.SQL = new StringBuilder();
                this.SQL.AppendLine("SELECT dbo.GetUserGroupByLogin(@LoginID)");
                
                oParms = new IDbDataParameter[1];
                // The login is passed through Core_String.gFixSQLString before it is bound as a
                // parameter.
                oParms[0] = this.oConn.GetINParameter("@LoginID", Core_String.gFixSQLString(LoginID), DbType.String);
                
                return this.oConn.ExecuteStringScalar(SQL.ToString(), oParms, string.Empty);

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
                oParms = null;
            }
        }

        /// <summary>
        /// Returns the SSI column from the table-valued function Get_SSI_PAN for one deal, as a
        /// DataTable.
        /// </summary>
        internal DataTable DB_GetSettlement_Info(long DealNo)
        {
            try
            {
                IDbDataParameter[] oParms = new IDbDataParameter[1];

                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.SQL = new StringBuilder();

                this.SQL.AppendLine(" SELECT SSI  FROM " + PELRORIO_DBN.Instance().CommonDBName + ".[dbo].Get_SSI_PAN (@dealno) ");

                // The deal number is supplied as text but typed as Int64, so the conversion is
                // left to the accessor or the provider.
                oParms[0] = this.oConn.GetINParameter("@dealno", DealNo.ToString(), DbType.Int64);

                return this.oConn.GetDataTable(SQL.ToString(), oParms);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Reads DelayFX_YN for one deal from DealsFX_Misc, the column written by
        /// DB_UpdateDelayFX_YN. The empty string is given as ExecuteStringScalar's second argument.
        /// </summary>
        internal string DB_GetDelayFX_YN(long DealNo)
        {
            try
            {
                IDbDataParameter[] oParms = new IDbDataParameter[1];

                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.SQL = new StringBuilder();

                this.SQL.AppendLine(" SELECT DelayFX_YN  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX_Misc" ).AppendLine(DB_Com_Methods.WRLC());
                this.SQL.AppendLine(" WHERE DFM_Deal_No = @dealno ");

                oParms[0] = this.oConn.GetINParameter("@dealno", DealNo.ToString(), DbType.Int64);

                return this.oConn.ExecuteStringScalar(SQL.ToString(), oParms, "");
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Returns the group computed by the database function GetTraderGroup for a customer id and
        /// a login.
        /// </summary>
        internal string DB_GetCustGroup(long CustID, string LoginID)
        {
            try
            {
                IDbDataParameter[] oParms = new IDbDataParameter[2];

                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.SQL = new StringBuilder();

                this.SQL.AppendLine(" SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".[dbo].GetTraderGroup (@CustID,@LoginID) ");

                oParms[0] = this.oConn.GetINParameter("@CustID", CustID.ToString(), DbType.Int64);
                oParms[1] = this.oConn.GetINParameter("@LoginID", LoginID, DbType.String);

                return this.oConn.ExecuteStringScalar(SQL.ToString(), oParms, "");
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Reports whether a template's Alternate_Remark5 column is exactly "Y".
        /// </summary>
        internal bool DB_Check_ExportYN(long Template_ID)
        {
            string ExportYN = string.Empty;
            IDbDataParameter[] oParms = new IDbDataParameter[1];
            try
            {
                this.SQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.SQL.Append("SELECT Alternate_Remark5 FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                this.SQL.Append("WHERE Template_id =  @Template_ID");
                
                oParms[0] = this.oConn.GetINParameter("@Template_ID", Template_ID.ToString(), DbType.String);

                ExportYN = this.oConn.ExecuteStringScalar(SQL.ToString(), oParms, string.Empty);

                // The comparison is exact and case-sensitive. "y", "Y " and an empty or missing
                // value all give false.
                if (ExportYN == "Y")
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
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Stores a template id and a serial number in the temp_id4 and TM_Sr_No4 columns of one
        /// DealsFX deal, and returns ExecuteSQL's result.
        /// </summary>
        internal bool DB_UpdateBOTCancel(long temp_id, long Tm_Sr_No, long Deal_No)
        {
            IDbDataParameter[] oParms = new IDbDataParameter[3];

            try
            {
                this.SQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX ")
                                   .AppendLine(DB_Com_Methods.WRLC())
                                   .Append(" SET temp_id4 = @temp_id,TM_Sr_No4 = @TM_Sr_No where Deal_No = @Deal_No ");

                oParms[0] = this.oConn.GetINParameter("@temp_id", temp_id.ToString(), DbType.String);
                oParms[1] = this.oConn.GetINParameter("@Tm_Sr_No", Tm_Sr_No.ToString(), DbType.String);
                oParms[2] = this.oConn.GetINParameter("@Deal_No", Deal_No.ToString(), DbType.String);

                return this.oConn.ExecuteSQL(SQL.ToString(), oParms);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.SQL = null;
                this.oConn = null;
            }
        }
    }
}
