/*
 * Reads and writes callback verification records and related bond order lookups in the common
 * database. Each method gets its own accessor from the factory, then runs parameterised SQL built
 * in the shared SQL builder or calls a stored procedure. DB_Insert_Callback_Ord_Details selects by
 * reference id to choose between an UPDATE and an INSERT, and DB_Get_Callback_Ord_Details reads
 * the same table back under names matching the callback detail members. The methods share the
 * class-level oConn and SQL fields: each assigns both at the start and sets them to null in
 * finally, so nothing carries over between calls. Exceptions raised inside each try block are
 * rethrown as a FaultException carrying only the innermost exception's message.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.Bonds.OrderEntry.DataContract;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    internal partial class DB_PelroRio_Bond_ORDENT
    {
        public Random a = new Random(DateTime.Now.Ticks.GetHashCode());

        #region "-- Callback update \"

        /// <summary>
        /// Insert or update Callback order details.
        /// </summary>
        public bool DB_Insert_Callback_Ord_Details(string ref_id, Callback_details callbackdetails)
        {
            // Fourteen slots, one per column written. The UPDATE and the INSERT below name the
            // same fourteen parameters, so this one array serves whichever branch is chosen.
            IDbDataParameter[] objparam = new IDbDataParameter[14];
            // A separate one-slot array binds ref_id for the existence check, which runs before
            // the fourteen-slot array is filled.
            IDbDataParameter[] objparam1 = new IDbDataParameter[1];
            SQL = new StringBuilder();
            DataTable dtbl = new DataTable("DUMMY");
            DataTable dtbl1 = new DataTable("DUMMY");
            try
            {
                // A new accessor is taken on every call and dropped in finally, so this method
                // relies on no connection left by an earlier call.
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The existence check decides the branch. If a row with this reference id is
                // present, its details are updated in place; otherwise a new row is inserted.
                SQL.AppendLine(" Select CVD_Ref_ID from  " );
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Callback_verification_Details " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where CVD_Ref_ID = @ref_id ");
                objparam1[0] = oConn.GetINParameter("@ref_id",ref_id,DbType.String);
                dtbl1 = oConn.GetDataTable(SQL.ToString(),objparam1);
                // The builder is replaced so that the statement built next is not appended to the
                // SELECT text that has already run.
                SQL = new StringBuilder();
                // Example: if ref id "R1" already has a row, the UPDATE branch runs; if not, the
                // INSERT stores "R1" as CVD_Ref_ID. The WHERE matches only on CVD_Ref_ID, so an
                // UPDATE rewrites every row sharing that id.
                if (dtbl1.Rows.Count > 0)
                {
                    SQL.AppendLine(" Update  " );
                    // The update uses DB_Com_Methods.WRLC() after the table name, where the reads
                    // in this file use WNLC().
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Callback_verification_Details " + DB_Com_Methods.WRLC());
                    SQL.AppendLine(" set   ");
                    SQL.AppendLine("   CVD_call_staff_Id = @clbk_staffID ");
                    SQL.AppendLine("   , CVD_caller_name = @Clbk_Caller ");
                    SQL.AppendLine("  , CVD_extension_no = @Clbk_ExtNo ");
                    SQL.AppendLine("  , CVD_contact_person = @Clbk_ContactPerson ");
                    SQL.AppendLine("  , CVD_contact_time = @Clbk_ContactTime ");
                    SQL.AppendLine("  , CVD_contact_no = @Clbk_ContactNo ");
                    SQL.AppendLine("  , CVD_comments = @CLbk_Comments ");
                    SQL.AppendLine("  , CVD_Clbk_Action = @CVD_Clbk_Action ");
                    SQL.AppendLine("  , CVD_UnregisteredNo = @CVD_UnregisteredNo ");
                    SQL.AppendLine("  , CVD_CustRegisteredNo = @CVD_CustRegisteredNo ");
                    SQL.AppendLine("  , CVD_FO_ContactedNo = @CVD_FO_ContactedNo ");
                    SQL.AppendLine("  , CVD_ActionBy = @CVD_ActionBy ");
                    SQL.AppendLine("  , CVD_ActionAt = @CVD_ActionAt ");
                    SQL.AppendLine("   where CVD_Ref_ID = @ref_id ");
                    
                }
                else
                {
                    // Only the insert writes CVD_Ref_ID itself. The update never changes it and
                    // uses it only to find the row.
                    SQL.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Callback_verification_Details ");
                    SQL.AppendLine(" ( CVD_Ref_ID, CVD_call_staff_Id, CVD_caller_name, CVD_extension_no, CVD_contact_person, CVD_contact_time,CVD_contact_no, CVD_comments,CVD_Clbk_Action , CVD_UnregisteredNo, CVD_CustRegisteredNo, CVD_FO_ContactedNo , CVD_ActionBy , CVD_ActionAt )");
                    SQL.AppendLine(" values ( ");
                    SQL.AppendLine(" @ref_id , ");
                    SQL.AppendLine(" @clbk_staffID , ");
                    SQL.AppendLine(" @Clbk_Caller , ");
                    SQL.AppendLine("  @Clbk_ExtNo , ");
                    SQL.AppendLine(" @Clbk_ContactPerson , ");
                    SQL.AppendLine(" @Clbk_ContactTime , ");
                    SQL.AppendLine(" @Clbk_ContactNo , ");
                    SQL.AppendLine(" @CLbk_Comments , ");
                    SQL.AppendLine(" @CVD_Clbk_Action , ");
                    SQL.AppendLine(" @CVD_UnregisteredNo , ");
                    SQL.AppendLine(" @CVD_CustRegisteredNo , ");
                    SQL.AppendLine(" @CVD_FO_ContactedNo , ");
                    SQL.AppendLine(" @CVD_ActionBy , ");
                    SQL.AppendLine(" @CVD_ActionAt ");
                    SQL.AppendLine(" )");
                }
                
                // Every value is bound as DbType.String, whatever type the member has.
                objparam[0] = oConn.GetINParameter("@ref_id", ref_id, DbType.String);
                objparam[1] = oConn.GetINParameter("@clbk_staffID", callbackdetails.call_staff_Id, DbType.String);
                objparam[2] = oConn.GetINParameter("@Clbk_ExtNo", callbackdetails.extension_no, DbType.String);
                objparam[3] = oConn.GetINParameter("@Clbk_ContactNo", callbackdetails.contact_no, DbType.String);
                objparam[4] = oConn.GetINParameter("@Clbk_ContactPerson", callbackdetails.contact_person, DbType.String);
                // contact_time is turned into a string with ToString() and then reformatted by
                // Core_Date.PelroRioDateTime. It is sent as DbType.String, so the database
                // converts it from text.
                objparam[5]= oConn.GetINParameter("@Clbk_ContactTime", Core_Date.PelroRioDateTime(callbackdetails.contact_time.ToString()), DbType.String);
                objparam[6] = oConn.GetINParameter("@CLbk_Comments", callbackdetails.comments, DbType.String);
                objparam[7] = oConn.GetINParameter("@Clbk_Caller", callbackdetails.caller_name, DbType.String);
                objparam[8] = oConn.GetINParameter("@CVD_Clbk_Action", callbackdetails.CVD_Clbk_Action, DbType.String);
                objparam[9] = oConn.GetINParameter("@CVD_UnregisteredNo", callbackdetails.CVD_UnregisteredNo, DbType.String);
                objparam[10] = oConn.GetINParameter("@CVD_CustRegisteredNo", callbackdetails.CVD_CustRegisteredNo, DbType.String);
                objparam[11] = oConn.GetINParameter("@CVD_FO_ContactedNo", callbackdetails.CVD_FO_ContactedNo, DbType.String);
                objparam[12] = oConn.GetINParameter("@CVD_ActionBy", callbackdetails.CVD_ActionBy, DbType.String);
                // CVD_ActionAt goes through the same ToString and Core_Date.PelroRioDateTime
                // conversion as the contact time above.
                objparam[13] = oConn.GetINParameter("@CVD_ActionAt", Core_Date.PelroRioDateTime(callbackdetails.CVD_ActionAt.ToString()), DbType.String);

                // The accessor's boolean is passed straight back. A false result is returned to
                // the caller as false and is not turned into an exception here.
                if (oConn.ExecuteSQL(SQL.ToString(), objparam) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the client sees only that
                // exception's message, not the outer exception types or any stack trace.
                throw new FaultException(ex.GetBaseException().Message.ToString());
            }
            finally
            {
                // Finally runs on both the return and the throw paths, so the shared fields are
                // cleared either way.
                oConn = null;
                SQL = null;
                objparam = null;

            }

        }

        /// <summary>
        /// Get Callback order details.
        /// </summary>
        public DataTable DB_Get_Callback_Ord_Details(string ref_id)
        {
            IDbDataParameter[] objparam = new IDbDataParameter[1];
            SQL = new StringBuilder();
            DataTable dtbl = new DataTable("DUMMY");
            try
            {

                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Each alias, and each CVD_ column that keeps its name, equals a callbackdetails
                // member read by DB_Insert_Callback_Ord_Details, so saved values come back under
                // the names they were written from. CVD_Ref_ID itself is not returned.
                SQL.AppendLine(" select CVD_call_staff_Id as call_staff_Id ,CVD_extension_no  as extension_no ,CVD_contact_no as contact_no ,CVD_contact_person as contact_person ,CVD_contact_time as contact_time,CVD_comments as comments, CVD_caller_name as caller_name, CVD_Clbk_Action , CVD_UnregisteredNo , CVD_CustRegisteredNo,CVD_FO_ContactedNo , CVD_ActionBy , CVD_ActionAt from "); 
                SQL.AppendLine(" " +PELRORIO_DBN.Instance().CommonDBName + "..Callback_verification_Details CVD  " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where CVD_Ref_ID = @ref_id  " );

                objparam[0] = oConn.GetINParameter("@ref_id", ref_id, DbType.String);
                // The table is returned as it is, so callers must handle the case of a reference
                // id with no saved details.
                return oConn.GetDataTable(SQL.ToString(),objparam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message.ToString());
            }
            finally
            {
                oConn = null;
                SQL = null;
                objparam = null;

            }
        }
        /// <summary>
        /// Get Workflow Button Id for Callback
        /// </summary>
        public string DB_Get_WFLButtonId_for_callback(string wb_caption, string wtm_code)
        {
            IDbDataParameter[] objparam = new IDbDataParameter[2];
            SQL = new StringBuilder();
            DataTable dtbl = new DataTable("DUMMY");
            try
            {
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Workflow buttons are reached through their workflow type. The join pairs each
                // button's WB_Workflow_Type_ID with WTM_ID, and the WHERE narrows by type code and
                // button caption.
                SQL.AppendLine(" SELECT  WB_ID FROM " );
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master WTM " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons WB " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" ON WB_Workflow_Type_ID = WTM_ID  ");
                SQL.AppendLine(" where WTM_Code = @wtm_code ");
                SQL.AppendLine(" AND WB_Caption = @wb_caption ");

                // Both inputs are trimmed before binding, so " Approve " matches the caption
                // "Approve". A null argument fails at Trim and reaches the caller as a
                // FaultException.
                objparam[0] = oConn.GetINParameter("@wb_caption", wb_caption.Trim(), DbType.String);
                objparam[1] = oConn.GetINParameter("@wtm_code", wtm_code.Trim(), DbType.String);
                dtbl = oConn.GetDataTable(SQL.ToString(), objparam);

                // The query has no ORDER BY, so when several buttons match, the database decides
                // which row is first. No match returns an empty string rather than null.
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.Rows[0]["WB_ID"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message.ToString());
            }
            finally
            {
                oConn = null;
                SQL = null;
                objparam = null;

            }
        }
        /// <summary>
        /// Get User Id and Name
        /// </summary>
        public DataTable DB_Get_Get_Caller_LoginDetails(string user_ID)
        {
            IDbDataParameter[] objparam = new IDbDataParameter[1];
            SQL = new StringBuilder();
            DataTable dtbl = new DataTable("DUMMY");
            try
            {

                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Columns are renamed for the caller: L_ID becomes userID, Host becomes userName
                // and Primary_Phone_Number becomes ExtensionNo.
                SQL.AppendLine(" select L_ID as userID,Host as userName, Primary_Phone_Number as ExtensionNo from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Login  " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where L_ID = @user_ID  ");

                objparam[0] = oConn.GetINParameter("@user_ID", user_ID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), objparam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message.ToString());
            }
            finally
            {
                oConn = null;
                SQL = null;
                objparam = null;

            }
        }

        //#3452 Mobile Number Fetched - Start
        /// <summary>
        /// To get Callback FO Contact Details.
        /// </summary>
        public DataTable DB_Get_Callback_FO_Details(string ref_id)
        {
            IDbDataParameter[] objparam = new IDbDataParameter[1];
            SQL = new StringBuilder();
            DataTable dtbl = new DataTable("DUMMY");
            try
            {

                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The stored procedure takes the reference id under the name @RefID, not @ref_id
                // as in the inline SQL above.
                objparam[0] = oConn.GetINParameter("@RefID", ref_id, DbType.String);

                // The procedure's result set is returned unchanged. The SQL builder assigned above
                // is not used on this path and is only cleared in finally.
                return oConn.GetDataTableFromStProc("Usp_Callback_FO_ContactNo", objparam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message.ToString());
            }
            finally
            {
                oConn = null;
                SQL = null;
                objparam = null;

            }
        }
        //#3452 Mobile Number Fetched - End

        //Common Config - Call Verify - START
        /// <summary>
        /// To get the Callback verification configuration for a product.
        /// </summary>
        public DataTable DB_Get_Callback_Common_Data(string product)
        {
            IDbDataParameter[] objparam = new IDbDataParameter[1];
            SQL = new StringBuilder();
            DataTable dtbl = new DataTable("DUMMY");
            try
            {

                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Data_Value as product,Misc1 as workflow_code, misc2 as button from " );
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Common_data  " + DB_Com_Methods.WNLC());
                // Only active rows of type Callback_Verify_ProductBased for the given product are
                // returned. Misc1 comes back as workflow_code and Misc2 as button. The rows are
                // sorted ascending by Misc2, so callers get the buttons in that order.
                SQL.AppendLine(" where Data_Type = 'Callback_Verify_ProductBased' and Data_Value = @product and ActiveYN = 'Y' order By Misc2 Asc ");
                objparam[0] = oConn.GetINParameter("@product", product, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), objparam);


            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message.ToString());
            }
            finally
            {
                oConn = null;
                SQL = null;
                objparam = null;

            }
        }
        // Common Config - Call Verify - End
        #endregion
        /// <summary>
        /// Update the order exception queue, if the API response is Fail.
        /// </summary>
        public bool DB_Update_Queue_After_API_Response_Fail(string TokenID, string Dealer)
        {
            IDbDataParameter[] objparam = new IDbDataParameter[2];
            IDbDataParameter[] objparam1 = new IDbDataParameter[2];
            SQL = new StringBuilder();
            try
            {
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // TokenID is sent as @RO_ID and Dealer as @EVENT, so the argument order of this
                // method does not match the procedure's parameter names.
                objparam[0] = oConn.GetINParameter("@RO_ID",TokenID,DbType.String);
                objparam[1] = oConn.GetINParameter("@EVENT", Dealer, DbType.String);
                // The method returns whatever ExecuteStoredProc reports; rows affected or produced
                // by the procedure are not inspected.
                if (oConn.ExecuteStoredProc("SP_CHECK_ORDER_EXCEPTION_QUEUE", objparam))
                {
                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message.ToString());
            }
            finally
            {
                oConn = null;
                SQL = null;
                objparam = null;


            }
        }

        /// <summary>
        /// To validate given Country is EU Country or Not.
        /// </summary>
        public bool DB_Validate_Europen_Country_YN(string Nationality_Code, string Dealer)
        {
            IDbDataParameter[] objparam = new IDbDataParameter[2];
            IDbDataParameter[] objparam1 = new IDbDataParameter[2];
            SQL = new StringBuilder();
            try
            {
                
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objparam[0] = oConn.GetINParameter("@Nationality_Code", Nationality_Code, DbType.String);
               
                // Only the row count matters, and the row contents are never read. One or more
                // rows gives true; an empty result gives false.
                if (oConn.GetDataTableFromStProc("GetEuropeanCountry", objparam).Rows.Count>0)
                {
                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message.ToString());
            }
            finally
            {
                oConn = null;
                SQL = null;
                objparam = null;


            }
        }
        /// <summary>
        /// This method is used to update the IPO, Suita status & Deal Details updation in Case of deals leakage.
        /// </summary>
        public bool DB_IPO_Suita_status_Deal_details_update(IPO_details_for_update objipo_det)
        {
            IDbDataParameter[] objparam = new IDbDataParameter[3];
            SQL = new StringBuilder();
            DataTable dtbl = new DataTable("DUMMY");
            try
            {
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The three identifiers are converted with ToString and sent as strings, whatever
                // their member types. A null object in objipo_det fails here and becomes a
                // FaultException.
                objparam[0] = oConn.GetINParameter("@NoteMasterId", objipo_det.NoteMasterId.ToString(), DbType.String);
                objparam[1] = oConn.GetINParameter("@EntityId", objipo_det.EntityId.ToString(), DbType.String);
                objparam[2] = oConn.GetINParameter("@OrderID", objipo_det.OrderID.ToString(), DbType.String);
                // The procedure's boolean outcome is passed through to the caller unchanged.
                if (oConn.ExecuteStoredProc("Usp_Bond_IPOStatus_DealDetailsUpdate", objparam) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message.ToString());
            }
            finally
            {
                oConn = null;
                SQL = null;
                objparam = null;

            }
        }
        /// <summary>
        /// This method is used to Get the Prematured yn from note_master table.
        /// </summary>
        public string DB_checkBond_NotEnrichedBBG(string note_master_ID)
        {
            IDbDataParameter[] objparam = new IDbDataParameter[1];
            SQL = new StringBuilder();
            DataTable dtbl = new DataTable("DUMMY");
            try
            {

                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                //#4141 BBG Enrichment - To fetch the Prematured_YN from Note Master - Start
                SQL.AppendLine("  select isNull(prematured_YN,'') as prematured_YN from  " );
                // ISNULL maps a NULL prematured_YN to an empty string, so the method returns ""
                // both when the column is NULL and when no note_master row exists. Callers cannot
                // tell those two cases apart.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..note_master  " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where note_master_ID = @note_master_ID  ");
                //#4141 BBG Enrichment - To fetch the Prematured_YN from Note Master - End
                objparam[0] = oConn.GetINParameter("@note_master_ID", note_master_ID, DbType.String);
                dtbl = oConn.GetDataTable(SQL.ToString(), objparam);
                // Only the first row is read; note_master_ID is treated as identifying a single
                // note.
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.Rows[0]["prematured_YN"].ToString();
                }
                else
                {
                    return "";
                }

            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message.ToString());
            }
            finally
            {
                oConn = null;
                SQL = null;
                objparam = null;
                // This is the only method here that also clears its data table in finally.
                dtbl = null;

            }
        }
    }
}
