/*
 * Runs the SQL for zoom links between two blotters, which pair a left blotter column with a right
 * blotter column under one button. Each method gets a fresh accessor for the common database and
 * builds its statement in a StringBuilder. The zoom-row table name and every other table name are
 * prefixed with the configured common database name. The zoom-row methods and the lookups for
 * buttons, blotter codes and blotter columns clear the shared accessor and builder fields in their
 * finally blocks. DB_BOProcessing_CommonData instead reuses an accessor if one is already set and
 * creates one only when the field is null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Web;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.MPG_Master;

namespace PelroRio.Service.MPG_Master
{
   internal class DB_MPG_ZoomMaster
    {
        /// <summary>
        /// Statement being built by the current call; set to null again when each zoom-row and
        /// lookup method finishes.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor shared by all methods; the zoom-row and lookup methods reset it to null, and
        /// DB_BOProcessing_CommonData builds a new one only when it is null.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Logger supplied by the caller; used for error output in the catch blocks.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger oLogger;
        public DB_MPG_ZoomMaster(PelroRio.NDLib.Core.Com.Logger oLogger1)
        {
            this.oLogger = oLogger1;
        }
        /// <summary>
        /// Lists active zoom rows whose button caption contains Button_Caption, optionally narrowed
        /// to one left and one right blotter code. Rows come back sorted by left column, then right
        /// column, then caption.
        /// </summary>
        internal DataTable DB_GetMPGZoomMasterDetails(string blotterLeft, string blotterRight, string Button_Caption)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDT = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                // The query joins the zoom rows to button rows and to blotter code rows, keeping
                // only active buttons and active left blotter codes. The right blotter code is not
                // joined, so its active flag is not checked.
                strSQL.AppendLine(@" Select  ZM.Zoom_Id, bm.Button_Caption, ZM.Zoom_Button_Id, ZM.Left_Blotter_BCM_Id, ZM.Left_Blotter_Column, ZM.Left_Blotter_Column_DataType, ZM.New_Object,");
                strSQL.AppendLine(@" ZM.Right_Blotter_BCM_Id, ZM.Right_Blotter_Column, ZM.Right_Blotter_Column_DataType, ZM.ZoomMaster_Created_By, ZM.ZoomMaster_Created_At, ZM.Priority, ZM.Zoom_Master_Active_YN, ZM.Width, ZM.Height, ZM.Blotter_Column_Comparator");
                strSQL.AppendLine(" from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..MPG_Zoom_Master as ZM WITH(NOLOCK) , ");
                strSQL.AppendLine("" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..MPG_Button_Master as bm WITH(NOLOCK) , ");
                strSQL.AppendLine("" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Workflow_Code_Master as BCM WITH(NOLOCK) ");

                strSQL.AppendLine("where zm.Zoom_Button_Id = bm.Button_Id and zm.Left_Blotter_BCM_Id = BCM.BCM_ID and bm.Button_Active_YN='Y' and BCM.BCM_ActiveYN='Y'  ");

                // The caption is wrapped in % on both sides, so "Zoom" matches "MyZoomBtn", and an
                // empty caption becomes "%%", which matches every non-null caption.
                strSQL.AppendLine("and BM.Button_Caption like @Button_Caption");
                // The parameter array uses fixed slots: slot 2 always holds the caption, and slots
                // 0 and 1 are filled only when their blotter filter is appended.
                parameters[2] = oConn.GetINParameter("@Button_Caption", "%" + Button_Caption + "%", DbType.String);
                // An empty string means no filter on the left blotter code. The text is passed as
                // an Int64 parameter, so it has to hold a number.
                if (blotterLeft != "")
                {
                    strSQL.AppendLine("and zm.Left_Blotter_BCM_Id = @BCM_ID_Left ");
                    parameters[0] = oConn.GetINParameter("@BCM_ID_Left", blotterLeft, DbType.Int64);
                }
                // Same rule for the right blotter code: an empty string skips this filter.
                if (blotterRight != "")
                {
                    strSQL.AppendLine("and zm.Right_Blotter_BCM_Id = @BCM_ID_Right ");
                    parameters[1] = oConn.GetINParameter("@BCM_ID_Right", blotterRight, DbType.Int64);
                }
                strSQL.AppendLine(" order by ZM.Left_Blotter_Column,ZM.Right_Blotter_Column,bm.Button_Caption ");

                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception e)
            {
                // The inner exception is logged only when one exists, so errors without one are
                // not logged here.
                if (e.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_GetMPGZoomMasterDetails' " + e.InnerException.ToString());
                }
                // The rethrow keeps only the message text. Callers get a plain Exception without
                // the original type, stack trace or inner exception.
                throw new Exception(e.Message);
            }
            finally
            {
                // Clearing the shared fields means the next call, including
                // DB_BOProcessing_CommonData, starts with a fresh accessor.
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the id and caption of every button row, with no filter on the active flag and no
        /// sort order.
        /// </summary>
        internal DataTable DB_GetZoomBtnId()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDT = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                strSQL.AppendLine(@" Select  Button_Id, Button_Caption");
                strSQL.AppendLine(" from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..MPG_Button_Master WITH(NOLOCK) ");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_GetZoomBtnId' " + e.InnerException.ToString());
                }
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the id and long name of each blotter code that has both a workflow type row and
        /// a parent level row. The inner joins drop codes that are missing either row.
        /// </summary>
        internal DataTable DB_GetBlotterBCMId()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDT = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                strSQL.AppendLine(@" select BWCM.BCM_ID as BCM_ID, BWCM.BCM_LONG_NAME as BCM_long_name ");
                strSQL.AppendLine(" from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..workflow_type_master WTM  with(nolock) , ");
                strSQL.AppendLine("" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..blotter_workflow_Code_Master BWCM  with(nolock) , ");
                strSQL.AppendLine("" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Parent_Level_Master BPLM  with(nolock) ");
                strSQL.AppendLine("where BWCM.BCM_WTM_id = WTM.WTM_ID and bwcm.BCM_Parent_level_id = bplm.BPLM_Id");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_GetBlotterBCMId' " + e.InnerException.ToString());
                }
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the column names and data types recorded in the metadata table for one blotter
        /// code.
        /// </summary>
        internal DataTable DB_GetBlotterColumnFromBCMId(string BCM_Id)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDT = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine(@" Select  Blotter_Column, DataType ");
                strSQL.AppendLine(" from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..MPG_MetaData WITH(NOLOCK) ");
                strSQL.AppendLine(" Where  BlotterCode = @BlotterCode");
                // The code is sent as an Int64, so BCM_Id has to be numeric text.
                parameters[0] = oConn.GetINParameter("@BlotterCode", BCM_Id, DbType.Int64);

                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_GetBlotterColumnFromBCMId' " + e.InnerException.ToString());
                }
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Inserts one zoom row built from the first element of the array; any further elements are
        /// ignored, and an empty array fails with an index error that is rethrown as a plain
        /// Exception.
        /// </summary>
        internal bool DB_SaveMPGZoomMasterDetails(DC_MPGZoomMasterDetails[] MPGZoomMasterDetails)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDT = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[14];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine(@"Insert into " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..MPG_Zoom_Master WITH(ROWLOCK) ");
                strSQL.AppendLine(@"( Zoom_Button_Id, Left_Blotter_BCM_Id, Left_Blotter_Column, Left_Blotter_Column_DataType, New_Object,");
                strSQL.AppendLine(@" Right_Blotter_BCM_Id, Right_Blotter_Column, Right_Blotter_Column_DataType, priority, ZoomMaster_Created_By, Zoom_Master_Active_YN, ZoomMaster_Created_At, Width, Height, Blotter_Column_Comparator )");
                strSQL.AppendLine(@" values( ");
                strSQL.AppendLine(@" @Zoom_Button_Id , ");
                strSQL.AppendLine(@" @Left_Blotter_BCM_Id , ");
                strSQL.AppendLine(@" @Left_Blotter_Column , ");
                strSQL.AppendLine(@" @Left_Blotter_Column_DataType, ");
                strSQL.AppendLine(@" @New_Object , ");
                strSQL.AppendLine(@" @Right_Blotter_BCM_Id , ");
                strSQL.AppendLine(@" @Right_Blotter_Column , ");
                strSQL.AppendLine(@" @Right_Blotter_Column_DataType , ");
                strSQL.AppendLine(@" @Priority , ");
                strSQL.AppendLine(@" @ZoomMaster_Created_By , ");
                strSQL.AppendLine(@" @Zoom_Master_Active_YN , ");
                // The creation time comes from the database server's GetDate(), not from the
                // caller's object.
                strSQL.AppendLine(@" GetDate() , ");
                strSQL.AppendLine(@" @Width , ");
                strSQL.AppendLine(@" @Height , ");
                strSQL.AppendLine(@" @Blotter_Column_Comparator )");

                // The button id is sent as a string, while the blotter codes and priority are
                // turned into text with ToString and sent as Int64.
                parameters[0] = oConn.GetINParameter("@Zoom_Button_Id", MPGZoomMasterDetails[0].Zoom_Button_Id, DbType.String);
                parameters[1] = oConn.GetINParameter("@Left_Blotter_BCM_Id", MPGZoomMasterDetails[0].Left_Blotter_BCM_Id.ToString(), DbType.Int64);
                parameters[2] = oConn.GetINParameter("@Left_Blotter_Column", MPGZoomMasterDetails[0].Left_Blotter_Column, DbType.String);
                parameters[3] = oConn.GetINParameter("@Left_Blotter_Column_DataType", MPGZoomMasterDetails[0].Left_Blotter_Column_DataType, DbType.String);
                parameters[4] = oConn.GetINParameter("@New_Object", MPGZoomMasterDetails[0].New_Object, DbType.String);
                parameters[5] = oConn.GetINParameter("@Right_Blotter_BCM_Id", MPGZoomMasterDetails[0].Right_Blotter_BCM_Id.ToString(), DbType.Int64);
                parameters[6] = oConn.GetINParameter("@Right_Blotter_Column", MPGZoomMasterDetails[0].Right_Blotter_Column, DbType.String);
                parameters[7] = oConn.GetINParameter("@Right_Blotter_Column_DataType", MPGZoomMasterDetails[0].Right_Blotter_Column_DataType, DbType.String);
                parameters[8] = oConn.GetINParameter("@Priority", MPGZoomMasterDetails[0].Priority.ToString(), DbType.Int64);
                parameters[9] = oConn.GetINParameter("@ZoomMaster_Created_By", MPGZoomMasterDetails[0].ZoomMaster_Created_By, DbType.String);
                parameters[10] = oConn.GetINParameter("@Zoom_Master_Active_YN", MPGZoomMasterDetails[0].Zoom_Master_Active_YN, DbType.String);
                parameters[11] = oConn.GetINParameter("@Width", MPGZoomMasterDetails[0].Width, DbType.String);
                parameters[12] = oConn.GetINParameter("@Height", MPGZoomMasterDetails[0].Height, DbType.String);
                parameters[13] = oConn.GetINParameter("@Blotter_Column_Comparator", MPGZoomMasterDetails[0].Blotter_Column_Comparator, DbType.String);

                // The result is the accessor's own success flag; no row count is checked here.
                if (oConn.ExecuteSQL(strSQL.ToString(), parameters))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_SaveMPGZoomMasterDetails' " + e.InnerException.ToString());
                }
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Overwrites the zoom row whose Zoom_Id matches the first array element. Every editable
        /// column is replaced, but the creator and creation time are left as they were.
        /// </summary>
        internal bool DB_UpdateMPGZoomMasterDetails(DC_MPGZoomMasterDetails[] MPGZoomMasterDetails)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDT = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[14];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine(@"Update " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..MPG_Zoom_Master WITH(ROWLOCK) ");
                strSQL.AppendLine(@" Set Zoom_Button_Id = @Zoom_Button_Id , ");
                strSQL.AppendLine(@" Left_Blotter_BCM_Id = @Left_Blotter_BCM_Id , ");
                strSQL.AppendLine(@" Left_Blotter_Column = @Left_Blotter_Column , ");
                strSQL.AppendLine(@" Left_Blotter_Column_DataType = @Left_Blotter_Column_DataType, ");
                strSQL.AppendLine(@" New_Object = @New_Object , ");
                strSQL.AppendLine(@" Right_Blotter_BCM_Id = @Right_Blotter_BCM_Id , ");
                strSQL.AppendLine(@" Right_Blotter_Column = @Right_Blotter_Column , ");
                strSQL.AppendLine(@" priority = @Priority, ");
                strSQL.AppendLine(@" Right_Blotter_Column_DataType = @Right_Blotter_Column_DataType,");
                strSQL.AppendLine(@" Zoom_Master_Active_YN = @Zoom_Master_Active_YN, ");
                strSQL.AppendLine(@" Width = @Width, ");
                strSQL.AppendLine(@" Height = @Height, ");
                strSQL.AppendLine(@" Blotter_Column_Comparator = @Blotter_Column_Comparator ");
                // Only Zoom_Id selects the row, so a Zoom_Id that matches no row changes nothing.
                strSQL.AppendLine(@" where Zoom_Id = @Zoom_Id ");



                parameters[0] = oConn.GetINParameter("@Zoom_Button_Id", MPGZoomMasterDetails[0].Zoom_Button_Id, DbType.String);
                parameters[1] = oConn.GetINParameter("@Left_Blotter_BCM_Id", MPGZoomMasterDetails[0].Left_Blotter_BCM_Id.ToString(), DbType.Int64);
                parameters[2] = oConn.GetINParameter("@Left_Blotter_Column", MPGZoomMasterDetails[0].Left_Blotter_Column, DbType.String);
                parameters[3] = oConn.GetINParameter("@Left_Blotter_Column_DataType", MPGZoomMasterDetails[0].Left_Blotter_Column_DataType, DbType.String);
                parameters[4] = oConn.GetINParameter("@New_Object", MPGZoomMasterDetails[0].New_Object, DbType.String);
                parameters[5] = oConn.GetINParameter("@Right_Blotter_BCM_Id", MPGZoomMasterDetails[0].Right_Blotter_BCM_Id.ToString(), DbType.Int64);
                parameters[6] = oConn.GetINParameter("@Right_Blotter_Column", MPGZoomMasterDetails[0].Right_Blotter_Column, DbType.String);
                parameters[7] = oConn.GetINParameter("@Right_Blotter_Column_DataType", MPGZoomMasterDetails[0].Right_Blotter_Column_DataType, DbType.String);
                parameters[8] = oConn.GetINParameter("@Priority", MPGZoomMasterDetails[0].Priority.ToString(), DbType.Int64);
                // Slot 9 holds the Zoom_Id key, which is only used in the where clause.
                parameters[9] = oConn.GetINParameter("@Zoom_Id", MPGZoomMasterDetails[0].Zoom_Id.ToString(), DbType.Int64);
                parameters[10] = oConn.GetINParameter("@Zoom_Master_Active_YN", MPGZoomMasterDetails[0].Zoom_Master_Active_YN, DbType.String);
                parameters[11] = oConn.GetINParameter("@Width", MPGZoomMasterDetails[0].Width, DbType.String);
                parameters[12] = oConn.GetINParameter("@Height", MPGZoomMasterDetails[0].Height, DbType.String);
                parameters[13] = oConn.GetINParameter("@Blotter_Column_Comparator", MPGZoomMasterDetails[0].Blotter_Column_Comparator, DbType.String);

                if (oConn.ExecuteSQL(strSQL.ToString(), parameters))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_UpdateMPGZoomMasterDetails' " + e.InnerException.ToString());
                }
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Deletes the zoom rows listed in the comma-separated zoomIDs, but only those that belong
        /// to the button zoomBtnID.
        /// </summary>
        internal bool DB_DeleteMPGZoomMasterDetails(string zoomIDs, string zoomBtnID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDT = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine(@" Delete from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..MPG_Zoom_Master WITH(ROWLOCK) ");
                // Each id gets its own parameter: for "12, 15" the ids are trimmed and bound to
                // @zoomID0 and @zoomID1, giving "in ( @zoomID0, @zoomID1 )". An empty zoomIDs
                // still yields one parameter holding "".
                string[] ids = zoomIDs.Split(',');
                List<IDbDataParameter> paramList = new List<IDbDataParameter>();
                StringBuilder idNames = new StringBuilder();
                for (int i = 0; i < ids.Length; i++)
                {
                    if (i > 0)
                    {
                        idNames.Append(", ");
                    }
                    idNames.Append("@zoomID" + i);
                    paramList.Add(oConn.GetINParameter("@zoomID" + i, ids[i].Trim(), DbType.String));
                }
                strSQL.AppendLine(@" where Zoom_Id in ( " + idNames.ToString() + " ) ");
                // This extra condition limits the delete to rows under the given button, even when
                // an id in the list belongs to another button.
                strSQL.AppendLine(@" and Zoom_Button_Id in ( @zoomBtnID )");
                paramList.Add(oConn.GetINParameter("@zoomBtnID", zoomBtnID, DbType.String));
                // The fixed two-slot array made above is replaced by the list, whose length is the
                // number of ids plus one.
                parameters = paramList.ToArray();
                if (oConn.ExecuteSQL(strSQL.ToString(), parameters))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_DeleteMPGZoomMasterDetails' " + e.InnerException.ToString());
                }
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Reads the common-data rows whose Data_Type equals template_code exactly, oldest first by
        /// COMMONDATA_ID.
        /// </summary>
        internal DataTable DB_BOProcessing_CommonData(string template_code)
        {
            StringBuilder oSB = new StringBuilder();


            try
            {
                // Unlike the other methods, this one does not clear the shared accessor
                // afterwards, so later calls to it reuse this accessor.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] parms = new IDbDataParameter[1];
                parms[0] = oConn.GetINParameter("@template_code", template_code, DbType.String);


                oSB.Append("SELECT Data_Type , Data_Value, Misc1, Misc2, Misc3 ");
                oSB.AppendLine("From ");
                oSB.Append(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD WITH (NOLOCK) ");
                oSB.AppendLine("Where ");
                oSB.AppendLine("CD.Data_Type = @template_code ");
                oSB.AppendLine("ORDER BY COMMONDATA_ID ASC ");

                return oConn.GetDataTable(oSB.ToString(), parms);
            }
            catch (Exception t)
            {
                // On failure, any open transaction on the accessor is rolled back, the base
                // exception and stack trace go to the debug log, and the error is rethrown as a
                // PelroRioServiceException that keeps the original exception.
                oConn.RollBackTransaction(true);
                oLogger.LogDebugMessage("DB_BOProcessing_CommonData Error : " + t.GetBaseException().ToString());
                oLogger.LogDebugMessage("DB_BOProcessing_CommonData Stack : " + t.StackTrace);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(t);
            }

        }
    }
}
