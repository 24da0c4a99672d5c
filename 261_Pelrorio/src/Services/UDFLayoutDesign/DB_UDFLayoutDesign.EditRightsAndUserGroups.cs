/*
 * Data-access methods for the UDF layout designer that build SQL Server statements as text against
 * tables in the common database and run them through a database accessor. Most methods follow one
 * pattern. They store a new accessor in the shared oConn field and a new builder in the shared SQL
 * field, append statements, and execute them. Any failure is rethrown as a FaultException carrying
 * the innermost exception's message, and finally clears both fields. Insert_Intersection_Field and
 * Add_Group call the Check_ methods for each row to choose between UPDATE and INSERT, then run all
 * statements as one batch; those checks replace oConn as a side effect, so the batch executes on
 * the accessor the last check created. String values are embedded as quoted literals through
 * SqlLiteral.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.DataContracts.UDFLayoutDesign;
using System.ServiceModel;

using System.ServiceModel.Activation;


using System.Data.Odbc;
using System.Security.Permissions;


using Microsoft.SqlServer.Server;
using PelroRio.DataContracts;
using System.Net.Mail;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;


namespace PelroRio.Services.UDFLayoutDesign
{
    partial class DB_UDFLayoutDesign
    {

        /// <summary>
        /// Turns a value into text for placing between single quotes in SQL. Null becomes an empty
        /// string, so the column receives '' rather than NULL. Each single quote is doubled, so
        /// it's becomes it''s. Callers write the surrounding quotes themselves.
        /// </summary>
        private static string SqlLiteral(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        #region Select


        #region Select DB_Get_Worflow


        /// <summary>
        /// Returns the distinct WTM_Code, WTM_ID and WB_Workflow_Type_Code combinations found by
        /// joining the template-to-workflow map, the workflow type master and the workflow buttons,
        /// preceded by a synthetic row of 'All' with ID 0.
        /// </summary>
        public DataTable DB_Get_Worflow(string strTemplateId)
        {
            SQL = new StringBuilder();
            // Table names are written as database..table using the common database name, so the
            // statement names that database explicitly rather than relying on the connection's
            // current one.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // UNION also removes duplicate rows. The final ORDER BY sorts on
                // WB_Workflow_Type_Code, and the synthetic row's value there is 'All', so that row
                // takes its alphabetical place among the real codes rather than necessarily coming
                // first.
                SQL.AppendLine("SELECT 'All' As WTM_Code, 0 As WTM_ID,'All' As WB_Workflow_Type_Code  UNION SELECT distinct WTM_Code,WTM_ID,WB_Workflow_Type_Code ");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map tm WITH(NOLOCK), ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master WITH(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons WB WITH(NOLOCK) ");
                // The button table's workflow type ID is compared with the map's ID converted to
                // nvarchar, so this join condition is matched as text.
                SQL.AppendLine("WHERE WT_Workflow_Type_ID = WTM_ID  and WB.WB_Workflow_Type_ID=convert(nvarchar,TM.WT_Workflow_Type_ID)");
                // An empty template ID leaves the result unfiltered across all templates. A null
                // ID is not equal to "", so it adds the filter with SqlLiteral's empty text,
                // giving WT_Template_ID = ''.
                if (strTemplateId != "")
                {
                    SQL.AppendLine("AND WT_Template_ID = '" + SqlLiteral(strTemplateId) + "'");
                }
                SQL.AppendLine("Order by WB_Workflow_Type_Code");
                
                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Each method creates its own accessor and builder on entry, so clearing the
                // shared fields here leaves nothing from this call for the next one.
                oConn = null;
                SQL = null;
            }
        }

        #endregion

        #region Select Insert_Intersection_Field
        //Intersection Mapping
        public bool Insert_Intersection_Field(string strMode, UCP_intersectionFields[] objUCP_Intersection, string sUser)
        {
            // Saves an array of intersection mappings in one batch. Each element becomes an UPDATE
            // if a row with its Template_ID and Inter_ID already exists, otherwise an INSERT. The
            // statements are executed together and then committed or rolled back as a unit.
            try
            {
                int len;
                bool Exist = false;
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // COPY mode first deletes every mapping of the first element's template, executed
                // immediately and apart from the batch; templates of later elements are not
                // cleared. An empty array throws here and reaches the caller as a FaultException.
                // The duplicate flag is reset only on element 0.
                if (strMode.Equals("COPY") == true)
                {
                    SQL.AppendLine("DELETE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_intersection_mapping with(ROWLOCK) ");
                    SQL.AppendLine(" WHERE Template_ID = '" + objUCP_Intersection[0].Template_ID.ToString() + "'");
                    oConn.ExecuteSQL(SQL.ToString());
                    objUCP_Intersection[0].sDuplicateValFlag = false;
                }
                // A new builder is needed here; otherwise the DELETE text would be sent again as
                // part of the batch.
                SQL = new StringBuilder();

                for (len = 0; len <= objUCP_Intersection.Length - 1; len++)
                {
                    Exist = false;

                    // Check_intersectionField assigns a new accessor to oConn and begins a
                    // transaction on it. After the loop, oConn is therefore the accessor from the
                    // last element's check, and the batch, commit and rollback below all run on
                    // it. The check uses its own local StringBuilder, so the batch accumulating in
                    // SQL is left intact.
                    if (Check_intersectionField(objUCP_Intersection[len].Template_ID, objUCP_Intersection[len].Intersection_Field, objUCP_Intersection[len].Inter_ID))
                    {
                        Exist = true;
                    }
                    else
                    {
                        Exist = false;
                    }
                  
                    if (Exist == true)
                    {
                        
                        // Rewrites every editable column from the element and stamps UpdatedAt and
                        // UpdatedBy. Template_ID and Inter_ID only locate the row and are never
                        // changed.
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_intersection_mapping WITH (ROWLOCK)  ");
                        SQL.AppendLine("SET UCP_Clone_Field='" + SqlLiteral(objUCP_Intersection[len].UCP_Clone_Field) + "'");
                        SQL.AppendLine(",Intersection_Field='" + SqlLiteral(objUCP_Intersection[len].Intersection_Field) + "'");
                        SQL.AppendLine(",UCP_Clone_Sum='" + SqlLiteral(objUCP_Intersection[len].UCP_Clone_Sum) + "'");
                        SQL.AppendLine(",UCP_Clone_Count='" + SqlLiteral(objUCP_Intersection[len].UCP_Clone_Count) + "',UCP_Field_Dir='" + SqlLiteral(objUCP_Intersection[len].UCP_Field_Dir) + "'");
                        SQL.AppendLine(",UCP_Sum_Dir='" + SqlLiteral(objUCP_Intersection[len].UCP_Sum_Dir) + "',UCP_Count_Dir='" + SqlLiteral(objUCP_Intersection[len].UCP_Count_Dir) + "',Deal_Dir='" + SqlLiteral(objUCP_Intersection[len].Deal_Dir) + "'");
                        SQL.AppendLine(",Field_Visible_YN='" + SqlLiteral(objUCP_Intersection[len].Field_Visible_YN) + "'");
                        SQL.AppendLine(",Active_YN='" + SqlLiteral(objUCP_Intersection[len].Active_YN) + "'");
                        SQL.AppendLine(",Misc1='" + SqlLiteral(objUCP_Intersection[len].Misc1) + "'");
                        SQL.AppendLine(",Misc2='" + SqlLiteral(objUCP_Intersection[len].Misc2) + "'");
                        SQL.AppendLine(",Misc3='" + SqlLiteral(objUCP_Intersection[len].Misc3) + "'");
                        SQL.AppendLine(",Misc5='" + SqlLiteral(objUCP_Intersection[len].Misc5) + "'");
                        SQL.AppendLine(",Cascade_YN='" + SqlLiteral(objUCP_Intersection[len].Cascade_YN) + "'");
                        SQL.AppendLine(",UCP_Mode='" + SqlLiteral(objUCP_Intersection[len].UCP_Mode) + "'");
                        SQL.AppendLine(",UpdatedAt=getdate()");
                        SQL.AppendLine(",UpdatedBy='" + SqlLiteral(sUser) + "'");
                        SQL.AppendLine(",Application='" + SqlLiteral(objUCP_Intersection[len].Application) + "'");
                        SQL.AppendLine(",Restrict_WFL_Button='" + SqlLiteral(objUCP_Intersection[len].Restrict_WFL_Button) + "'");
                        SQL.AppendLine(" WHERE Template_ID = '" + objUCP_Intersection[len].Template_ID.ToString() + "'");
                        SQL.AppendLine("AND Inter_ID='" + objUCP_Intersection[len].Inter_ID.ToString() + "'");
                    }
                    else
                    {
                        // Inter_ID is not in the column list, so the new row's ID comes from the
                        // database. Template_ID is written unquoted as a number here, while the
                        // WHERE clauses quote it.
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_intersection_mapping WITH (ROWLOCK)  ");
                        SQL.AppendLine("(Intersection_Field,UCP_Clone_Field,Template_ID,UCP_Clone_Sum,UCP_Clone_Count,UCP_Field_Dir");
                        SQL.AppendLine(",Application");
                        SQL.AppendLine(",Restrict_WFL_Button");
                        SQL.AppendLine(",UCP_Sum_Dir,UCP_Count_Dir,Deal_Dir,Field_Visible_YN,Active_YN,Misc1,Misc2,Cascade_YN,UCP_Mode,Misc3,Misc5,CreatedAt,CreatedBy) VALUES (");
                        SQL.AppendLine("'" + SqlLiteral(objUCP_Intersection[len].Intersection_Field) + "'," + "'" + SqlLiteral(objUCP_Intersection[len].UCP_Clone_Field) + "'," + objUCP_Intersection[len].Template_ID.ToString());
                        SQL.AppendLine(",'" + SqlLiteral(objUCP_Intersection[len].UCP_Clone_Sum) + "'," + "'" + SqlLiteral(objUCP_Intersection[len].UCP_Clone_Count) + "'," + "'" + SqlLiteral(objUCP_Intersection[len].UCP_Field_Dir) + "'");
                        SQL.AppendLine(",'" + SqlLiteral(objUCP_Intersection[len].Application) + "'");
                        SQL.AppendLine(",'" + SqlLiteral(objUCP_Intersection[len].Restrict_WFL_Button) + "'");
                        SQL.AppendLine(",'" + SqlLiteral(objUCP_Intersection[len].UCP_Sum_Dir) + "'," + "'" + SqlLiteral(objUCP_Intersection[len].UCP_Count_Dir) + "'," + "'" + SqlLiteral(objUCP_Intersection[len].Deal_Dir) + "'");
                        SQL.AppendLine(",'" + SqlLiteral(objUCP_Intersection[len].Field_Visible_YN) + "'");
                        SQL.AppendLine(",'" + SqlLiteral(objUCP_Intersection[len].Active_YN) + "'," + "'" + SqlLiteral(objUCP_Intersection[len].Misc1) + "'," + "'" + SqlLiteral(objUCP_Intersection[len].Misc2) + "','" + SqlLiteral(objUCP_Intersection[len].Cascade_YN) + "','" + SqlLiteral(objUCP_Intersection[len].UCP_Mode) + "','" + SqlLiteral(objUCP_Intersection[len].Misc3) + "','" + SqlLiteral(objUCP_Intersection[len].Misc5) + "',getdate(),'" + SqlLiteral(sUser) + "')");
                    }
                   
                }
                // A true result from the batch commits, with rollback as the error action; a false
                // result rolls back and returns false.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                oConn.RollBackTransaction(true);
                return false;

            }
            catch (Exception ex)
            {
                // A failure anywhere, including inside a check, rolls back on the current oConn
                // before the message is rethrown.
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Reports whether a mapping row exists for the given template and Inter_ID; a null table
        /// or zero rows gives false. It also replaces the shared oConn with a new accessor and
        /// begins a rollback-on-error transaction that is left open. Insert_Intersection_Field
        /// commits or rolls back that transaction.
        /// </summary>
        public bool Check_intersectionField(long templateID, string IntersectionField, long ID)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                DataTable OutputTable = new DataTable();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_intersection_mapping  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE Template_ID = '" + templateID.ToString() + "'");
                SQL.AppendLine(" AND Inter_ID = '" + ID.ToString() + "'");
                oConn.BeginTransaction(OnErrorAction.RollBack);
                OutputTable = oConn.GetDataTable(SQL.ToString());
                if (OutputTable != null && OutputTable.Rows.Count > 0)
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
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
            }
        }
        #endregion

        #region Select Add EDIT RIGHT
        /// <summary>
        /// Saves edit-right rows in one batch. An ER_ID of -1 always inserts without a lookup; any
        /// other ID is looked up with Check_EditRights and updated if found, otherwise inserted.
        /// For example, elements with IDs -1 and 12, where 12 exists, produce one INSERT and one
        /// UPDATE in the same string.
        /// </summary>
        public bool Add_Group(ucp_get_group_data[] objUCP_AddGroup)
        {
            try
            {
                int len;
                bool Exist = false;
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                for (len = 0; len < objUCP_AddGroup.Length; len++)
                {
                 
                    Exist = false;

                    if (objUCP_AddGroup[len].ER_ID == -1)
                    {
                        Exist = false;
                    }
                    else if (Check_EditRights(objUCP_AddGroup[len].ER_ID.ToString()) == true)
                    {
                        Exist = true;
                    }
                    else
                    {
                        Exist = false;
                    }
                    if (Exist == true)
                    {

                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights WITH (ROWLOCK)  ");
                        SQL.AppendLine("SET ER_Group_Name ='" + SqlLiteral(objUCP_AddGroup[len].ER_Group_Name) + "'");
                        SQL.AppendLine(",ER_UDF_Field='" + SqlLiteral(objUCP_AddGroup[len].ER_UDF_Field) + "'");
                        SQL.AppendLine(",ER_Template_Id='" + SqlLiteral(objUCP_AddGroup[len].ER_Template_Id.ToString()) + "'");
                        SQL.AppendLine(",ER_Active_YN='" + SqlLiteral(objUCP_AddGroup[len].ER_Active_YN) + "'");
                        SQL.AppendLine(",ER_GroupUDF='" + SqlLiteral(objUCP_AddGroup[len].ER_GroupUDF) + "'");
                        SQL.AppendLine(",ER_Queue='" + SqlLiteral(objUCP_AddGroup[len].ER_Queue) + "'");
                        SQL.AppendLine(",ER_Group_ID='" + SqlLiteral(objUCP_AddGroup[len].ER_Group_ID) + "'");
                        SQL.AppendLine(",ER_Group_Type='" + SqlLiteral(objUCP_AddGroup[len].ER_Group_Type) + "'");
                        SQL.AppendLine(",ER_Visible_YN='" + SqlLiteral(objUCP_AddGroup[len].ER_Visible_YN) + "'");
                        SQL.AppendLine(",ER_Created_By='" + SqlLiteral(objUCP_AddGroup[len].ER_Created_By) + "'");
                        // The update also sets ER_Created_At to the current time and overwrites
                        // ER_Created_By from the element.
                        SQL.AppendLine(",ER_Created_At=getdate()");
                        SQL.AppendLine(",ER_Misc4='" + SqlLiteral(objUCP_AddGroup[len].ER_Misc4) + "'");
                        SQL.AppendLine(",ER_Type='" + SqlLiteral(objUCP_AddGroup[len].ER_Type) + "'");
                        SQL.AppendLine(",ER_Target_Value='" + SqlLiteral(objUCP_AddGroup[len].ER_Target_Value) + "'");
                        SQL.AppendLine(" WHERE ER_ID ='" + objUCP_AddGroup[len].ER_ID.ToString() + "'");

                        // For a group row, the new name is copied onto its UDF rows, which are
                        // those whose ER_Group_ID equals this row's ER_ID. The comparison ignores
                        // case, so 'group' matches. A null ER_GroupUDF throws and reaches the
                        // caller as a FaultException.
                        if (objUCP_AddGroup[len].ER_GroupUDF.ToString().ToUpper() == "GROUP")
                        {
                            SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights WITH (ROWLOCK)");
                            SQL.AppendLine("SET ER_Group_Name='" + SqlLiteral(objUCP_AddGroup[len].ER_Group_Name) + "'");
                            SQL.AppendLine(" WHERE ER_Group_ID ='" + objUCP_AddGroup[len].ER_ID.ToString()  + "' and  ER_GroupUDF='UDF'");

                        }
                      

                    }
                    else
                    {
                        // ER_ID is left to the database. Every value, including ER_Template_Id, is
                        // inserted as a quoted literal.
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights WITH (ROWLOCK)  ");
                        SQL.AppendLine("(ER_Group_Name,ER_UDF_Field,ER_Template_Id,ER_Active_YN,ER_Created_By,ER_GroupUDF,ER_Group_ID,ER_Group_Type,");
                        SQL.AppendLine("ER_Visible_YN,ER_Misc4,ER_Type,ER_Target_Value,ER_Queue,ER_Created_At) VALUES (" );
                        SQL.AppendLine("'" + SqlLiteral(objUCP_AddGroup[len].ER_Group_Name) + "',");
                        SQL.AppendLine("'" + SqlLiteral(objUCP_AddGroup[len].ER_UDF_Field) + "',");
                        SQL.AppendLine("'" + SqlLiteral(objUCP_AddGroup[len].ER_Template_Id) + "',");
                        SQL.AppendLine("'" + SqlLiteral(objUCP_AddGroup[len].ER_Active_YN) + "',");
                        SQL.AppendLine("'" + SqlLiteral(objUCP_AddGroup[len].ER_Created_By) + "',");
                        SQL.AppendLine("'" + SqlLiteral(objUCP_AddGroup[len].ER_GroupUDF) + "',");
                        SQL.AppendLine("'" + SqlLiteral(objUCP_AddGroup[len].ER_Group_ID) + "',");
                        SQL.AppendLine("'" + SqlLiteral(objUCP_AddGroup[len].ER_Group_Type) + "',");
                        SQL.AppendLine("'" + SqlLiteral(objUCP_AddGroup[len].ER_Visible_YN) + "',");
                        SQL.AppendLine("'" + SqlLiteral(objUCP_AddGroup[len].ER_Misc4) + "',");
                        SQL.AppendLine("'" + SqlLiteral(objUCP_AddGroup[len].ER_Type) + "',");
                        SQL.AppendLine("'" + SqlLiteral(objUCP_AddGroup[len].ER_Target_Value) + "',");
                        SQL.AppendLine("'" + SqlLiteral(objUCP_AddGroup[len].ER_Queue) + "',");
                        SQL.AppendLine("getdate()");
                        SQL.AppendLine(")");
                    }

                }

                // The batch is executed once; no commit or rollback is issued here, and the
                // boolean result is returned as is.
                if (oConn.ExecuteSQL(SQL.ToString()) == true)
                {
                    return true;
                }

                return false;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region Select DB_Delete_UDFER
        /// <summary>
        /// Deletes the edit-right rows whose ER_IDs are listed, comma-separated, in ID, limited to
        /// the given template. For example, ID "5,7" with template 3 yields two DELETE statements
        /// in one batch, for ER_ID '5' and '7', each also requiring ER_Template_Id '3'.
        /// </summary>
        public bool DB_Delete_UDFER(int strtemplateID, string ID)
        {
            try
            {
                DataTable DT = new DataTable();

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParamList = new IDbDataParameter[2];

                // An empty ID still splits into one piece, '', producing a single DELETE for that
                // value. A null ID throws and reaches the caller as a FaultException.
                string[] Lead_GroupId_Splitvarlue = ID.Split(',');

                for (int len1 = 0; len1 <= Lead_GroupId_Splitvarlue.Length - 1; len1++)
                {
                    SQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights with(ROWLOCK)");
                    SQL.AppendLine("WHERE ER_ID='" + SqlLiteral(Lead_GroupId_Splitvarlue[len1]) + "'");
                    SQL.AppendLine("AND ER_Template_Id='" + strtemplateID.ToString() + "'");
                }

                // A false result rolls back; success returns true without an explicit commit here.
                if (oConn.ExecuteSQL(SQL.ToString(), oParamList))
                {
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        #endregion
        /// <summary>
        /// Lists users whose [Group] column is not null, ordered by U_Id. An empty search returns
        /// all of them; other text filters Name by substring. A null search is not equal to
        /// string.Empty, so it adds an empty pattern, LIKE '%%', which matches every non-null name.
        /// </summary>
        public DataTable Get_GroupID(string sSearch)
        {
            try
            {
                DataTable DT = new DataTable();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("select U_Id,U_Status,Name,[Group],Address,Mobile,Phone,Fax,Email,Role,Users_Entity_Id,U_LogonHoursBitmap ");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Users WITH (NOLOCK)");
                SQL.AppendLine(" where [Group] is not null  ");
                if (sSearch != string.Empty)
                {
                    SQL.AppendLine(" And Name like '%" + SqlLiteral(sSearch) + "%'");
                }
                SQL.AppendLine(" order by U_Id asc ");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }



        #region Select Check_EditRights

        /// <summary>
        /// True when any UCP_Edit_Rights row has the given ER_ID. It keeps its own builder so a
        /// caller's batch in the shared SQL field survives. It does assign a new accessor to oConn
        /// and leaves it set.
        /// </summary>
        public bool Check_EditRights(string id)
        {
            StringBuilder SQL1 = null;
            try
            {
                DataTable OutputTable = new DataTable();

                SQL1 = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL1.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights WITH (NOLOCK)");
                SQL1.AppendLine("WHERE ER_ID = '" + SqlLiteral(id) + "'");
                OutputTable = oConn.GetDataTable(SQL1.ToString());
                if (OutputTable != null && OutputTable.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL1 = null;
            }
        }
        #endregion

        #region Select Mapped_UserGroup
        /// <summary>
        /// Returns the tab-control rows for one group name, template and type, which is the same
        /// key triple that Save_RM_User_Mapping deletes and rewrites.
        /// </summary>
        public DataTable Mapped_UserGroup(string RMId, string templateid, string type)
        {
            try
            {
                DataTable DT = new DataTable();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("select UTC_ID,UTC_Tab_Name,UTC_Tab_ID,UTC_Mode,UTC_Created_By,UTC_Created_At,UTC_Active_YN,UTC_Mics1,UTC_Mics2,UTC_Mics3,UTC_Mics4,UTC_Mics5,UTC_Group_Name,UTC_Template_Id,UTC_Type ");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_TabControl WITH (NOLOCK) ");
                SQL.AppendLine(" where UTC_Group_Name='" + SqlLiteral(RMId) + "'");
                SQL.AppendLine(" and UTC_Template_Id='" + SqlLiteral(templateid) + "'");
                SQL.AppendLine(" and UTC_Type='" + SqlLiteral(type) + "'");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Uses the same filter as Mapped_UserGroup and adds UTC_QM_ID, UTC_WFM_ID and
        /// UTC_Mapping_Type to the returned columns.
        /// </summary>
        public DataTable Get_Mapped_UserGroup(string RMId, string templateid, string type)
        {
            try
            {
                DataTable DT = new DataTable();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("select UTC_ID,UTC_Tab_Name,UTC_Tab_ID,UTC_Mode,UTC_Created_By,UTC_Created_At,UTC_Active_YN,UTC_Mics1,");
                SQL.AppendLine("UTC_Mics2,UTC_Mics3,UTC_Mics4,UTC_Mics5,UTC_Group_Name,UTC_Template_Id,UTC_Type,UTC_QM_ID,UTC_WFM_ID,UTC_Mapping_Type");
                SQL.AppendLine("  from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_TabControl WITH (NOLOCK)");
                SQL.AppendLine(" where UTC_Group_Name='" + SqlLiteral(RMId) + "'");
                SQL.AppendLine(" and UTC_Template_Id='" + SqlLiteral(templateid) + "'");
                SQL.AppendLine(" and UTC_Type='" + SqlLiteral(type) + "'");
               

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion

        #region Select Save_RM_User_Mapping
        // Tab Control
        public bool Save_RM_User_Mapping(string strRMGroupId, string[] usr_groupId, string createdBy, string strTemplateId, string[] usr_groupName, string type)
        {
            // Replaces the tab-control mapping for a group, template and type. Existing rows for
            // that triple are deleted. A single row is then inserted holding all selected IDs and
            // names as comma-joined text, marked active with an empty mode.
            try
            {

                DataTable DT = new DataTable();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string usr;
                string QueGroupName;
                usr = string.Empty;
                QueGroupName = string.Empty;
                DataTable DT1 = new DataTable();
                DataTable DT2 = new DataTable();
                string type1 = string.Empty;
                // Joins the IDs with commas, so {"3","8"} gives "3,8". The comma is skipped while
                // the text so far is empty, so a leading empty element adds nothing and no comma
                // follows it: {"", "4"} gives "4". A null array throws and reaches the caller as a
                // FaultException.
                foreach (string i in usr_groupId)
                {
                    if (usr == string.Empty)
                    {
                        usr = usr + i;
                    }
                    else
                    {
                        usr = usr + "," + i;
                    }
                }

                // The names are joined by the same rule and stored in UTC_Tab_Name.
                foreach (string gId in usr_groupName)
                {
                    if (QueGroupName == string.Empty)
                    {
                        QueGroupName = QueGroupName + gId;
                    }
                    else
                    {
                        QueGroupName = QueGroupName + "," + gId;
                    }
                }

                SQL = new StringBuilder();
                SQL.AppendLine("delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_TabControl with(ROWLOCK)");
                SQL.AppendLine(" where UTC_Group_Name='" + SqlLiteral(strRMGroupId) + "'");
                SQL.AppendLine(" and UTC_Template_Id='" + SqlLiteral(strTemplateId) + "'");
                SQL.AppendLine(" and UTC_Type='" + SqlLiteral(type) + "'");
                // The delete runs on its own and its result is not checked, so the insert below
                // goes ahead whether or not rows were removed.
                oConn.ExecuteSQL(SQL.ToString());

                SQL = new StringBuilder();

                // UTC_Tab_ID receives the joined IDs and UTC_Tab_Name the joined names; with empty
                // arrays both are ''.
                SQL = new StringBuilder();
                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol WITH (ROWLOCK)  ");
                SQL.AppendLine("(UTC_Tab_ID,UTC_Mode,UTC_Tab_Name,UTC_Active_YN,UTC_Group_Name,UTC_Created_By,UTC_Created_At,UTC_Template_Id,UTC_Type) VALUES (");
                SQL.AppendLine("'" + SqlLiteral(usr) + "','','" + SqlLiteral(QueGroupName) + "'");
                SQL.AppendLine(",'Y','" + SqlLiteral(strRMGroupId) + "','" + SqlLiteral(createdBy) + "',getdate(),'" + SqlLiteral(strTemplateId) + "','" + SqlLiteral(type) + "')");

                // Only a failed insert rolls back here; by then the delete above has already run.
                // A successful insert returns true without an explicit commit.
                if (oConn.ExecuteSQL(SQL.ToString()) == true)
                {
                    return true;
                }
                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion

        #region Select Get_ButtonTargetField
        /// <summary>
        /// Returns the field and display names of intersection fields marked 'button' in UCIF_Misc1
        /// whose UCIF_Misc2 equals the tab name, plus one blank row. UNION drops duplicate pairs.
        /// Ordering by Display_Name places the blank row ahead of every non-empty name.
        /// </summary>
        public DataTable Get_ButtonTargetField(string strTabName)
        {
            try
            {
                DataTable DT = new DataTable();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] paramList = new IDbDataParameter[1];

                SQL.AppendLine("Select '' as Field_Name,'' as Display_Name");
                SQL.AppendLine(" UNION ");
                SQL.AppendLine("select UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name " +
                    " from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master  WITH (NOLOCK)");
                SQL.AppendLine(" where UCIF_Misc1='button' and UCIF_Misc2='" + SqlLiteral(strTabName) + "'");
                SQL.AppendLine(" ORDER BY Display_Name");


                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        #endregion

        #region Select Get_Confirm_Engine_MappedTemplates

        /// <summary>
        /// Returns the distinct names of templates that have an active function definition for the
        /// given name and an active scheme-template link; a null template active flag counts as
        /// 'Y'. Unlike most methods here, a failure is rethrown as the caught exception rather than
        /// as a FaultException.
        /// </summary>
        public DataTable Get_MappedTemplates(string strFunctionName)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select distinct(TM.Template_Name)  from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Function_Definition UFD WITH (NOLOCK) join " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK)");
                SQL.AppendLine(" on UFD.UFD_Template_ID=TM.Template_id");
                SQL.AppendLine(" join "+PELRORIO_DBN.Instance().CommonDBName+"..Scheme_Template ST WITH (NOLOCK) on TM.Template_id=ST.ST_Template_ID");
                SQL.AppendLine(" where UFD_Function_Name='" + SqlLiteral(strFunctionName) + "'");
                SQL.AppendLine(" and UFD.UFD_Active_YN='Y' and ST.ActiveYN_Flag='Y'");
                SQL.Append(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        #endregion

        #region Select Get_Function_Name

        /// <summary>
        /// Lists objects from sys.objects of the database the accessor connects to, each row tagged
        /// with the DB_Name label set below.
        /// </summary>
        public DataTable Get_Function_Name(string Function_Type, string DB_name)
        {
            try
            {
                DataTable DT = new DataTable();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DB_name = "PELRORIO COMMON";
                SQL.AppendLine(" select '" + DB_name + "' as DB_Name,name,object_id,principal_id,schema_id,parent_object_id,type,type_desc,create_date,modify_date,is_ms_shipped,is_published,is_schema_published FROM sys.objects with (nolock) ");
                // The type argument is compared case-insensitively. "function" keeps the four
                // function object types and "sp" keeps stored procedures. Any other value adds no
                // WHERE clause, so every object is returned. A null type throws and is rethrown as
                // is.
                if (Function_Type.ToUpper() == "FUNCTION")
                {
                    SQL.AppendLine(" WHERE type in( 'TF' , 'FN','FT','IF')  ");
                }
                else if (Function_Type.ToUpper() == "SP")
                {
                    SQL.AppendLine(" WHERE type = 'P' ");
                }
                SQL.AppendLine("ORDER BY Name ");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region Select Check_Building_Blocks

        /// <summary>
        /// True when a UCP_Building_Blocks row has the given UBB_ID. The accessor is obtained
        /// before the try, so a failure there propagates unwrapped, while query failures become
        /// FaultExceptions. oConn is left set afterwards.
        /// </summary>
        public bool Check_Building_Blocks(string Id)
        {
            StringBuilder SQL = null;
            DataTable OutputTable = new DataTable();

            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {

                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE UBB_ID = '" + SqlLiteral(Id) + "' ");
                OutputTable = oConn.GetDataTable(SQL.ToString());
                if (OutputTable != null && OutputTable.Rows.Count > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Builds an action-class list from three parts: a blank entry, the codes of active tranche
        /// events, and every distinct action class in the rule source table.
        /// </summary>
        public DataTable DB_Get_ActionTypes()
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                // The UNIONs merge duplicates, so a code present in both tables appears once.
                // Wrapping the two sources in a derived table lets the outer ORDER BY sort the
                // combined list, with the blank entry ahead of every non-empty value.
                SQL.AppendLine(" select '' as RM_Action_Class union " + " SELECT * FROM ( SELECT TEM_Code AS RM_Action_Class FROM " + PELRORIO_DBN.Instance().CommonDBName);
                SQL.AppendLine("..Tranche_Event_Master WITH (NOLOCK)  WHERE TEM_Active_YN = 'Y' UNION ");
                SQL.AppendLine(" SELECT DISTINCT RM_Action_class AS RM_Action_class FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source  WITH (NOLOCK) ");
                SQL.AppendLine(") AS AT");
                SQL.AppendLine(" ORDER BY RM_Action_class ");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns a blank entry followed by the column names of Rule_Output_History, read from
        /// INFORMATION_SCHEMA of the database the accessor connects to and sorted by name.
        /// </summary>
        public DataTable DB_Get_ROH_Columns()
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                SQL.AppendLine("select '' as Field_Name union ");
                SQL.AppendLine("select COLUMN_NAME as Field_Name");
                SQL.AppendLine("FROM INFORMATION_SCHEMA.COLUMNS Where ");
                SQL.AppendLine("TABLE_NAME=N'Rule_Output_History'");
                SQL.AppendLine("Order by Field_Name ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the ID and name of every active entity, sorted by name.
        /// </summary>
        public DataTable DB_Get_Entity(string UserID)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                SQL.AppendLine("SELECT  EM.Entity_ID,EM.Entity_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) ");
                SQL.AppendLine("  WHERE EM.ActiveYN='Y' ORDER BY EM.Entity_Name");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
