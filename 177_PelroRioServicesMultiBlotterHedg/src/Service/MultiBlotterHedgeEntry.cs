/*
 * Exposes hedge-entry, blotter and order-maintenance operations as a service over one
 * DB_MultiBlotterHedgeEntry object. Most methods pass their arguments unchanged to a single
 * data-layer call, and table results are turned into typed arrays with the ToList extension. The
 * constructor builds a Logger from the LOG section of the INI reader and gives that same logger to
 * the data layer; both are then kept and shared by every call on the instance. Error handling
 * differs by method: most log the full exception and raise a FaultException with the innermost
 * message, while others return null, false or an empty string, rethrow, or wrap the error in
 * PelroRioServiceException.
 */
using System;
using System.Linq;
using PelroRio.NDLib.Core.Com;

using PelroRio.Services.MultiBlotterHedgeEntry.DB_Provider;
using PelroRio.Services.MultiBlotterHedgeEntry.DataContract;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.MultiBlotterHedgeEntry.Service
{
    /// <summary>
    /// Members written as IMultiBlotterHedgeEntry.Name are explicit interface implementations, so
    /// callers can reach them only through an interface reference. The public members can also be
    /// called directly on the class. Moving a method between the two forms changes who can call it,
    /// so keep the form when editing.
    /// </summary>
    public class MultiBlotterHedgeEntry : IMultiBlotterHedgeEntry
    {

        /// <summary>
        /// The single data-access object behind every operation. It is created once in the
        /// constructor and reused by every call, so anything it holds lives as long as this service
        /// instance.
        /// </summary>
        DB_MultiBlotterHedgeEntry oDBMultiBlotterEntry;
        /// <summary>
        /// Shared logger used by every catch block and by the debug begin and end markers. The
        /// data-layer object receives this same instance, so service and data-layer messages go to
        /// one log.
        /// </summary>
        private Logger oLogger;

        /// <summary>
        /// The order matters: the logger must exist before the data layer is built, because it is
        /// passed into the data layer's constructor. If the two lines were swapped, the data layer
        /// would receive null.
        /// </summary>
        public MultiBlotterHedgeEntry()
        {
            // "MULTIHEDGE" is passed as SystemName, and the default LoginID "Auto" applies because
            // no login is given here.
            oLogger = InitializeLogger("MULTIHEDGE");
            oDBMultiBlotterEntry = new DB_MultiBlotterHedgeEntry(oLogger);
        }


        /// <summary>
        /// Builds a Logger in two stages. It first tries the configured level and file format, and
        /// if anything in that try throws, it builds a second logger with fixed "DEBUG" and
        /// "INTERNAL" settings. The fallback path has no catch of its own, so a failure there
        /// propagates to the caller, which is the constructor.
        /// </summary>
        internal Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {
            // Declared outside the try so both the normal and the fallback branch assign and
            // return the same variable.
            Logger l_oLogger = null;
            try
            {
                // GetDirectoryName keeps only the folder part of ServiceLogPath. For example, a
                // setting of D:\Logs\Hedge\svc.log gives D:\Logs\Hedge, so the file name in the
                // setting is dropped here.
                l_oLogger = new Logger(LoginID, SystemName, "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), false);
                // The comparison is exact and case-sensitive, so only "YES" or "Y" turns on size
                // control. "yes", "Yes" or " Y" leave it off. If the key is missing, the default
                // is "NO".
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // Convert.ToInt32 throws on text that is not an integer. For example, a value
                    // of "1MB" raises FormatException, control jumps to the catch, and a second
                    // logger is built in DEBUG mode rather than keeping the configured one.
                    l_oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                return l_oLogger;
            }
            catch (Exception)
            {
                // Same folder as the primary logger, but the level is fixed to "DEBUG" and the
                // format to "INTERNAL". The configured LogLevel and WriteLogFileFormat are ignored
                // on this path.
                l_oLogger = new Logger(LoginID, SystemName, "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL", false);
                // The same exact "YES"/"Y" test as above, repeated because the first logger built
                // in the try is discarded.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // TryParse keeps the fallback from throwing again on a bad size. For example,
                    // "1MB" fails to parse and 1024 KB is used, while "2048" gives 2048.
                    l_oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return l_oLogger;
            }
        }

        /// <summary>
        /// Returns null when the data layer gives no table and also when the table has zero rows.
        /// Otherwise it returns one SchemeCode_Details per row. Callers must check for null rather
        /// than for an empty array. Most table-returning interface methods below follow the same
        /// three-way rule.
        /// </summary>
        SchemeCode_Details[] IMultiBlotterHedgeEntry.Get_SchemeCodes(string HomeEntityEntityID, string UserId, bool blnLoginFav)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_SchemeCodes(HomeEntityEntityID, UserId, blnLoginFav);
                if (dt != null)
                {
                    // Worked cases: a null table returns null at the else branch; a table with 0
                    // rows also returns null; a table with 3 rows returns an array of length 3,
                    // built by ToList and then ToArray.
                    return dt.Rows.Count > 0 ? dt.ToList<SchemeCode_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The log receives the full ex.ToString(), with stack and inner exceptions, while
                // the client only gets the message text on the next line.
                oLogger.LogErrorMessage("Error in function 'Get_SchemeCodes' " + ex.ToString());
                // GetBaseException walks to the innermost exception. For example, if a database
                // error is wrapped in another exception, the client sees the database error's
                // message, not the wrapper's.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// I_strMode is passed through untouched, so this method does not check which modes are
        /// valid. Null and zero-row results both become null, as in Get_SchemeCodes.
        /// </summary>
        CounterParty_Details[] IMultiBlotterHedgeEntry.Get_CounterPartyDetails(string I_strMode, string HomeEntityEntityID, string UserID, bool blnLoginFav)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_CounterPartyDetails(I_strMode, HomeEntityEntityID, UserID, blnLoginFav);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<CounterParty_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_CounterPartyDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same null and empty handling as Get_SchemeCodes. blnLoginFav is forwarded exactly as
        /// given.
        /// </summary>
        Issuer_Details[] IMultiBlotterHedgeEntry.Get_IssuerDetails(string HomeEntityEntityID, string UserId,bool blnLoginFav)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_IssuerDetails(HomeEntityEntityID, UserId,blnLoginFav);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<Issuer_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_IssuerDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Both price values arrive as strings and are not parsed here. Whatever text the client
        /// sends reaches DB_Update_SpotPrice as it is, and the data layer's bool is returned
        /// directly.
        /// </summary>
        bool IMultiBlotterHedgeEntry.Update_SpotPrice(string strROID, string strupdatespotPrice, string dblCloseRate)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Update_SpotPrice(strROID, strupdatespotPrice, dblCloseRate));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_SpotPrice' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Single-key lookup on the note master ID. A missing or empty table gives null, not an
        /// empty array.
        /// </summary>
        Product_Details[] IMultiBlotterHedgeEntry.Get_ProductDetails(string I_strNoteMasterID)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_ProductDetails(I_strNoteMasterID);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<Product_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_ProductDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Lookup by template ID with the same null-for-empty rule.
        /// </summary>
        UDFMetaData_Details[] IMultiBlotterHedgeEntry.Get_UDFMETADATADetails(string I_strTemplate_ID)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_UDFMETADATADetails(I_strTemplate_ID);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<UDFMetaData_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_UDFMETADATADetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Maps rows to UDFMetaData_Details, the same type Get_UDFMETADATADetails uses, so both
        /// calls share one row shape. I_strColumns is forwarded without checks.
        /// </summary>
        UDFMetaData_Details[] IMultiBlotterHedgeEntry.Get_SubSchemeDetails(string I_strTemplateCode, string I_strColumns, string I_strSR_NO)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_SubSchemeDetails(I_strTemplateCode, I_strColumns, I_strSR_NO);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<UDFMetaData_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_SubSchemeDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the data layer's bool unchanged. A data-layer exception becomes a
        /// FaultException, not a false result.
        /// </summary>
        bool IMultiBlotterHedgeEntry.Get_Note_Hedge_Interface_Export(string I_strNote_Master_ID)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Get_Note_Hedge_Interface_Export(I_strNote_Master_ID));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Note_Hedge_Interface_Export' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The whole request object goes to the data layer in one call. Response rows become
        /// HedgeSP_details_Resp entries, and zero rows become null.
        /// </summary>
        HedgeSP_details_Resp[] IMultiBlotterHedgeEntry.Insert_HedgeDetails_StoreProc(HedgeSP_details objHedgeSP_details)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Insert_HedgeDetails_StoreProc(objHedgeSP_details);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<HedgeSP_details_Resp>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Insert_HedgeDetails_StoreProc' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Reads by RO_ID with the same null-for-empty rule as Get_SchemeCodes.
        /// </summary>
        BondDetails[] IMultiBlotterHedgeEntry.GetBondDetails(string RO_ID)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_GetBondDetails(RO_ID);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<BondDetails>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetBondDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// The argument order here is RO_ID then login. Update_ConfirmAt_By below takes the ID
        /// last, so check argument order when calling these two in sequence.
        /// </summary>
        bool IMultiBlotterHedgeEntry.Update_Approved_At_Approved_By(string I_strROID, string I_strLogin)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_Update_Approved_At_Approved_By(I_strROID, I_strLogin);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_Approved_At_Approved_By' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Forwards 22 arguments by position. Many neighbouring parameters are strings, such as
        /// SettlementDate and TradeDate or Units and Price, so swapping two of them still compiles
        /// but sends wrong values. Keep this list in the same order as the data-layer signature.
        /// </summary>
        DCCounterparty_Details IMultiBlotterHedgeEntry.CreateManualCounterpartyDeal(double Amount, string OrderNo, string User, string Counterparty, double AccIntrst, double SettleAMt, string External_Order_Id, string ExecutionTime, string YTM, string FXRate, string M_D, double SettlAmtInAltCcy, string SettlementDate, string TradeDate, string Units, string Price, bool i_floatingVariable, string strLadder, string strRO_ID_CSV, string strUserID, string strAllRO_IDinLadder, string DealerPortfolio)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_CreateManualCounterpartyDeal(Amount, OrderNo, User, Counterparty, AccIntrst, SettleAMt, External_Order_Id, ExecutionTime, YTM, FXRate, M_D, SettlAmtInAltCcy, SettlementDate, TradeDate, Units, Price, i_floatingVariable, strLadder, strRO_ID_CSV, strUserID, strAllRO_IDinLadder, DealerPortfolio);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CreateManualCounterpartyDeal' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Forwards 20 arguments by position, starting with is_New. On any exception the error is
        /// logged and "" is returned instead of a fault, so a caller cannot tell a failure from an
        /// empty string the data layer might return.
        /// </summary>
        string IMultiBlotterHedgeEntry.TSOXRepairCounterpartyDeal(bool is_New,double Amount, string OrderNo, string User, string Counterparty, double AccIntrst, double SettleAMt, string External_Order_Id, string ExecutionTime, string YTM, string FXRate, string M_D, double SettlAmtInAltCcy, string SettlementDate, string TradeDate, string Units, string Price, string Filled_Status, bool i_floatingVariable, string DealerPortfolio)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_TSOXRepairCounterpartyDeal(is_New,Amount, OrderNo, User, Counterparty, AccIntrst, SettleAMt, External_Order_Id, ExecutionTime, YTM, FXRate, M_D, SettlAmtInAltCcy, SettlementDate, TradeDate, Units, Price, Filled_Status, i_floatingVariable, DealerPortfolio);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'TSOXRepairCounterpartyDeal' " + ex.ToString());
                // No exception reaches the client from this method; the empty string is the only
                // failure signal.
                return "";
            }
        }
        /// <summary>
        /// The data-layer result is turned into text with ToString. The client therefore receives
        /// whatever string form that type produces, and ExecutionTime and NeedTimeInUTCMode are
        /// passed through unchanged.
        /// </summary>
        string IMultiBlotterHedgeEntry.GetBusinessDateTime(long I_lngEntityId, bool NeedTimeInUTCMode, DateTime ExecutionTime)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_GetBusinessDateTime(I_lngEntityId, NeedTimeInUTCMode, ExecutionTime).ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'TSOXRepairCounterpartyDeal' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the data layer's string unchanged. Failures become a FaultException with the
        /// innermost message.
        /// </summary>
        string IMultiBlotterHedgeEntry.CheckClientDeal(string RO_ID, string TradeDate)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_CheckClientDeal(RO_ID, TradeDate);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CheckClientDeal' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the data layer's bool for the given RO_ID and trade date. Errors are logged and
        /// become a FaultException.
        /// </summary>
        bool IMultiBlotterHedgeEntry.TSOXRepairReinitializeCustomerDeal(string RO_ID, string TradeDate)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_TSOXRepairReinitializeCustomerDeal(RO_ID, TradeDate);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'TSOXRepairReinitializeCustomerDeal' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// A plain string pass-through with no interpretation here. Any meaning of the returned
        /// text is decided by the data layer and the caller.
        /// </summary>
        string IMultiBlotterHedgeEntry.CheckOrderLock(string RO_ID)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_CheckOrderLock(RO_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CheckOrderLock' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The three strings go through unchanged, including Global_Server_Date, which is not
        /// parsed as a date here.
        /// </summary>
        bool IMultiBlotterHedgeEntry.INSERT_Note_Hedge_Interface_Export(string I_strNote_Master_ID, string Global_Server_Date, string UserId)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_INSERT_Note_Hedge_Interface_Export(I_strNote_Master_ID, Global_Server_Date, UserId));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'INSERT_Note_Hedge_Interface_Export' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// blnCloseConn is handed to the data layer with the request. The table result follows the
        /// rule that null or zero rows give null.
        /// </summary>
        UnLockProd_Details_Resp[] IMultiBlotterHedgeEntry.UnLock_Product_For_Hedging(UnLockProd_Details_Req objUnLockProd_Details_Req, bool blnCloseConn)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_UnLock_Product_For_Hedging(objUnLockProd_Details_Req, blnCloseConn);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<UnLockProd_Details_Resp>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'UnLock_Product_For_Hedging' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The argument order is Confirm_At, Confirm_By, then RO_ID, and all three are forwarded as
        /// strings.
        /// </summary>
        bool IMultiBlotterHedgeEntry.Update_ConfirmAt_By(string Confirm_At, string Confirm_By, string RO_ID)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_Update_ConfirmAt_By(Confirm_At, Confirm_By, RO_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_ConfirmAt_By' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Mode and Ro_Id are forwarded as they are. Null and empty tables both return null.
        /// </summary>
        POID_Details[] IMultiBlotterHedgeEntry.Get_POID_GrdFill_Details(string I_strNoteMasterID, string Mode, string Ro_Id)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_POID_GrdFill_Details(I_strNoteMasterID, Mode, Ro_Id);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<POID_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_POID_GrdFill_Details' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the data layer's string for one Ro_Id. There is no null-to-empty conversion
        /// here, so a null from the data layer reaches the caller as null.
        /// </summary>
        string IMultiBlotterHedgeEntry.Get_POID(string Ro_Id)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Get_POID(Ro_Id));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_POID' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same call shape as Get_POID_GrdFill_Details but routed to the single-ROID data-layer
        /// query. The null-for-empty rule is the same.
        /// </summary>
        POID_Details[] IMultiBlotterHedgeEntry.Get_POID_GrdFill_Details_SingleROID(string I_strNoteMasterID, string Mode, string Ro_Id)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_POID_GrdFill_Details_SingleROID(I_strNoteMasterID, Mode, Ro_Id);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<POID_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_POID_GrdFill_Details_SingleROID' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Unlike the interface readers above, there is no Rows.Count test, so a table with no rows
        /// gives an empty array, not null. Any exception, including one from converting the rows,
        /// is logged and returned as null instead of a fault.
        /// </summary>
        public POID_Details[] Get_Aggregated_Orders(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_Aggregated_Orders(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
                // A null table is not checked before ToList, so what happens then depends on the
                // extension. Any throw lands in the catch and returns null.
                return dt.ToList<POID_Details>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Aggregated_Orders' " + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Same shape as Get_Aggregated_Orders: no rows gives an empty array, and a failure gives
        /// null after logging.
        /// </summary>
        public POID_Details[] Get_Aggregated_Counter_Orders(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_Aggregated_Counter_Orders(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
                return dt.ToList<POID_Details>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Aggregated_Orders' " + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Same contract as the two aggregated readers above: an empty array for no rows and null
        /// for any failure.
        /// </summary>
        public POID_Details[] Get_Aggregated_Other_Orders(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_Aggregated_Other_Orders(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
                return dt.ToList<POID_Details>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Aggregated_Other_Orders' " + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Errors are logged and turned into false, so a caller cannot tell a failed call from the
        /// data layer returning false.
        /// </summary>
        public bool Assign_And_Lock_Orders(string loginID, string DealNo)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_Assign_And_Lock_Orders(loginID, DealNo);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Aggregated_Orders' " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Returns the data layer's string for the order. Errors become a FaultException with the
        /// innermost message.
        /// </summary>
        public string Get_BSDirection(string OrderNo)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Get_BSDirection(OrderNo));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_OrderDetailsByAssignee' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Like Update_OrderDetails, but with an extra InvestmentCode forwarded at the end.
        /// </summary>
        bool IMultiBlotterHedgeEntry.Update_OrderDetailsByAssignee(string Mode, string Order_No, string ConfirmedDate, string UserId, string InvestmentCode)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Update_OrderDetailsByAssignee(Mode, Order_No, ConfirmedDate, UserId, InvestmentCode));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_OrderDetailsByAssignee' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Despite the update-style call, the result is read as rows of Order_Details. Null or zero
        /// rows return null.
        /// </summary>
        Order_Details[] IMultiBlotterHedgeEntry.Update_OrderDetails_After_Assigned(string Note_Master_Id)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Update_OrderDetails_After_Assigned(Note_Master_Id);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<Order_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_OrderDetails_After_Assigned' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// UserMode takes the third position that Ro_Id holds in the other grid readers. The
        /// null-for-empty rule still applies.
        /// </summary>
        POID_Details[] IMultiBlotterHedgeEntry.Get_POID_GrdFill_Details_Assigned(string I_strNoteMasterID, string Mode, string UserMode)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_POID_GrdFill_Details_Assigned(I_strNoteMasterID, Mode, UserMode);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<POID_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_POID_GrdFill_Details_Assigned' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// A two-argument variant without Ro_Id. It has the same result handling as the other grid
        /// readers.
        /// </summary>
        POID_Details[] IMultiBlotterHedgeEntry.Get_POID_GrdFill_Details_SELL(string I_strNoteMasterID, string Mode)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_POID_GrdFill_Details_SELL(I_strNoteMasterID, Mode);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<POID_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_POID_GrdFill_Details_SELL' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// A lookup keyed by NH_Investment_Code. Rows become InvestmentCode_Details, and zero rows
        /// give null.
        /// </summary>
        InvestmentCode_Details[] IMultiBlotterHedgeEntry.Get_ddlSubInvestmentCodeDetails(string NH_Investment_Code)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_ddlSubInvestmentCodeDetails(NH_Investment_Code);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<InvestmentCode_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_ddlSubInvestmentCodeDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The four strings are forwarded in order: Mode, Order_No, ConfirmedDate, UserId. The data
        /// layer's bool is returned.
        /// </summary>
        bool IMultiBlotterHedgeEntry.Update_OrderDetails(string Mode, string Order_No, string ConfirmedDate, string UserId)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Update_OrderDetails(Mode, Order_No, ConfirmedDate, UserId));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_OrderDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// ServerDateTime is passed as text and not parsed here. The bool comes straight from the
        /// data layer.
        /// </summary>
        bool IMultiBlotterHedgeEntry.Check_ConfirmAt_By(string Order_No, string ServerDateTime, string UserId)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Check_ConfirmAt_By(Order_No, ServerDateTime, UserId));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Check_ConfirmAt_By' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Forwards the note ID and user and returns the data layer's bool.
        /// </summary>
        bool IMultiBlotterHedgeEntry.Update_NoteOrderRMData(string Note_Master_Id, string UserId)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Update_NoteOrderRMData(Note_Master_Id, UserId));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_NoteOrderRMData' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The data-layer method called here has no DB_ prefix, unlike its neighbours. Both names
        /// must be kept as written.
        /// </summary>
        bool IMultiBlotterHedgeEntry.Chk_DB_LaunchedByAt(string Note_Master_Id)
        {
            try
            {
                return (oDBMultiBlotterEntry.Chk_DB_LaunchedByAt(Note_Master_Id));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Chk_DB_LaunchedByAt' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same argument shape as Check_ConfirmAt_By but keyed by note master ID. The result is the
        /// data layer's bool.
        /// </summary>
        bool IMultiBlotterHedgeEntry.Update_LaunchedByAt(string Note_Master_Id, string ServerDateTime, string UserId)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Update_LaunchedByAt(Note_Master_Id, ServerDateTime, UserId));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_LaunchedByAt' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The whole request object is forwarded. Response rows become LockProdFprHedging_Resp, and
        /// zero rows give null.
        /// </summary>
        LockProdFprHedging_Resp[] IMultiBlotterHedgeEntry.Lock_Product_For_Hedging(LockProdFprHedging_Req objReq)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Lock_Product_For_Hedging(objReq);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<LockProdFprHedging_Resp>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Lock_Product_For_Hedging' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Calls the data-layer Chk_DB_LockProduct, which also has no DB_ prefix. Null or no rows
        /// give null, so null does not prove that no lock exists.
        /// </summary>
        LockStatus_Details[] IMultiBlotterHedgeEntry.Chk_DB_LockProduct(string Note_Master_Id, string ObjCode)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.Chk_DB_LockProduct(Note_Master_Id, ObjCode);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<LockStatus_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Chk_DB_LockProduct' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The request object goes through in one call. Rows become PartialHedging_Details_Resp,
        /// with null for zero rows.
        /// </summary>
        PartialHedging_Details_Resp[] IMultiBlotterHedgeEntry.Partial_Hedging(PartialHedging_Details_Req objReq)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Partial_Hedging(objReq);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<PartialHedging_Details_Resp>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Partial_Hedging' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Single-argument pass-through that returns the data layer's bool.
        /// </summary>
        bool IMultiBlotterHedgeEntry.Update_NoteOrderRMDataOrder(string Note_Master_Id)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Update_NoteOrderRMDataOrder(Note_Master_Id));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_NoteOrderRMDataOrder' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Same shape as Update_NoteOrderRMDataOrder, routed to a different data-layer call.
        /// </summary>
        bool IMultiBlotterHedgeEntry.Update_NoteOrderRMDataByNoteMasterId(string Note_Master_Id)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Update_NoteOrderRMDataByNoteMasterId(Note_Master_Id));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_NoteOrderRMDataByNoteMasterId' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Calls the data-layer Chk_DB_HedgePrice directly. Zero rows give null, as with the other
        /// readers.
        /// </summary>
        HedgePrice_Details[] IMultiBlotterHedgeEntry.Chk_DB_HedgePrice(string Note_Master_Id)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.Chk_DB_HedgePrice(Note_Master_Id);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<HedgePrice_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Chk_DB_HedgePrice' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// CreatedAt and CreatedBy are forwarded as strings alongside the note ID.
        /// </summary>
        bool IMultiBlotterHedgeEntry.Update_NoteDealsByNoteMasterId(string Note_Master_Id, string CreatedAt, string CreatedBy)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Update_NoteDealsByNoteMasterId(Note_Master_Id, CreatedAt, CreatedBy));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_NoteDealsByNoteMasterId' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Keyed by note master ID. Null or zero rows give null.
        /// </summary>
        NoteIssuerOffset_Details[] IMultiBlotterHedgeEntry.Get_Note_Issuer_Date_Offset(string Note_Master_Id)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_Note_Issuer_Date_Offset(Note_Master_Id);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<NoteIssuerOffset_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Note_Issuer_Date_Offset' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Unlike the interface readers, a failure is logged and rethrown as is, not converted to a
        /// FaultException, and the table is not tested for null before Rows is read.
        /// </summary>
        public PelroRio_Bonds_Get_Bond_Note_master_Data[] Get_Note_Master_Data(string I_strNoteMasterID)
        {
            // This starting table is replaced by the data-layer result on the next line.
            DataTable dt = new DataTable("Dummy");
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_Note_Master_Data(I_strNoteMasterID);
                return dt.Rows.Count > 0 ? dt.ToList<PelroRio_Bonds_Get_Bond_Note_master_Data>().ToArray() : null;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Note_Master_Data' " + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Takes no arguments and returns the data layer's string. Errors become a FaultException.
        /// </summary>
        string IMultiBlotterHedgeEntry.Get_PP_ID_Details()
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Get_PP_ID_Details());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_PP_ID_Details' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The XML arrives as one string and is forwarded unparsed, so a malformed document reaches
        /// the data layer as it is.
        /// </summary>
        string IMultiBlotterHedgeEntry.Save_RFQ_Details(string strXML)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Save_RFQ_Details(strXML));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Save_RFQ_Details' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Reads by RFQ ID. Zero rows give null, and failures are logged and rethrown as the
        /// original exception.
        /// </summary>
        RFQ_Details[] IMultiBlotterHedgeEntry.Get_RFQ_Details(string strRfqId)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_RFQ_Details(strRfqId);
                return dt.Rows.Count > 0 ? dt.ToList<RFQ_Details>().ToArray() : null;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_RFQ_Details' " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Same result handling as the other POID_Details readers: null for a missing or empty
        /// table.
        /// </summary>
        POID_Details[] IMultiBlotterHedgeEntry.Get_BuyOrders_Counterparty(string I_strNoteMasterID, string Mode, string Ro_Id)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_GetBuyOrders_Counterparty(I_strNoteMasterID, Mode, Ro_Id);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<POID_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_BuyOrders_Counterparty' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Mirror of Get_BuyOrders_Counterparty, routed to the sell-side data-layer call with the
        /// same arguments.
        /// </summary>
        POID_Details[] IMultiBlotterHedgeEntry.Get_SellOrders_Counterparty(string I_strNoteMasterID, string Mode, string Ro_Id)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_GetSellOrders_Counterparty(I_strNoteMasterID, Mode, Ro_Id);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<POID_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_SellOrders_Counterparty' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same three arguments and result rule as the buy and sell readers.
        /// </summary>
        POID_Details[] IMultiBlotterHedgeEntry.Get_CombinedOrders(string I_strNoteMasterID, string Mode, string Ro_Id)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_GetCombinedOrders(I_strNoteMasterID, Mode, Ro_Id);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<POID_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_CombinedOrders' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Keyed by note master ID only. Rows become CombinedDeals_Details, and zero rows give
        /// null.
        /// </summary>
        CombinedDeals_Details[] IMultiBlotterHedgeEntry.Get_CombinedDeals(string I_strNoteMasterID)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_GetCombinedDeals(I_strNoteMasterID);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<CombinedDeals_Details>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_CombinedDeals' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Price is a string forwarded unchanged. The bool comes from the data layer.
        /// </summary>
        bool IMultiBlotterHedgeEntry.UpdateDealerPrice_FFI(string ROID, string Price)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_UpdateDealerPrice_FFI(ROID, Price));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'UpdateDealerPrice_FFI' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the data layer's string for the ROID and user without converting it.
        /// </summary>
        string IMultiBlotterHedgeEntry.GetOrderAssignedToUser(string ROID, string UserId)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_GetOrderAssignedToUser(ROID, UserId));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetOrderAssignedToUser' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This public method's name starts with DB_ like the data layer's. It returns the data
        /// layer's array directly with no table conversion or null mapping, and rethrows after
        /// logging.
        /// </summary>
        public DC_Get_Aggregation_Monitor[] DB_Get_Aggregation_Monitor(DC_Get_Aggregation_Monitor_Param oParam)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_Get_Aggregation_Monitor(oParam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Aggregation_Monitor' " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Looks up rounding for both currencies in one call. Null or zero rows give null, so
        /// callers need their own default for unknown currencies.
        /// </summary>
        public DecimalFormats[] GetAmtDecimalRounding(string BaseCcy, string AltCcy)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_GetAmtDecimalRounding(BaseCcy, AltCcy);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<DecimalFormats>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetAmtDecimalRounding' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

		/// <summary>
		/// Keyed by MO_ID. The same three-way result rule applies: a missing or empty table gives
		/// null.
		/// </summary>
		public UnitedTradedBondDetails[] GetUnitedTradedBondDetails(string MO_ID)
        {
            DataTable dt = null;
            try
            {
                dt = oDBMultiBlotterEntry.DB_GetUnitedTradedBondDetails(MO_ID);
                if (dt != null)
                {
                    return dt.Rows.Count > 0 ? dt.ToList<UnitedTradedBondDetails>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetUnitedTradedBondDetails' " + ex.ToString());
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
		
        /// <summary>
        /// ExpiryMode goes through unchanged. Zero rows give null, and failures are logged and
        /// rethrown rather than faulted.
        /// </summary>
        public PelroRio_Expired_Orders[] FreezeCustomerOrder(string Entity_Code, string ExpiryMode)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                dt = oDBMultiBlotterEntry.DB_FreezeCustomerOrder(Entity_Code, ExpiryMode);
                return dt.Rows.Count > 0 ? dt.ToList<PelroRio_Expired_Orders>().ToArray() : null;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FreezeCustomerOrder' " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Returns nothing, and errors are rethrown without being logged here.
        /// </summary>
        public void ResumePartFillCustomerOrder(string Entity_Code)
        {
            try
            {
                oDBMultiBlotterEntry.DB_ResumePartFillCustomerOrder(Entity_Code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same contract as ResumePartFillCustomerOrder: a void pass-through with no logging on
        /// failure.
        /// </summary>
        public void AutoTradeConfirmation(string Entity_Code)
        {
            try
            {
                oDBMultiBlotterEntry.DB_AutoTradeConfirmation(Entity_Code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the data layer's bool. Exceptions are rethrown and not logged in this method.
        /// </summary>
        public bool DeactivateCounterpartyDeal(string DealID)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_DeactivateCounterpartyDeal(DealID));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// auditID is a long, unlike the string IDs around it, and it is forwarded as is.
        /// </summary>
        public bool Insert_NoteDeal_AuditTrail(string DealID, string OldNewValue, string UserID, long auditID)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Insert_NoteDeal_AuditTrail(DealID, OldNewValue, UserID, auditID));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls the data layer's UpdateCustomerDeal and not a TSOX-named method. ToString on the
        /// string parameters gives the same text, and three empty strings fill the last three
        /// arguments.
        /// </summary>
        public bool TSOXRepairCustomerDeal(string OrderNo, string Amount, string AccIntrst, string I_strLogin, string Counterparty, string settlDate, string TradeDAte, string ExecutionTime, bool i_floatingVariable, string M_D)
        {
            try
            {
                // The three trailing "" arguments are fixed values sent on every call from this
                // method.
                return (oDBMultiBlotterEntry.UpdateCustomerDeal(OrderNo, Amount.ToString(), AccIntrst.ToString(), I_strLogin, Counterparty, settlDate, TradeDAte, ExecutionTime, i_floatingVariable, M_D,"","",""));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Forwards the four arguments in order. Errors are rethrown without logging.
        /// </summary>
        public bool TSOXRepairOutstandingCustomerDeal(string OrderNo, string MO_ID, string USerID, bool i_FloatingVariable)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_TSOXRepairOutstandingCustomerDeal(OrderNo,  MO_ID,  USerID,  i_FloatingVariable));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Single MO_ID pass-through returning the data layer's bool.
        /// </summary>
        public bool TSOXRepairOrderUpdate(string MO_ID)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_TSOXRepairOrderUpdate(MO_ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Forwards MO_ID and user and returns the data layer's bool. Errors are rethrown.
        /// </summary>
        public bool TSOXRepairOrderQueueMovements(string MO_ID, string Userid)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_TSOXRepairOrderQueueMovements(MO_ID, Userid);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// PartialCancelFlag and Remark are forwarded as free text, and this method does not check
        /// the flag's value.
        /// </summary>
        public bool TSOXRepairCancelOrder(string MO_ID, string PartialCancelFlag, string Remark,string FilledBy)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_TSOXRepairCancelOrder(MO_ID, PartialCancelFlag, Remark, FilledBy));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// CutOffTime is a string, not a parsed time. It is passed unchanged, and errors are
        /// rethrown.
        /// </summary>
        public void MidAutoTradeConfirmation(string Entity_Code, string CutOffTime)
        {
            try
            {
                oDBMultiBlotterEntry.DB_MidAutoTradeConfirmation(Entity_Code, CutOffTime);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Returns the data layer's string for the MO_ID. Null is not mapped to anything here.
        /// </summary>
        public string getCustomerOrderID(string MO_ID)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_getCustomerOrderID(MO_ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// StrSpName is passed by reference so the data layer can report which stored procedure it
        /// ran. The catch appends that name to the log line.
        /// </summary>
        public DC_Get_Sorted_RO_ID_Update_Market_Order[] Get_Sorted_RO_ID_To_Update_Market_Order(string strLadderID, string strEntityID)
        {
            DataTable dt = new DataTable();
            String StrSpName = "";
            try
            {
                // If the data layer throws before setting StrSpName, the log suffix stays as
                // "Stored Proc:" followed by nothing.
                dt = oDBMultiBlotterEntry.DB_Get_Sorted_RO_ID_To_Update_Market_Order(strLadderID, ref StrSpName, strEntityID);
                // There is an explicit null guard here, so both a missing table and zero rows give
                // null.
                if (dt == null) return null;
                return dt.Rows.Count > 0 ? dt.ToList<DC_Get_Sorted_RO_ID_Update_Market_Order>().ToArray() : null;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Sorted_RO_ID_To_Update_Market_Order' " + ex.ToString() + ". Stored Proc:" + StrSpName);
                throw ex;
            }
        }

        /// <summary>
        /// All ten values are forwarded as strings, including the CSV lists of customer deal IDs
        /// and counterparty deal IDs to delete. Splitting those lists is not done here.
        /// </summary>
        public bool Update_Counterparty_Order_And_Rst_Customer_Deal(string MO_ID, string cptyNominalAmount, string cptyNoOfShares, string strExecutionPrice, string strSettlementAmt, string strInterestAmt, string strCustDealIDcsv, string strCPTYNominal, string strCPTYNoteDeal_IDDeleteCSV, string SettlDate)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Update_Counterparty_Order_And_Rst_Customer_Deal(MO_ID, cptyNominalAmount, cptyNoOfShares, strExecutionPrice, strSettlementAmt, strInterestAmt, strCustDealIDcsv, strCPTYNominal, strCPTYNoteDeal_IDDeleteCSV, SettlDate));
            }
            catch(Exception ex)
            {
				// The full exception is logged before being rethrown, so the client still sees the
				// original exception.
				oLogger.LogErrorMessage("Error in function 'Get_Sorted_RO_ID_To_Update_Market_Order' " + ex.ToString());
				throw ex;	
			}
        }

        /// <summary>
        /// Failures here are logged and return null instead of throwing, so null means either no
        /// rows or an error.
        /// </summary>
        public DC_Get_Sorted_Counterparty_Deals[] Get_Sorted_Counterparty_DealsDetails(string strLadderID)
        {
            DataTable dt = new DataTable();
            String StrSpName = "";
            try
            {
                dt = oDBMultiBlotterEntry.DB_Get_Sorted_Counterparty_DealsDetails(strLadderID);
                if (dt == null) return null;
                return dt.Rows.Count > 0 ? dt.ToList<DC_Get_Sorted_Counterparty_Deals>().ToArray() : null;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Sorted_Counterparty_DealsDetails' " + ex.ToString() + ". Stored Proc:" + StrSpName);
                return null;
            }
        }

        /// <summary>
        /// The data layer's DC_CustomerAllocationResult is returned directly. Any exception is
        /// logged and becomes null, so callers must check for null before reading the result.
        /// </summary>
        public DC_CustomerAllocationResult Update_Customer_Deal_CPTY_Update(string OrderNo, string Counterparty, string ExecutionTime, string M_D, string SettlementDate, string TradeDate, bool i_floatingVariable, string strLadder, string strUserID, string strAllRO_IDinLadder, string strCPTYDealID,string DealCancelYN)
        {
            DC_CustomerAllocationResult ret = new DC_CustomerAllocationResult();
            try
            {
                return oDBMultiBlotterEntry.DB_Update_Customer_Deal_CPTY_Update(OrderNo, Counterparty, ExecutionTime, M_D, SettlementDate,TradeDate, i_floatingVariable, strLadder, strUserID, strAllRO_IDinLadder, strCPTYDealID,DealCancelYN);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_Customer_Deal_CPTY_Update' " + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Three outcomes reach the caller: the data layer's string, "" when the data layer returns
        /// null, and null when an exception occurs. Callers can use null as the failure signal.
        /// </summary>
        public string Get_Max_Counterparty_Order_Amount(string strLadderID, string strMO_ID)
        {
            string strRetVal = "";
            string StrSpName = "";
            try
            {
                strRetVal = oDBMultiBlotterEntry.DB_Get_Max_Counterparty_Order_Amount(strLadderID, strMO_ID);
                // Maps a null from the data layer to "" so that only the catch path yields null.
                if (strRetVal == null) return "";
                return strRetVal;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Sorted_Counterparty_DealsDetails' " + ex.ToString() + ". Stored Proc:" + StrSpName);
                return null;
            }
        }
        /// <summary>
        /// strCSVROID is forwarded as one CSV string. Errors are logged and turned into false.
        /// </summary>
        public bool Cancel_Customer_Trades(string strCSVROID, string strUserID)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Cancel_Customer_Trades(strCSVROID, strUserID));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Cancel_Customer_Trades' " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Calls DB_Check_Settlement. Because errors also return false, false can mean either a
        /// failed check or a failed call.
        /// </summary>
        public bool Check_SettlementDate(string Customer_ID,string SettlementDate,string mode,string tradeDate)
        {
            try
            {
                return (oDBMultiBlotterEntry.DB_Check_Settlement(Customer_ID, SettlementDate, mode,tradeDate));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Check_SettlementDate' " + ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// A void pass-through. Exceptions are rethrown without logging here.
        /// </summary>
        public void ExpireIndPriceRequest(string Entity_Code)
        {
            try
            {
                oDBMultiBlotterEntry.DB_ExpireIndPriceRequest(Entity_Code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike most fault paths in this class, the FaultException text carries the whole
        /// ex.ToString(), including the stack, and has the fault code "1000".
        /// </summary>
        public bool Add_NORM_Order(string RO_ID, string LoginID)
        {
            
            try
            {
               
                return oDBMultiBlotterEntry.DB_Add_NORM(RO_ID, LoginID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_NORM' " + ex.ToString());
                // The FaultCode lets clients tell this fault apart by its code as well as by its
                // message.
                throw new System.ServiceModel.FaultException("Error in function 'Update_NORM:' " + ex.ToString(), new FaultCode("1000"));
            }

            finally { oLogger.WriteMethodEndDebugSymbol(); }
        }
        /// <summary>
        /// Returns the data layer's array directly. Any exception is logged and becomes null.
        /// </summary>
        public TSOXRepairDealDetails[] GetUpdateTicketDealDetails(string MO_ID)
        {
         
            try
            {
                return oDBMultiBlotterEntry.GetUpdateTicketDealDetails(MO_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetUpdateTicketDealDetails' " + ex.ToString());
                return null;
            }

        }
        /// <summary>
        /// Returns MarketOrderID when the data layer reports success, and "" otherwise. Errors are
        /// wrapped in PelroRioServiceException rather than FaultException. The begin and end debug
        /// markers always pair because the end marker is in finally.
        /// </summary>
        public string UpdateCpty_OrderAndDeal(Bond_OrderExecutionDetails objExecutionDetails, string Mode, string MarketOrderID, string cptyDealID)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                bool flag;
                // The data layer's bool decides the result. For example, true returns the
                // MarketOrderID that was passed in, unchanged, and false returns "".
                if ((flag = oDBMultiBlotterEntry.DB_UpdateCpty_OrderAndDeal(objExecutionDetails, Mode, MarketOrderID, cptyDealID)) == true) return MarketOrderID;
                else return "";

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'UpdateCpty_OrderAndDeal' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally { oLogger.WriteMethodEndDebugSymbol(); }
        }
		
		/// <summary>
		/// Errors are not logged here. They are wrapped in PelroRioServiceException, which keeps
		/// the original as its source.
		/// </summary>
		public bool ExpiredUnblockFailed_Bonds(string RefNo)
        {
            try
            {
                // The bool is returned directly. Any exception leaves only as a
                // PelroRioServiceException.
                return oDBMultiBlotterEntry.DB_ExpiredUnblockFailed_Bonds(RefNo);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Same contract as FreezeCustomerOrder without ExpiryMode. Zero rows give null, and
        /// failures are logged and rethrown.
        /// </summary>
        public PelroRio_Expired_Orders[] FreezeCustomerOrder_CD(string Entity_Code)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                dt = oDBMultiBlotterEntry.DB_FreezeCustomerOrder_CD(Entity_Code);
                return dt.Rows.Count > 0 ? dt.ToList<PelroRio_Expired_Orders>().ToArray() : null;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FreezeCustomerOrder_CD' " + ex.ToString());
                throw ex;
            }
        }
		
		   /// <summary>
		   /// No logging here. Any data-layer exception is wrapped in PelroRioServiceException, as
		   /// in the Bonds variant.
		   /// </summary>
		   public bool ExpiredUnblockFailed_CD(string RefNo,string OrdType)
        {
            try
            {
                return oDBMultiBlotterEntry.DB_ExpiredUnblockFailed_CD(RefNo,OrdType);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// ButtonID is forwarded without checks, and errors are wrapped in
        /// PelroRioServiceException.
        /// </summary>
        public bool BlockUnblockSuccess_CD(string RefNo, string ButtonID)//For CD
        {
            try
            {
                return oDBMultiBlotterEntry.DB_BlockUnblockSuccess_CD(RefNo, ButtonID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Same shape as BlockUnblockSuccess_CD, routed to the TBill data-layer call.
        /// </summary>
        public bool BlockUnblockSuccess_TBill(string RefNo, string ButtonID)//for TBill
        {
            try
            {
                return oDBMultiBlotterEntry.DB_BlockUnblockSuccess_TBill(RefNo, ButtonID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Zero rows give null. Errors are logged and rethrown as the original exception.
        /// </summary>
        public PelroRio_Expired_Orders[] FreezeCustomerOrder_TBill(string Entity_Code)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                dt = oDBMultiBlotterEntry.DB_FreezeCustomerOrder_TBill(Entity_Code);
                return dt.Rows.Count > 0 ? dt.ToList<PelroRio_Expired_Orders>().ToArray() : null;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FreezeCustomerOrder_TBill' " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the CD variant, errors here are logged and rethrown unwrapped instead of being
        /// wrapped in PelroRioServiceException.
        /// </summary>
        public bool ExpiredUnblockFailed_TBill(string RefNo, string OrdType)
        {
            try
            {
                // The data-layer method name has a double underscore before TBill, and it must be
                // called exactly as written.
                return oDBMultiBlotterEntry.DB_ExpiredUnblockFailed__TBill(RefNo, OrdType);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'ExpiredUnblockFailed_TBill' " + ex.ToString());
                throw ex;
            }
        }
    }
}
