/*
 * Reads lookup lists and queue-to-document-event mappings from the common database, and saves or
 * deletes mapping rows. Every method gets an accessor from PELRORIO_DB_FACTORY, builds its SQL in
 * a StringBuilder and runs it through that accessor. The lookups return the raw DataTable to the
 * caller. The two fields hold the accessor and the SQL text for the current call only. StringParam
 * reads oConn, so it works only after a method has assigned it. The writes commit or roll back
 * through the accessor's transaction calls, and failures reach the caller as exceptions.
 */
using System;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.WorkflowDocMapping
{
    public class DB_WorkflowDocMap
    {
        /// <summary>
        /// Scratch state for one call: each method assigns both fields before use and most reset
        /// them to null in finally, so two calls must not run at the same time on one instance.
        /// </summary>
        StringBuilder strSQL;  
        IFINIQDBAccess oConn;

        internal DataTable DB_fillWorkflowType()
        {

            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("");
                // Table names are built as CommonDBName plus two dots plus the table, a three-part
                // name on the default schema. NOLOCK reads without shared locks, so rows from
                // uncommitted transactions can be returned. Only types flagged Y are listed.
                strSQL.AppendLine(" Select WTM_Code, WTM_ID From " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master With(NOLOCK)");
                strSQL.AppendLine(" where WTm_ActiveYN='Y' ");
                strSQL.AppendLine(" Order by WTM_Code ");
                
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        internal DataTable DB_FIllQueue(string WFTYpe)
        {
            IDbDataParameter[] DataParam = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               
                strSQL = new StringBuilder();
                strSQL.AppendLine("Select QM_ID ,QM_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster WITH(NOLOCK)");
                // The same empty-string test picks both the WHERE clause here and the parameter
                // binding below, and the two must stay in step. A null WFTYpe is not empty, so it
                // takes the filtered path.
                if(WFTYpe!="")
                {
                strSQL.AppendLine("  WHERE Workflow_TYPE_ID=@WFTYpe  ");
                }
                strSQL.AppendLine(" Order By QM_Name ");
                // With no filter the query runs without parameters and DataParam is left unused.
                if (WFTYpe == "")
                {
                    return oConn.GetDataTable(strSQL.ToString());
                }
                
                // The value is bound as DbType.String whatever the type of Workflow_TYPE_ID.
                DataParam[0] = oConn.GetINParameter("@WFTYpe", WFTYpe, DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), DataParam);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Reads workflow object types from the shared Common_Data table; DB_Fill_DocObjectType
        /// runs the same query with a different Data_Type key.
        /// </summary>
        internal DataTable DB_Fill_WFObjectType()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                strSQL.AppendLine("");
                strSQL.AppendLine(" SELECT Data_Type,Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data With(NOLOCK) ");
                strSQL.AppendLine(" WHERE Data_Type='WF_Object_Type' ");
                strSQL.AppendLine(" ORDER BY Data_Value ");
                return oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Lists every row of Event_Master with no active filter, sorted by name.
        /// </summary>
        internal DataTable DB_Fill_DocEvent()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                strSQL.AppendLine("");
                strSQL.AppendLine(" SELECT Event_Name,Event_Id  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master With(NOLOCK)  ");
                strSQL.AppendLine(" ORDER BY Event_Name ");
                return oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Reads the mapping rows, for one workflow type or for all of them, with queue and event
        /// details joined in.
        /// </summary>
        internal DataTable DB_Fill_QObjEventMapDeails(string WFTYpe)
        {
            IDbDataParameter[] DataParam = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                strSQL.AppendLine("");
                strSQL.AppendLine(" SELECT qd.QM_Id,QDE_ID, q.QM_Name,Event_Code,");
                strSQL.AppendLine("        Workflow_Object_type, ");
                strSQL.AppendLine("        DOc_Event_ID,Active_YN ");
                strSQL.AppendLine("        ,WorkFlow_Type_Code,Workflow_TYPE_ID,Active_YN,Document_Object_Type ");
                strSQL.AppendLine("        ,qd.Created_At, ");
                strSQL.AppendLine("        qd.Created_By ");
                strSQL.AppendLine("         ");
                strSQL.AppendLine("  FROM "+ PELRORIO_DBN.Instance().CommonDBName + "..Queue_Document_Event_Mapping QD With(NOLOCK) ");
                // Left joins keep a mapping row even when its queue or event has no match; the
                // joined columns then come back null.
                strSQL.AppendLine("  left join " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster Q With(NOLOCK) ");
                strSQL.AppendLine("on qd.QM_Id=q.QM_Id");
                strSQL.AppendLine("  left join " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master EM With(NOLOCK) ");
                strSQL.AppendLine("on qd.DOc_Event_ID=EM.Event_Id");
                
                // Same rule as DB_FIllQueue: an empty string returns every mapping, and any other
                // value, null included, filters on Workflow_TYPE_ID.
                if( WFTYpe!="")
                {
                strSQL.AppendLine("  WHERE Workflow_TYPE_ID=@WFTYpe  ");
                }

                strSQL.AppendLine("  ORDER  BY QDE_ID ");
                if (WFTYpe == "")
                {
                    return oConn.GetDataTable(strSQL.ToString());
                }

                DataParam[0] = oConn.GetINParameter("@WFTYpe", WFTYpe, DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), DataParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Same lookup as DB_Fill_WFObjectType but keyed on WF_Document_Object_Type; both return
        /// Data_Type and Data_Value, the property names of DC_FillObjectType.
        /// </summary>
        internal DataTable DB_Fill_DocObjectType()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                strSQL.AppendLine("");
                strSQL.AppendLine(" SELECT Data_Type,Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data With(NOLOCK) ");
                strSQL.AppendLine(" WHERE Data_Type='WF_Document_Object_Type' ");
                strSQL.AppendLine(" ORDER BY Data_Value ");
                return oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }
        

        /// <summary>
        /// Deletes the mapping rows whose QDE_ID values appear in Workflow, running one DELETE per
        /// element, then commits or rolls back according to bStatus.
        /// </summary>
        public bool DB_DeleteQEventMapping(DC_Fill_QObjEventMapDeails[] Workflow)
        {

            Int32 iLen = 0;
            bool bStatus = false;

            // A single slot is reused: each pass overwrites DataParam[0] with that element's
            // QDE_ID.
            IDbDataParameter[] DataParam = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();

                
                // bStatus is overwritten on every pass, so after the loop it holds only the result
                // of the last ExecuteSQL. An empty array runs nothing, leaves bStatus false and
                // ends in a rollback that returns false.
                for (iLen = 0; iLen <= Workflow.Length - 1; iLen++)
                {
                    strSQL.AppendLine(" DELETE FROM ");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Queue_Document_Event_Mapping with(ROWLOCK)");
                    strSQL.AppendLine(" WHERE ");
                    strSQL.AppendLine(" QDE_ID IN (@DeleteID )");
                    // QDE_ID is already a string, and a null QDE_ID makes ToString throw
                    // NullReferenceException, which goes to the catch below.
                    DataParam[0] = oConn.GetINParameter("@DeleteID", Workflow[iLen].QDE_ID.ToString(), DbType.String);
                    if (oConn.ExecuteSQL(strSQL.ToString(), DataParam))
                    {
                        bStatus = true;
                    }
                    else
                    {
                        bStatus = false;
                    }
                }

                if (bStatus)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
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
                throw ex;
            }
        }

        public bool DB_Insert_PriceDetails(DC_Fill_QObjEventMapDeails[] SaveButtonMasterData)
        {
           
            // The accessor is fetched before the try, so a failure here bypasses the catch and its
            // rollback and leaves the method as thrown.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            Int32 Len = 0;
            bool boolStatus = false;
            try
            {
                // Opens the transaction that the commit and rollback calls below act on.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                for (Len = 0; Len <= SaveButtonMasterData.Length - 1; Len++)
                {
                    strSQL = new StringBuilder();
                    // Eight slots: 0 to 6 are the shared columns set after the branch, and slot 7
                    // holds @Created_By for an insert or @QDE_ID for an update.
                    IDbDataParameter[] DataParam = new IDbDataParameter[8];
                    if (SaveButtonMasterData[Len].QDE_ID == "")
                    {
                        // The reads put the CommonDBName prefix on the table, but this INSERT and
                        // UPDATE do not, so they resolve in the database the accessor is connected
                        // to.
                        strSQL.AppendLine(" INSERT INTO Queue_Document_Event_Mapping ");
                        strSQL.AppendLine("     (");
                        strSQL.AppendLine("      QM_Id, ");
                        strSQL.AppendLine("      Workflow_Object_type,");
                        strSQL.AppendLine("      DOc_Event_ID,");
                        strSQL.AppendLine("     WorkFlow_Type_Code,");
                        strSQL.AppendLine("     Active_YN,");
                        strSQL.AppendLine("     Workflow_TYPE_ID,");
                        strSQL.AppendLine("     Document_Object_Type,");
                        strSQL.AppendLine("     Created_At,");
                        strSQL.AppendLine("     Created_By");
                        strSQL.AppendLine("      ) ");
                        strSQL.AppendLine(" VALUES(");
                        strSQL.AppendLine("       @QM_Id");
                        strSQL.AppendLine("       ,@Workflow_Object_type");
                        strSQL.AppendLine("       ,@DOc_Event_ID");
                        strSQL.AppendLine("       ,@WorkFlow_Type_Code");
                        strSQL.AppendLine("       ,@Active_YN");
                        strSQL.AppendLine("       ,@Workflow_TYPE_ID");
                        strSQL.AppendLine("       ,@Document_Object_Type");
                        // Created_At comes from the database server's clock through Getdate(), and
                        // the contract's Created_At is not sent. Updates leave Created_At and
                        // Created_By untouched.
                        strSQL.AppendLine("       ,Getdate() ");
                        strSQL.AppendLine("       ,@Created_By ");
                        strSQL.AppendLine("       ) ");
                        DataParam[7] = StringParam("@Created_By", SaveButtonMasterData[Len].Created_By);
                    }
                    else
                    {
                        strSQL.AppendLine(" UPDATE Queue_Document_Event_Mapping WITH(ROWLOCK) ");
                        strSQL.AppendLine(" SET ");
                        strSQL.AppendLine("      QM_Id =@QM_Id, ");
                        strSQL.AppendLine("      Workflow_Object_type=@Workflow_Object_type,");
                        strSQL.AppendLine("      DOc_Event_ID= @DOc_Event_ID,");
                        strSQL.AppendLine("      WorkFlow_Type_Code = @WorkFlow_Type_Code,");
                        strSQL.AppendLine("      Active_YN=@Active_YN,");
                        strSQL.AppendLine("      Workflow_TYPE_ID=@Workflow_TYPE_ID,");
                        strSQL.AppendLine("      Document_Object_Type=@Document_Object_Type");
                        strSQL.AppendLine(" WHERE ");
                        strSQL.AppendLine(" QDE_ID = @QDE_ID" );
                        DataParam[7] = StringParam("@QDE_ID", SaveButtonMasterData[Len].QDE_ID);

                    }
                    DataParam[0] = StringParam("@QM_Id", SaveButtonMasterData[Len].QM_Id);
                    DataParam[1] = StringParam("@Workflow_Object_type", SaveButtonMasterData[Len].Workflow_Object_type);
                    DataParam[2] = StringParam("@DOc_Event_ID", SaveButtonMasterData[Len].DOc_Event_ID);
                    DataParam[3] = StringParam("@WorkFlow_Type_Code", SaveButtonMasterData[Len].WorkFlow_Type_Code);
                    DataParam[4] = StringParam("@Active_YN", SaveButtonMasterData[Len].Active_YN);
                    DataParam[5] = StringParam("@Workflow_TYPE_ID", SaveButtonMasterData[Len].Workflow_TYPE_ID);
                    DataParam[6] = StringParam("@Document_Object_Type", SaveButtonMasterData[Len].Document_Object_Type);
                    // Each statement's outcome is committed or rolled back at once, and boolStatus
                    // takes that latest outcome. The commit or rollback after the loop then
                    // follows the last row's result.
                    if (oConn.ExecuteSQL(strSQL.ToString(), DataParam))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        boolStatus = true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);

                        boolStatus = false;
                    }
                }
                // An empty array never enters the loop, so boolStatus stays false and the method
                // rolls back and returns false.
                if (boolStatus)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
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
                // Any exception raised inside the try, including one from building a parameter, is
                // rolled back and rethrown wrapped in PelroRioServiceException.
                oConn.RollBackTransaction(true);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Every parameter goes through here: null becomes an empty string, and every value is
        /// typed DbType.String, ID columns included. It reads oConn, so it must be called only
        /// after the accessor is assigned.
        /// </summary>
        private IDbDataParameter StringParam(string name, string value)
        {
            return oConn.GetINParameter(name, value ?? string.Empty, DbType.String);
        }

       

    }
}
