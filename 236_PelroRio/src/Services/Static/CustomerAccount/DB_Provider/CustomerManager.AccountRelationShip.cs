/*
 * Checks whether a customer's set of identifiers already belongs, as a whole, to one existing
 * customer record, and runs lookups for account verification and column sizes. Both relationship
 * methods collect the non-empty identifiers from CustomerManagerData into an array whose slot 0
 * holds the primary identifier, and join them into a comma-separated string for a database search.
 * Each returned row is then tested: slot 0 must match the row's primary identifier, the row's
 * count of populated identifier columns must fit the array length, and every requested identifier
 * must equal one of the row's columns. The instance field oConn is shared: each method assigns it
 * and nulls it in finally, and Get_Matching_AC_Details_By_CIF overwrites it mid-call, so a caller
 * must not use oConn after calling that helper. DB_CheckSSIAndKYCForAccountVerification uses its
 * own local accessor and returns a one-column Cnt table for the chosen flag.
 */
using System;
using System.Data;
using System.Text;


using PelroRio.DataContracts.Static.CustomerAccount;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    internal partial class CustomerManager
    {
        #region Methods



        /// <summary>
        /// Returns IsRelationShipExist = true whenever the lookup finishes without an exception.
        /// RelStatus is true only when some returned row holds exactly the requested identifier
        /// pairs and no other populated ones. Each pair is its two fields concatenated:
        /// ExternalKey+ExternalId, SMS1+CreditRating1, SMS2+CreditRating2, and JAH_ID_Type/No 3 to
        /// 5. Pairs are compared without regard to case.
        /// </summary>
        internal RelationShipExistsDetails IC_Based_Account_RelationShip_Exist(CustomerManagerData CustManager)
        {
            // Slot 0 is kept for the ExternalKey+ExternalId pair. It stays null when either of
            // those fields is empty, and the row loop below then matches no row.
            string[] strArrCINs = new string[1];

            string strSearchValues = null;
            long intUseUniqueCIN;
            Int32 intRelExists = 0;
            RelationShipExistsDetails RAE = new RelationShipExistsDetails();
            try
            {
                // Assigns the shared oConn field. The finally block nulls it again.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                
                Array.Resize<string>(ref strArrCINs, 1);
                // When this pair is empty, strSearchValues stays null. Each later pair is then
                // appended as null + "," + value, so the search string starts with a comma.
                if (CustManager.ExternalKey.Length > 0 && CustManager.ExternalId.Length > 0)
                {
                    Array.Resize<string>(ref strArrCINs, 1);
                    strArrCINs[strArrCINs.Length - 1] = CustManager.ExternalKey + CustManager.ExternalId;
                    strSearchValues = CustManager.ExternalKey + CustManager.ExternalId;

                }
                // A pair is added only when both of its fields are non-empty, and always in this
                // fixed order. For ExternalKey "P", ExternalId "123", SMS1 "X" and CreditRating1
                // "9", the array becomes ["P123","X9"] and the search string "P123,X9".
                if (CustManager.SMS1.Length > 0 && CustManager.CreditRating1.Length > 0)
                {
                    Array.Resize<string>(ref strArrCINs, strArrCINs.Length + 1);
                    strArrCINs[strArrCINs.Length - 1] = CustManager.SMS1 + CustManager.CreditRating1;
                    strSearchValues = strSearchValues + "," + CustManager.SMS1 + CustManager.CreditRating1;

                }
                if (CustManager.SMS2.Length > 0 && CustManager.CreditRating2.Length > 0)
                {
                    Array.Resize<string>(ref strArrCINs, strArrCINs.Length + 1);
                    strArrCINs[strArrCINs.Length - 1] = CustManager.SMS2 + CustManager.CreditRating2;
                    strSearchValues = strSearchValues + "," + CustManager.SMS2 + CustManager.CreditRating2;

                }
                if (CustManager.JAH_ID_Type3.Length > 0 && CustManager.JAH_ID_No3.Length > 0)
                {
                    Array.Resize<string>(ref strArrCINs, strArrCINs.Length + 1);
                    strArrCINs[strArrCINs.Length - 1] = CustManager.JAH_ID_Type3 + CustManager.JAH_ID_No3;
                    strSearchValues = strSearchValues + "," + CustManager.JAH_ID_Type3 + CustManager.JAH_ID_No3;

                }
                if (CustManager.JAH_ID_Type4.Length > 0 && CustManager.JAH_ID_No4.Length > 0)
                {
                    Array.Resize<string>(ref strArrCINs, strArrCINs.Length + 1);
                    strArrCINs[strArrCINs.Length - 1] = CustManager.JAH_ID_Type4 + CustManager.JAH_ID_No4;
                    strSearchValues = strSearchValues + "," + CustManager.JAH_ID_Type4 + CustManager.JAH_ID_No4;

                }
                if (CustManager.JAH_ID_Type5.Length > 0 && CustManager.JAH_ID_No5.Length > 0)
                {
                    Array.Resize<string>(ref strArrCINs, strArrCINs.Length + 1);
                    strArrCINs[strArrCINs.Length - 1] = CustManager.JAH_ID_Type5 + CustManager.JAH_ID_No5;
                    strSearchValues = strSearchValues + "," + CustManager.JAH_ID_Type5 + CustManager.JAH_ID_No5;

                }
                // Reads the entity's UseUniqueCINAcrossEntities setting. If it returns an empty
                // string, Substring(0, 1) throws, and the catch below wraps that exception.
                string Use_Unique_Cin = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseUniqueCINAcrossEntities",Convert.ToInt32(CustManager.Customer_Entity_Id), "");
                // Only a value starting with "N" or "n" passes the customer's entity id to the
                // search. Any other value passes 0.
                if (Use_Unique_Cin.Substring(0, 1).ToUpper() == "N")
                {
                    intUseUniqueCIN = CustManager.Customer_Entity_Id.Value;
                }
                else
                {
                    intUseUniqueCIN = 0;
                }
                DataTable dtCustomer = null;
                // Sends the comma-joined pair list and the entity id chosen above. Rows are then
                // filtered in code, not trusted as matches.
                dtCustomer = Get_Matching_AC_Details_By_CIN(strSearchValues, intUseUniqueCIN);
                if (dtCustomer != null && dtCustomer.Rows.Count > 0)
                {
                    //MAtch CIN's
                    foreach (DataRow dr in dtCustomer.Rows)
                    {
                        // Resets both the counter and the status for every row. RelStatus can
                        // therefore stay true only when the outer loop breaks on a matched row.
                        intRelExists = 0;
                        RAE.RelStatus = false;
                        bool IsExt1Match;
                        // Compares the row's ExternalKey+ExternalId with slot 0 after upper-casing
                        // both. Rows whose primary pair differs are skipped outright.
                        if (strArrCINs[0] != null && (dr["ExternalKey"].ToString() + dr["ExternalId"].ToString()).ToUpper() == strArrCINs[0].ToUpper())
                        {
                            IsExt1Match = true;
                        }
                        else
                        {
                            IsExt1Match = false;
                        }
                        if (IsExt1Match)
                        {
                            // Counts how many of the row's six pairs have both halves populated,
                            // as judged by Get_Record_Value. This count includes the primary pair,
                            // unlike the OCIS-based method below.
                            if (DB_Com_Methods.Get_Record_Value(dr, "ExternalKey").Length > 0 && DB_Com_Methods.Get_Record_Value(dr, "ExternalId").Length > 0)
                            {
                                intRelExists += 1;
                            }
                            if (DB_Com_Methods.Get_Record_Value(dr, "SMS1").Length > 0 && DB_Com_Methods.Get_Record_Value(dr, "CreditRating1").Length > 0)
                            {
                                intRelExists += 1;
                            }
                            if (DB_Com_Methods.Get_Record_Value(dr, "SMS2").Length > 0 && DB_Com_Methods.Get_Record_Value(dr, "CreditRating2").Length > 0)
                            {
                                intRelExists += 1;
                            }
                            if (DB_Com_Methods.Get_Record_Value(dr, "JAH_ID_Type3").Length > 0 && DB_Com_Methods.Get_Record_Value(dr, "JAH_ID_No3").Length > 0)
                            {
                                intRelExists += 1;
                            }
                            if (DB_Com_Methods.Get_Record_Value(dr, "JAH_ID_Type4").Length > 0 && DB_Com_Methods.Get_Record_Value(dr, "JAH_ID_No4").Length > 0)
                            {
                                intRelExists += 1;
                            }
                            if (DB_Com_Methods.Get_Record_Value(dr, "JAH_ID_Type5").Length > 0 && DB_Com_Methods.Get_Record_Value(dr, "JAH_ID_No5").Length > 0)
                            {
                                intRelExists += 1;
                            }

                            // The row must hold exactly as many populated pairs as were requested.
                            // In the ["P123","X9"] example, a row with only the P123 and X9 pairs
                            // passes. A row that also has SMS2 and CreditRating2 filled counts 3
                            // and is skipped.
                            if (intRelExists == strArrCINs.Length)
                            {
                                // Each requested pair must equal at least one of the row's pairs,
                                // in any position. A requested SMS2 value may match the row's SMS1
                                // pair. The loop stops at the first requested pair that matches
                                // nothing.
                                for (int intCnt = 0; intCnt < strArrCINs.Length; intCnt++)
                                {
                                    // Upper-cases the whole primary pair. Together with the slot 0
                                    // check above, this makes the primary comparison ignore case.
                                    string ext1 = (dr["ExternalKey"].ToString() + dr["ExternalId"].ToString().ToUpper()).ToUpper();
                                    string SMS1 = dr["SMS1"].ToString();
                                    string CreditRating1 = dr["CreditRating1"].ToString();
                                    string SMS2 = dr["SMS2"].ToString();
                                    string CreditRating2 = dr["CreditRating2"].ToString();
                                    string JAH_ID_Type3 = dr["JAH_ID_Type3"].ToString();
                                    string JAH_ID_No3 = dr["JAH_ID_No3"].ToString();
                                    string JAH_ID_Type4 = dr["JAH_ID_Type4"].ToString();
                                    string JAH_ID_No4 = dr["JAH_ID_No4"].ToString();
                                    string JAH_ID_Type5 = dr["JAH_ID_Type5"].ToString();
                                    string JAH_ID_No5 = dr["JAH_ID_No5"].ToString();
                                    // Every non-primary row pair needs both halves non-empty
                                    // before it is compared. This keeps an empty half from
                                    // producing a concatenation that equals a requested value.
                                    if ((ext1 == strArrCINs[intCnt].ToUpper()) ||
                                        (!string.IsNullOrEmpty(SMS1) && !string.IsNullOrEmpty(CreditRating1) && (SMS1 + CreditRating1).ToUpper() == strArrCINs[intCnt].ToUpper()) ||
                                        (!string.IsNullOrEmpty(SMS2) && !string.IsNullOrEmpty(CreditRating2) && (SMS2 + CreditRating2).ToUpper() == strArrCINs[intCnt].ToUpper()) ||
                                        (!string.IsNullOrEmpty(JAH_ID_Type3) && !string.IsNullOrEmpty(JAH_ID_No3) && (JAH_ID_Type3 + JAH_ID_No3).ToUpper() == strArrCINs[intCnt].ToUpper()) ||
                                        (!string.IsNullOrEmpty(JAH_ID_Type4) && !string.IsNullOrEmpty(JAH_ID_No4) && (JAH_ID_Type4 + JAH_ID_No4).ToUpper() == strArrCINs[intCnt].ToUpper()) ||
                                        (!string.IsNullOrEmpty(JAH_ID_Type5) && !string.IsNullOrEmpty(JAH_ID_No5) && (JAH_ID_Type5 + JAH_ID_No5).ToUpper() == strArrCINs[intCnt].ToUpper())
                                        )
                                    {
                                        RAE.RelStatus = true;
                                    }
                                    else
                                    {
                                        RAE.RelStatus = false;
                                        break;
                                    }
                                }
                                if (RAE.RelStatus == true)
                                {
                                    // Stops at the first fully matching row, so RelStatus stays
                                    // true. Rows after it are not examined.
                                    break;
                                }
                            }
                        }
                    }
                    // Set after any row scan, matched or not. RelStatus alone reports whether a
                    // matching record was found.
                    RAE.IsRelationShipExist = true;
                }
                else
                {
                    RAE.IsRelationShipExist = true;
                    RAE.RelStatus = false;
                }
                return RAE;
            }
            catch (Exception e)
            {
                // These assignments go only to the local object. The method then throws, so the
                // caller receives the wrapped exception instead of this result.
                RAE.IsRelationShipExist = false;
               
                RAE.RelStatus = false;
                throw new PelroRioServiceException(e);
            }
            finally
            {
                // Clears the shared fields on every exit path, whether the method returned
                // normally or threw.
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Works like the IC-based method, but over single identifiers External_Id_1 to
        /// External_Id_8 matched against the CDM_External_ID columns. The comparison is
        /// case-sensitive. The entity filter always uses the customer's entity, and the columns
        /// checked depend on the entity's Licensee setting.
        /// </summary>
        internal RelationShipExistsDetails OCIS_Based_Account_Relationship_Exist(CustomerManagerData CustManager)
        {
            string[] strArrCINs = new string[1];
            string strSearchValues = null; 
            long intUseUniqueCIN;

            Int32 intRelExists=0;
            RelationShipExistsDetails RAE= new RelationShipExistsDetails();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];
             
               // Slot 0 is reserved for External_Id_1. It stays null when that field is empty, and
               // later IDs then produce a search string that begins with a comma.
               Array.Resize<string>(ref strArrCINs, 1);
                if (CustManager.External_Id_1.Length > 0)
                {
                    strArrCINs[strArrCINs.Length - 1] = CustManager.External_Id_1;
                    strSearchValues = CustManager.External_Id_1;
                }
                if (CustManager.External_Id_2.Length > 0)
                {
                    Array.Resize<string>(ref strArrCINs, strArrCINs.Length + 1);
                    strArrCINs[strArrCINs.Length - 1] = CustManager.External_Id_2;
                    strSearchValues = strSearchValues + "," + CustManager.External_Id_2;
                }
                if (CustManager.External_Id_3.Length > 0)
                {
                    Array.Resize<string>(ref strArrCINs, strArrCINs.Length + 1);
                    strArrCINs[strArrCINs.Length - 1] = CustManager.External_Id_3;
                    strSearchValues = strSearchValues + "," + CustManager.External_Id_3;
                }
                if (CustManager.External_Id_4.Length > 0)
                {
                    Array.Resize<string>(ref strArrCINs, strArrCINs.Length + 1);
                    strArrCINs[strArrCINs.Length - 1] = CustManager.External_Id_4;
                    strSearchValues = strSearchValues + "," + CustManager.External_Id_4;
                }
                if (CustManager.External_Id_5.Length > 0)
                {
                    Array.Resize<string>(ref strArrCINs, strArrCINs.Length + 1);
                    strArrCINs[strArrCINs.Length - 1] = CustManager.External_Id_5;
                    strSearchValues = strSearchValues + "," + CustManager.External_Id_5;
                }
                if (CustManager.External_Id_6.Length > 0)
                {
                    Array.Resize<string>(ref strArrCINs, strArrCINs.Length + 1);
                    strArrCINs[strArrCINs.Length - 1] = CustManager.External_Id_6;
                    strSearchValues = strSearchValues + "," + CustManager.External_Id_6;
                }
                if (CustManager.External_Id_7.Length > 0)
                {
                    Array.Resize<string>(ref strArrCINs, strArrCINs.Length + 1);
                    strArrCINs[strArrCINs.Length - 1] = CustManager.External_Id_7;
                    strSearchValues = strSearchValues + "," + CustManager.External_Id_7;
                }
                if (CustManager.External_Id_8.Length > 0)
                {
                    Array.Resize<string>(ref strArrCINs, strArrCINs.Length + 1);
                    strArrCINs[strArrCINs.Length - 1] = CustManager.External_Id_8;
                    strSearchValues = strSearchValues + "," + CustManager.External_Id_8;
                }
                
                // Always uses the customer's own entity, unlike the IC-based method. The helper
                // adds its entity condition only when this value is greater than 0.
                intUseUniqueCIN = CustManager.Customer_Entity_Id.Value;

                DataTable dtCustomer = null;
                // This helper reassigns and then nulls the shared oConn field, so oConn is null
                // after this call returns.
                dtCustomer = Get_Matching_AC_Details_By_CIF(strSearchValues, intUseUniqueCIN);
                if (dtCustomer != null && dtCustomer.Rows.Count > 0)
                {
                    //MAtch CIN's
                
                    foreach (DataRow dr in dtCustomer.Rows)
                    {
                        // Resets both the counter and the status per row, so only the break on a
                        // matched row leaves RelStatus true.
                        intRelExists = 0;
                        RAE.RelStatus = false;
                        bool IsExt1Match;
                        // Here the comparison trims both sides but keeps case, unlike the IC-based
                        // method, which ignores case. If External_Id_1 was empty, slot 0 is null
                        // and no row matches here.
                        if (strArrCINs[0] != null && dr["CDM_External_ID_1"].ToString().Trim() == strArrCINs[0].Trim())
                        {
                            IsExt1Match = true;
                        }
                        else
                        {
                            IsExt1Match = false;
                        }
                        if (IsExt1Match)
                        {
                            if (DB_Com_Methods.Get_Record_Value(dr, "CDM_External_ID_2").Length > 0)
                            {
                                intRelExists += 1;
                            }
                            if (DB_Com_Methods.Get_Record_Value(dr, "CDM_External_ID_3").Length > 0)
                            {
                                intRelExists += 1;
                            }
                            if (DB_Com_Methods.Get_Record_Value(dr, "CDM_External_ID_4").Length > 0 )
                            {
                                intRelExists += 1;
                            }                            
                            if (DB_Com_Methods.Get_Record_Value(dr, "CDM_External_ID_5").Length > 0 )
                            {
                                intRelExists += 1;
                            }
                            

                            // For licensee "IXVITO", columns 6–8 also count toward the populated
                            // total, and the match below also checks those columns.
                            if (SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", Convert.ToInt32(CustManager.Customer_Entity_Id), "").ToUpper() == "IXVITO")
                            {
                                if (DB_Com_Methods.Get_Record_Value(dr, "CDM_External_ID_6").Length > 0)
                                {
                                    intRelExists += 1;
                                }
                                if (DB_Com_Methods.Get_Record_Value(dr, "CDM_External_ID_7").Length > 0)
                                {
                                    intRelExists += 1;
                                }
                                if (DB_Com_Methods.Get_Record_Value(dr, "CDM_External_ID_8").Length > 0)
                                {
                                    intRelExists += 1;
                                }
                            }

                            // External_Id_1 is matched first and not counted, so the row must have
                            // exactly one fewer populated column among 2–5 (and 6–8 for licensee
                            // "IXVITO") than the number of requested IDs. For example, three
                            // requested IDs need the row to have two of columns 2–5 populated.
                            if (intRelExists == (strArrCINs.Length - 1))
                            {
                                // This loop stops at the first requested ID that matches no
                                // column, as the IC-based method above does.
                                for (int intCnt = 0; intCnt < strArrCINs.Length; intCnt++)
                                {
                                                                                                            
                                    // Re-reads the Licensee setting on every pass, so this branch
                                    // choice is the same one used when counting columns 6–8 above.
                                    if (SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", Convert.ToInt32(CustManager.Customer_Entity_Id), "").ToUpper() == "IXVITO")
                                    {
                                        // Exact comparison without Trim or case folding. A column
                                        // that passed the trimmed first-column check because of
                                        // surrounding spaces can still fail here.
                                        if ((!string.IsNullOrEmpty(dr["CDM_External_ID_1"].ToString()) && dr["CDM_External_ID_1"].ToString() == strArrCINs[intCnt]) ||
                                          (!string.IsNullOrEmpty(dr["CDM_External_ID_2"].ToString()) && dr["CDM_External_ID_2"].ToString() == strArrCINs[intCnt]) ||
                                          (!string.IsNullOrEmpty(dr["CDM_External_ID_3"].ToString()) && dr["CDM_External_ID_3"].ToString() == strArrCINs[intCnt]) ||
                                          (!string.IsNullOrEmpty(dr["CDM_External_ID_4"].ToString()) && dr["CDM_External_ID_4"].ToString() == strArrCINs[intCnt]) ||
                                          (!string.IsNullOrEmpty(dr["CDM_External_ID_5"].ToString()) && dr["CDM_External_ID_5"].ToString() == strArrCINs[intCnt]) ||
                                          (!string.IsNullOrEmpty(dr["CDM_External_ID_6"].ToString()) && dr["CDM_External_ID_6"].ToString() == strArrCINs[intCnt]) ||
                                          (!string.IsNullOrEmpty(dr["CDM_External_ID_7"].ToString()) && dr["CDM_External_ID_7"].ToString() == strArrCINs[intCnt]) ||
                                          (!string.IsNullOrEmpty(dr["CDM_External_ID_8"].ToString()) && dr["CDM_External_ID_8"].ToString() == strArrCINs[intCnt]))
                                        {
                                            RAE.RelStatus = true;
                                        }
                                        else
                                        {
                                            RAE.RelStatus = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // Without the "IXVITO" licensee, only columns 1–5 can
                                        // satisfy a requested ID. An ID that matches only column
                                        // 6, 7 or 8 ends the loop with RelStatus false.
                                        if ((!string.IsNullOrEmpty(dr["CDM_External_ID_1"].ToString()) && dr["CDM_External_ID_1"].ToString() == strArrCINs[intCnt]) ||
                                         (!string.IsNullOrEmpty(dr["CDM_External_ID_2"].ToString()) && dr["CDM_External_ID_2"].ToString() == strArrCINs[intCnt]) ||
                                         (!string.IsNullOrEmpty(dr["CDM_External_ID_3"].ToString()) && dr["CDM_External_ID_3"].ToString() == strArrCINs[intCnt]) ||
                                         (!string.IsNullOrEmpty(dr["CDM_External_ID_4"].ToString()) && dr["CDM_External_ID_4"].ToString() == strArrCINs[intCnt]) ||
                                         (!string.IsNullOrEmpty(dr["CDM_External_ID_5"].ToString()) && dr["CDM_External_ID_5"].ToString() == strArrCINs[intCnt]) )                                        
                                        {
                                            RAE.RelStatus = true;
                                        }
                                        else
                                        {
                                            RAE.RelStatus = false;
                                            break;
                                        }
                                    }
                                }
                                // Breaks out of the row loop on the first fully matching row.
                                if (RAE.RelStatus == true)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // IsRelationShipExist is true whenever the search completed, matched or not.
                    RAE.IsRelationShipExist = true;
                }
                else
                {
                    RAE.IsRelationShipExist = true;
                    RAE.RelStatus = false;
                }
                return (RAE);
            }
            catch (Exception e)
            {
                // Only the local object is changed here, and the wrapped exception is what reaches
                // the caller.
                RAE.IsRelationShipExist = false;

                RAE.RelStatus = false;
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns rows from Customerdetails_Misc in which any of CDM_External_ID_1 to 5 equals one
        /// of the comma-separated values in CINs. When EntityID is greater than 0, rows are also
        /// limited to that entity. Columns 6–8 are returned but not searched, so a value held only
        /// in columns 6–8 finds no row.
        /// </summary>
        internal DataTable Get_Matching_AC_Details_By_CIF(string CINs, long EntityID)
        {
            StringBuilder strSQL;
            try
            {
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                strSQL = new StringBuilder();
                // Replaces the shared oConn field with an accessor for the customer database. The
                // caller's own assignment of that field is lost.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName); 
                // The select list also returns CDM_External_ID_6, 7 and 8, which the "IXVITO"
                // branches of the callers read from the row.
                strSQL.AppendLine("Select CDM.CDM_Customer_Id,CDM.CDM_CustomerName,CDM.CDM_External_ID_1 , CDM.CDM_External_ID_2, CDM.CDM_External_ID_3, CDM.CDM_External_ID_4, CDM.CDM_External_ID_5, CDM.CDM_External_ID_6, CDM.CDM_External_ID_7, CDM.CDM_External_ID_8 ");
                // The database name comes from PELRORIO_DBN and is concatenated into the SQL text.
                // The ID values themselves go through the @CINs parameter.
                strSQL .AppendLine (" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customerdetails_Misc CDM ").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE" );
                // Each column is tested against the VALUE column that parmstolist in the common
                // database returns for @CINs and a comma. The same sub-select is repeated for each
                // of the five columns.
                strSQL .AppendLine(" ( CDM_External_Id_1 IN(SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@CINs,','))  OR ");
                strSQL .AppendLine(" CDM_External_Id_2 IN(SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@CINs,','))  OR ");
                strSQL .AppendLine(" CDM_External_Id_3 IN(SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@CINs,','))  OR ");
                strSQL .AppendLine(" CDM_External_Id_4 IN(SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@CINs,',')) OR ");
                strSQL .AppendLine(" CDM_External_Id_5  IN(SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@CINs,',')) ) ");
             
                // With EntityID 0 or below, no entity condition is added and the search covers all
                // entities.
                if (EntityID > 0)
                    strSQL.AppendLine(" AND CDM_Customer_Entity_Id= @EntityID ");
                
                parameters[0] = oConn.GetINParameter("@CINs", CINs, DbType.String);
                // The @EntityID parameter is always supplied as a string, even when the SQL text
                // does not reference it.
                parameters[1] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                                             

                return (oConn.GetDataTable(strSQL.ToString(), parameters));
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                // Nulls the shared accessor field, including after the caller set it.
                oConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Returns a one-row table with a Cnt column for the given customer. For "SSI" it counts
        /// active SSI definitions. For "PRODUCTMAPPING" it counts active product mappings. For
        /// "KYC" the result depends on the EnableAllMandatoryKYCDocForAccVerification setting:
        /// either a constant '1'/'0' from a per-product check, or a count of KYC records flagged
        /// WORSE_YN = 'Y'.
        /// </summary>
        internal DataTable DB_CheckSSIAndKYCForAccountVerification(string Flag,string CustomerID,string EntityId)
        {
            
            StringBuilder strSQL = null;
            // A local accessor that hides the shared oConn field, so this method neither uses nor
            // clears that field.
            IFINIQDBAccess oConn = null;
            DataTable dtProducts = null;
            int intCnt = 0;
            bool blnResult = false;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                parameters[1] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);
               
                
                strSQL = new StringBuilder();
                // The flag is upper-cased and trimmed, so " kyc " selects the KYC branch. A null
                // flag throws, and the catch wraps it. Any other flag leaves strSQL empty, and
                // that empty text is what the final GetDataTable call receives.
                if (Flag.ToUpper().Trim() == "SSI")
                {
                    // Counts only rows with ActivationFlag = 1 in the SSiDefinition table of the
                    // database named by DCDDBName.
                    strSQL.AppendLine(" SELECT COUNT(InstructionId) as Cnt FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSiDefinition ").Append(DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE CustomerId = @CustomerID AND ActivationFlag = 1 ");
                }
                else if (Flag.ToUpper().Trim() == "KYC") 
                {

                    // Convert.ToInt32 requires EntityId to be numeric text. A non-numeric value
                    // throws here and is wrapped by the catch.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAllMandatoryKYCDocForAccVerification", Convert.ToInt32(EntityId), ""))
                    {
                        // Lists the distinct products that are actively mapped to the customer and
                        // have at least one active entry in product_kyc_list.
                        strSQL.AppendLine(" SELECT DISTINCT CPM.CP_Product_Id From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Customer_Product_Map CPM WITH(NOLOCK) ");
                        strSQL.AppendLine(", ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..product_kyc_list PKL WITH(NOLOCK) ");
                        strSQL.AppendLine(" WHERE CPM.CP_Customer_Id=@CustomerID AND CPM.CP_Product_Id = PKL.Product_Id AND PKL.Active_YN ='Y' AND CPM.CP_Active_YN ='Y' ");                              
                        dtProducts = oConn.GetDataTable(strSQL.ToString(), parameters);
                        if (dtProducts.Rows.Count > 0)
                        {
                           
                            // Stops at the first product whose check returns 0. If products A and
                            // B give counts 3 and 0, A sets blnResult false, then B sets it true
                            // and breaks, giving '1'. If every product gives a non-zero count, the
                            // result is '0'.
                            for (intCnt = 0; intCnt < dtProducts.Rows.Count; intCnt++)
                            {
                                strSQL = new StringBuilder();
                                // Replaces the two-element array with three elements to add
                                // @ProductId. The final query later rebuilds the two-element
                                // array.
                                parameters = new IDbDataParameter[3];
                                parameters[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                                parameters[1] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);
                                parameters[2] = oConn.GetINParameter("@ProductId", dtProducts.Rows[intCnt][0].ToString(), DbType.String);
                                // The left outer join keeps KYC list items that have no
                                // customer_Product_KYC row for this customer. Their WORSE_YN is
                                // null, so they still count under the condition below.
                                strSQL.AppendLine(" SELECT COUNT(*) as Cnt FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..product_kyc_list PKL WITH(NOLOCK) ");
                                strSQL.AppendLine(" Left Outer Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..customer_Product_KYC CPK ").Append(DB_Com_Methods.WNLC());
                                strSQL.AppendLine(" ON PKL.PKL_ID = CPK.PKL_ID AND Customer_Id =@CustomerID ");                      
                                strSQL.AppendLine(" WHERE ");
                                strSQL.AppendLine(" PKL.PKL_Override_Allowed_YN = 'N'");
                                // Counts the non-overridable, active items of this product and
                                // entity whose WORSE_YN is 'N' or missing.
                                strSQL.AppendLine(" AND (WORSE_YN = 'N' OR WORSE_YN IS NULL) ");
                                strSQL.AppendLine(" AND PKL.Active_YN ='Y' ");
                                strSQL.AppendLine(" AND PKL.PKL_Entity_Id = @EntityId ");
                                strSQL.AppendLine(" AND PKL.Product_ID = @ProductId");

                                // Reads the first cell of the first row as text. Only the exact
                                // string "0" counts as a pass for the product.
                                if (oConn.GetDataTable(strSQL.ToString(), parameters).Rows[0].ItemArray[0].ToString() == "0")
                                {
                                    blnResult = true;
                                    break;
                                }
                                else
                                {
                                    blnResult = false;
                                }
                                
                            }
                            // Puts the loop's outcome into a constant query, so every flag returns
                            // the same single-column Cnt shape. Here Cnt is the text '1' or '0'
                            // rather than a numeric count.
                            strSQL = new StringBuilder();
                            if (blnResult == true)
                            {
                                strSQL.AppendLine(" SELECT '1' as Cnt ");
                            }
                            else
                            {
                                strSQL.AppendLine(" SELECT '0' as Cnt ");
                            }
                        }
                        else
                        {
                            // A customer with no mapped products that have KYC entries gets '0'.
                            strSQL = new StringBuilder();
                            strSQL.AppendLine(" SELECT '0' as Cnt ");
                        }
                        
                    }
                    else 
                    {
                        // When the setting is off, counts the customer's KYC records on
                        // non-overridable items that are flagged WORSE_YN = 'Y'.
                        strSQL.AppendLine(" SELECT COUNT(CPK.PKL_ID) as Cnt FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..customer_Product_KYC CPK WITH(NOLOCK) ");
                        strSQL.AppendLine(",").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..product_kyc_list PKL ").Append(DB_Com_Methods.WNLC());
                        strSQL.AppendLine(" WHERE Customer_Id =@CustomerID ");
                        strSQL.AppendLine(" AND CPK.PKL_ID = PKL.PKL_ID ");
                        strSQL.AppendLine(" AND PKL.PKL_Override_Allowed_YN = 'N'");
                        strSQL.AppendLine(" AND WORSE_YN = 'Y'");                        
                    }
                }
                else if (Flag.ToUpper().Trim() == "PRODUCTMAPPING")
                {

                    // Counts the customer's active rows in Customer_Product_Map. This query does
                    // not use @EntityId.
                    strSQL.AppendLine(" SELECT COUNT(CP_Customer_Id) as Cnt FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Product_Map WITH(NOLOCK) ");
                    strSQL.AppendLine(" WHERE CP_Customer_Id =@CustomerID ");
                    strSQL.AppendLine(" AND CP_Active_YN = 'Y' ");
                }

                // Rebuilds the two parameters because the KYC loop may have left a three-element
                // array. Each query that ends up in strSQL uses at most @CustomerID and @EntityId.
                parameters = new IDbDataParameter[2];
                parameters[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                parameters[1] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);
                return (oConn.GetDataTable(strSQL.ToString(), parameters));
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                strSQL = null;
            }
        }
        #region CACHE

        /// <summary>
        /// Looks up one column by table and column name in the given database, returning its name
        /// and its syscolumns prec value as MaxLength. A missing table or column gives zero rows.
        /// </summary>
        internal DataTable DB_GetFieldLength(string TableName, string ColumnName, DBN dbName)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(dbName);                
                IDbDataParameter[] parameters = new IDbDataParameter[2];

                // Joins the syscolumns and sysobjects catalog views on the object id.
                strSQL.AppendLine("Select c.name 'ColumnName', c.prec 'MaxLength' From syscolumns c , sysobjects ob ");
                // Matches the object by name only, with no schema or object-type condition.
                // Objects with the same name can each return a row.
                strSQL.AppendLine(" WHERE c.id = ob.id  and ob.name = @TableName " );
                strSQL.AppendLine(" and c.name = @ColumnName " );
                parameters[0] = oConn.GetINParameter("@TableName", TableName, DbType.String);
                parameters[1] = oConn.GetINParameter("@ColumnName", ColumnName, DbType.String);
                
                return (oConn.GetDataTable(strSQL.ToString(), parameters));

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                // Clears the shared oConn and SQL fields on every exit path.
                oConn = null;
                this.SQL = null;

            }

        }
        #endregion
        #endregion
    }
}
