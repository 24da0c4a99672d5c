/*
 * Updates a customer's verification state in one database transaction. Verify_Customer builds a
 * CustomerDetails UPDATE whose SET list changes with its inputs and writes the customer audit
 * trail first. It then runs that update and, when the entity's SaveAdditionalCustomerDetails
 * setting starts with Y, a CustomerDetails_Misc update followed by its own audit trail. The shared
 * oConn field decides who owns the transaction: if it is already set, the caller commits or rolls
 * back; otherwise the method opens its own accessor, ends the transaction itself and clears oConn
 * when done.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Text;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;


namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    //Manager
    internal partial class CustomerManager
    {
        #region Customer

        /// <summary>
        /// Records a customer's verification in one transaction: audit trail, then CustomerDetails,
        /// then optionally CustomerDetails_Misc and its audit trail. Returns false when any step
        /// reports failure, and wraps exceptions in PelroRioServiceException.
        /// </summary>
        internal bool Verify_Customer(CustomerManagerData CustManager, Boolean EditedFields, Boolean VerifiedDeactivatedFields, String LoginID, String GlobalServerDate, String IPAddress)
        {
            System.Text.StringBuilder oStrCustomerDetails;
            System.Text.StringBuilder oStrCustomerDetails_Misc = null;
            Boolean bInternalTransaction = false;
            System.Data.IDbDataParameter[] oDPCustomerDetails;
            try
            {
                oStrCustomerDetails_Misc = new System.Text.StringBuilder();
                oStrCustomerDetails = new System.Text.StringBuilder();
                oDPCustomerDetails = new IDbDataParameter[7];
                // The Verification_Status and CDM_Verified_For_FirstTime flags on this result
                // decide later whether those columns are written at all.
                CustomerInfo = GetColumns();

                // A non-null oConn means the caller passed in its connection, so commit and
                // rollback are left to the caller and every commit or rollback below is skipped.
                if (oConn != null)
                {
                    bInternalTransaction = false;
                }
                else //called direct
                {

                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CustomerDbName);
                    // From here on this method owns the accessor, so it must commit or roll back
                    // on every exit and reset oConn in finally.
                    bInternalTransaction = true;

                }


                oStrCustomerDetails.AppendLine("Update " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails SET DisabledFlag =@DisabledFlag ,CustomerMisc5=@CustomerMisc5 ");
                // An empty Verified_At text writes SQL NULL; the @Verified_At parameter is still
                // built below, but the statement then does not reference it.
                if (!String.IsNullOrEmpty(CustManager.Verified_At.ToString().Trim()))
                {
                    oStrCustomerDetails.AppendLine(",Verified_At=@Verified_At ");
                }
                else
                {
                    oStrCustomerDetails.AppendLine(",Verified_At=NULL");
                }
                // When EditedFields is true, Edited_By is always written, but Edited_At becomes
                // NULL if its text is empty; when false, neither column is touched.
                if (EditedFields == true)
                {
                    if (!String.IsNullOrEmpty(CustManager.Edited_At.ToString()))
                    {
                        oStrCustomerDetails.AppendLine(",Edited_At =@Edited_At,Edited_By=@Edited_By ");
                    }
                    else
                    {
                        oStrCustomerDetails.AppendLine(",Edited_At = NULL, Edited_By= @Edited_By");
                    }
                }
                // The column and its parameter in slot 5 are both guarded by the same flag, so the
                // SQL text and the parameter list stay in step.
                if (CustomerInfo.Verification_Status == true)
                {
                    oStrCustomerDetails.AppendLine(" ,Verification_Status =@verification_status ");
                }


                oStrCustomerDetails.AppendLine(" WHERE CustomerId =@CustomerID ");


                // Slots match the placeholders above; slots 2 and 3 are filled even when the SQL
                // writes NULL instead of using them.
                oDPCustomerDetails[0] = oConn.GetIntParameter("@DisabledFlag", Convert.ToInt16(CustManager.DisabledFlag));
                oDPCustomerDetails[1] = oConn.GetINParameter("@CustomerMisc5", CustManager.CustomerMisc5, DbType.String);
                oDPCustomerDetails[2] = oConn.GetINParameter("@Verified_At", Core_Date.PelroRioDateTime(CustManager.Verified_At.ToString()), DbType.String);
                oDPCustomerDetails[3] = oConn.GetINParameter("@Edited_At", Core_Date.PelroRioDateTime(CustManager.Edited_At.ToString()), DbType.String);
                oDPCustomerDetails[4] = oConn.GetINParameter("@Edited_By", CustManager.Edited_By, DbType.String);
                if (CustomerInfo.Verification_Status == true)
                {
                    oDPCustomerDetails[5] = oConn.GetINParameter("@verification_status", CustManager.Verification_Status.ToString(), DbType.String);
                }
                oDPCustomerDetails[6] = oConn.GetINParameter("@CustomerID", CustManager.CustomerID.ToString(), DbType.String);

                // Verified_YN gets the Int16 value of DisabledFlag written straight into the SQL
                // text, not as a parameter; the row is matched by the same @CustomerID name reused
                // later.
                oStrCustomerDetails_Misc.AppendLine("Update " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc SET Verified_YN =" + Convert.ToInt16(CustManager.DisabledFlag) + " ");
                // All three tests must hold: the AllowOneTimeSSIKYCSetup value is non-empty, the
                // first-time flag is set, and the value's first letter is Y in either case. For
                // example, "yes" passes and "No" fails.
                if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "") && (CustomerInfo.CDM_Verified_For_FirstTime == true) && (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y"))
                {
                    oStrCustomerDetails_Misc.AppendLine(", CDM_Verified_For_FirstTime = 'Y' ");
                }
                oStrCustomerDetails_Misc.AppendLine(" WHERE CDM_Customer_Id = @CustomerID ");

                // The audit trail is written before any update, so a false result here leaves
                // CustomerDetails and CustomerDetails_Misc untouched.
                if (this.DB_Insert_Update_CustomerAuditTrail(CustManager, "U", EditedFields, VerifiedDeactivatedFields, LoginID, GlobalServerDate, IPAddress, oConn))
                {
                    if (oConn.ExecuteSQL(oStrCustomerDetails.ToString(), oDPCustomerDetails))
                    {
                        // A fresh three-slot array replaces the seven-slot one for the Misc
                        // update, which references only @CustomerID.
                        oDPCustomerDetails = null;
                        System.Array.Resize(ref oDPCustomerDetails, 3);
                        oDPCustomerDetails[0] = oConn.GetINParameter("@DisabledFlag", CustManager.DisabledFlag.ToString(), DbType.String);
                        oDPCustomerDetails[1] = oConn.GetINParameter("@CustomerID", CustManager.CustomerID.ToString(), DbType.String);



                        // An empty or missing config value is treated as off, so the optional
                        // step is skipped.
                        if (!String.IsNullOrEmpty(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", Convert.ToInt32(CustManager.Customer_Entity_Id), "")) && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        {

                            // Only this path runs the Misc update and its audit trail; a false
                            // result from either step rolls back the CustomerDetails update too,
                            // when the method owns the transaction.
                            if (oConn.ExecuteSQL(oStrCustomerDetails_Misc.ToString(), oDPCustomerDetails))
                            {
                                if (this.DB_Insert_Update_Customer_Misc_AuditTrail(CustManager, "U", LoginID, IPAddress, oConn))
                                {
                                    if (bInternalTransaction)
                                    {
                                        oConn.CommitTransaction();
                                    }

                                    // This runs after the commit and is passed no connection, so
                                    // when the method owns the transaction, the highlight step is
                                    // not part of it.
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("HighlightCustomerChangesToVerifierOnVerification", Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                                    {
                                        // The check compares text, so it only fires when
                                        // DisabledFlag prints as "False".
                                        if (CustManager.DisabledFlag.ToString().ToUpper() == "FALSE")
                                        {
                                            DB_Update_AuditTrailForQ_InfoChanged_Customer(CustManager.CustomerID.ToString(), "ACCOUNT", LoginID);
                                        }
                                    }

                                    return true;
                                }
                                else
                                {
                                    if (bInternalTransaction)
                                    {
                                        oConn.RollBackTransaction();
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                if (bInternalTransaction)
                                {
                                    oConn.RollBackTransaction();
                                }
                                return false;
                            }
                        }

                        else
                        {


                            // When the Misc step is off, the method commits after the audit trail
                            // and the CustomerDetails update alone, and skips the highlight step.
                            if (bInternalTransaction)
                            {
                                oConn.CommitTransaction();
                            }
                            return true;
                        }


                    }
                    else
                    {
                        if (bInternalTransaction)
                        {
                            oConn.RollBackTransaction();
                        }
                        return false;
                    }
                }
                else
                {
                    if (bInternalTransaction)
                    {
                        oConn.RollBackTransaction();
                    }
                    return false;
                }


            }
            catch (System.Exception Excep)
            {
                // Any exception, including one from a config lookup or a parameter conversion,
                // rolls back an owned transaction and is then rethrown inside a
                // PelroRioServiceException.
                if (bInternalTransaction)
                {
                    oConn.RollBackTransaction();
                }
                throw new PelroRioServiceException(Excep);
            }

            finally
            {
                // Clearing oConn only when this method created it makes the next direct call open
                // a new accessor, while a connection supplied by a caller is left in place.
                if (bInternalTransaction)
                {
                    oConn = null;
                }
            }



        }
        #endregion

    }
}
