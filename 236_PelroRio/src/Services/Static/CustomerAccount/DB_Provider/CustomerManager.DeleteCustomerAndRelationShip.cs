/*
 * Deactivates or reactivates a customer, and detects whether another customer shares the same
 * identification pairs. DB_DeleteCustomer sets CustomerActivationFlag inside one transaction: in
 * the DCD CustomerDetails table (skipped in single-database mode), then an audit-trail row, then
 * the customer database row. IsRelationShipExist builds identifier strings from the input, loads
 * matching customers through Get_Matching_AC_Details_By_CIN, and filters them by pair count, book
 * group, account identity and customer status. Every method shares the class field oConn, sets its
 * own accessor, and sets oConn to null in its finally block, so a later call must obtain the
 * accessor again.
 */
namespace PelroRio.Services.Static.CustomerAccount.DB_Provider {
    using System;
    using System.Data;
    using System.Text;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.LSS;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.DataContracts.Static.CustomerAccount;

    internal partial class CustomerManager {

        /// <summary>
        /// This method is used for change status for customer record in the DCD and customer databases.
        /// </summary>
        internal bool DB_DeleteCustomer(CustomerManagerData CustomManager, bool EditedFields, bool blnVerifiedDeactivatedFields, string LoginID, string GlobalServerDate, string IPAddress) {
            try {
                // An accessor already in oConn is reused; otherwise one for the DCD database is
                // created. The finally block clears oConn, so the next call starts fresh.
                if (oConn == null) {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                StringBuilder sbCommonSQL = new StringBuilder();
                StringBuilder sqlSDU = new StringBuilder();
                IDbDataParameter[] ParamsSDU = new IDbDataParameter[8];

                // This first update writes only the activation flag, to CustomerDetails in the DCD
                // database. The CustomerName parameter is bound but the text never refers to it.
                sqlSDU.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..CustomerDetails");
                sqlSDU.AppendLine(" Set CustomerActivationFlag = @CustomerActivationFlag ");
                sqlSDU.AppendLine("  Where CustomerID = @CustomerID ");

                ParamsSDU[0] = oConn.GetINParameter("@CustomerActivationFlag", CustomManager.CustomerActivationFlag, DbType.String);
                ParamsSDU[1] = oConn.GetINParameter("@CustomerName", CustomManager.CustomerName, DbType.String);
                ParamsSDU[2] = oConn.GetINParameter("@CustomerID", CustomManager.CustomerID.ToString(), DbType.String);

                // The second update targets CustomerDetails in the customer database and also
                // writes the edit and deactivation audit columns.
                sbCommonSQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails ");
                sbCommonSQL.AppendLine(" Set CustomerActivationFlag = @CustomerActivationFlag , ");
                sbCommonSQL.AppendLine(" Edited_At=@Edited_At , Edited_By=@Edited_By ,");
                // A null Deactivated_At is written as a literal NULL. The @Deactivated_At
                // parameter is still bound below but goes unused in that case.
                if (CustomManager.Deactivated_At == null) {
                    sbCommonSQL.AppendLine("Deactivated_At=NULL");
                } else {
                    sbCommonSQL.AppendLine("Deactivated_At=@Deactivated_At ");
                }
                sbCommonSQL.AppendLine(",Deactivated_By=@Deactivated_By ");
                sbCommonSQL.AppendLine(" Where CustomerID = @CustomerID");

                IDbDataParameter[] ParamsCommon = new IDbDataParameter[8];
                ParamsCommon[0] = oConn.GetINParameter("@CustomerActivationFlag", CustomManager.CustomerActivationFlag, DbType.String);
                ParamsCommon[1] = oConn.GetINParameter("@CustomerName", CustomManager.CustomerName, DbType.String);
                // Both timestamps are passed as strings formatted by Core_Date.PelroRioDateTime,
                // not as DbType.DateTime values.
                ParamsCommon[2] = oConn.GetINParameter("@Edited_At", Core_Date.PelroRioDateTime(CustomManager.Edited_At.ToString()), DbType.String);
                ParamsCommon[3] = oConn.GetINParameter("@Edited_By", CustomManager.Edited_By, DbType.String);
                ParamsCommon[4] = oConn.GetINParameter("@Deactivated_At", Core_Date.PelroRioDateTime(CustomManager.Deactivated_At.ToString()), DbType.String);
                ParamsCommon[5] = oConn.GetINParameter("@Deactivated_By", CustomManager.Deactivated_By, DbType.String);
                ParamsCommon[6] = oConn.GetINParameter("@CustomerID", CustomManager.CustomerID.ToString(), DbType.String);

                // The DCD update, the audit-trail insert and the customer update all run in this
                // one transaction on oConn. Any failure rolls all of them back together.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // When Use_Single_Database is true, only the customer database row is updated and
                // the DCD statement is skipped.
                if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("Use_Single_Database", 0)) {
                    if (!oConn.ExecuteSQL(sqlSDU.ToString(), ParamsSDU)) {
                        oConn.RollBackTransaction();
                        return false;
                    }
                }

                #region To Insert the Customer AuditTrial [CR DCD_CM_04] Bug id(5948)

                // The audit trail is written before the customer update and receives the same
                // oConn, so it joins the open transaction. If it returns false, the customer row
                // is never touched.
                if (DB_Insert_Update_CustomerAuditTrail(CustomManager, "U", EditedFields, blnVerifiedDeactivatedFields, LoginID, GlobalServerDate, IPAddress, oConn)) {
                    if (oConn.ExecuteSQL(sbCommonSQL.ToString(), ParamsCommon)) {
                        // This is the only path that returns true: the DCD update (or its skip),
                        // the audit trail and the customer update all succeeded.
                        oConn.CommitTransaction(OnErrorAction.RollBack);
                        return true;
                    }
                    oConn.RollBackTransaction();
                    return false;

                } else {
                    oConn.RollBackTransaction();
                    return false;
                }
                #endregion
            } catch (Exception ex) {
                // Exceptions roll back the transaction and are rethrown wrapped in
                // PelroRioServiceException, so callers see either true/false or that exception
                // type.
                oConn.RollBackTransaction();
                throw new PelroRioServiceException(ex);
            } finally {
                oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// This method is used to check whether another customer exists with matching identification details.
        /// </summary>
        internal RelationShipExistsDetails IsRelationShipExist(bool BlnNewAC, CustomerManagerData CustManager) {
            string BookGroupBasedOnBookName = null;
            string[] arrmatchStrings = new string[1];
            string strmatchingCriteria = null;
            DataTable MappedbookGroup = null;
            long useband;
            int count = 0;
            bool blnMatchingCust;
            string strBookGroup = null;
            RelationShipExistsDetails Relationshipflag = new RelationShipExistsDetails();

            try {
                // The helper calls below each assign their own accessor to oConn and null it on
                // exit. Nothing after them here relies on oConn.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // This is the group of the customer's own book. It is null when the book has no
                // group row for the entity.
                BookGroupBasedOnBookName = DB_Get_BookGroup_From_Book_Name(CustManager.BookName, CustManager.Customer_Entity_Id.Value);

                // The array is emptied so that only identifier pairs with both parts present are
                // added. arrmatchStrings holds concatenated values; strmatchingCriteria holds the
                // same values quoted and comma-separated.
                Array.Resize(ref arrmatchStrings, 0);
                // When present, the ExternalKey/ExternalId pair always occupies index 0. For
                // example, ExternalKey "AB" and ExternalId "12" give arrmatchStrings[0] = "AB12"
                // and strmatchingCriteria = "'AB12'".
                if (CustManager.ExternalKey.Length > 0 && CustManager.ExternalId.Length > 0) {
                    Array.Resize(ref arrmatchStrings, 1);
                    arrmatchStrings[arrmatchStrings.Length - 1] = CustManager.ExternalKey + CustManager.ExternalId;
                    strmatchingCriteria = "'" + CustManager.ExternalKey + CustManager.ExternalId + "'";
                }
                // Each later pair grows the array by one and appends ",'value'" to the criteria.
                // If ExternalKey is absent, the criteria string therefore begins with a comma.
                if (CustManager.SMS1.Length > 0 && CustManager.CreditRating1.Length > 0) {
                    Array.Resize(ref arrmatchStrings, arrmatchStrings.Length + 1);
                    arrmatchStrings[arrmatchStrings.Length - 1] = CustManager.SMS1 + CustManager.CreditRating1;
                    strmatchingCriteria = strmatchingCriteria + ",'" + CustManager.SMS1 + CustManager.CreditRating1 + "'";
                }
                if (CustManager.SMS2.Length > 0 && CustManager.CreditRating2.Length > 0) {
                    Array.Resize(ref arrmatchStrings, arrmatchStrings.Length + 1);
                    arrmatchStrings[arrmatchStrings.Length - 1] = CustManager.SMS2 + CustManager.CreditRating2;
                    strmatchingCriteria = strmatchingCriteria + ",'" + CustManager.SMS2 + CustManager.CreditRating2 + "'";
                }
                if (CustManager.JAH_ID_Type3.Length > 0 && CustManager.JAH_ID_No3.Length > 0) {
                    Array.Resize(ref arrmatchStrings, arrmatchStrings.Length + 1);
                    arrmatchStrings[arrmatchStrings.Length - 1] = CustManager.JAH_ID_Type3 + CustManager.JAH_ID_No3;
                    strmatchingCriteria = strmatchingCriteria + ",'" + CustManager.JAH_ID_Type3 + CustManager.JAH_ID_No3 + "'";
                }
                if (CustManager.JAH_ID_Type4.Length > 0 && CustManager.JAH_ID_No4.Length > 0) {
                    Array.Resize(ref arrmatchStrings, arrmatchStrings.Length + 1);
                    arrmatchStrings[arrmatchStrings.Length - 1] = CustManager.JAH_ID_Type4 + CustManager.JAH_ID_No4;
                    strmatchingCriteria = strmatchingCriteria + ",'" + CustManager.JAH_ID_Type4 + CustManager.JAH_ID_No4 + "'";
                }
                if (CustManager.JAH_ID_Type5.Length > 0 && CustManager.JAH_ID_No5.Length > 0) {
                    Array.Resize(ref arrmatchStrings, arrmatchStrings.Length + 1);
                    arrmatchStrings[arrmatchStrings.Length - 1] = CustManager.JAH_ID_Type5 + CustManager.JAH_ID_No5;
                    strmatchingCriteria = strmatchingCriteria + ",'" + CustManager.JAH_ID_Type5 + CustManager.JAH_ID_No5 + "'";
                }
                // Loads every book name with its group for the entity. It is used below to find
                // the group of each matching row's book.
                MappedbookGroup = DB_Get_Mapped_BookGroup_AND_BookNames(CustManager.Customer_Entity_Id.Value);
                // An empty mapping presets the flags, but execution continues. strBookGroup then
                // stays null for every row.
                if (MappedbookGroup.Rows.Count <= 0) {
                    Relationshipflag.IsRelationShipExist = true;
                    Relationshipflag.RelStatus = false;
                }
                //CR [RID-194] - DC Restructure (Inclusion of Entity in filtering of criteria)  
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseUniqueCINAcrossEntities", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "N") {
                    useband = CustManager.Customer_Entity_Id.Value;
                } else {
                    useband = 0;
                }
                DataTable Dtbl = null;
                //CR DCD_CM_04 [ReadCustById]-->[Get_Matching_AC_Details_By_Critieria]-->[Get_Matching_AC_Details_By_CIN] 
                Dtbl = Get_Matching_AC_Details_By_CIN(strmatchingCriteria, useband);
                if (Dtbl != null && Dtbl.Rows.Count > 0) {
                    foreach (DataRow dr in Dtbl.Rows) {
                        // Both the pair count and RelStatus restart for each row. Unless the loop
                        // breaks, the flag returned reflects the last row examined.
                        count = 0;
                        Relationshipflag.RelStatus = false;
                        if (MappedbookGroup.Rows.Count > 0) {
                            // The book name is escaped with gFixSQLString because it is placed
                            // inside a DataTable.Select filter expression.
                            DataRow[] dRow = MappedbookGroup.Select("BookName='" + Core_String.gFixSQLString(dr["BookName"].ToString()) + "'");
                            if (dRow != null && dRow.Length > 0) {
                                strBookGroup = dRow[0]["Book_Group_Name"].ToString();
                            } else {
                                strBookGroup = null;
                            }
                        }
                        // A row is examined further only when its ExternalKey+ExternalId equals
                        // arrmatchStrings[0], the first identifier built from the input.
                        if (dr["ExternalKey"].ToString() + dr["ExternalId"].ToString() == arrmatchStrings[0]) {
                            blnMatchingCust = true;
                        } else {
                            blnMatchingCust = false;
                        }
                        if (blnMatchingCust == true) {
                            // Counts how many identifier pairs in the row have both parts filled,
                            // up to six.
                            if ((DB_Com_Methods.Get_Record_Value(dr, "ExternalKey").Length > 0 && DB_Com_Methods.Get_Record_Value(dr, "ExternalId").Length > 0)) {
                                count = count + 1;
                            }
                            if ((DB_Com_Methods.Get_Record_Value(dr, "SMS1").Length > 0 && DB_Com_Methods.Get_Record_Value(dr, "CreditRating1").Length > 0)) {
                                count = count + 1;
                            }
                            if ((DB_Com_Methods.Get_Record_Value(dr, "SMS2").Length > 0 && DB_Com_Methods.Get_Record_Value(dr, "CreditRating2").Length > 0)) {
                                count = count + 1;
                            }
                            if ((DB_Com_Methods.Get_Record_Value(dr, "JAH_ID_Type3").Length > 0 && DB_Com_Methods.Get_Record_Value(dr, "JAH_ID_No3").Length > 0)) {
                                count = count + 1;
                            }
                            if ((DB_Com_Methods.Get_Record_Value(dr, "JAH_ID_Type4").Length > 0 && DB_Com_Methods.Get_Record_Value(dr, "JAH_ID_No4").Length > 0)) {
                                count = count + 1;
                            }
                            if ((DB_Com_Methods.Get_Record_Value(dr, "JAH_ID_Type5").Length > 0 && DB_Com_Methods.Get_Record_Value(dr, "JAH_ID_No5").Length > 0)) {
                                count = count + 1;
                            }
                            // The row must have exactly one fewer filled pair than the input. For
                            // example, with three input pairs, arrmatchStrings.Length is 3, so the
                            // row must have count 2.
                            if (count == arrmatchStrings.Length - 1) {
                                // RelStatus is overwritten on every pass, so after the loop it
                                // reflects only index Length-2. The last input string is never
                                // compared.
                                for (int i = 0; i <= arrmatchStrings.Length - 2; i++) {
                                    string strbun = dr["ExternalKey"].ToString() + dr["ExternalId"].ToString();
                                    string st2 = dr["SMS1"].ToString();
                                    string st3 = dr["CreditRating1"].ToString();
                                    string st4 = dr["SMS2"].ToString();
                                    string st5 = dr["CreditRating2"].ToString();
                                    string st6 = dr["JAH_ID_Type3"].ToString();
                                    string st7 = dr["JAH_ID_No3"].ToString();
                                    string st8 = dr["JAH_ID_Type4"].ToString();
                                    string st9 = dr["JAH_ID_No4"].ToString();
                                    string st10 = dr["JAH_ID_Type5"].ToString();
                                    string st11 = dr["JAH_ID_No5"].ToString();
                                    // Any filled pair in the row that equals the input string
                                    // counts. Pairs with an empty part are ignored, except the
                                    // ExternalKey pair, which is compared even when empty.
                                    if (strbun == arrmatchStrings[i] || (!string.IsNullOrEmpty(st2) && !string.IsNullOrEmpty(st3) && st2 + st3 == arrmatchStrings[i]) || (!string.IsNullOrEmpty(st4) && !string.IsNullOrEmpty(st5) && st4 + st5 == arrmatchStrings[i]) || (!string.IsNullOrEmpty(st6) && !string.IsNullOrEmpty(st7) && st6 + st7 == arrmatchStrings[i]) || (!string.IsNullOrEmpty(st8) && !string.IsNullOrEmpty(st9) && st8 + st9 == arrmatchStrings[i]) || (!string.IsNullOrEmpty(st10) && !string.IsNullOrEmpty(st11) && st10 + st11 == arrmatchStrings[i])) {
                                        Relationshipflag.RelStatus = true;
                                    } else {
                                        Relationshipflag.RelStatus = false;
                                    }
                                }
                                if (Relationshipflag.RelStatus == true) {
                                    // With BOOKGROUP filtering, the book groups of the two
                                    // customers decide whether a match counts. Otherwise only
                                    // identity and status are checked.
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FilterWithinEntityBasedOn", Convert.ToInt32(CustManager.Customer_Entity_Id)).ToUpper() == "BOOKGROUP") {
                                        // Different book groups. If either group equals
                                        // FilterWithinEntityValue, the match is discarded. If
                                        // neither does, it is checked further. strBookGroup is
                                        // dereferenced here without a null check.
                                        if (BookGroupBasedOnBookName.ToUpper() != strBookGroup.ToUpper()) {
                                            if ((BookGroupBasedOnBookName.ToUpper() == PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FilterWithinEntityValue", Convert.ToInt32(CustManager.Customer_Entity_Id)).ToString().ToUpper()) || strBookGroup.ToUpper() == PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FilterWithinEntityValue", Convert.ToInt32(CustManager.Customer_Entity_Id)).ToString().ToUpper()) {
                                                Relationshipflag.RelStatus = false;
                                            } else if ((BookGroupBasedOnBookName.ToUpper() != PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FilterWithinEntityValue", Convert.ToInt32(CustManager.Customer_Entity_Id)).ToString().ToUpper()) && (strBookGroup.ToUpper() != PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FilterWithinEntityValue", Convert.ToInt32(CustManager.Customer_Entity_Id)).ToString().ToUpper())) {
                                                // For a new account, no row can be the customer
                                                // itself, so only the status check applies.
                                                if (BlnNewAC == true) {
                                                    Relationshipflag.RelStatus = true;
                                                    if (!IsCustomerStatusCheckRequired(CustManager) || IsCustomerStatusMatching(CustManager, dr)) {
                                                        Relationshipflag.RelStatus = true;
                                                        // The first accepted row ends the foreach with
                                                        // RelStatus true.
                                                        break;
                                                    } else {
                                                        Relationshipflag.RelStatus = false;
                                                    }
                                                } else {
                                                    // For an existing account, the row carrying the
                                                    // customer's own CustomerId is never counted as a
                                                    // relationship.
                                                    if ((string)dr["CustomerId"] != CustManager.CustomerID.ToString()) {
                                                        if (!IsCustomerStatusCheckRequired(CustManager) || IsCustomerStatusMatching(CustManager, dr)) {
                                                            Relationshipflag.RelStatus = true;
                                                            break;
                                                        } else {
                                                            Relationshipflag.RelStatus = false;
                                                        }
                                                    } else {
                                                        Relationshipflag.RelStatus = false;
                                                    }
                                                }
                                            }

                                        } else {
                                            // Same book group: the match counts if the row is
                                            // another customer and the status check passes.
                                            if ((dr["CustomerId"].ToString() != CustManager.CustomerID.ToString())) {
                                                if (!IsCustomerStatusCheckRequired(CustManager) || IsCustomerStatusMatching(CustManager, dr)) {
                                                    Relationshipflag.RelStatus = true;
                                                    break;
                                                } else {
                                                    Relationshipflag.RelStatus = false;
                                                }
                                            } else {
                                                Relationshipflag.RelStatus = false;
                                            }
                                        }
                                    } else {//CR [RID-194] - DC Restructure (Inclusion of Entity in filtering of criteria)   
                                        // Without BOOKGROUP filtering, the same self-exclusion and
                                        // status rules apply regardless of book group.
                                        if ((dr["CustomerId"].ToString() != CustManager.CustomerID.ToString())) {
                                            if (!IsCustomerStatusCheckRequired(CustManager) || IsCustomerStatusMatching(CustManager, dr)) {
                                                Relationshipflag.RelStatus = true;
                                                break;
                                            } else {
                                                Relationshipflag.RelStatus = false;
                                            }
                                        } else {
                                            Relationshipflag.RelStatus = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // IsRelationShipExist reports that the check ran; RelStatus carries the
                    // outcome.
                    Relationshipflag.IsRelationShipExist = true;
                } else {
                    // No matching rows means the check ran and found no relationship.
                    Relationshipflag.IsRelationShipExist = true;
                    Relationshipflag.RelStatus = false;
                }
                return Relationshipflag;
            } catch (Exception ex) {
                // The flags are reset, but the object is discarded because the exception is
                // rethrown wrapped.
                Relationshipflag.IsRelationShipExist = false;
                Relationshipflag.RelStatus = false;
                throw new PelroRioServiceException(ex);
            } finally {
                oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// Tells whether joint "either"/"both" customers must also agree on customer status to count as a match.
        /// </summary>
        private bool IsCustomerStatusCheckRequired(CustomerManagerData CustManager) {
            // The status comparison is enabled only when CheckCustTypeInAccountNameValidation
            // starts with Y, in any case.
            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustTypeInAccountNameValidation", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() != "Y") {
                return false;
            }
            // A BOTH status alone is enough; EITHER also requires a type containing JOINT. For
            // example, type "Single" with status "Both" returns true, while "Single" with "Either"
            // returns false.
            return (CustManager.CustomerType.ToUpper().IndexOf("JOINT") >= 0 && CustManager.CustomerStatus.ToUpper().IndexOf("EITHER") >= 0) || CustManager.CustomerStatus.ToUpper().IndexOf("BOTH") >= 0;
        }

        /// <summary>
        /// Treats a row as matching when both customers' statuses contain EITHER, or both contain
        /// BOTH.
        /// </summary>
        private bool IsCustomerStatusMatching(CustomerManagerData CustManager, DataRow dr) {
            string strCustomerStatus = CustManager.CustomerStatus.ToUpper();
            // Only the input status is upper-cased. The row's status is compared as stored, so a
            // row value such as "Either" does not match.
            string strRowStatus = dr["CustomerStatus"].ToString();
            // For example, input "Joint Either" and row "EITHER OR SURVIVOR" match, while input
            // "Either" and row "BOTH" do not.
            return (strCustomerStatus.IndexOf("EITHER") >= 0 && strRowStatus.IndexOf("EITHER") >= 0) || (strCustomerStatus.IndexOf("BOTH") >= 0 && strRowStatus.IndexOf("BOTH") >= 0);
        }

        /// <summary>
        /// Returns customer-database rows where any of the six identifier pairs, concatenated,
        /// equals one of the comma-separated values in CINs.
        /// </summary>
        internal DataTable Get_Matching_AC_Details_By_CIN(string CINs, long EntityID) {
            StringBuilder sbCommonSQL, sb;

            try {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] Params = new IDbDataParameter[3];
                sbCommonSQL = new StringBuilder();
                sb = new StringBuilder();
                sb.AppendLine("Select CD.CustomerId,CD.CustomerName,CD.ExternalKey , CD.ExternalId, CD.SMS1, CD.CreditRating1, CD.SMS2, CD.CreditRating2, CD.JAH_ID_Type3, CD.JAH_ID_No3,");
                sb.AppendLine(" CD.JAH_ID_Type4 , CD.JAH_ID_No4, CD.JAH_ID_Type5, CD.JAH_ID_No5 , CD.CustomerType, CD.CustomerStatus,CD.BookName");
                sb.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customerdetails CD ").Append(DB_Com_Methods.WNLC());
                // Every branch of the OR splits the same @CINs parameter with parmstolist on
                // commas, so each concatenated pair is tested against the whole list.
                sb.AppendLine("WHERE (ExternalKey+ExternalId IN(SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@CINs, ','))) OR ");
                sb.AppendLine("SMS1+CreditRating1 IN(SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@CINs, ',')) OR ");
                sb.AppendLine("SMS2+CreditRating2 IN(SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@CINs, ',')) OR ");
                sb.AppendLine("JAH_ID_Type3+JAH_ID_No3 IN(SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@CINs, ',')) OR ");
                sb.AppendLine("JAH_ID_Type4+JAH_ID_No4 IN(SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@CINs, ',')) OR ");
                sb.AppendLine("JAH_ID_Type5+JAH_ID_No5 IN(SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@CINs, ','))");
                // The entity condition is built in sbCommonSQL and sent only as the @WhereCond
                // parameter. It is not appended to the query text in sb.
                if (EntityID > 0) {
                    sbCommonSQL.AppendLine(" AND Customer_Entity_Id=@EntityID   ");
                }
                // A null CINs throws here, and the exception is wrapped below.
                Params[0] = oConn.GetINParameter("@CINs", CINs.ToString(), DbType.String);
                Params[1] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                Params[2] = oConn.GetINParameter("@WhereCond", sbCommonSQL.ToString(), DbType.String);
                return oConn.GetDataTable(sb.ToString(), Params);
            } catch (Exception ex) {
                throw new PelroRioServiceException(ex);
            } finally {
                // Clearing oConn here also clears the field for the calling method,
                // IsRelationShipExist.
                oConn = null;
                sb = null;
            }

        }
        //CR [RID-194] - DC Restructure (Inclusion of Entity in filtering of criteria) 
        internal DataTable DB_Get_Mapped_BookGroup_AND_BookNames(long EntityID) {
            StringBuilder sbSelect = new StringBuilder();
            try {
                // Lists every book with its group key and group name from the DCD database, joined
                // on Book_Group_Key. The list is restricted to one entity only when EntityID is
                // positive.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] Params = new IDbDataParameter[2];
                sbSelect.AppendLine("SELECT BGD.Book_Key,Book_Group_Name,BGD.Book_Group_Key,BookName,BookId");
                sbSelect.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Book_Group_Details BGD").Append(DB_Com_Methods.WNLC());
                sbSelect.AppendLine(",").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Book_Group_Master BGM ").Append(DB_Com_Methods.WNLC());
                sbSelect.AppendLine(" WHERE BGD.Book_Group_Key = BGM.Book_Group_Key");
                // An EntityID of 0 returns mappings for all entities. @EntityID is still bound,
                // but the text does not use it.
                if (EntityID > 0) {
                    sbSelect.AppendLine(" AND BG_Entity_Id=@EntityID  ");
                }
                Params[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                return oConn.GetDataTable(sbSelect.ToString(), Params);
            } catch (Exception ex) {
                throw new PelroRioServiceException(ex);
            } finally {
                oConn = null;
                sbSelect = null;
            }

        }

        /// <summary>
        /// Looks up the group name of one book in the DCD database and returns the first row's
        /// Book_Group_Name, or null when nothing matches.
        /// </summary>
        internal string DB_Get_BookGroup_From_Book_Name(string BookName, long EntityID) {
            DataTable DTBookGroupFromBookName = null;
            try {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] Params = new IDbDataParameter[2];
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT BookName,Book_Group_Name");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Book_Group_Master BGM ");
                SQL.AppendLine(",").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Book_Group_Details BGD ");
                SQL.AppendLine(" Where BGM.Book_group_key = BGD.Book_group_key ");
                SQL.AppendLine(" AND BookName = @BookName ");
                if (EntityID > 0) {
                    // As in the mapping query, the entity filter is added only for a positive
                    // EntityID. When it is 0, the bound @EntityId parameter is unused.
                    SQL.AppendLine(" AND BG_Entity_Id=@EntityId");
                }
                Params[0] = oConn.GetINParameter("@BookName", BookName, DbType.String);
                Params[1] = oConn.GetINParameter("@EntityId", EntityID.ToString(), DbType.String);
                DTBookGroupFromBookName = oConn.GetDataTable(SQL.ToString(), Params);
                // If a book appears under several groups, only the first row returned is used; no
                // ordering is specified.
                if ((DTBookGroupFromBookName != null) && (DTBookGroupFromBookName.Rows.Count > 0)) {
                    return DTBookGroupFromBookName.Rows[0]["Book_Group_Name"].ToString();
                } else {
                    return null;
                }
            } catch (Exception ex) {
                throw new PelroRioServiceException(ex);
            } finally {
                // Both shared fields, oConn and SQL, are cleared, so a caller must not rely on
                // either after this call returns.
                oConn = null;
                SQL = null;
            }
        }
    }
}
