/* MultiBlotterHedgeEntry/DB_Provider/DB_MultiBlotterHedgeEntry.cs 
 * Date Created : 11-Mar-2011
 * Purpose: Database Layer to Confirm Multiple Blotter Hedge Entry
 * Version History :
 * V4.0: Code Refactoring for Versioning, Tsox Broker and ICC Split, Add New Filed for EDM Processor
 * V390.9 : Code Refactoring for .NET Framework 4.5
*/
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using Pelrorio.Services.SystemTimezone.Service;
using PelroRio.Services.MultiBlotterHedgeEntry.DataContract;
using System.Linq;
using System.Diagnostics;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DB_Provider
{
    internal partial class DB_MultiBlotterHedgeEntry
    {

        /*#region Get Combined Deals
        *
        * Function Name : DB_GetCombinedDeals
        * Inputs No. , Type & Purpose  : I_strNoteMasterID => string => note master whose hedge deals are read
        * Output Type                  : DataTable
        * Input-Output Inout Type      : N/A
        #endregion
        */
        
        public DataTable DB_GetCombinedDeals(String I_strNoteMasterID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[3];
            
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine(" Select ND.Note_Deal_Id,ND.Fill_Reference_No,ND.Customer_Name,Nominal_Amt,ND.BS_Direction,");
                strSQL.AppendLine(" ND.Deal_Customer_Type,ND.Created_At,ND.Created_By From " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Note_Hedge NH " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" Where ND.Fill_Reference_No = NH.NH_ID ");
                strSQL.AppendLine(" And ND.Note_Master_Id=@I_strNoteMasterID ");
                strSQL.AppendLine(" Order by ND.Note_Deal_Id desc ");

                parameters[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);
                return ObjCon.GetDataTable(strSQL.ToString(), parameters);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null; ObjCon = null;
               
            }

        }

        /*#region Check For Order Lock
        *
        * Function Name : DB_CheckOrderLock
        * Inputs No. , Type & Purpose  :   string ROID
        * Output Type                  : string
        * Input-Output Inout Type      : N/A
        * Version         :V2.5
        #endregion
        */

         public String DB_CheckOrderLock(String ROID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[3];
            
            try
            {
                strSQL = new StringBuilder();
                strSQL.Append(" SELECT LockedBy FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..LockStatus");
                strSQL.AppendLine(" WHERE  ObjectID = @ROID");
                parameters[0] = ObjCon.GetINParameter("@ROID", ROID ?? "", DbType.String);
                DataTable tblLock = ObjCon.GetDataTable(strSQL.ToString(), parameters);
                if (tblLock.Rows.Count > 0)
                {
                    return tblLock.Rows[0]["LockedBy"].ToString();
                }
                return "";
                
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null; ObjCon = null;

            }
        }

        /*#region Update Dealer Price In FFI
        *
        * Function Name : DB_UpdateDealerPrice_FFI
        * Inputs No. , Type & Purpose  : string ROID, string Price
        * Output Type                  : bool
        * Input-Output Inout Type      : N/A
        * Version         : V2.8
        #endregion
        */
        public bool DB_UpdateDealerPrice_FFI(String ROID, String Price)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[3];
            
            try
            {
                strSQL = new StringBuilder();
                strSQL.Append(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Order_RM");
                strSQL.Append(" SET Dealer_Price = '").Append((Price ?? "").Replace("'", "''")).AppendLine("'");
                strSQL.Append("where RO_Id = '").Append((ROID ?? "").Replace("'", "''")).AppendLine("'");
                if (ObjCon.ExecuteSQL(strSQL.ToString()) == true)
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
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null; ObjCon = null;
            }
        }

        /*#region Get Order Assigned To User
        *
        * Function Name : DB_GetOrderAssignedToUser
        * Inputs No. , Type & Purpose  : ROID,UserID         
        * Output Type                  : string
        * Input-Output Inout Type      : N/A
        #endregion
        */
        public string DB_GetOrderAssignedToUser(string ROID, string UserId)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[3];
            
            try
            {

                strSQL = new StringBuilder();
                strSQL.Append(" SELECT LockedBy from ").Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine("..LockStatus");
                strSQL.AppendLine(" where ObjectID = @ROID");
                parameters[0] = ObjCon.GetINParameter("@ROID", ROID ?? "", DbType.String);

                DataTable tblLock = ObjCon.GetDataTable(strSQL.ToString(), parameters);
                if (tblLock.Rows.Count > 0)
                {
                    return tblLock.Rows[0]["LockedBy"].ToString();
                }

                strSQL = new StringBuilder();
                return "";
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null; ObjCon = null;
            }
        }



        /*#region Get Decimal Rounding Value
        *
        * Function Name : DB_GetAmtDecimalRounding
        * Inputs No. , Type & Purpose  : string BaseCcy, string AltCcy
        * Output Type                  : DataTable
        * Input-Output Inout Type      : N/A
        * Version         : V2.7
        #endregion
        */
        
        public DataTable DB_GetAmtDecimalRounding(string BaseCcy, string AltCcy)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[3];

            try
            {
                DataTable tblAmtDecimalRounding = new DataTable();
                tblAmtDecimalRounding.Columns.Add("BaseCcyRounding", Type.GetType("System.String"));
                tblAmtDecimalRounding.Columns.Add("AltCcyRounding", Type.GetType("System.String"));
                tblAmtDecimalRounding.Rows.Add("");

                strSQL = new StringBuilder();
                strSQL.Append(" SELECT DecimalAmount from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef");
                strSQL.AppendLine(" where Code = @Code");
                parameters[0] = ObjCon.GetINParameter("@Code", BaseCcy ?? "", DbType.String);

                DataTable tblLock = ObjCon.GetDataTable(strSQL.ToString(), parameters);
                if (tblLock.Rows.Count > 0)
                {
                    tblAmtDecimalRounding.Rows[0][0] = tblLock.Rows[0]["DecimalAmount"].ToString();
                }
                else
                    tblAmtDecimalRounding.Rows[0][0] = "2";

                strSQL = new StringBuilder();
                strSQL.Append(" SELECT DecimalAmount from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef");
                strSQL.AppendLine(" where Code = @Code");
                parameters[0] = ObjCon.GetINParameter("@Code", AltCcy ?? "", DbType.String);

                tblLock = ObjCon.GetDataTable(strSQL.ToString(), parameters);
                if (tblLock.Rows.Count > 0)
                {
                    tblAmtDecimalRounding.Rows[0][1] = tblLock.Rows[0]["DecimalAmount"].ToString();
                }
                else
                    tblAmtDecimalRounding.Rows[0][1] = "2";


                return tblAmtDecimalRounding;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null; ObjCon = null;

            }
        }


        /*#region DB_GetUnitedTradedBondDetails
        *
        * Function Name :	DB_GetUnitedTradedBondDetails
        * Inputs No. , Type & Purpose  : MO_ID (IN Param)
        * Output Type                  : DataTable (Order Details)
        * Input-Output Inout Type      : N/A
        * Version : V2.4
        #endregion
        */
        public DataTable DB_GetUnitedTradedBondDetails(String MO_ID)
        {

            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[3];
            try
            {
                strSQL = new StringBuilder();                
                parameters[0] = ObjCon.GetINParameter("@MO_ID", MO_ID, DbType.String);

                return ObjCon.GetDataTableFromStProc("USP_TSOX_Get_AppTableData", parameters);

            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null; ObjCon = null;
            }

        }

        /*#region DB_TSOXRepairOrderUpdate
        *
        * Function Name :	DB_TSOXRepairOrderUpdate
        * Inputs No. , Type & Purpose  : MO_ID (IN Param)
        * Output Type                  : Boolean
        * Input-Output Inout Type      : N/A
        * Version :V2.4
        #endregion
        */
        public bool DB_TSOXRepairOrderUpdate(String MO_ID)
        {
        
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[3];
            try
            {
                strSQL = new StringBuilder();                
                parameters[0] = ObjCon.GetINParameter("@RO_ID", MO_ID, DbType.String);
                parameters[1] = ObjCon.GetOUTParameter("@O_errOut", 500, DbType.String);
            
                return ObjCon.ExecuteStoredProc("USP_TSOXRepair_Update_OrderNominals", parameters);
            }

            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }
            finally
            { strSQL = null; ObjCon = null;}

        }

        /*#region DB_TSOXRepairCancelOrder
        *
        * Function Name :	DB_TSOXRepairCancelOrder
        * Inputs No. , Type & Purpose  : MO_ID, PartialCancelFlag, Remark, FilledBy (IN Param)
        * Output Type                  : Boolean
        * Input-Output Inout Type      : N/A
        * Version :V2.4
        #endregion
        */
        public bool DB_TSOXRepairCancelOrder(String MO_ID, String PartialCancelFlag, String Remark, String FilledBy)
        {
        
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[5];
            try
            {
                strSQL = new StringBuilder();                
                parameters[0] = ObjCon.GetINParameter("@RO_ID", MO_ID, DbType.String);
                parameters[1] = ObjCon.GetINParameter("@PartialCancelFlag", PartialCancelFlag, DbType.String);
                parameters[2] = ObjCon.GetINParameter("@Remark", Remark, DbType.String);
                parameters[3] = ObjCon.GetINParameter("@FilledBy", FilledBy, DbType.String);
                parameters[4] = ObjCon.GetOUTParameter("@O_errOut", 500, DbType.String);
            
                return ObjCon.ExecuteStoredProc("usp_TSOXRepair_Update_Cancel", parameters);
            }

            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }
            finally{ strSQL = null; ObjCon = null;}

        }

        /*#region DB_TSOXRepairOrderQueueMovements 
        *
        * Function Name :	DB_TSOXRepairOrderQueueMovements 
        * Inputs No. , Type & Purpose  : MO_ID, Userid (IN Param)
        * Output Type                  : Boolean
        * Input-Output Inout Type      : N/A
        * Version :V2.4
        #endregion
        */
        public bool DB_TSOXRepairOrderQueueMovements(String MO_ID,String Userid)
        {
        
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[3];
            try
            {
                strSQL = new StringBuilder();
            
                parameters[0] = ObjCon.GetINParameter("@RO_ID", MO_ID, DbType.String);
                parameters[1] = ObjCon.GetINParameter("@UserID", Userid, DbType.String);
                parameters[2] = ObjCon.GetINParameter("@Remark", "", DbType.String);

                return ObjCon.ExecuteStoredProc("USP_PUSH_NEXT_TSOXRepair_Nominal_WRAPPER", parameters);
            }

            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }
            finally{ strSQL = null; ObjCon = null;}

        }

        /*#region Get_Aggregation_Monitor

        * Function Name : DB_Get_Aggregation_Monitor
        * Inputs No. , Type & Purpose  : oParam => DC_Get_Aggregation_Monitor_Param
        * Output Type                  : DC_Get_Aggregation_Monitor[]
        * Input-Output Inout Type      : N/A
        * Version :V2.1 
        #endregion*/
        public DC_Get_Aggregation_Monitor[] DB_Get_Aggregation_Monitor(DC_Get_Aggregation_Monitor_Param oParam)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[27];

            DataTable dtDetails = new DataTable();

            try
            {
                //create connection for database
                if(ObjCon == null)
                { ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                parameters[0] = ObjCon.GetINParameter("@DefinitionDBName ", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                parameters[1] = ObjCon.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                parameters[2] = ObjCon.GetINParameter("@Filter_FilledStatus","ALL", DbType.String);
                parameters[3] = ObjCon.GetINParameter("@Filter_Internal_Counterparty", oParam.I_strCounterPartyCSV, DbType.String);
                parameters[4] = ObjCon.GetINParameter("@Filter_NoteType", "ALL", DbType.String);
                parameters[5] = ObjCon.GetINParameter("@Filter_Exchange", oParam.I_strExchangeCSV, DbType.String);
                parameters[6] = ObjCon.GetINParameter("@Filter_Issuer", "ALL", DbType.String);
                parameters[7] = ObjCon.GetINParameter("@Filter_Product_Category","ALL", DbType.String);
                parameters[8] = ObjCon.GetINParameter("@DateToFilter", oParam.I_strDatetype, DbType.String);
                parameters[9] = ObjCon.GetINParameter("@Filter_FromDate", oParam.I_strFromDate, DbType.String);
                parameters[10] = ObjCon.GetINParameter("@Filter_ToDate", oParam.I_strToDate, DbType.String);
                parameters[11] = ObjCon.GetINParameter("@Active_YN_Flag", "Y", DbType.String);
                parameters[12] = ObjCon.GetINParameter("@Entity_ID", oParam.I_strEntityId, DbType.String);
                parameters[13] = ObjCon.GetINParameter("@Misc1", oParam.I_strTemplateId, DbType.String);
                parameters[14] = ObjCon.GetINParameter("@Misc2", "ALL", DbType.String);
                parameters[15] = ObjCon.GetINParameter("@Misc3", oParam.I_strNote_Master_Id, DbType.String);
                parameters[16] = ObjCon.GetINParameter("@Misc4", oParam.I_strLogin, DbType.String);
                parameters[17] = ObjCon.GetINParameter("@Misc5", "", DbType.String);
                parameters[18] = ObjCon.GetINParameter("@Misc6", "", DbType.String);
                parameters[19] = ObjCon.GetINParameter("@Misc7", "", DbType.String);
                parameters[20] = ObjCon.GetINParameter("@Misc8", "", DbType.String);
                parameters[21] = ObjCon.GetINParameter("@Misc9", "", DbType.String);
                parameters[22] = ObjCon.GetINParameter("@Misc10", "", DbType.String);

                parameters[23] = ObjCon.GetINParameter("@RowsPerPage", oParam.RowsPerPage, DbType.String);
                parameters[24] = ObjCon.GetINParameter("@PageNo", oParam.PageNo, DbType.String);
                parameters[25] = ObjCon.GetINParameter("@FilterCriteria", oParam.FilterCriteria.Trim(), DbType.String);
                parameters[26] = ObjCon.GetOUTParameter("@ErrorNumber", System.Convert.ToInt32("0"), DbType.Int32);
               
                dtDetails = ObjCon.GetDataTableFromStProc("usp_Get_Product_Details_SPLITEDITOR_NEW", parameters);

                if (dtDetails.Rows.Count > 0 || dtDetails.Rows.Count == 0)
                {
                    return dtDetails.ToList<DC_Get_Aggregation_Monitor>().ToArray(); ;                    
                }
                return null;
            }

            catch (Exception Ex)
            {
                throw new Exception((Ex.GetBaseException()).Message);
            }
        }

       

        /* #region DB_Freeze_Order
         *
         * Function Name :	DB_FreezeCustomerOrder
         * Inputs No. , Type & Purpose  : Entity_Code, ExpiryMode (IN Param)
         * Output Type                  : DataTable (Expired Order Details)
         * Input-Output Inout Type      : N/A
         * Version : V2.1
         #endregion
         */
        public DataTable DB_FreezeCustomerOrder(String Entity_Code, string ExpiryMode)
        {

            DataTable tblExpiredOrders = new DataTable("DUMMY");

            try
            {
                StringBuilder sbSql = new StringBuilder();
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters[0] = ObjCon.GetINParameter("@Entity_Code", Entity_Code, DbType.String);
                parameters[1] = ObjCon.GetIntParameter("@ExpiryMode", System.Convert.ToInt16(ExpiryMode));

                try
                {
                    tblExpiredOrders = ObjCon.GetDataTableFromStProc("USP_Customer_Get_ExpiredOrders", parameters);
                }
                catch (Exception innerException)
                {
                    throw new PelroRioServiceException(innerException);
                }

                return tblExpiredOrders;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally { ObjCon = null; }
        }

        /*#region DB_ResumePartFillCustomerOrder
       *
       * Function Name :	DB_ResumePartFillCustomerOrder
       * Inputs No. , Type & Purpose  : Entity_Code (IN Param)
       * Output Type                  : void
       * Input-Output Inout Type      : N/A
       * Version : V2.4
       #endregion
       */
        public void DB_ResumePartFillCustomerOrder(String Entity_Code)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters[0] = ObjCon.GetINParameter("@Entity_Code", Entity_Code, DbType.String);

                try
                {
                    ObjCon.ExecuteStoredProc("USP_Get_PartFillCustomerOrders", parameters);
                    
                }
                catch (Exception innerException)
                {
                    throw new PelroRioServiceException(innerException);
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally { ObjCon = null; }
        }


        /*#region DB_AutoTradeConfirmation
        *
        * Function Name :	DB_AutoTradeConfirmation
        * Inputs No. , Type & Purpose  : Entity_Code (IN Param)
        * Output Type                  : void
        * Input-Output Inout Type      : N/A
        * Version : V2.6
        #endregion
        */
        public void DB_AutoTradeConfirmation(String Entity_Code)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters[0] = ObjCon.GetINParameter("@Entity_Code", Entity_Code, DbType.String);

                try
                {
                    ObjCon.ExecuteStoredProc("USP_Get_DoneTrades", parameters);
                    
                }
                catch (Exception innerException)
                {
                    throw new PelroRioServiceException(innerException);
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally { ObjCon = null; }
        }

        /*#region DB_DeactivateCounterpartyDeal
        *
        * Function Name :	DB_DeactivateCounterpartyDeal
        * Inputs No. , Type & Purpose  : DealID (IN Param)
        * Output Type                  : Boolean
        * Input-Output Inout Type      : N/A
        * Version : V2.6
        #endregion
        */
        public Boolean DB_DeactivateCounterpartyDeal(string DealID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {   
                strSQL = new StringBuilder();
                strSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Deals");
                strSQL.Append(" SET Active_YNFlag = 'N'");
                strSQL.Append(" where Parent_RO_ID = '").Append((DealID ?? "").Replace("'", "''")).AppendLine("' ");
                strSQL.Append(" And ISNULL(Verified_YN,'N') <> 'Y' ");
                return (ObjCon.ExecuteSQL(strSQL.ToString()));
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally { ObjCon = null; }
        }


        /*#region DB_DeactivateCustomerDeal
        *
        * Function Name :	DB_DeactivateCustomerDeal
        * Inputs No. , Type & Purpose  : DealID (IN Param)
        * Output Type                  : Boolean
        * Input-Output Inout Type      : N/A
        * Version : V2.9
        #endregion
        */
        public Boolean DB_DeactivateCustomerDeal(string DealID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {
                strSQL = new StringBuilder();
                strSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Deals");
                strSQL.Append(" SET Active_YNFlag = 'N'");
                strSQL.Append(" where Note_Deal_ID = '").Append((DealID ?? "").Replace("'", "''")).AppendLine("' ");
                strSQL.Append(" And ISNULL(Verified_YN,'N') <> 'Y' ");
                return (ObjCon.ExecuteSQL(strSQL.ToString()));
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally { ObjCon = null; }
        }


        /*#region DB_MidAutoTradeConfirmation
    *
    * Function Name :	DB_MidAutoTradeConfirmation
    * Inputs No. , Type & Purpose  : Entity_Code,CutOffTime (IN Param)
    * Output Type                  : void
    * Input-Output Inout Type      : N/A
    * Version : V2.7
    #endregion
    */
        public void DB_MidAutoTradeConfirmation(String Entity_Code,String CutOffTime)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                IDbDataParameter[] parameters = new IDbDataParameter[2];

                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters[0] = ObjCon.GetINParameter("@Entity_Code", Entity_Code, DbType.String);
                parameters[1] = ObjCon.GetINParameter("@Time", CutOffTime, DbType.String);
                try
                {
                    ObjCon.ExecuteStoredProc("USP_Get_MidDayDoneTrades", parameters);
                }
                catch (Exception innerException)
                {
                    throw new PelroRioServiceException(innerException);
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally { ObjCon = null; }
        }


        /*#region Insert_NoteDeal_AuditTrail
        * Function Name : DB_Insert_NoteDeal_AuditTrail
        * Inputs No. , Type & Purpose  :DealID,OldNewValue,UserID,auditID
        * Output Type                  : bool
        * Input-Output Inout Type      : N/A
        * Version : V3.9
        #endregion
        */

        public bool DB_Insert_NoteDeal_AuditTrail(String DealID, String OldNewValue, String UserID, long auditID)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                IDbDataParameter[] parameters = new IDbDataParameter[4];

                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters[0] = ObjCon.GetINParameter("@NoteDealID", DealID, DbType.String);
                parameters[1] = ObjCon.GetINParameter("@OldNewValue", OldNewValue, DbType.String);
                parameters[2] = ObjCon.GetINParameter("@LoginID", UserID, DbType.String);
                parameters[3] = ObjCon.GetDoubleParameter("@AuditID", auditID);
            

                try
                {
                    ObjCon.ExecuteStoredProc("UCP_NoteDeals_AuditTrail", parameters);
                    return true;
                }
                catch (Exception innerException)
                {
                    throw new PelroRioServiceException(innerException);
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally { ObjCon = null; }
        }




        /***************************************************************************
         *
         * Function Name :	DB_GetBusinessDateTime                           
         * Inputs No. , Type & Purpose  : I_lngEntityId, NeedTimeInUTCMode, ExecTime
         * Output Type                  : string => business date and time of the entity
         * Input-Output Inout Type      : N/A
         * Version : V2.5
         * 
         ***************************************************************************/

        public String DB_GetBusinessDateTime(long I_lngEntityId, bool NeedTimeInUTCMode, DateTime ExecTime)
        {

            //Creating an Connection to Database
            IFINIQDBAccess dbAccess = null;
            bool CommitRequired = false;
            DataTable dataTable = new DataTable("Dummy");
            String strEntityBusDateTime = "";

            try
            {
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                CommitRequired = true;


                SystemTimeZoneServ objSysTimeZoneServ = new SystemTimeZoneServ();

                strEntityBusDateTime = Convert.ToDateTime(ExecTime).ToString("dd-MMM-yyyy");

                TimeZoneInfo info = TimeZoneInfo.FindSystemTimeZoneById(objSysTimeZoneServ.DB_get_EntityTimeZoneMap(I_lngEntityId.ToString()).Replace(Environment.NewLine, string.Empty).TrimEnd().TrimStart());
                DateTime ConvretedTimeForTsoxSystemTime = TimeZoneInfo.ConvertTime(ExecTime, TimeZoneInfo.Local, info);
                DateTime UTCDateTime = TimeZoneInfo.ConvertTimeToUtc(ConvretedTimeForTsoxSystemTime, info);

                if (!NeedTimeInUTCMode)
                {
                    string myTsoxTime = ConvretedTimeForTsoxSystemTime.ToString("hh:mm:ss tt");
                    strEntityBusDateTime = ConvretedTimeForTsoxSystemTime.ToString("dd-MMM-yyyy") + " " + myTsoxTime;
                }
                else
                {
                    string myTsoxTime = UTCDateTime.ToString("hh:mm:ss tt");
                    strEntityBusDateTime = UTCDateTime.ToString("dd-MMM-yyyy") + " " + myTsoxTime;
                }

                return strEntityBusDateTime;
            }
            catch (Exception Ex)
            {
                Core_Log.WriteToWindowsEventLog("Error while editing GetBusinessDateTime.", EventLogEntryType.Information);
                //Rollback if Transaction is started
                if (CommitRequired) dbAccess.RollBackTransaction(true);
                throw new System.Exception("Error occurred at GetBusinessDateTime : " + Ex.ToString(), Ex);
            }
        }


        /*#region DB_GetCustomerOrderID
      *
      * Function Name : DB_getCustomerOrderID
      * Inputs No. , Type & Purpose  : Mo_ID
      * Output Type                  : CID
      * Input-Output Inout Type      : N/A
      * Version : V2.6
      #endregion
      */

        public String DB_getCustomerOrderID(String MO_ID)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbSql.Append("Select RO_ID From ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..tsox_order_mapping with(nolock) ");
                sbSql.Append("Where tsox_id = @MO_ID ");
                parameters[0] = ObjCon.GetINParameter("@MO_ID", MO_ID, DbType.String);

                try
                {
                    return ObjCon.GetDataTable(sbSql.ToString(), parameters).Rows[0]["RO_ID"].ToString();

                }
                catch (Exception innerException)
                {
                    throw new PelroRioServiceException(innerException);
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }


        /*#region DB_getCustomerClientPrice
      *
      * Function Name : DB_getCustomerClientPrice
      * Inputs No. , Type & Purpose  : RO_Id
      * Output Type                  : cust_Clean_Price
      * Input-Output Inout Type      : N/A
      * Version : V2.6
      #endregion
      */

        public DataTable DB_getCustomerClientPrice(String RO_Id)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbSql.Append(" Select Misc17 as cust_Clean_Price,isnull(Min_Spread,0) Min_Spread ,isnull(Max_Spread,0) Max_Spread From ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..note_Order_RM with(nolock) ");
                sbSql.Append("Where RO_ID = @RO_Id ");
                parameters[0] = ObjCon.GetINParameter("@RO_Id", RO_Id, DbType.String);

                try
                {
                    return (ObjCon.GetDataTable(sbSql.ToString(), parameters));

                }
                catch (Exception innerException)
                {
                    throw new PelroRioServiceException(innerException);
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }


        /*#region DB_Insert_Bond_Order_Allocation_Details
       *
       * Function Name : DB_Insert_Bond_Order_Allocation_Details
       * Inputs No. , Type & Purpose  : strRO_id_CSV, strCptyDealID, strTradeDate, ref strLadderID, strUserID, DealCancelYN 
       * Output Type                  : bool
       * Input-Output Inout Type      : N/A
       * Version : V2.6
       #endregion
       */
        public bool DB_Insert_Bond_Order_Allocation_Details(String strRO_id_CSV, String strCptyDealID, String strTradeDate, ref String strLadderID, String strUserID, String DealCancelYN="")
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                IDbDataParameter[] parameters = new IDbDataParameter[6];
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters[0] = ObjCon.GetINParameter("@RO_ID", strRO_id_CSV, DbType.String);
                parameters[1] = ObjCon.GetINParameter("@DEAL_ID_Final", strCptyDealID, DbType.String);
                parameters[2] = ObjCon.GetINParameter("@Trade_Date", strTradeDate, DbType.String);
                parameters[3] = ObjCon.GetINParameter("@LadderID", strLadderID, DbType.String);
                parameters[4] = ObjCon.GetINParameter("@Login_ID", strUserID, DbType.String);
                parameters[5] = ObjCon.GetOUTParameter("@OutLadderID", 20, DbType.String);
                try
                {
                    //if via Cancel
                    if (DealCancelYN == "Y")
                    {
                        if (ObjCon.ExecuteStoredProc("usp_TSOX_Insert_Bond_Order_Allocation_Details_ForCancel", parameters))
                        {
                            strLadderID = parameters[5].Value.ToString();
                            return true;
                        }
                        strLadderID = "0";
                        return (false);  
                    }
                    else
                    {
                        if (ObjCon.ExecuteStoredProc("usp_TSOX_Insert_Bond_Order_Allocation_Details", parameters))
                        {
                            strLadderID = parameters[5].Value.ToString();
                            return true;
                        }
                        strLadderID = "0";
                        return (false);
                    }
                }
                catch (Exception innerException)
                {
                    throw new PelroRioServiceException(innerException);
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally { ObjCon = null; }
        }
    }
}
