/*
 * Reads and changes source system master records and their user mappings in the common database,
 * and reports on their audit log. Each method builds SQL text in a StringBuilder and runs it with
 * named parameters through an accessor from PELRORIO_DB_FACTORY. Edits save the replaced code,
 * name, active flag and Misc1 in Old_ columns and reset Verified_YN and Rejected_YN to 'N'.
 * Verifying then confirms the change, or removes a record flagged Deleted_YN, and rejecting copies
 * the Old_ values back. Methods share the strSQL and oConn fields and most rethrow failures as
 * FaultException with the innermost message.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Service.DataContract.Source_System_Master;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Service.DB_Provider.Source_System_Monitor
{
    /// <summary>
    /// The only state kept between calls is the logger; strSQL and oConn are reassigned by every
    /// method that uses them, so one instance must serve one call at a time or the calls would
    /// overwrite each other's SQL and accessor.
    /// </summary>
    internal class DBSourceSystem
    {
        /// <summary>
        /// Shared SQL buffer: each method assigns a new builder before appending, and several set
        /// it to null in finally, so no text carries over from one call to the next.
        /// </summary>
        StringBuilder strSQL = null;

        /// <summary>
        /// Accessor for the common database, used by every method except the report; it is replaced
        /// at the start of each method, and dynamic_Data, get_Id, delete_data and the three flag
        /// updates set it to null when they finish.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Accessor used only by DB_Source_System_Master_Rpt; unlike oConn it is not cleared
        /// afterwards.
        /// </summary>
        IFINIQDBAccess oDBAccessor = null;
        /// <summary>
        /// Logger supplied by the caller; every method writes a start and an end debug message
        /// through it.
        /// </summary>
        Logger OLogger;

        /// <summary>
        /// Stores the logger only; no database work happens until a method is called.
        /// </summary>
        public DBSourceSystem(Logger Olog)
        {
            this.OLogger = Olog;
        }

        #region DBMethods

        #region GetDataMethod
        /// <summary>
        /// Returns every source system of the entity, sorted by code, with its audit flags,
        /// Dealer_Code_Mandatory_YN and a UserMapping column listing the mapped U_ID values.
        /// Update_data reuses it to read a record's current values before overwriting them. A null
        /// EntityID fails on ToString inside the try and surfaces as a FaultException.
        /// </summary>
        internal DataTable dynamic_Data(string EntityID)
        {
            IDbDataParameter[] inputParameters = null;
            try
            {
                OLogger.LogDebugMessage("Start of method dynamic_Data");
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                inputParameters = new IDbDataParameter[1];
                inputParameters[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                strSQL.AppendLine("select SSM_ID,SSM_Code,SSM_Name,SSM_Active_YN,Misc1,Created_By,Created_At,Updated_By,Updated_At ");
                strSQL.AppendLine(" ,VErified_YN,VErified_At,VErified_By,rejected_YN,REjected_AT,Rejected_By,Deleted_YN   ");
                // UserMapping concatenates U_ID + ',' for each mapping row whose ID equals SSM_ID
                // using FOR XML PATH(''), then LEFT drops the trailing comma: for users 3 and 7
                // the subquery gives '3,7,', LEN is 4, and LEFT(...,3) yields '3,7'. With no
                // mappings the subquery is NULL, so the column is NULL; NULLIF turns a length of
                // -1 into NULL instead of passing it to LEFT.
                strSQL.AppendLine(" ,  LEFT(( \tSELECT CONVERT(VARCHAR(20), U_ID) + ',' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_User_Mapping SSUM " + DB_Com_Methods.WNLC() + " WHERE SSM.SSM_ID = SSUM.ID FOR XML PATH('')  ), NULLIF(LEN(( SELECT CONVERT(VARCHAR(20), U_ID) + ',' ");
                strSQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_User_Mapping SSUM  " + DB_Com_Methods.WNLC() + " WHERE SSM.SSM_ID = SSUM.ID  FOR XML PATH('')  )) - 1, - 1))  ");
                strSQL.AppendLine("   AS UserMapping , Dealer_Code_Mandatory_YN   from ");
                // The SSM_Entity_ID filter keeps other entities' records out, and ORDER BY returns
                // rows sorted by SSM_Code ascending.
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..source_system_master SSM where SSM.SSM_Entity_ID = @EntityID order by SSM_Code asc ");
                return oConn.GetDataTable(strSQL.ToString(), inputParameters);
            }
            catch (Exception e)
            {
                // The error is logged, then rethrown as a FaultException carrying only the
                // innermost exception's message.
                OLogger.LogErrorMessage("End of try block of method dynamic_Data");
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method dynamic_Data");
                // Clearing the shared fields here matters to Update_data, which calls this method
                // and must therefore obtain its own accessor and builder afterwards.
                strSQL = null;
                oConn = null;
            }
        }


        /// <summary>
        /// Returns a one-row table holding the largest SSM_Id in the whole master table, across all
        /// entities, or an empty table when the table has no rows.
        /// </summary>
        internal DataTable get_Id()
        {
            try
            {
                OLogger.LogDebugMessage("Start of method get_Id");
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.Append("SELECT TOP 1 SSM_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..source_system_master ORDER BY SSM_Id DESC ");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception e)
            {
                // Unlike dynamic_Data, no error message is logged before the failure is wrapped in
                // a FaultException.
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method get_Id");
                strSQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Lists users whose role is 'Application' in the entity, sorted by name; a non-empty Name
        /// narrows them to names containing it as a substring.
        /// </summary>
        internal DataTable Get_UserApplication(long EntityID,string Name)
        {
            IDbDataParameter[] inputParameters = null;
            try
            {
                OLogger.LogDebugMessage("Start of method Get_UserApplication");
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                inputParameters = new IDbDataParameter[2];
                inputParameters[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                inputParameters[1] = oConn.GetINParameter("@Name", Name.ToString(), DbType.String);
                strSQL.Append("Select  U_ID,Name  from " + PELRORIO_DBN.Instance().CommonDBName + "..Users U  WIth(nolock) where role = 'Application' and   Users_Entity_ID = @EntityID ");
                // The @Name parameter is always bound, but the LIKE clause that uses it is
                // appended only for a non-empty Name, so an empty Name returns every application
                // user of the entity.
                if(!string.IsNullOrEmpty(Name))
                {
                    strSQL.AppendLine(" AND Name like '%' + @Name + '%' ");
                }
                strSQL.AppendLine(" order  by U.Name asc  ");
                return oConn.GetDataTable(strSQL.ToString(), inputParameters);
            }
            catch (Exception e)
            {
                // Failures propagate here without the FaultException wrapping used by most other
                // methods of this class.
                throw e;
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Get_UserApplication");
            }
        }
        /// <summary>
        /// Returns every application user of the entity with a CheckboxValue string: 'true' when
        /// the user appears in Source_System_User_Mapping for the entity (and for source system ID
        /// when ID &gt; 0), 'false' otherwise. The two SELECTs are joined with UNION, and since one
        /// uses IN and the other NOT IN over the same subquery, each user lands in exactly one
        /// half.
        /// </summary>
        internal DataTable Get_UserApplication(long EntityID, long ID, string Name)
        {
            IDbDataParameter[] inputParameters = null;
            try
            {
                OLogger.LogDebugMessage("Start of method Get_UserApplication");
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                inputParameters = new IDbDataParameter[3];
                inputParameters[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                inputParameters[1] = oConn.GetINParameter("@Name", Name.ToString(), DbType.String);
                
                // With ID 0 or below no @ID condition is added to either subquery, so 'true' then
                // means mapped to any source system of the entity.
                if (ID > 0)
                {
                    inputParameters[2] = oConn.GetINParameter("@ID", ID.ToString(), DbType.String);
                
                }
                strSQL.Append("Select U.U_ID , Name , 'true' as CheckboxValue   from " + PELRORIO_DBN.Instance().CommonDBName + "..Users U  WIth(nolock) where role = 'Application' ");
                strSQL.AppendLine("   and   Users_Entity_ID = @EntityID ");
                
                strSQL.AppendLine(" AND  U_ID in (SELECT SSUM.U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_User_Mapping SSUM WITH(nOLOCK) where Entity_ID = @EntityID ");
                // The ID condition is added to both subqueries alike; keeping them identical is
                // what makes the 'true' and 'false' halves split the users without overlap.
                if (ID > 0)
                {
                    strSQL.AppendLine(" and ID = @ID ");
                }
                strSQL.AppendLine(" ) ");
                strSQL.AppendLine("  union ");
                strSQL.Append("Select U.U_ID , Name , 'false' as CheckboxValue   from " + PELRORIO_DBN.Instance().CommonDBName + "..Users U  WIth(nolock) where role = 'Application' ");
                strSQL.AppendLine("   and   Users_Entity_ID = @EntityID ");

                strSQL.AppendLine(" AND  U_ID not in (SELECT SSUM.U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_User_Mapping SSUM WITH(nOLOCK) where Entity_ID = @EntityID ");
                if (ID > 0)
                {
                    strSQL.AppendLine(" and ID = @ID ");
                }
                strSQL.AppendLine(" ) ");
                if (!string.IsNullOrEmpty(Name))
                {
                    strSQL.AppendLine(" AND U_ID like '%' + @Name + '%' ");
                }


                return oConn.GetDataTable(strSQL.ToString(), inputParameters);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Get_UserApplication");
            }
        }
        /// <summary>
        /// Returns application users of the entity, all marked CheckboxValue 'false', as candidates
        /// for mapping. With ID 0 or below no exclusion is applied and every application user of
        /// the entity is returned; with ID &gt; 0 only users not yet mapped to that source system
        /// remain.
        /// </summary>
        internal DataTable Get_AllUnmappedUserApplication(long EntityID, long ID, string Name)
        {
            IDbDataParameter[] inputParameters = null;
            try
            {
                OLogger.LogDebugMessage("Start of method Get_AllUnmappedUserApplication");
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                inputParameters = new IDbDataParameter[3];
                inputParameters[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                inputParameters[1] = oConn.GetINParameter("@Name", Name.ToString(), DbType.String);

                if (ID > 0)
                {
                    inputParameters[2] = oConn.GetINParameter("@ID", ID.ToString(), DbType.String);

                }
                strSQL.Append("Select U.U_ID , Name , 'false' as CheckboxValue   from " + PELRORIO_DBN.Instance().CommonDBName + "..Users U  WIth(nolock) where role = 'Application' ");
                strSQL.AppendLine("   and   Users_Entity_ID = @EntityID ");

                // Here the ID filter leaves out users already mapped to this source system.
                if (ID > 0)
                {
                    strSQL.AppendLine(" AND  U_ID not in (SELECT SSUM.U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_User_Mapping SSUM WITH(nOLOCK) where Entity_ID = @EntityID and ID = @ID ) ");
                }
         
                if (!string.IsNullOrEmpty(Name))
                {
                    strSQL.AppendLine(" AND U_ID like '%' + @Name + '%' ");
                }


                return oConn.GetDataTable(strSQL.ToString(), inputParameters);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Get_AllUnmappedUserApplication");
            }
        }
        #endregion

        #region DeleteMethods
        /// <summary>
        /// Removes the master row permanently, matching on SSM_Id alone; mapping rows in
        /// Source_System_User_Mapping are not changed by this statement. Returns the result of
        /// ExecuteSQL, and any exception becomes a FaultException.
        /// </summary>
        internal bool delete_data(string Sid)
        {
            IDbDataParameter[] inputParameters = null;
            try
            {
                OLogger.LogDebugMessage("Start of method delete_data");
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                inputParameters = new IDbDataParameter[1];
                inputParameters[0] = oConn.GetINParameter("@SID", Sid, DbType.String);
                strSQL.AppendLine("delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master where ");
                strSQL.AppendLine("SSM_Id in (@SID) ");
               

                if (oConn.ExecuteSQL(strSQL.ToString(), inputParameters))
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
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method delete_data");
                strSQL = null;
                inputParameters = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Marks a record for deletion instead of deleting it: Deleted_YN takes YN, Updated_At/By
        /// are stamped, any rejection and verification details are cleared and Verified_YN becomes
        /// 'N'. The change then waits for Update_Verify_YN_Field, which carries out the delete, or
        /// Update_Rejected_YN_Field, which cancels it. Both SSM_Id and entity must match or no row
        /// changes.
        /// </summary>
        internal bool Update_delete_YN_Field(string Sid, string User, string YN, Int64 entityID)
        {
            IDbDataParameter[] inputParameters = null;
            try
            {
                OLogger.LogDebugMessage("Start of method Update_delete_YN_Field");
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                inputParameters = new IDbDataParameter[4];
                inputParameters[0] = oConn.GetINParameter("@SID", Sid, DbType.String);
                inputParameters[1] = oConn.GetINParameter("@User", User, DbType.String);
                inputParameters[2] = oConn.GetINParameter("@YN", YN, DbType.String);
                inputParameters[3] = oConn.GetINParameter("@entityID", entityID.ToString(), DbType.String);
                strSQL.AppendLine("Update  " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master set Deleted_YN =@YN ,Updated_At=getdate(), Updated_By=@User  ");
                // Resetting Verified_YN to 'N' returns the record to the unverified state even if
                // it had already been verified.
                strSQL.AppendLine(" ,rejected_YN=null, rejected_AT = null,rejected_By =null ,VErified_AT = null,VErified_By =null ,Verified_YN ='N' ");
                strSQL.AppendLine(" where SSM_Id in (@SID) and SSM_Entity_ID=@entityID");


                if (oConn.ExecuteSQL(strSQL.ToString(), inputParameters))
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
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Update_delete_YN_Field");
                strSQL = null;
                inputParameters = null;
                oConn = null;
            }
        }
        #endregion

        #region VerifyRejectMethods
        /// <summary>
        /// Verifies a pending change in one batch. If the record is flagged Deleted_YN = 'Y' (a
        /// NULL flag counts as 'N'), verification performs the delete; otherwise Verified_YN takes
        /// YN and Verified_At/By and Updated_At/By are stamped. Returns the result of ExecuteSQL.
        /// </summary>
        internal bool Update_Verify_YN_Field(string Sid, string User, string YN, Int64 EntityID)
        {
            IDbDataParameter[] inputParameters = null;
            try
            {
                OLogger.LogDebugMessage("Start of method Update_Verify_YN_Field");
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                inputParameters = new IDbDataParameter[4];
                inputParameters[0] = oConn.GetINParameter("@SID", Sid, DbType.String);
                inputParameters[1] = oConn.GetINParameter("@User", User, DbType.String);
                inputParameters[2] = oConn.GetINParameter("@YN", YN, DbType.String);
                inputParameters[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);

                // The IF EXISTS test, the DELETE and the UPDATE are sent as one T-SQL batch, so
                // the branch is chosen on the server from the row's state when the batch runs.
                strSQL.AppendLine(" IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master with(nolock) WHERE SSM_ID =@SID and ISNULL(deleted_YN,'N')='Y')  ");
                strSQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master WHERE SSM_ID = @SID and SSM_Entity_ID=@EntityID  else  ");
                strSQL.AppendLine("Update  " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master set Verified_YN =@YN ,Verified_At=getdate(), Verified_By=@User ,Updated_At=getdate(), Updated_By=@User  where ");
                strSQL.AppendLine("SSM_Id in (@SID) and SSM_Entity_ID=@EntityID ");
                if (oConn.ExecuteSQL(strSQL.ToString(), inputParameters))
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
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Update_Verify_YN_Field");
                strSQL = null;
                inputParameters = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Rejects a pending change. Both branches stamp rejected_YN, rejected_AT/By and
        /// Updated_At/By and copy the Old_ values back; the branch for a record flagged deleted
        /// also sets deleted_YN to 'N'. Returns the result of ExecuteSQL.
        /// </summary>
        internal bool Update_Rejected_YN_Field(string Sid, string User, string YN, Int64 EntityID)
        {
            IDbDataParameter[] inputParameters = null;
            try
            {
                OLogger.LogDebugMessage("Start of method Update_Rejected_YN_Field");
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                inputParameters = new IDbDataParameter[4];
                inputParameters[0] = oConn.GetINParameter("@SID", Sid, DbType.String);
                inputParameters[1] = oConn.GetINParameter("@User", User, DbType.String);
                inputParameters[2] = oConn.GetINParameter("@YN", YN, DbType.String);
                inputParameters[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                strSQL.AppendLine(" IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master with(nolock) WHERE SSM_ID =@SID and ISNULL(deleted_YN,'N')='Y')  ");
                
                // For a record awaiting deletion, setting deleted_YN to 'N' cancels the deletion
                // while the Old_ values are restored.
                strSQL.AppendLine(" Update  " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master set rejected_YN =@YN ,rejected_AT=getdate(), rejected_By=@User ,deleted_YN='N' ,Updated_At=getdate(), Updated_By=@User   ");
                strSQL.AppendLine(" ,SSM_COde= Old_SSM_COde , SSM_Name = Old_SSM_Name , SSM_Active_Yn = Old_SSM_Active_YN , Misc1 = Old_SSM_Type ");
                strSQL.AppendLine(" where SSM_Id in (@SID) and SSM_Entity_ID=@EntityID  else ");
                strSQL.AppendLine(" Update  " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master set rejected_YN =@YN ,rejected_AT=getdate(), rejected_By=@User,Updated_At=getdate(), Updated_By=@User   ");
                // In the non-deleted reject branch, code, name, active flag and Misc1 are
                // overwritten with the Old_ values, so the last edit is undone.
                strSQL.AppendLine(" ,SSM_COde = Old_SSM_COde , SSM_Name = Old_SSM_Name , SSM_Active_Yn = Old_SSM_Active_YN , Misc1 = Old_SSM_Type");
                strSQL.AppendLine(" where SSM_Id in (@SID) and SSM_Entity_ID=@EntityID ");
                
                if (oConn.ExecuteSQL(strSQL.ToString(), inputParameters))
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
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Update_Rejected_YN_Field");
                strSQL = null;
                inputParameters = null;
                oConn = null;
            }
        }

        #endregion

        #region insertingupdatingethods
        /// <summary>
        /// Reports whether SSM_Code scode is already used in the entity, returning true if any
        /// matching row exists. With the default sid "0" every record is checked, as for a new
        /// insert; any other sid leaves that record out, so an edit that keeps its own code is not
        /// counted as a duplicate. Example: record 5 holds code X; getcode("X", e, "5") finds no
        /// other row and returns false, while getcode("X", e) returns true.
        /// </summary>
        internal bool getcode(string scode, string entity_ID , string sid = "0")
        {
            IDbDataParameter[] inputParameters;
            DataTable dt = null;
            try
            {
                OLogger.LogDebugMessage("Start of method getcode");
                dt = new DataTable();
                ////Connecting to the DataBase
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                inputParameters = new IDbDataParameter[3];
                inputParameters[0] = oConn.GetINParameter("@scode", scode, DbType.String);
                inputParameters[1] = oConn.GetINParameter("@ssm_entity_id", entity_ID, DbType.String);
                // @sid is bound in both cases, although only the exclusion query refers to it.
                inputParameters[2] = oConn.GetINParameter("@sid", sid, DbType.String);
                // The test compares strings, so only exactly "0" selects the query without the
                // exclusion.
                if (sid != "0")
                {
                    strSQL.AppendLine("Select SSM_ID ,SSM_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master where SSM_Code = @scode and SSM_Entity_Id = @ssm_entity_id and SSM_Id not in (@sid)");
                    dt = oConn.GetDataTable(strSQL.ToString(), inputParameters);
                    if (dt.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    } 
                }
                else
                {
                    strSQL.AppendLine("Select SSM_ID ,SSM_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master where SSM_Code= @scode and SSM_Entity_Id = @ssm_entity_id ");
                    dt = oConn.GetDataTable(strSQL.ToString(), inputParameters);
                    if (dt.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method getcode");
            }
        }

        /// <summary>
        /// Inserts a new source system with Verified_YN, Rejected_YN and Deleted_YN set to 'N' and
        /// Created_At taken from the server clock. Returns the result of ExecuteSQL. Duplicate
        /// codes are not checked here; getcode provides that check.
        /// </summary>
        internal bool insert_data(string scode, string sname, string active, string type ,string UserID,string EntityID , string Dealer_Code_Mandatory_YN)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method insert_data");
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] inputParameters = new IDbDataParameter[7];
                inputParameters[0] = oConn.GetINParameter("@scode", scode, DbType.String);
                inputParameters[1] = oConn.GetINParameter("@sname", sname, DbType.String);
                inputParameters[2] = oConn.GetINParameter("@active", active, DbType.String);
                inputParameters[3] = oConn.GetINParameter("@type", type, DbType.String);
                inputParameters[4] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                inputParameters[5] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                inputParameters[6] = oConn.GetINParameter("@DealerCodeManYN", Dealer_Code_Mandatory_YN, DbType.String);
                strSQL.Append( "insert into " + PELRORIO_DBN.Instance().CommonDBName + "..source_system_master (SSM_Code,Old_SSM_Code,SSM_Name,Old_SSM_Name,SSM_Active_YN,Old_SSM_Active_YN,SSM_Entity_ID,Misc1,Old_SSM_Type, ");
                strSQL.Append("   Created_By,Created_At,verified_YN,Rejected_YN,Deleted_YN, Dealer_Code_Mandatory_YN ) ");
                // Each Old_ column receives the same value as its current column, with type going
                // to both Misc1 and Old_SSM_Type, so rejecting a record that was never edited
                // restores identical values.
                strSQL.Append("values(@scode,@scode,@sname,@sname,@active,@active,@EntityID,@type,@type,@UserID,getdate(),'N','N','N',@DealerCodeManYN )");
                if (oConn.ExecuteSQL(strSQL.ToString(), inputParameters))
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
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method insert_data");
            }
        }
        /// <summary>
        /// Replaces the user mappings of one source system inside a transaction. It deletes the
        /// mapping rows whose ID matches element 0 and resets that master row's Verified_YN and
        /// Rejected_YN to 'N'. Then it inserts one row per element from its ID, EntityID and
        /// UserMappingName, the last going into U_ID. Any failed statement rolls back the whole
        /// change. An empty array fails on element 0 and ends in the catch, which rolls back and
        /// throws a FaultException.
        /// </summary>
        internal  bool Insert_UserMapping(PelroRio.Service.DataContract.Source_System_Master.Save_UsersMapping_Details[] oSave_UsersMapping_Details)
        {
            IDbDataParameter[] inputParameters;
            bool isSaved = false;
                
            try
            {
                OLogger.LogDebugMessage("Start of method Insert_UserMapping");
                strSQL = new StringBuilder();
                StringBuilder DelStrSQL = new StringBuilder();
                ////Connecting to the DataBase
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                inputParameters = new IDbDataParameter[3];
                // The transaction begins before the delete so that the delete, the flag reset and
                // every insert commit or roll back together.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                IDbDataParameter[] delParameters = new IDbDataParameter[2];
                delParameters[0] = oConn.GetINParameter("@DelID", oSave_UsersMapping_Details[0].ID.ToString(), DbType.String);
                delParameters[1] = oConn.GetINParameter("@DelEntityID", oSave_UsersMapping_Details[0].EntityID.ToString(), DbType.String);
                DelStrSQL.AppendLine(" delete from Source_System_User_Mapping where ID = @DelID ");
                DelStrSQL.AppendLine(" Update  " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master  set Verified_YN= 'N' , Rejected_YN = 'N' ");
                DelStrSQL.AppendLine(" where  SSM_ID = @DelID and SSM_ENTITY_ID= @DelEntityID ");
                // Inserts are attempted only when the delete and flag reset succeed; otherwise the
                // transaction is rolled back and false is returned, since isSaved is still false.
                if (oConn.ExecuteSQL(DelStrSQL.ToString(), delParameters))
                {
                    for (int i = 0;i<oSave_UsersMapping_Details.Length;i++)
                        {

                            // The same three-slot array is refilled for every element, so each
                            // insert runs with that element's own values.
                            inputParameters[0] = oConn.GetINParameter("@ID", oSave_UsersMapping_Details[i].ID.ToString(), DbType.String);
                            inputParameters[1] = oConn.GetINParameter("@EntityID", oSave_UsersMapping_Details[i].EntityID.ToString(), DbType.String);
                            inputParameters[2] = oConn.GetINParameter("@UserName", oSave_UsersMapping_Details[i].UserMappingName, DbType.String);
            
                           strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + " ..Source_System_User_Mapping (ID,Entity_ID,U_ID) ");
                           strSQL.AppendLine(" Values (@ID,@EntityID,@UserName) ");

                        if (oConn.ExecuteSQL(strSQL.ToString(), inputParameters))
                        {
                            isSaved = true;
                            // A fresh builder after each successful insert keeps statements from
                            // piling up; without it the second ExecuteSQL would also run the first
                            // insert again.
                            strSQL = new StringBuilder();
                        }
                        else
                        {
                            // A failed insert rolls back the delete, the flag reset and all
                            // earlier inserts before returning false.
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                    }
                    // The commit runs once, after every element has been inserted, so the new
                    // mapping set becomes visible all at once.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    oConn.RollBackTransaction(true);
                }
                ////no error has occured and returning isSaved value
                return isSaved;
            }
            catch (Exception e)
            {
                oConn.RollBackTransaction(true);
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Insert_UserMapping");
            }
        }
        /// <summary>
        /// Deletes every mapping of source system ID in the entity with one statement, leaving the
        /// master row's flags unchanged, and returns the result of ExecuteSQL.
        /// </summary>
        internal bool Unmapped_AllMapping(long ID ,string EntityID)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method Unmapped_AllMapping");
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] inputParameters = new IDbDataParameter[2];
                strSQL.AppendLine(" delete from Source_System_User_Mapping where ID = @ID and Entity_ID = @EntityID ");
            
                inputParameters[0] = oConn.GetINParameter("@ID", ID.ToString(), DbType.String);
                inputParameters[1] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                if (oConn.ExecuteSQL(strSQL.ToString(), inputParameters))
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
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Unmapped_AllMapping");
            }
        }

        /// <summary>
        /// Overwrites a record's code, name, active flag, type and Dealer_Code_Mandatory_YN, first
        /// saving the replaced values in the Old_ columns so Update_Rejected_YN_Field can restore
        /// them. It also clears verification and rejection, sets deleted_YN to 'N' and stamps
        /// Updated_At/By, so the record is pending again.
        /// </summary>
        internal bool Update_data(string sid, string scode, string sname, string active, string type ,string Userid , string EntityID , string Dealer_Code_Mandatory_YN)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method Update_data");
                IDbDataParameter[] inputParameters;
                DataTable dt = new DataTable();
                // The current row is read through dynamic_Data and picked out by SSM_ID with a
                // DataView filter; if no row matches, Rows[0] below throws and the catch turns it
                // into a FaultException.
                dt = dynamic_Data(EntityID);
                dt = new DataView(dt, " SSM_ID = " + sid + " ", "", DataViewRowState.CurrentRows).ToTable();

                // The accessor is obtained only after dynamic_Data returns, because that method's
                // finally block sets the shared oConn and strSQL to null; obtaining it earlier
                // would leave oConn null at this point.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                inputParameters = new IDbDataParameter[12];
                inputParameters[0] = oConn.GetINParameter("@scode", scode, DbType.String);
                inputParameters[1] = oConn.GetINParameter("@sname", sname, DbType.String);
                inputParameters[2] = oConn.GetINParameter("@active", active, DbType.String);
                inputParameters[3] = oConn.GetINParameter("@type", type, DbType.String);
                inputParameters[4] = oConn.GetINParameter("@Userid", Userid, DbType.String);
                inputParameters[5] = oConn.GetINParameter("@sid", sid, DbType.String);
                // Old_ values come from the row as read just before this update. Example: insert
                // with code A (Old A), edit to B (Old becomes A), edit to C (Old becomes B), so a
                // rejection restores only the previous edit.
                inputParameters[6] = oConn.GetINParameter("@Old_scode", dt.Rows[0]["SSM_Code"].ToString(), DbType.String);
                inputParameters[7] = oConn.GetINParameter("@Old_sname", dt.Rows[0]["SSM_Name"].ToString(), DbType.String);
                inputParameters[8] = oConn.GetINParameter("@Old_active", dt.Rows[0]["SSM_Active_YN"].ToString(), DbType.String);
                inputParameters[9] = oConn.GetINParameter("@Old_SSM_Type", dt.Rows[0]["Misc1"].ToString(), DbType.String);
                inputParameters[10] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                inputParameters[11] = oConn.GetINParameter("@DealerCodeManYN", Dealer_Code_Mandatory_YN, DbType.String);
                // The builder is likewise created after dynamic_Data, which clears strSQL when it
                // finishes.
                strSQL = new StringBuilder();
                strSQL.Append("Update " + PELRORIO_DBN.Instance().CommonDBName + "..source_system_master ");
                strSQL.Append("set ");
                strSQL.Append("SSM_Code = @scode ");
                strSQL.Append(", SSM_Name = @sname ");
                strSQL.Append(", SSM_Active_YN = @active");
                strSQL.Append(", Misc1 = @type " );
                strSQL.Append(", Updated_By = @Userid " );
                strSQL.Append(", Updated_At = getdate()");
                strSQL.Append(", Verified_At = null" );
                strSQL.Append(", Verified_By = null" );
                strSQL.Append(", Verified_YN = 'N' ");
                strSQL.Append(", Rejected_YN = 'N' ");
                strSQL.Append(", Rejected_By = null" );
                strSQL.Append(", Rejected_At = null");
                strSQL.Append(" ,deleted_YN='N' ");
                strSQL.Append(" ,Old_SSM_Code = @Old_scode ");
                strSQL.Append(" ,OLd_SSM_Name = @Old_sname ");
                strSQL.Append(" ,Old_SSM_Active_YN = @Old_active ");
                strSQL.Append(" ,Old_SSM_Type = @Old_SSM_Type ");
                strSQL.Append(" ,Dealer_Code_Mandatory_YN = @DealerCodeManYN ");
                strSQL.Append(" where ");
                strSQL.Append("SSM_ID = @sid");
                strSQL.Append(" AND  SSM_Entity_ID = @EntityID");


                if (oConn.ExecuteSQL(strSQL.ToString(), inputParameters))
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
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Update_data");
            }
        }
        #endregion

        #region MasterSetupMonitor
        /// <summary>
        /// Reads audit rows of Source_System_Master_log for the entity, spells out the action and
        /// old/new flags, formats timestamps as text, and returns null when no row matches.
        /// Optional filters are a login unless I_strLogin is "All", an AuditActionAt date range
        /// when I_blnDateFlag is set, and the kinds of change chosen by the four type flags.
        /// </summary>
        internal DataTable DB_Source_System_Master_Rpt(long I_lngEntity ,string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)

        {
                strSQL = new StringBuilder();
              
                String strClType = null;
                String strAndClType = null;

                String strClInsertFlag = null;
                String strClUpdateFlag = null;
                String strClDeleteFlag = null;
                String strInsertFlag = null;
                String strUpdateFlag = null;
                String strDeleteFlag = null;
                String strOldFlag = null;
                String strNewFlag = null;
                String strR_OldFlag = null;
                String strR_NewFlag = null;
                DataTable oDataTable_COlDetails = null;
                IDbDataParameter[] inputParameters = new IDbDataParameter[14];
                try
                {
                    OLogger.LogDebugMessage("Start of method DB_Source_System_Master_Rpt");
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // If the factory returns null it is asked once more; a second null would fail
                    // at the first GetINParameter call and end in the catch.
                    if (oDBAccessor == null)
                    {
                        oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }

                    // Only the exact string "All" disables the login filter; any other value must
                    // equal AuditActionBy.
                    if (I_strLogin == "All")
                    {
                        strAndClType = "";
                    }
                    else
                    {
                        strAndClType = " AND  AuditActionBy = @I_strLogin";
                    }

                    // Builds the IN list of IUDType + Old_New_Flag codes to keep: 'IN' insert rows
                    // flagged N, 'DO' delete rows flagged O, 'UO' and 'UN' the before and after
                    // rows of an update. The ' ' entries open and close the list so it stays valid
                    // when no flag is set. Example: the insert and update-new flags give (' ',
                    // 'IN','UN', ' ').
                    strClType = " AND IUDType + Old_New_Flag in  (' ', ";
                    if (I_blnInsertFlag == true)
                    {
                        strClType = strClType + "'IN',";
                    }
                    if (I_blnDeleteFlag == true)
                    {
                        strClType = strClType + "'DO',";
                    }
                    if (I_blnUpdateOldFlag == true)
                    {
                        strClType = strClType + "'UO',";
                    }
                    if (I_blnUpdateNewFlag == true)
                    {
                        strClType = strClType + "'UN',";
                    }
                    strClType = strClType + " ' ') ";

                    // These values are bound as parameters for the CASE expressions, which map I,
                    // U and D to Insert, Update and Delete and O and N to Old and New; any other
                    // code yields NULL.
                    strInsertFlag = "I";
                    strUpdateFlag = "U";
                    strDeleteFlag = "D";

                    strClInsertFlag = "Insert";
                    strClUpdateFlag = "Update";
                    strClDeleteFlag = "Delete";

                    strOldFlag = "O";
                    strNewFlag = "N";

                    strR_OldFlag = "Old";
                    strR_NewFlag = "New";


                    strSQL.AppendLine("");
                    strSQL.AppendLine("SELECT AuditID,SequenceId,IUDType,SSM_ID ,SSM_Code ,SSM_Name,SSM_Active_YN ,SSM_Entity_ID ,Created_By ,Updated_By,Misc1,Misc2,Misc3,Misc4 ,Misc5,");
                    strSQL.AppendLine(" Action = CASE iudtype");
                    strSQL.AppendLine(" WHEN @strInsertFlag THEN @strRInsertFlag "); 
                    strSQL.AppendLine(" WHEN @strUpdateFlag  THEN @strRUpdateFlag "); 
                    strSQL.AppendLine(" WHEN @strDeleteFlag  THEN @strRDeleteFlag  END, "); 
                    strSQL.AppendLine(" AuditIp,"); 
                    strSQL.AppendLine(" Old_New_Flag = CASE old_new_flag "); 
                    strSQL.AppendLine(" WHEN @strOldFlag THEN @strROldFlag"); 
                    strSQL.AppendLine(" WHEN @strNewFlag  THEN @strRNewFlag END, ");

                    // Each timestamp becomes text shaped like dd-mon-yyyy hh:mi:ss AM: the first
                    // 11 characters of style 13 give the date with spaces replaced by dashes, and
                    // from style 109 the last 14 characters supply the time to seconds while the
                    // last two supply AM or PM.
                    strSQL.AppendLine("  Updated_At= Replace(CONVERT(Varchar(11) ,Updated_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,Updated_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,Updated_At,109),8),2),"); 
                    strSQL.AppendLine("  Created_At= Replace(CONVERT(Varchar(11) ,Created_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,Created_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,Created_At,109),8),2),");
                    strSQL.AppendLine(" AuditActionAt = Replace(CONVERT(Varchar(11) ,AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,AuditActionAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,AuditActionAt,109),8),2),");
                    strSQL.AppendLine(" AuditActionBy"); 
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master_log " + DB_Com_Methods.WNLC() );
                    strSQL.AppendLine(" WHERE SSM_Entity_ID = @I_lngEntity");
                     if (I_blnDateFlag == true)
					{
						strSQL.AppendLine("");
                    // The range compares only the first 11 characters of AuditActionAt's text form
                    // converted back to a date, so the time of day is ignored and both ends are
                    // inclusive; the bounds are parsed with style 106.
                    strSQL.AppendLine(" AND CONVERT(SMALLDATETIME,LEFT(AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date ,106) AND CONVERT(smalldatetime,@I_To_Date ,106)");
					} 
                    // The type and login filters come after the optional date clause and are ANDed
                    // with the entity condition.
                    strSQL.AppendLine(strClType);
                    strSQL.AppendLine(strAndClType);
                    strSQL.AppendLine(" ORDER BY Source_System_Master_log.AuditActionAt,SequenceId,AuditId,Old_New_Flag desc  "); 
                    // All 14 parameters are bound every time, even when the login or date clauses
                    // are absent, so I_From_Date, I_To_Date and I_strLogin must not be null or
                    // ToString throws.
                    inputParameters[0] = oDBAccessor.GetINParameter("@strInsertFlag", strInsertFlag.ToString(), DbType.String);
                    inputParameters[1] = oDBAccessor.GetINParameter("@strUpdateFlag", strUpdateFlag.ToString(), DbType.String);
                    inputParameters[2] = oDBAccessor.GetINParameter("@strDeleteFlag", strDeleteFlag.ToString(), DbType.String);
                    inputParameters[3] = oDBAccessor.GetINParameter("@strRInsertFlag", strClInsertFlag.ToString(), DbType.String);
                    inputParameters[4] = oDBAccessor.GetINParameter("@strRUpdateFlag", strClUpdateFlag.ToString(), DbType.String);
                    inputParameters[5] = oDBAccessor.GetINParameter("@strRDeleteFlag", strClDeleteFlag.ToString(), DbType.String);
                    inputParameters[6] = oDBAccessor.GetINParameter("@strOldFlag", strOldFlag.ToString(), DbType.String);
                    inputParameters[7] = oDBAccessor.GetINParameter("@strNewFlag", strNewFlag.ToString(), DbType.String);
                    inputParameters[8] = oDBAccessor.GetINParameter("@strROldFlag", strR_OldFlag.ToString(), DbType.String);
                    inputParameters[9] = oDBAccessor.GetINParameter("@strRNewFlag", strR_NewFlag.ToString(), DbType.String);
                    inputParameters[10] = oDBAccessor.GetINParameter("@I_From_Date", I_From_Date.ToString(), DbType.String);
                    inputParameters[11] = oDBAccessor.GetINParameter("@I_To_Date", I_To_Date.ToString(), DbType.String);
                    inputParameters[12] = oDBAccessor.GetINParameter("@I_strLogin", I_strLogin.ToString(), DbType.String);
                    inputParameters[13] = oDBAccessor.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), DbType.String);

                    oDataTable_COlDetails = oDBAccessor.GetDataTable(strSQL.ToString(), inputParameters);

                    // An empty result is returned as null rather than as an empty table, so
                    // callers must check for null.
                    if (oDataTable_COlDetails.Rows.Count != 0)
                    {
                        return oDataTable_COlDetails;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    // Unlike most other methods, failures are rethrown as a plain Exception whose
                    // message is the fixed prefix followed by the original message.
                    throw new Exception("Exception During SourceSystemMaster" + ex.Message);
                }
                finally
                {
                    OLogger.LogDebugMessage("End of method DB_Source_System_Master_Rpt");
                    strSQL = null;
                    strClType = null;
                    strAndClType = null;
                    strInsertFlag = null;
                    strUpdateFlag = null;
                    strDeleteFlag = null;
                    strClInsertFlag = null;
                    strClUpdateFlag = null;
                    strClDeleteFlag = null;
                    strOldFlag = null;
                    strNewFlag = null;
                    strR_OldFlag = null;
                    strR_NewFlag = null;
                    
                }


        }
        #endregion
      
        #endregion

    }
}
