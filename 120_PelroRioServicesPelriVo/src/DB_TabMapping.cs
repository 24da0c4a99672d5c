/*
 * Serves the tab-mapping screens with lookups (active tabs, a template's tab mappings, queues of a
 * workflow type, users, workflow types) and saves ucp_tabcontrol rows. Each method fetches a new
 * accessor into the shared oConn field, builds its SQL in the shared strSQL and returns a
 * DataTable or a success flag. The two write methods open a transaction on oConn. Their catch
 * blocks roll back and set oConn to null, and their finally blocks commit only while oConn is
 * still set, so a rolled-back transaction is not committed. Calls on one instance must not
 * overlap.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.PelriVo
{
    class DB_TabMapping
    {
        /// <summary>
        /// Shared query builder; each method starts a new one.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Shared accessor; in the write methods, whether this is still non-null decides if a
        /// finally block commits.
        /// </summary>
        private IFINIQDBAccess oConn;

        /// <summary>
        /// Takes an object and calls ToString, so non-string values are quoted the same way, and
        /// doubles single quotes (it's becomes it''s). Null stays null, and string concatenation
        /// turns null into an empty string, so a null property is written as ''.
        /// </summary>
        private static string SqlEscape(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns every active ('Y') row of UCP_Intersection_Field_Master whose UCIF_Misc1 is
        /// 'Tab'.
        /// </summary>
        internal DataTable DB_GetTabDetails()
        {
            DataTable dtGetTabDetails = new DataTable();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();

            try
            {

                strSQL.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master");
                strSQL.AppendLine(" where UCIF_Misc1 = 'Tab' and UCIF_Active_YN = 'Y' ");
                
                dtGetTabDetails = (DataTable)(oConn.GetDataTable(strSQL.ToString()));

            }
            catch (Exception expObj)
            {
                throw expObj;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            return dtGetTabDetails;
        }

        /// <summary>
        /// Returns all ucp_tabcontrol rows for one template, comparing the template id as a quoted
        /// literal.
        /// </summary>
        internal DataTable DB_GetTabMappingDetails(string TemplateID)
        {
            DataTable dtGetTabMappingDetails = new DataTable();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();

            try
            {
                strSQL.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol");
                strSQL.AppendLine(" where UTC_Template_Id =  '"+ SqlEscape(TemplateID) + "'");

                dtGetTabMappingDetails = (DataTable)(oConn.GetDataTable(strSQL.ToString()));

            }
            catch (Exception expObj)
            {
                throw expObj;
            }
            finally
            {
                oConn = null;
            }
            return dtGetTabMappingDetails;
        }

        /// <summary>
        /// Returns the queues of one workflow type. WorkflowID is an int, so it is appended
        /// unquoted as digits; for example, 3 gives QM_Workflow_Type_ID = 3.
        /// </summary>
        internal DataTable DB_GetQueueDetails(int WorkflowID )
        {
            DataTable dtGetQueueDetails = new DataTable();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();
            try
            {

                //To Get Queue List
                strSQL.AppendLine("select QM_ID, QM_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster WITH(NOLOCK)");
                strSQL.AppendLine(" where QM_Workflow_Type_ID = " + WorkflowID.ToString());

                dtGetQueueDetails = (DataTable)(oConn.GetDataTable(strSQL.ToString()));

            }
            catch (Exception expObj)
            {
                throw expObj;
            }
            finally
            {
                oConn = null;
            }
            return dtGetQueueDetails;
        }

        /// <summary>
        /// Returns u_id and Name for every row in Users, with no filter.
        /// </summary>
        internal DataTable DB_GetGroupDetails()
        {
            DataTable dtGetGroupDetails = new DataTable();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();

            try
            {
                //To Get Group List
                strSQL.AppendLine("select u_id , Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Users");

                dtGetGroupDetails = (DataTable)(oConn.GetDataTable(strSQL.ToString()));

            }
            catch (Exception expObj)
            {
                throw expObj;
            }
            finally
            {
                oConn = null;
            }
            return dtGetGroupDetails;
        }

        /// <summary>
        /// Returns WTM_ID and WTM_Code for every workflow type.
        /// </summary>
        internal DataTable DB_GetWorkflowType()
        {
            DataTable dtGetWorkflowType = new DataTable();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();

            try
            {
                strSQL.AppendLine("select WTM_ID , WTM_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master");

                dtGetWorkflowType = (DataTable)(oConn.GetDataTable(strSQL.ToString()));

            }
            catch (Exception expObj)
            {
                throw expObj;
            }
            finally
            {
                oConn = null;
            }
            return dtGetWorkflowType;
        }

        /// <summary>
        /// Returns true when some ucp_tabcontrol row already has UTC_ID equal to TabMapID, and
        /// false otherwise.
        /// </summary>
        internal bool DB_CheckDuplTabDetails(string TabMapID)
        {
            DataTable dtDuplTabDetails = new DataTable();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();

            try
            {
                strSQL.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol");
                strSQL.AppendLine(" where UTC_ID =  '"+ SqlEscape(TabMapID) + "'");

                dtDuplTabDetails = (DataTable)(oConn.GetDataTable(strSQL.ToString()));
                if (dtDuplTabDetails.Rows.Count > 0)
                {
                    return true;
                }
              

                return false;
            }
            catch (Exception expObj)
            {

                oConn = null;

                throw expObj;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Upserts a tab mapping. A row that already matches group name, mode, workflow, queue and
        /// template is updated in place; otherwise a new row is inserted with LoginID and the
        /// current time as creator stamps. Both statements run inside the transaction begun on
        /// oConn, and the method returns the ExecuteSQL result.
        /// </summary>
        internal bool DB_InsertTabMapping(DC_TabMappingDetails TabMappingDetails, string TabMapID, string LoginID)
        {
            DataTable dtduplTabMappingDetails = new DataTable();
            DataTable dtToDup = new DataTable();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();

            oConn.BeginTransaction(OnErrorAction.RollBack);

            try
            {
                //Check for duplicates
                strSQL.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol");
                // All five key values are compared as quoted literals, so matching is done on
                // their text form.
                strSQL.AppendLine(" where  UTC_Group_Name =  '" + SqlEscape(TabMappingDetails.UTC_Group_Name) + "'");
                strSQL.AppendLine(" and UTC_Mode =  '" + SqlEscape(TabMappingDetails.UTC_Mode) + "'");
                strSQL.AppendLine(" and  UTC_WFM_ID =  '" + SqlEscape(TabMappingDetails.UTC_WFM_ID) + "'");
                strSQL.AppendLine(" and  UTC_QM_ID =  '" + SqlEscape(TabMappingDetails.UTC_QM_ID) + "'");
                strSQL.AppendLine(" and  UTC_Template_Id =  '" + SqlEscape(TabMappingDetails.UTC_Template_Id) + "'");

                dtduplTabMappingDetails = (DataTable)(oConn.GetDataTable(strSQL.ToString()));
                // The builder is cleared after the duplicate lookup so the UPDATE or INSERT starts
                // from an empty string.
                strSQL.Clear();
                //To Check if Duplicate record
                if (dtduplTabMappingDetails.Rows.Count > 0)
                {
                    // Only the first matching row is updated. Its UTC_ID comes from the database
                    // and is appended unquoted, and the template condition narrows the UPDATE
                    // further.
                    string UTC_ID = dtduplTabMappingDetails.Rows[0]["UTC_ID"].ToString();

                    //If Duplicate record is available, update it

                    try
                    {
                        strSQL.AppendLine(" Update "+ PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol WITH (ROWLOCK) Set ");
                        strSQL.AppendLine("  UTC_Group_Name = '" + SqlEscape(TabMappingDetails.UTC_Group_Name) + "',");
                        strSQL.AppendLine("  UTC_Mode = '" + SqlEscape(TabMappingDetails.UTC_Mode) + "',");
                        strSQL.AppendLine("  UTC_Active_YN = '" + SqlEscape(TabMappingDetails.UTC_Active_YN) + "',");
                        strSQL.AppendLine("  UTC_Tab_ID = '" + SqlEscape(TabMappingDetails.UTC_Tab_ID) + "',");
                        strSQL.AppendLine("  UTC_Tab_Name = '" + SqlEscape(TabMappingDetails.UTC_Tab_Name) + "',");
                        strSQL.AppendLine("  UTC_Type = '" + SqlEscape(TabMappingDetails.UTC_Type) + "',");
                        strSQL.AppendLine("  UTC_WFM_ID = '" + SqlEscape(TabMappingDetails.UTC_WFM_ID) + "',");
                        strSQL.AppendLine("  UTC_QM_ID = '" + SqlEscape(TabMappingDetails.UTC_QM_ID) + "'");
                        strSQL.AppendLine(" where UTC_ID = " + UTC_ID);
                        strSQL.AppendLine(" and UTC_Template_Id = '"+ SqlEscape(TabMappingDetails.UTC_Template_Id) + "'");
                       
                        // Returning true here leaves oConn set, so the outer finally commits.
                        if (oConn.ExecuteSQL(strSQL.ToString()))
                        { return true; }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                    }
                    catch (Exception expObj)
                    {
                        // Nulling oConn after the rollback stops the outer catch from rolling back
                        // again and the outer finally from committing.
                        oConn.RollBackTransaction(true);
                        oConn = null;

                        throw expObj;
                    }
                }
                
                else
                {
                    //Insert Into DB

                    try
                    {
                        strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol WITH (ROWLOCK) ");
                        strSQL.AppendLine(" (");
                        strSQL.AppendLine("  UTC_Group_Name,  ");
                        strSQL.AppendLine("  UTC_Mode, ");
                        strSQL.AppendLine("  UTC_Active_YN, ");
                        strSQL.AppendLine("  UTC_Tab_ID, ");
                        strSQL.AppendLine("  UTC_Tab_Name, ");
                        strSQL.AppendLine("  UTC_Template_Id,");
                        strSQL.AppendLine("  UTC_Type, ");
                        strSQL.AppendLine("  UTC_WFM_ID, ");
                        strSQL.AppendLine("  UTC_QM_ID, ");
                        strSQL.AppendLine("  UTC_Created_By,");
                        strSQL.AppendLine(" UTC_Created_At");
                        strSQL.AppendLine("  ) ");
                        strSQL.AppendLine(" VALUES(");
                        strSQL.AppendLine("  '" + SqlEscape(TabMappingDetails.UTC_Group_Name) + "'");
                        strSQL.AppendLine("  ,'" + SqlEscape(TabMappingDetails.UTC_Mode) + "'");
                        strSQL.AppendLine("  ,'" + SqlEscape(TabMappingDetails.UTC_Active_YN) + "'");
                        strSQL.AppendLine("  ,'" + SqlEscape(TabMappingDetails.UTC_Tab_ID) + "'");
                        strSQL.AppendLine("  ,'" + SqlEscape(TabMappingDetails.UTC_Tab_Name) + "'");
                        strSQL.AppendLine("  ,'" + SqlEscape(TabMappingDetails.UTC_Template_Id) + "'");
                        strSQL.AppendLine("  ,'" + SqlEscape(TabMappingDetails.UTC_Type) + "'");
                        strSQL.AppendLine("  ,'" + SqlEscape(TabMappingDetails.UTC_WFM_ID) + "' ");
                        strSQL.AppendLine("  ,'" + SqlEscape(TabMappingDetails.UTC_QM_ID) + "' ");
                        strSQL.AppendLine("  ,'" + SqlEscape(LoginID) + "' ");
                        // The creation time comes from the database server's GETDATE(), not the
                        // application clock.
                        strSQL.AppendLine("  ,Getdate() ");
                        strSQL.AppendLine("  ) ");

                        if (oConn.ExecuteSQL(strSQL.ToString()))
                        { return true; }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                    }
                    catch (Exception expObj)
                    {
                        oConn.RollBackTransaction(true);
                        oConn = null;

                        throw expObj;
                    }

                    finally
                    {
                        // This inner finally commits the insert and nulls oConn, so the outer
                        // finally finds oConn null and does not commit a second time.
                        if (oConn !=null )
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        oConn = null;
                    }
                }
            }
            catch (Exception expObj)
            {
                // When an inner catch rethrows, oConn is already null here. This rollback
                // therefore runs only for exceptions raised before the inner try blocks, such as
                // in the duplicate lookup or while reading UTC_ID.
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
                oConn = null;

                throw expObj;
            }

            finally
            {
                // Commits when oConn is still set, which happens after the UPDATE branch returns;
                // the INSERT branch has already committed and cleared it.
                if (oConn != null)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }

                oConn = null;
                strSQL = null;
            }

            
        }

        /// <summary>
        /// Updates the ucp_tabcontrol row identified by TabMapID within the given template. Unlike
        /// DB_InsertTabMapping, it makes no duplicate check and leaves the creator columns
        /// unchanged.
        /// </summary>
        internal bool DB_UpdateTabMapping(DC_TabMappingDetails TabMappingDetails, string TabMapID)
        {
            DataTable dtduplTabMappingDetails = new DataTable();
            DataTable dtToDup = new DataTable();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();

            oConn.BeginTransaction(OnErrorAction.RollBack);

            //If we are in edit mode

                    try
                    {
                       strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol WITH (ROWLOCK) Set ");
                        strSQL.AppendLine("  UTC_Group_Name = '" + SqlEscape(TabMappingDetails.UTC_Group_Name) + "',");
                        strSQL.AppendLine("  UTC_Mode = '" + SqlEscape(TabMappingDetails.UTC_Mode) + "',");
                        strSQL.AppendLine("  UTC_Active_YN = '" + SqlEscape(TabMappingDetails.UTC_Active_YN) + "',");
                        strSQL.AppendLine("  UTC_Tab_ID = '" + SqlEscape(TabMappingDetails.UTC_Tab_ID) + "',");
                        strSQL.AppendLine("  UTC_Tab_Name = '" + SqlEscape(TabMappingDetails.UTC_Tab_Name) + "',");
                        strSQL.AppendLine("  UTC_Type = '" + SqlEscape(TabMappingDetails.UTC_Type) + "',");
                        strSQL.AppendLine("  UTC_WFM_ID = '" + SqlEscape(TabMappingDetails.UTC_WFM_ID) + "',");
                        strSQL.AppendLine("  UTC_QM_ID = '" + SqlEscape(TabMappingDetails.UTC_QM_ID) + "'");
                        // A row changes only when both UTC_ID and the template id match.
                        strSQL.AppendLine(" where UTC_ID = '" + SqlEscape(TabMapID) + "'");
                        strSQL.AppendLine(" and UTC_Template_Id = '" + SqlEscape(TabMappingDetails.UTC_Template_Id) + "'");

                        if (oConn.ExecuteSQL(strSQL.ToString()))
                        { return true; }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                    }

                    catch (Exception expObj)
                    {
                        // As in DB_InsertTabMapping, nulling oConn after the rollback makes the
                        // finally block skip the commit.
                        oConn.RollBackTransaction(true);
                        oConn = null;

                        throw expObj;
                    }
                    finally
                    {
                        if (oConn != null)
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        oConn = null;
                    }
        }
    }

}
