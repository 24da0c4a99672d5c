/*
 * Data-access members of the FX deal-entry provider. Each one builds SQL text or a
 * stored-procedure parameter list against a database accessor and returns rows, a scalar, a flag
 * or a filled response object. The amend path runs two UPDATEs in order, the misc-details row
 * first and then the main deal row, and it stops at the first one that reports failure. The
 * regulatory-limit and outstanding-contract checks call stored procedures and read their output
 * parameters back by position in the parameter collection. Every method reassigns the shared oConn
 * field when it starts, and most also reassign the SQL field. Two calls running at once on one
 * instance would therefore overwrite each other's accessor and builder.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Text;
using System.Data;
using PelroRio.DataContracts.DealEntry.FX;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
    partial class DealEntry
    {
        /// <summary>
        /// To Update the Non-Finacial details of the deal alone
        /// </summary>
        /// <param name="NonFinancialData"></param>
        /// <returns></returns>
        internal Boolean DB_Update_Amend(NonFinancialInfo NonFinancialData)
        {
            // Fourteen slots, one for each placeholder in the first UPDATE. The array is replaced
            // by an eight-slot one before the second statement is built.
            IDbDataParameter[] oP = new IDbDataParameter[14];

            try
            {
                // The accessor opens the database keyed by DCDDBName, and the UPDATE also names
                // that database explicitly through the instance's DCDDBName.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();

                SQL.Append("UPDATE ")
                   .Append(PELRORIO_DBN.Instance().DCDDBName)
                   .Append(".dbo.DealsFX_Misc ")
                   .AppendLine(DB_Com_Methods.WRLC());

                SQL.AppendLine(" SET DealonPhone_Type = @DealonPhone_Type, DealonPhone_Name = @DealonPhone_Name, Product_Acronym = @Product_Acronym, Purpose_Code =@Purpose_Code, DFM_TakeupPurposeID = @DFM_TakeupPurposeID ");
                SQL.AppendLine(", UnderlyingYN = @UnderlyingYN, CustomerContact = @CustomerContact, BranchContact = @BranchContact, CreditOfficerContact =@CreditOfficerContact, PerBot=@PerBot ,PurposeCode_Description=@PurposeCode_Description ");
                SQL.AppendLine(", Applied_Reason = @Applied_Reason, Transaction_Type = @Transaction_Type ");

                // DealNo is passed as one string and matched through ParmsToList with a comma
                // delimiter. The same SET values are applied to every deal number that function
                // yields, so "101,102" amends both deals in one statement.
                SQL.AppendLine("WHERE DFM_Deal_No IN (SELECT Value FROM dbo.ParmsToList(@DealID,','))");

                // A null or empty string is sent as an empty string, so these columns are
                // overwritten with '' rather than left as they were or set to NULL.
                oP[0] = oConn.GetINParameter("@DealonPhone_Type", string.IsNullOrEmpty(NonFinancialData.DealonPhone_Type) ? string.Empty : NonFinancialData.DealonPhone_Type);
                oP[1] = oConn.GetINParameter("@DealonPhone_Name", string.IsNullOrEmpty(NonFinancialData.DealonPhone_Name) ? string.Empty : NonFinancialData.DealonPhone_Name);
                oP[2] = oConn.GetINParameter("@Product_Acronym", string.IsNullOrEmpty(NonFinancialData.Product_Acronym) ? string.Empty : NonFinancialData.Product_Acronym);
                oP[3] = oConn.GetINParameter("@DealID", NonFinancialData.DealNo);
                oP[4] = oConn.GetINParameter("@Purpose_Code", string.IsNullOrEmpty(NonFinancialData.Purpose_Code) ? string.Empty : NonFinancialData.Purpose_Code);
                oP[5] = oConn.GetINParameter("@DFM_TakeupPurposeID", string.IsNullOrEmpty(NonFinancialData.DFM_TakeupPurposeID) ? string.Empty : NonFinancialData.DFM_TakeupPurposeID);
                // The boolean becomes the one-character flag 'Y' or 'N', and anything other than
                // true is stored as 'N'.
                if (NonFinancialData.UnderlyingYN == true)
                {
                    oP[6] = oConn.GetINParameter("@UnderlyingYN","Y");
                }
                else
                {
                    oP[6] = oConn.GetINParameter("@UnderlyingYN", "N");
                }
                oP[7] = oConn.GetINParameter("@CustomerContact", string.IsNullOrEmpty(NonFinancialData.CustomerContact) ? string.Empty : NonFinancialData.CustomerContact);
                oP[8] = oConn.GetINParameter("@BranchContact", string.IsNullOrEmpty(NonFinancialData.BanchContact) ? string.Empty : NonFinancialData.BanchContact);
                oP[9] = oConn.GetINParameter("@CreditOfficerContact", string.IsNullOrEmpty(NonFinancialData.CreditOfficerContact) ? string.Empty : NonFinancialData.CreditOfficerContact);
                oP[10] = oConn.GetINParameter("@PerBot", string.IsNullOrEmpty(NonFinancialData.PerBot) ? string.Empty : NonFinancialData.PerBot);
                oP[11] = oConn.GetINParameter("@Applied_Reason", string.IsNullOrEmpty(NonFinancialData.Applied_Reason) ? string.Empty : NonFinancialData.Applied_Reason);
                oP[12] = oConn.GetINParameter("@Transaction_Type", string.IsNullOrEmpty(NonFinancialData.Transaction_Type) ? string.Empty : NonFinancialData.Transaction_Type);
                oP[13] = oConn.GetINParameter("@PurposeCode_Description", string.IsNullOrEmpty(NonFinancialData.PurposeCode_Description) ? string.Empty : NonFinancialData.PurposeCode_Description);

                // The DealsFX update runs only if the misc update reports success. Otherwise the
                // method returns false and DealsFX is not touched.
                if (oConn.ExecuteSQL(SQL.ToString(), oP))
                {
                    // Clearing the builder lets the same instance hold the second statement. The
                    // new array has one slot for each of the eight distinct placeholders below.
                    SQL.Remove(0, SQL.Length);
                    oP = new IDbDataParameter[8];

                    // @DRM_ID appears twice, so DRM_ID and MRM_ID both receive RM_ID. Book_Name is
                    // filled from the Branch property, not from a book field.
                    SQL.Append("UPDATE ")
                   .Append(PELRORIO_DBN.Instance().DCDDBName)
                   .Append(".dbo.DealsFX ")
                   .Append(DB_Com_Methods.WRLC()).AppendLine(" SET Deal_Remark1 = @Remarks,DRM_ID = @DRM_ID, MRM_ID = @DRM_ID, Book_Name = @Book_Name, Book_ID =@Book_ID,Deal_Book=@Deal_Book ");

                    // The workflow template id and serial number are written to temp_id2 and
                    // Tm_Sr_No2.
                    SQL.AppendLine(",temp_id2 = @WFL_TemplateId,Tm_Sr_No2 = @WFL_Sr_No ");
                    SQL.AppendLine("WHERE Deal_No IN (SELECT Value FROM ParmsToList(@DealID,','))");


                    oP[0] = oConn.GetINParameter("@Remarks", string.IsNullOrEmpty(NonFinancialData.Remarks) ? string.Empty : NonFinancialData.Remarks);
                    oP[1] = oConn.GetINParameter("@DealID", NonFinancialData.DealNo);
                    oP[2] = oConn.GetINParameter("@DRM_ID", NonFinancialData.RM_ID.ToString());
                    oP[3] = oConn.GetINParameter("@Book_Name", string.IsNullOrEmpty(NonFinancialData.Branch) ? string.Empty : NonFinancialData.Branch);
                    oP[4] = oConn.GetINParameter("@Book_ID", string.IsNullOrEmpty(NonFinancialData.Book_ID) ? string.Empty : NonFinancialData.Book_ID);
                    oP[5] = oConn.GetINParameter("@Deal_Book", string.IsNullOrEmpty(NonFinancialData.Deal_Book) ? string.Empty : NonFinancialData.Deal_Book);

                    // A null workflow id is sent as DBNull typed Int64, so the column becomes
                    // NULL. The string fields above become '' instead.
                    if (NonFinancialData.WFL_tempId == null)
                        oP[6] = oConn.GetINObjectParameter("@WFL_TemplateId", DBNull.Value, DbType.Int64);
                    else
                        oP[6] = oConn.GetINObjectParameter("@WFL_TemplateId", NonFinancialData.WFL_tempId, DbType.Int64);

                    if (NonFinancialData.WFL_SrNo == null)
                        oP[7] = oConn.GetINObjectParameter("@WFL_Sr_No", DBNull.Value, DbType.Int64);
                    else
                        oP[7] = oConn.GetINObjectParameter("@WFL_Sr_No", NonFinancialData.WFL_SrNo, DbType.Int64);


                    // The method's result is this second ExecuteSQL result, so true means both
                    // statements reported success.
                    if (oConn.ExecuteSQL(SQL.ToString(), oP))
                        return true;
                    else
                        return false;

                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// To Fetch the Limit Details
        /// </summary>
        /// <param name="LimitID"></param>
        /// <returns></returns>
        internal DataTable GetLimitDetails(string LimitID)
        {
            try
            {
                // Returns every column of Settlement_Limits joined to AssetDef, where the asset
                // Code equals the limit currency. Because this is an inner join, a limit whose
                // currency has no AssetDef row yields an empty table. A null LimitID fails at
                // ToString before any query runs.
                SQL = new StringBuilder();
                IDbDataParameter[] oP = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.Append("SELECT * FROM Settlement_Limits").AppendLine(" JOIN AssetDef ON Code= Limit_Ccy ");
                SQL.AppendLine(" WHERE LimitID = @LimitID");
                oP[0] = oConn.GetINParameter("@limitID", LimitID.ToString());

                return oConn.GetDataTable(SQL.ToString(), oP);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To Fetch the Token Status
        /// </summary>
        /// <param name="DealNo"></param>
        /// <returns></returns>
        internal string GetTradeQueueStatus(string DealNo)
        {
            try
            {
                // Finds the name of the queue that the deal's token is currently in by joining
                // TokenInstance to QueueMaster on the current queue id. Only tokens whose
                // super-workflow and workflow type are both TRADE are considered.
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oP = new IDbDataParameter[1];

                SQL.Append("SELECT QM_Name FROM TokenInstance ").Append(DB_Com_Methods.WNLC());
                SQL.Append(" JOIN QueueMaster ").Append(DB_Com_Methods.WNLC()).AppendLine("ON QI_ID_Current = QM_ID");
                SQL.AppendLine("WHERE TI_DealNo = @DealNo");
                SQL.AppendLine("AND TI_SuperWorkflowType = 'TRADE'");
                SQL.AppendLine("AND TI_workflow_type ='TRADE'");
                oP[0] = oConn.GetINParameter("@DealNo", DealNo);

                // The query has no ORDER BY, so if several TRADE tokens match the deal, the SQL
                // alone does not fix which queue name comes first.
                return oConn.ExecuteStringScalar(SQL.ToString(), oP, "").ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To Fetch the Customer Name
        /// </summary>
        /// <param name="CustID"></param>
        /// <returns></returns>
        internal string GetCustName(Int64 CustID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oP = new IDbDataParameter[1];
                
                // The customer database name is joined to the table with "..", so CustomerDetails
                // is resolved in that database's default schema, even though the accessor was
                // opened on CommonDBName.
                SQL.Append("SELECT CustomerName FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE CustomerID = @CustID");
                oP[0] = oConn.GetINParameter("@CustID", CustID.ToString());

                return oConn.ExecuteStringScalar(SQL.ToString(), oP, "").ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To checks for Regulatory violation and update the Limits
        /// </summary>
        /// <param name="RegLimitIns"></param>
        /// <returns></returns>
        internal RegulatoryLimit_Resp Check_Update_RegulatoryLimit(RegulatoryLimit_Req RegLimitIns)
        {
            RegulatoryLimit_Resp regLimit = new RegulatoryLimit_Resp();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            // Order matters in this list because outputs are read back by index. Entries 0–16 are
            // inputs, 17–22 are outputs, 23 is the second notional input, and 24–25 are outputs.
            // The swap parameters are appended last so they never shift those indices.
            List<IDbDataParameter> oP = new List<IDbDataParameter>();

            oP.Add(oConn.GetINParameter("@Bank_Direction", RegLimitIns.BankDirection.ToString()));
            oP.Add(oConn.GetINParameter("@ccy_pair", RegLimitIns.CcyPair));
            oP.Add(oConn.GetINParameter("@Notional_CCY ", RegLimitIns.NotionalCcy));
            oP.Add(oConn.GetDoubleParameter("@Notional", RegLimitIns.NotionalAmount));
            oP.Add(oConn.GetIntParameter("@Customer_Id", RegLimitIns.CustomerID));
            oP.Add(oConn.GetINParameter("@Product", RegLimitIns.Product.ToString()));
            oP.Add(oConn.GetINParameter("@Deal_Event", RegLimitIns.DealEvent.ToString()));
            // Dates, flags and other non-string members are passed as the text their ToString
            // produces.
            oP.Add(oConn.GetINParameter("@Trade_Date", RegLimitIns.TradeDate.ToString()));
            oP.Add(oConn.GetINParameter("@Maturity_Date", RegLimitIns.MaturityDate.ToString()));
            oP.Add(oConn.GetINParameter("@Spot_Date", RegLimitIns.SpotDate.ToString()));
            oP.Add(oConn.GetINParameter("@Purpose_Code", RegLimitIns.PurposeCode.ToString()));
            oP.Add(oConn.GetINParameter("@Underlying_YN", RegLimitIns.UnderlyingYN.ToString()));
            // EntityID goes through Convert.ToInt32. This method has no catch block, so a value
            // that cannot be converted throws straight to the caller.
            oP.Add(oConn.GetIntParameter("@Entity_Id", Convert.ToInt32(RegLimitIns.EntityID)));
            oP.Add(oConn.GetINParameter("@TransactionId", RegLimitIns.TransactionID));
            oP.Add(oConn.GetINParameter("@UpdateYN", RegLimitIns.UpdateYN.ToString()));
            oP.Add(oConn.GetINParameter("@Login_Id", RegLimitIns.LoginID.ToString()));
            oP.Add(oConn.GetINParameter("@BizDate", RegLimitIns.BizDate.ToString()));
            // Output sizes are 200 characters for the descriptive text, 1 for the success flag and
            // 50 for user group and user id. Template_Id is declared as Int64 with size 0.
            oP.Add(oConn.GetOUTParameter("@Template_Id", 0, DbType.Int64));
            oP.Add(oConn.GetOUTParameter("@Field_Name", 200, DbType.String));
            oP.Add(oConn.GetOUTParameter("@Control_Level", 200, DbType.String));
            oP.Add(oConn.GetOUTParameter("@Limit_applicable", 200, DbType.String));
            oP.Add(oConn.GetOUTParameter("@SuccessfulYN", 1, DbType.String));
            oP.Add(oConn.GetOUTParameter("@FailedReason", 200, DbType.String));
            oP.Add(oConn.GetDoubleParameter("@Notional_ccy2", Convert.ToDouble(RegLimitIns.Notional2)));
            oP.Add(oConn.GetOUTParameter("@UserGroup", 50, DbType.String));
            oP.Add(oConn.GetOUTParameter("@UserId", 50, DbType.String));

            // The Y/N tests use ToUpper for Swap_YN and Swap_Leg_NF but not for UpdateYN, so a
            // lowercase "n" there does not count as N. For example, Swap_YN "Y", Swap_Leg_NF "N"
            // and UpdateYN "N" send 34 parameters. With UpdateYN "Y" the count is 28, and when
            // Swap_YN does not start with Y it is 26.
            if (RegLimitIns.Swap_YN.ToString().ToUpper().StartsWith("Y"))
            {
                oP.Add(oConn.GetINParameter("@Swap_YN", RegLimitIns.Swap_YN.ToString()));
                oP.Add(oConn.GetINParameter("@Swap_Leg_NF", RegLimitIns.Swap_Leg_NF.ToString()));

                if (RegLimitIns.Swap_Leg_NF.ToString().ToUpper().StartsWith("N"))
                {
                    if (RegLimitIns.UpdateYN.ToString().StartsWith("N"))
                    {
                        oP.Add(oConn.GetINParameter("@FL_CCY1 ", RegLimitIns.FL_Ccy1));
                        oP.Add(oConn.GetINParameter("@FL_CCY2 ", RegLimitIns.FL_Ccy2));
                        oP.Add(oConn.GetDoubleParameter("@FL_Amount1", RegLimitIns.FL_CcyAmount1));
                        oP.Add(oConn.GetDoubleParameter("@FL_Amount2", RegLimitIns.FL_CcyAmount2));
                        oP.Add(oConn.GetINParameter("@FL_Direction", RegLimitIns.FL_BankDirection));
                        oP.Add(oConn.GetINParameter("@FL_Tenor", RegLimitIns.FL_Tenor));
                    }
                }
            }

            // When the procedure call succeeds, each output is copied only if IsNullEmptyNothing
            // rejects it as empty. Fields the procedure leaves empty keep the response object's
            // defaults.
            if (oConn.ExecuteStoredProc("usp_Check_Update_Regulatory_Limit", oP.ToArray()))
            {
                if (!IsNullEmptyNothing(oP[17].Value))
                {
                    regLimit.TemplateID = oP[17].Value.ToString() ;
                }

                if (!IsNullEmptyNothing(oP[18].Value))
                {
                    regLimit.FieldName = oP[18].Value.ToString();
                }

                if (!IsNullEmptyNothing(oP[19].Value))
                {
                    regLimit.ControlLevel = oP[19].Value.ToString();
                }

                if (!IsNullEmptyNothing(oP[20].Value))
                {
                    regLimit.LimitApplicable = oP[20].Value.ToString();
                }

                if (!IsNullEmptyNothing(oP[21].Value))
                {
                    // Convert.ToChar on the returned value expects a single character. A string of
                    // any other length makes the conversion throw.
                    regLimit.SuccessfullYN = Convert.ToChar(oP[21].Value);
                }

                if (!IsNullEmptyNothing(oP[22].Value))
                {
                    regLimit.FailedReason = oP[22].Value.ToString();
                }

                if (!IsNullEmptyNothing(oP[24].Value))
                {
                    regLimit.UserGroup = oP[24].Value.ToString();
                }

                if (!IsNullEmptyNothing(oP[25].Value))
                {
                    regLimit.UserId = oP[25].Value.ToString();
                }
            }
            else
            {
                // If the procedure call itself fails, the response reads as a refusal, 'N' with an
                // empty reason. The other fields keep their defaults.
                regLimit.SuccessfullYN = Convert.ToChar("N");
                regLimit.FailedReason = string.Empty;
            }

            return regLimit;
        }

        /// <summary>
        /// To validate Outstanding Contracts
        /// </summary>
        /// <param name="OutContReq"></param>
        /// <returns></returns>
        internal OutstandingContractsResponse CheckOutstandingContracts(OutstandingContractsRequest OutContReq)
        {
            OutstandingContractsResponse OutContResp = new OutstandingContractsResponse();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oP = new IDbDataParameter[9];

            try
            {
                // Customer and entity ids are sent as text. The pair, bank direction and business
                // date are passed as they come from the request.
                oP[0] = oConn.GetINParameter("@Customer_Id", OutContReq.Customer_ID.ToString());
                oP[1] = oConn.GetINParameter("@Pair", OutContReq.Pair);
                oP[2] = oConn.GetINParameter("@Bank_Direction ", OutContReq.Bank_Direction);
                oP[3] = oConn.GetINParameter("@BizDate", OutContReq.BizDate);
                oP[4] = oConn.GetINParameter("@Entity_id", OutContReq.Entity_id.ToString());
                // Three one-character outputs are returned as flags for overdue, outstanding and
                // unsettled contracts.
                oP[5] = oConn.GetOUTParameter("@Overdue", 1, DbType.String);
                oP[6] = oConn.GetOUTParameter("@Outstanding", 1, DbType.String);
                oP[7] = oConn.GetOUTParameter("@Unsettled", 1, DbType.String);

                // If the procedure call fails, or a flag comes back empty, the matching response
                // member keeps its default and the response is still returned.
                if (oConn.ExecuteStoredProc("USP_Check_Outstanding_Contract", oP))
                {
                    if (!IsNullEmptyNothing(oP[5].Value))
                    {
                        OutContResp.OverDue = Convert.ToChar(oP[5].Value.ToString());
                    }

                    if (!IsNullEmptyNothing(oP[6].Value))
                    {
                        OutContResp.Outstanding = Convert.ToChar(oP[6].Value.ToString());
                    }

                    if (!IsNullEmptyNothing(oP[7].Value))
                    {
                        OutContResp.Unsettled = Convert.ToChar(oP[7].Value.ToString());
                    }
                }

                return OutContResp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To get SSI of the Customer.
        /// </summary>
        /// <param name="CustID"></param>
        /// <returns></returns>
        internal DataTable GetSSI(long CustID)
        {
            try
            {
                IDbDataParameter[] oP = new IDbDataParameter[1];
                // This local SQL builder shadows the shared field, so this method leaves that
                // field alone but still reassigns oConn.
                StringBuilder SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // Selects six settlement columns from SSIDefinition in the DCDDBName database for
                // one customer. The id is passed as text.
                SQL.Append("select SICurrency ,Product ,Direction ,AccountNo ,AccountType ,AvailableBalance from ")
                .Append(PELRORIO_DBN.Instance().DCDDBName)
                .Append(".dbo.SSIDefinition ")
                .Append(DB_Com_Methods.WNLC())
                .Append(" where Customerid = @CustID");
                oP[0] = oConn.GetINParameter("@CustID", CustID.ToString());

                return oConn.GetDataTable(SQL.ToString(), oP);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To get the valid currencies
        /// </summary>
        /// <returns></returns>
        internal DataTable GetCurrencies()
        {
            try
            {
                StringBuilder SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Returns each distinct Code of AssetDef rows that are FX in both asset type and
                // market type and have an activation flag of '1'.
                SQL.Append("SELECT DISTINCT(Code) FROM AssetDef").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE TypeAsset = 'FX' AND TypeMarket = 'FX' AND ActivationFlag = '1'");

                // There are no parameters here, so the overload without a parameter array is used.
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To get Dealer quote invitation RFQ
        /// </summary>
        /// <param name="Mode"></param>
        /// <param name="Direction"></param>
        /// <param name="RFQIDs"></param>
        /// <returns></returns>
        internal DataTable DB_GetDealerIntverntionRFQData(String Mode, String Direction, String RFQIDs)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oP = new List<IDbDataParameter>();

                SQL.AppendLine("SELECT RFQ.FX_RFQ_ID");
                // Approve, Amend and Reject are constant text columns that carry the same literal
                // on every row.
                SQL.AppendLine(",'Approve' [Approve]");
                SQL.AppendLine(",'Amend' [Amend]");
                SQL.AppendLine(",'Reject' [Reject]");
                SQL.AppendLine(",RFQ.FX_RFQ_Request");
                SQL.AppendLine(",CD.CustomerName");
                SQL.AppendLine(",RFQ.FX_Dealers_Quote");
                SQL.AppendLine(",RFQ.FX_RFQ_Requested_Rate");
                SQL.AppendLine(",RFQ.FX_RFQ_Arrived_At");
                SQL.AppendLine(",RFQ.FX_RFQ_Arrived_By");
                SQL.AppendLine(",RFQ.FX_RFQ_Replied_At");
                SQL.AppendLine(",RFQ.FX_RFQ_Replied_By");
                SQL.AppendLine(",RFQ.FX_RFQ_Rejected_At");
                SQL.AppendLine(",RFQ.FX_RFQ_Rejected_By");
                // Any direction other than 'B', including NULL, is shown as Sell.
                SQL.AppendLine(",CASE RFQ.FX_RFQ_Bank_Deal_Dir");
                SQL.AppendLine("WHEN 'B' THEN 'Buy'");
                SQL.AppendLine("ELSE 'Sell' END AS [FX_RFQ_Bank_Deal_Dir]");
                SQL.AppendLine(",RFQ.FX_RFQ_Reply_Remark");

                SQL.Append("FROM FX_RFQ_Dealer_Response RFQ ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append("INNER JOIN ")
                   .Append(PELRORIO_DBN.Instance().CustomerDbName)
                   .Append(".dbo.CustomerDetails CD ").Append(DB_Com_Methods.WNLC()).AppendLine(" ON RFQ.FX_RFQ_CustomerID = CD.CustomerID");
                // Only RFQs that arrived on the database server's current date are returned,
                // whatever the other filters are.
                SQL.AppendLine("WHERE CONVERT(DATE,RFQ.FX_RFQ_Arrived_At) = CONVERT(DATE,GETDATE())");

                // A non-empty RFQ id list takes precedence, and Direction is then ignored. Without
                // ids, Direction filters only when IsNullEmptyNothing does not reject it.
                if (string.IsNullOrEmpty(RFQIDs))
                {
                    if (!IsNullEmptyNothing(Direction))
                    {
                        // Direction is written into the SQL text through Core_String.QuotedString
                        // and is not added to oP. It therefore does not count toward the parameter
                        // check further down.
                        SQL.Append("AND RFQ.FX_RFQ_Bank_Deal_Dir = ").Append(Core_String.QuotedString(Direction)).AppendLine("");
                    }
                }
                else
                {
                    SQL.Append("AND RFQ.FX_RFQ_ID IN(");
                    // Each comma-separated id becomes its own parameter named @RFQID0, @RFQID1 and
                    // so on. Spaces and surrounding single quotes are trimmed, so "'12', 15"
                    // yields "12" and "15" inside IN(@RFQID0,@RFQID1). An empty entry, as in
                    // "12,", becomes an empty-string parameter.
                    string[] ids = RFQIDs.Split(',');
                    for (int i = 0; i < ids.Length; i++)
                    {
                        string paramName = "@RFQID" + i;
                        SQL.Append(i == 0 ? paramName : "," + paramName);
                        oP.Add(oConn.GetINParameter(paramName, ids[i].Trim().Trim('\'')));
                    }
                    SQL.AppendLine(")");
                }

                // A null Mode throws at Trim, and the catch block passes the exception on. Any
                // mode not listed below adds no status filter, so every RFQ from today is
                // returned.
                switch (Mode.Trim().ToUpper())
                {
                    case "PENDING":
                        // Pending means not replied, not rejected and with no Misc2 marker. NULL
                        // flags count as 'N' and a NULL marker counts as empty.
                        SQL.AppendLine("AND COALESCE(RFQ.FX_RFQ_Replied_YN,'N') = 'N'");
                        SQL.AppendLine("AND COALESCE(RFQ.FX_RFQ_Rejected_YN,'N') = 'N'");
                        SQL.AppendLine("AND COALESCE(RFQ.FX_RFQ_Misc2,'') = ''");
                        break;
                    case "REPLIED":
                        SQL.AppendLine("AND COALESCE(RFQ.FX_RFQ_Replied_YN,'N') = 'Y'");
                        break;
                    case "REJECTED":
                        SQL.AppendLine("AND COALESCE(RFQ.FX_RFQ_Rejected_YN,'N') = 'Y'");
                        break;
                    case "EXPIRED":
                        SQL.AppendLine("AND COALESCE(RFQ.FX_RFQ_Misc2,'') = 'TIME ELAPSED'");
                        break;
                }
                SQL.AppendLine("ORDER BY RFQ.FX_RFQ_ID DESC");
                // With no id parameters, the parameterless overload is used rather than passing an
                // empty array.
                if (oP.Count == 0)
                    return oConn.GetDataTable(SQL.ToString());
                return oConn.GetDataTable(SQL.ToString(), oP.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every exit, including after the table has been returned, so the shared
                // SQL and oConn fields are null once this method finishes.
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// To Update the FX RFQ Dealer Response Table
        /// </summary>
        /// <param name="oRFQReply"></param>
        /// <returns></returns>
        internal Boolean DB_UpdateFXRFQDealerRespone(RFQReply oRFQReply)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oP = new List<IDbDataParameter>();
                SQL.Append("UPDATE FX_RFQ_Dealer_Response")
                   .AppendLine(DB_Com_Methods.WRLC());

                // The reply remark is written in every mode. A null remark becomes an empty string
                // through ToParamText.
                SQL.AppendLine("SET FX_RFQ_Reply_Remark = @Remark");
                oP.Add(oConn.GetINParameter("@Remark", ToParamText(oRFQReply.Remark)));

                // REPLY stores the quote, the reply time from the server clock, the replier, the
                // reply flag, the user group and three customer rate fields. REJECT stores the
                // rejection time, the rejecter, the flag and the group. Any other mode updates
                // only the remark, and a null Mode throws at Trim.
                switch (oRFQReply.Mode.Trim().ToUpper())
                {
                    case "REPLY":
                        SQL.AppendLine(",FX_Dealers_Quote = @DealerQuote");
                        SQL.AppendLine(",FX_RFQ_Replied_At = GETDATE()");
                        SQL.AppendLine(",FX_RFQ_Replied_By = @LoginID");
                        SQL.AppendLine(",FX_RFQ_Replied_YN = 'Y'");
                        SQL.AppendLine(",Response_User_Group = @UserGroup");
                        SQL.AppendLine(",Cust_SBSpot = @Cust_SBSpot");
                        SQL.AppendLine(",Cust_TTSpot = @Cust_TTSpot");
                        SQL.AppendLine(",Cust_RollBack = @Cust_RollBack");
                        oP.Add(oConn.GetINParameter("@DealerQuote", ToParamText(oRFQReply.DealerQuote)));
                        oP.Add(oConn.GetINParameter("@LoginID", ToParamText(oRFQReply.L_ID)));
                        oP.Add(oConn.GetINParameter("@UserGroup", ToParamText(oRFQReply.UserGroup)));
                        oP.Add(oConn.GetINParameter("@Cust_SBSpot", ToParamText(oRFQReply.Cust_SBSpot)));
                        oP.Add(oConn.GetINParameter("@Cust_TTSpot", ToParamText(oRFQReply.Cust_TTSpot)));
                        oP.Add(oConn.GetINParameter("@Cust_RollBack", ToParamText(oRFQReply.Cust_RollBack)));
                        break;
                    case "REJECT":
                        SQL.AppendLine(",FX_RFQ_Rejected_At = GETDATE()");
                        SQL.AppendLine(",FX_RFQ_Rejected_By = @LoginID");
                        SQL.AppendLine(",FX_RFQ_Rejected_YN = 'Y'");
                        SQL.AppendLine(",Response_User_Group = @UserGroup");
                        oP.Add(oConn.GetINParameter("@LoginID", ToParamText(oRFQReply.L_ID)));
                        oP.Add(oConn.GetINParameter("@UserGroup", ToParamText(oRFQReply.UserGroup)));
                        break;
                }

                SQL.AppendLine("WHERE FX_RFQ_ID = @RFQID");
                // The RFQ id goes through ToParamText, so a null id becomes an empty-string match.
                oP.Add(oConn.GetINParameter("@RFQID", ToParamText(oRFQReply.RFQID)));

                // Returns the accessor's own success flag for the UPDATE.
                return oConn.ExecuteSQL(SQL.ToString(), oP.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Convert.ToString turns a null object into an empty string and any other value into its
        /// string form. Every RFQ reply field is sent as text through this method.
        /// </summary>
        private static string ToParamText(object value)
        {
            return Convert.ToString(value);
        }

        
        internal DataSet GetPostions(string TradeID, string PositionType)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add("SpotCcy");
            ds.Tables.Add("SpotUSD");
            ds.Tables.Add("SwapCcy");
            ds.Tables.Add("SwapUSD");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] oP = new IDbDataParameter[2];
                SqlCommand cmd = new SqlCommand();

                // A null PositionType throws at ToUpper, and the catch block passes the exception
                // on.
                if (PositionType.ToUpper() == "SPOT")
                {
                    oP[0] = oConn.GetINParameter("@DealNo",TradeID);
                    oP[1] = oConn.GetINParameter("@PositionType", "SpotCcy");
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "usp_GetPositionTransferSimulation";
                    // The accessor's connection is cast to SqlConnection, so any other connection
                    // type throws InvalidCastException here.
                    cmd.Connection = (SqlConnection)oConn.FINIQDBConnection();
                    oConn.FillDataSet(ds, cmd, oP, "SpotCcy");

                    // The second fill builds a fresh parameter array and command for the same
                    // procedure. Only @PositionType changes.
                    oP=new IDbDataParameter[2];
                    oP[0] = oConn.GetINParameter("@DealNo", TradeID);
                    oP[1] = oConn.GetINParameter("@PositionType", "SpotUSD");
                    cmd=new SqlCommand();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "usp_GetPositionTransferSimulation";
                    cmd.Connection = (SqlConnection)oConn.FINIQDBConnection();
                    oConn.FillDataSet(ds, cmd, oP, "SpotUSD");

                }
                else
                {
                    // Each swap fill also gets its own parameter array and command, mirroring the
                    // spot branch.
                    oP=new IDbDataParameter[2];
                    oP[0] = oConn.GetINParameter("@DealNo", TradeID);
                    oP[1] = oConn.GetINParameter("@PositionType", "SwapCcy");
                    cmd = new SqlCommand();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "usp_GetPositionTransferSimulation";
                    cmd.Connection = (SqlConnection)oConn.FINIQDBConnection();
                    oConn.FillDataSet(ds, cmd, oP, "SwapCcy");

                    oP=new IDbDataParameter[2];
                    oP[0] = oConn.GetINParameter("@DealNo", TradeID);
                    oP[1] = oConn.GetINParameter("@PositionType", "SwapUSD");
                    cmd = new SqlCommand();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "usp_GetPositionTransferSimulation";
                    cmd.Connection = (SqlConnection)oConn.FINIQDBConnection();
                    oConn.FillDataSet(ds, cmd, oP, "SwapUSD");
                }
                // The DataSet is returned with all four tables present, whichever pair was filled.
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
