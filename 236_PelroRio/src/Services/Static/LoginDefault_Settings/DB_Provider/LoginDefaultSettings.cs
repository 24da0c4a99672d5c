// ReSharper disable RedundantUsingDirective
#region Using Directives

using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using FinIQDCC = PelroRio.DataContracts.Common;
using FinIQDCSL = PelroRio.DataContracts.Static.LoginDefaultSettings;
using FinIQNDLCOM = PelroRio.NDLib.Core.Com;


#endregion
// ReSharper restore RedundantUsingDirective

namespace PelroRio.Services.Static.LoginDefault_Settings.DB_Provider
{
    /// <summary>
    /// This class handles all data base operation for LoginDefaultSettings
    /// </summary>
    public class LoginDefaultSettings
    {
        /// <summary>
        /// Shared by every method, which sets it to a new builder, fills it and sets it back to
        /// null in its finally block. Because this field and m_dbcon belong to the instance and are
        /// reset by each method, one instance handles one call at a time.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// The accessor for the current call. Several methods call
        /// Get_PersonalSettings_Column_Names or DB_IUD_PersonalSettings_Log, and those overwrite or
        /// null this same field. That is why callers assign m_dbcon again after such a call, before
        /// they use it.
        /// </summary>
        private IFINIQDBAccess m_dbcon;

        /// <summary>
        /// To get the Column Names for PersonalSettings
        /// </summary>
        internal bool Get_PersonalSettings_Column_Names()  // Get_PersonalSettings_Column_Names()
        {
            // The probe always runs against the common database, whatever database the caller is
            // working in.
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Returns true only when both the PersonalSettings table and its PS_Entity_ID
                // column exist. Callers use the result to decide whether to emit the entity
                // column, the entity join and the entity filter.
                if (m_dbcon.IsTableExists("PersonalSettings"))
                {
                    // Check Column exists i.e. PS_Entity_Id
                    if (m_dbcon.ColumnExists("PersonalSettings", "PS_Entity_ID"))
                    {
                        return true;
                    }
                    return false;
                }
                return false;

            }
            catch (Exception)
            {
                // Any probe exception is reported as false, so callers treat a failed check as
                // "entity column absent" and build the single-entity form of their SQL.
                return false;
            }
            finally
            {
                // This clears the shared accessor even when the caller had already opened one.
                // Every caller therefore opens m_dbcon again after this method returns.
                m_dbcon = null;
            }
        }

        /// <summary>
        /// Using this function we will get the login ids
        /// </summary>
        /// <returns>
        /// return Login Id table
        /// </returns>
        internal DataTable DB_Get_LoginIds(int I_EntityId, string I_strShowAuthorizedLoginsInDefaultSetting = null)
        {

            // Returns the L_Id of every login whose user has the APPLICATION role. Rows are
            // ordered by L_Id and optionally filtered by entity and by status.
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            var IA_Param = new IDbDataParameter[1];

            try
            {
                // An entity id of 0 drops the entity filter and lists application logins across
                // all entities.
                if (I_EntityId != 0)
                {
                    // A null flag behaves the same as any value other than "Y" or "YES": no status
                    // filter is applied.
                    if (I_strShowAuthorizedLoginsInDefaultSetting != null)
                    {
                        // we have consider only Enabled "E" and NewLogin "N" while creation of default settings 
                        if (I_strShowAuthorizedLoginsInDefaultSetting == "Y" | I_strShowAuthorizedLoginsInDefaultSetting == "YES")
                        {
                            // Only logins with status E or N are kept. This is the only branch
                            // that narrows by L_Status.
                            SQL.AppendLine("SELECT L.L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Login] L " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..[Users] U  " + DB_Com_Methods.WNLC() + " WHERE L.U_Id = U.U_Id AND UPPER(U.Role) = 'APPLICATION' AND L.Login_Entity_Id=@I_EntityId AND L.L_Status IN ('E','N')  ORDER BY L_Id");
                        }
                        else
                        {
                            SQL.AppendLine("SELECT L.L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Login] L " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..[Users] U " + DB_Com_Methods.WNLC() + " WHERE L.U_Id = U.U_Id AND UPPER(U.Role) = 'APPLICATION' AND L.Login_Entity_Id=@I_EntityId ORDER BY L_Id");
                        }
                    }
                    else
                    {
                        SQL.AppendLine("SELECT L.L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Login] L " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..[Users] U " + DB_Com_Methods.WNLC() + " WHERE L.U_Id = U.U_Id AND UPPER(U.Role) = 'APPLICATION' AND L.Login_Entity_Id=@I_EntityId ORDER BY L_Id");
                    }
                }
                else
                {
                    // This query has no @I_EntityId placeholder, but the parameter is still bound
                    // below with the value 0.
                    SQL.AppendLine("SELECT L.L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Login] L " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..[Users] U " + DB_Com_Methods.WNLC() + " WHERE L.U_Id = U.U_Id AND UPPER(U.Role) = 'APPLICATION' ORDER BY L_Id");
                }

                // The entity parameter is bound on every path, so the same one-element array works
                // whichever SQL text was chosen.
                IA_Param[0] = m_dbcon.GetIntParameter("@I_EntityId", I_EntityId);

                return m_dbcon.GetDataTable(SQL.ToString(), IA_Param);

            }
            catch (Exception ex)
            {
                // Rethrows the caught exception to the caller unchanged.
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }


        /// <summary>
        /// I_UserId=The Login Name
        /// LoginDefaultSettingLoadLRCData = comes from pelrorio.config=LoginDefaultSetting/LoadLRCData
        /// </summary>
        internal DataTable DB_Set_PersonalSettings(string I_LoginId, string LoginDefaultSettingLoadLRCData)
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            var IA_Param = new IDbDataParameter[1];

            try
            {

                // Builds one batch of two statements. The first copies the rows returned by
                // ParmsToList for the comma-separated @I_LoginId into #TempLoginIDs. The second
                // reads settings for those logins. Both run in one call so that the temp table is
                // visible to the SELECT.
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT *");
                SQL.AppendLine(" INTO #TempLoginIDs");
                SQL.AppendLine(" FROM (");
                SQL.AppendLine("SELECT * ");
                // ParmsToList lives in the DCD database and is called with ',' as the separator.
                // For example, "alice,bob" yields one row per name.
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().DCDDBName + "..[ParmsToList](@I_LoginId, ',')");
                SQL.AppendLine(") LoginID");
                SQL.AppendLine(" ");

                SQL.AppendLine("SELECT ");
                // The column probe nulls m_dbcon, so the accessor is opened again on the next line
                // before any parameter is created.
                bool exists = Get_PersonalSettings_Column_Names();
                m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The same condition is tested three times: for the select list, for the FROM list
                // and for the join predicate. All three must agree, or the select would name
                // Entity_Name without Entity_Master being joined.
                if (exists && PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    SQL.AppendLine("PS_Entity_ID as EntityID, Entity_Name As [EntityName],");
                }
                // The generic TextSetting1 to TextSetting7 columns are returned under display
                // names: deposit currency, alternate currency, maturity, notional, customer,
                // dealer and book.
                SQL.AppendLine(" CustomerId, PSID as ID,ObjectName AS [ObjectName], TextSetting1 as [DepoCcy], TextSetting2 as [AltCcy],LoginName,");
                SQL.AppendLine(" TextSetting3 as Maturity, TextSetting4 as Notional, TextSetting5 as Customer,");
                SQL.AppendLine(" TextSetting6 as Dealer, TextSetting7 as Book ");

                // The contact and product columns are read only when the LoadLRCData setting is
                // exactly "Y" or "YES".
                if (LoginDefaultSettingLoadLRCData == "Y" || LoginDefaultSettingLoadLRCData == "YES") // send true from client         
                {
                    SQL.AppendLine(" ,Login_Email_Id as EmailId , Primary_Phone_Number as [PhoneNo],Secondary_Phone_Number as [OfficeNo],Product ");
                }

                // A null Show_Spot_Rate is returned as 0, so callers always get a number in this
                // column.
                SQL.AppendLine(" , coalesce( Show_Spot_Rate,0) as Show_Spot_Rate ");

                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..PersonalSettings PS " + DB_Com_Methods.WNLC());
                if (exists && PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM " + DB_Com_Methods.WNLC());
                }

                // Each LoginName is matched against the split login list held in the temp table
                // from the first statement.
                SQL.AppendLine(" WHERE LoginName IN (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..#TempLoginIDs)");

                if (exists && PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    // The entity join and the ORDER BY by ID are added only in the multi-entity
                    // form. In the single-entity form the row order is whatever the database
                    // returns.
                    SQL.AppendLine(" AND EM.Entity_Id = PS.PS_Entity_Id order by ID");
                }

                // The whole comma-separated list is passed as one string parameter and split on
                // the server. It is never concatenated into the SQL.
                IA_Param[0] = m_dbcon.GetINParameter("@I_LoginId", I_LoginId, DbType.String);
                return m_dbcon.GetDataTable(SQL.ToString(), IA_Param);

            }
            catch (Exception ex)
            {
                // Only the message is carried over. The new exception has the base Exception type
                // and does not hold the original as its inner exception.
                throw new Exception(ex.Message);
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        /// <param name="IUD_PSData"></param>
        /// <param name="StoreIDFieldsInLRCMappingTables">LoginDefaultSettingStoreIDFieldsInLRCMappingTables comes from pelrorio.config=LoginDefaultSetting/StoreIDFieldsInLRCMappingTables</param>
        internal int DB_Delete_PersonalSettings(FinIQDCSL.PersonalSettingView IUD_PSData,
                                                string StoreIDFieldsInLRCMappingTables, string I_PelroRioUser)
        {

            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            var idpParameters = new IDbDataParameter[3];

            try
            {
                SQL = new StringBuilder();
                // The probe nulls m_dbcon, so it is reacquired before the parameters and the
                // transaction are created.
                bool exists = Get_PersonalSettings_Column_Names();

                m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The delete targets one settings row by PSID and login. The entity clause is
                // added when the entity column exists and the view carries a positive entity id.
                // Unlike the other methods, this one does not consult IsMultiEntityEnabled.
                SQL.AppendLine("DELETE FROM PersonalSettings WHERE PSID = @PSId AND LoginName = @LoginName ");
                if (exists && IUD_PSData.PS_Entity_Id > 0)
                {
                    SQL.AppendLine(" AND PS_Entity_ID = @PS_Entity_Id ");
                }


                idpParameters[0] = m_dbcon.GetINParameter("@PSId", IUD_PSData.PSId.ToString(), DbType.String);
                idpParameters[1] = m_dbcon.GetINParameter("@LoginName", IUD_PSData.LoginName, DbType.String);
                // The entity parameter is bound even when the WHERE clause does not use it.
                idpParameters[2] = m_dbcon.GetINParameter("@PS_Entity_Id", IUD_PSData.PS_Entity_Id.ToString(), DbType.String);

                // The transaction starts before the log call. Passing m_dbcon makes the log insert
                // join this transaction, so the log method neither commits nor rolls back itself.
                m_dbcon.BeginTransaction();

                // The log row is written first, from the values in the view, and the delete runs
                // only if that succeeded. A "D" log entry needs nothing read from the row being
                // removed.
                if (DB_IUD_PersonalSettings_Log("D", IUD_PSData, m_dbcon, IUD_PSData.LoginName,
                                                IUD_PSData.ObjectName,
                                                StoreIDFieldsInLRCMappingTables, I_PelroRioUser)) // strIUDType = D for delete
                {
                    // Returns 1 on success and 3 on failure, the same codes used by the insert and
                    // update methods.
                    if (m_dbcon.ExecuteSQL(SQL.ToString(), idpParameters))
                    {
                        m_dbcon.CommitTransaction();
                        return 1;
                    }

                    // This rollback also undoes the log row written just before, so a failed
                    // delete leaves no audit entry.
                    m_dbcon.RollBackTransaction(true);
                    return 3;
                }

                m_dbcon.RollBackTransaction(true);
                return 3;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        /// <param name="I_TableName">Table name for getting the data fields</param>
        /// <param name="I_FieldName">Field name for getting the data fields</param>
        /// <param name="dbName">dbName for getting the data fields</param>
        /// <param name="I_Condition">Condition for getting the data fields</param>
        internal DataTable DB_Set_Data(string I_TableName, string I_FieldName, DBN dbName, string I_Condition)
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(dbName);
            try
            {
                SQL =  new StringBuilder();
                string strControlType = "";
                // Reads the control type from the condition text: the character 13 positions after
                // "Member_Type". For example, "Member_Type='T'" has Member_Type at 0, '=' at 11,
                // the quote at 12 and 'T' at 13, so strControlType becomes "T".
                int iMemberTypePos = I_Condition.IndexOf("Member_Type");
                // The length check ensures position +13 exists. A shorter or absent match leaves
                // strControlType empty, which takes the DISTINCT branch.
                if (iMemberTypePos >= 0 && I_Condition.Length > iMemberTypePos + 13)
                {
                    strControlType = I_Condition.Substring(iMemberTypePos + 13, 1);
                }
                // Type "T" selects without DISTINCT but groups by the field below, which still
                // yields one row per value. This lets the ORDER BY use expressions on the field.
                if (strControlType.ToUpper().Equals("T"))
                {
                    // The table name, field name and condition are written into the SQL text as
                    // given. Callers must pass valid SQL identifiers and a valid predicate.
                    SQL.AppendLine("SELECT " + I_FieldName + " FROM " + I_TableName + DB_Com_Methods.WNLC());
                }
                else
                {
                    SQL.AppendLine("SELECT DISTINCT " + I_FieldName + " FROM " + I_TableName + DB_Com_Methods.WNLC());
                }
                // An empty condition means no WHERE clause. A null condition already threw at the
                // IndexOf call above.
                if (I_Condition != string.Empty)
                {
                    SQL.AppendLine(" WHERE " + I_Condition);
                }
                if (strControlType.ToUpper().Equals("T"))
                {
                    SQL.AppendLine(" GROUP BY " + I_FieldName);
                    SQL.AppendLine(" ORDER BY ");
                    // Orders values by their last character: D first, then W, M and Y. Any other
                    // last character makes the CASE expression NULL, and SQL Server sorts NULLs
                    // first in ascending order.
                    SQL.AppendLine("(CASE RIGHT(" + I_FieldName + ",1) WHEN 'D' THEN 1 WHEN 'W' THEN 2 WHEN 'M' THEN 3 WHEN 'Y' THEN 4 END), ");
                    // The ties within a unit group are then ordered by a leading SUBSTRING of the
                    // field, and finally by the full text.
                    SQL.AppendLine(" SUBSTRING(" + I_FieldName + ", 0, (LEN(" + I_FieldName + ") - 1)), " + I_FieldName);
                }
                else
                {
                    SQL.AppendLine(" ORDER BY " + I_FieldName);
                }

                // No parameters are sent, because every value is already part of the SQL text.
                return m_dbcon.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// get the customers for LoginDefaultSettings
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="I_lngEntityId"></param>
        internal DataTable DB_Set_Customer_Data(DBN dbName, int I_lngEntityId)
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(dbName);
            var idpParameters = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                // Only customers with CustomerActivationFlag = 0 are listed, ordered by name.
                SQL.AppendLine("SELECT CustomerId,CustomerName FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WNLC() +" WHERE CustomerActivationFlag = 0 ");
                // The entity filter is applied only when multi-entity is enabled and the id is
                // positive. Otherwise customers of all entities are returned.
                if (PelroRio_LoginHandler.IsMultiEntityEnabled() && I_lngEntityId != 0 && I_lngEntityId > 0)
                {
                    SQL.AppendLine(" AND Customer_Entity_Id=@I_lngEntityId");
                }
                SQL.AppendLine(" ORDER BY CustomerName");

                // The parameter is bound even when the entity clause was not added.
                idpParameters[0] = m_dbcon.GetIntParameter("@I_lngEntityId", I_lngEntityId);

                return m_dbcon.GetDataTable(SQL.ToString(), idpParameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// To Check Is the Record is Exists or Not ?
        /// I_PSView -- creds of the records to be checked
        /// </summary>
        /// <param name="I_PSView"></param>
        /// <param name="I_lngEntityId"></param>
        internal int DB_IsRecordDuplicate(FinIQDCSL.PersonalSettingView I_PSView, long I_lngEntityId)
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            var dtPSData = new DataTable();
            bool IsMultiEntityEnabled;
            var idpParameters = new IDbDataParameter[3];
            try
            {
                // Get columns again
                IsMultiEntityEnabled = this.Get_PersonalSettings_Column_Names();

                // The boolean read just above records only whether the entity column exists,
                // despite its name. The global multi-entity switch is checked separately below.
                m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder();
                SQL.AppendLine("SELECT PSId FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PersonalSettings " +
                               DB_Com_Methods.WNLC() + " WHERE ObjectName = @ObjectName  AND LoginName = @LoginName ");

                // Three things must all hold for the entity filter: the entity column exists,
                // multi-entity is enabled, and the entity id is positive. An id of 0 matches the
                // object and login across every entity.
                if (IsMultiEntityEnabled && PelroRio_LoginHandler.IsMultiEntityEnabled() && I_lngEntityId > 0)
                {
                    SQL.AppendLine(" AND PS_Entity_Id = @I_lngEntityId ");
                }

                // The long entity id is sent as a string, so the database converts it when
                // comparing to PS_Entity_Id.
                idpParameters[0] = m_dbcon.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(), DbType.String);
                idpParameters[1] = m_dbcon.GetINParameter("@ObjectName", I_PSView.ObjectName, DbType.String);
                idpParameters[2] = m_dbcon.GetINParameter("@LoginName", I_PSView.LoginName, DbType.String);

                dtPSData = m_dbcon.GetDataTable(SQL.ToString(), idpParameters);
                // Returns 1 when at least one row already exists for this object and login, and 3
                // when none does. These are the same codes the write methods use for success and
                // failure.
                return (dtPSData.Rows.Count > 0) ? 1 : 3;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Using this function we will Insert/Update for the Input values
        /// Then we have to update Log tables, by using the DB_IUD_PersonalSettings_Log
        /// we need Inster the Required Strings
        /// </summary>
        /// <param name="I_Option">The Option For Insert or Update</param>
        /// <param name="I_PSView">
        /// PS Data : LoginId, ColumnNames,values
        /// </param>
        /// <param name="StoreIDFieldsInLRCMappingTables">true = if we set LRC values, need to store in individual Table/ Single Table one row/ false = not store LRC  values</param>
        /// <param name="LoginDefaultSettingLoadLRCData"></param>
        /// <returns>
        /// return "1" on successfully Inserted or Updated
        /// return "3" on  failure, when ever the operation is failed
        /// </returns>
        internal int DB_InsertUpdate_Settings(FinIQDCSL.InsertUpdateOptions I_Option, FinIQDCSL.PersonalSettingView I_PSView,
            string StoreIDFieldsInLRCMappingTables, string LoginDefaultSettingLoadLRCData, string I_PelroRioUser )
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            var I_PSID = 0;
            var B_IsIdentityExists = false;

            SQL = new StringBuilder();
            //strIUDType - holds the Type of Insert, Update, or Delete for using the Log table
            string strIUDType = "";
            // This runs before the try block, and it nulls the accessor opened above. m_dbcon is
            // therefore opened again inside the try.
            var exists = Get_PersonalSettings_Column_Names(); // check and confirm new column exists or not

            try
            {
                m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Parameters sit at fixed slots 0 to 23 no matter which statement is built. Slot
                // 23 stays null unless the spot-rate setting is on for the view's entity.
                var IA_Param = new IDbDataParameter[24];
                // The transaction starts before any PSID is computed, so the GetNextValue read and
                // the insert happen in the same transaction.
                m_dbcon.BeginTransaction();

                switch (I_Option)
                {
                    case FinIQDCSL.InsertUpdateOptions.optInsert:
                        SQL.AppendLine("INSERT INTO PersonalSettings(");

                        // When PSID is not an identity column, the next value is computed and
                        // written as a literal. When it is an identity column, the database
                        // assigns it and I_PSID stays 0.
                        if (!m_dbcon.IsIdentitySet("PersonalSettings", "PSID"))
                        {
                            B_IsIdentityExists = false;
                            I_PSID = DB_Com_Methods.GetNextValue(m_dbcon, "PersonalSettings", "PSID");
                            I_PSView.PSId = I_PSID;
                            SQL.AppendLine("PSId ,");
                        }
                        else
                        {
                            B_IsIdentityExists = true;
                        }

                        SQL.AppendLine(
                            "ObjectName, LoginName, FieldCode1, TextSetting1, FieldCode2, TextSetting2, FieldCode3,TextSetting3,FieldCode4,TextSetting4,FieldCode5,TextSetting5,FieldCode6,TextSetting6,FieldCode7,TextSetting7");
                        // The column list and the VALUES list are built by the same four
                        // conditions in the same order. Each optional column added here needs its
                        // matching value further down, or the insert fails with a column/value
                        // count mismatch.
                        if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        {
                            SQL.AppendLine(",CustomerId");
                        }
                        // & evaluates both sides, so IsMultiEntityEnabled is called even when the
                        // column is absent. The result matches that of &&.
                        if (exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                        {
                            SQL.AppendLine(" ,PS_Entity_Id");
                        }
                        if (LoginDefaultSettingLoadLRCData == "Y" || LoginDefaultSettingLoadLRCData == "YES")
                        {
                            SQL.AppendLine(" ,Login_Email_Id,Primary_Phone_Number,Secondary_Phone_Number,Product ");
                        }
                        // The spot-rate switch is read from the per-entity config at each of its
                        // uses. All uses must agree so that the column, the value and parameter
                        // slot 23 line up.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("LoginDefaultSpotValue", (long)I_PSView.PS_Entity_Id))
                        {                           
                            SQL.AppendLine(" , Show_Spot_Rate ");
                        }
                        SQL.AppendLine(") VALUES(");
                        if (!B_IsIdentityExists)
                        {
                            // The PSID computed above is placed in the SQL as a literal rather
                            // than as a parameter.
                            SQL.AppendLine(I_PSID.ToString() + ",");
                        }
                        SQL.AppendLine("@ObjectName,@LoginName,@FieldCode1,@TextSetting1,@FieldCode2,@TextSetting2,@FieldCode3,@TextSetting3,@FieldCode4,@TextSetting4,@FieldCode5,@TextSetting5,@FieldCode6,@TextSetting6,@FieldCode7,@TextSetting7");
                        if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        {
                            SQL.AppendLine(",@CustomerId");
                        }
                        if (exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                        {
                            SQL.AppendLine(" ,@PS_Entity_Id");
                        }
                        if (LoginDefaultSettingLoadLRCData == "Y" || LoginDefaultSettingLoadLRCData == "YES")
                        {
                            SQL.AppendLine(" ,@PS_EmailId,@PS_PhoneNo,@PS_OfficePhNo,@PS_Product ");
                        }
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("LoginDefaultSpotValue", (long)I_PSView.PS_Entity_Id))
                        {
                            SQL.AppendLine(" , @Show_Spot_Rate ");
                        }
                        SQL.AppendLine(")");

                        strIUDType = "I";
                        // I_PSView.PSId is set to I_PSID again. On an identity table this is 0,
                        // and the log call below records that value.
                        I_PSView.PSId = I_PSID;
                        break;

                    case FinIQDCSL.InsertUpdateOptions.optUpdate:
                        // An update rewrites only TextSetting1 to TextSetting7 plus the optional
                        // columns. ObjectName and the FieldCode columns keep their stored values.
                        SQL.AppendLine("UPDATE PersonalSettings SET TextSetting1= @TextSetting1 ,TextSetting2= @TextSetting2 ,TextSetting3= @TextSetting3,TextSetting4=@TextSetting4,TextSetting5=@TextSetting5,TextSetting6=@TextSetting6,TextSetting7=@TextSetting7 ");

                        if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        {
                            SQL.AppendLine(",CustomerId=@CustomerId ");
                        }
                        if (LoginDefaultSettingLoadLRCData == "Y" || LoginDefaultSettingLoadLRCData == "YES")
                        {
                            SQL.AppendLine(" ,Login_Email_Id=@PS_EmailId ,Primary_Phone_Number=@PS_PhoneNo ,Secondary_Phone_Number=@PS_OfficePhNo ,Product=@PS_Product ");
                        }

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("LoginDefaultSpotValue", (long)I_PSView.PS_Entity_Id))
                        {                          
                            SQL.AppendLine(" , Show_Spot_Rate = @Show_Spot_Rate ");
                        }

                        // The row is located by PSId and LoginName. PS_Entity_ID is added only
                        // when the column exists and multi-entity is enabled.
                        SQL.AppendLine("  WHERE PSId= @PSId  AND LoginName= @LoginName ");
                        if (exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                        {
                            SQL.AppendLine(" AND PS_Entity_ID = @PS_Entity_Id ");
                        }

                        strIUDType = "U";
                        break;
                }
                // Every parameter is bound whatever the option. Extra parameters that the chosen
                // statement does not reference travel along unused by the SQL.
                IA_Param[0] = m_dbcon.GetINParameter("@ObjectName", I_PSView.ObjectName, DbType.String);
                IA_Param[1] = m_dbcon.GetINParameter("@LoginName", I_PSView.LoginName, DbType.String);
                IA_Param[2] = m_dbcon.GetINParameter("@FieldCode1", I_PSView.FieldCode1.ToString(), DbType.String);
                IA_Param[3] = m_dbcon.GetINParameter("@TextSetting1", I_PSView.TextSetting1, DbType.String);
                IA_Param[4] = m_dbcon.GetINParameter("@FieldCode2", I_PSView.FieldCode2.ToString(), DbType.String);
                IA_Param[5] = m_dbcon.GetINParameter("@TextSetting2", I_PSView.TextSetting2, DbType.String);
                IA_Param[6] = m_dbcon.GetINParameter("@FieldCode3", I_PSView.FieldCode3.ToString(), DbType.String);
                IA_Param[7] = m_dbcon.GetINParameter("@TextSetting3", I_PSView.TextSetting3, DbType.String);
                IA_Param[8] = m_dbcon.GetINParameter("@FieldCode4", I_PSView.FieldCode4.ToString(), DbType.String);
                IA_Param[9] = m_dbcon.GetINParameter("@TextSetting4", I_PSView.TextSetting4, DbType.String);
                IA_Param[10] = m_dbcon.GetINParameter("@FieldCode5", I_PSView.FieldCode5.ToString(), DbType.String);
                IA_Param[11] = m_dbcon.GetINParameter("@TextSetting5", I_PSView.TextSetting5, DbType.String);
                IA_Param[12] = m_dbcon.GetINParameter("@FieldCode6", I_PSView.FieldCode6.ToString(), DbType.String);
                IA_Param[13] = m_dbcon.GetINParameter("@TextSetting6", I_PSView.TextSetting6, DbType.String);
                IA_Param[14] = m_dbcon.GetINParameter("@FieldCode7", I_PSView.FieldCode7.ToString(), DbType.String);
                IA_Param[15] = m_dbcon.GetINParameter("@TextSetting7", I_PSView.TextSetting7, DbType.String);

                IA_Param[16] = m_dbcon.GetINParameter("@CustomerId", I_PSView.CustomerId.ToString(), DbType.String);

                IA_Param[17] = m_dbcon.GetINParameter("@PS_EmailId", I_PSView.PS_EmailId, DbType.String);
                IA_Param[18] = m_dbcon.GetINParameter("@PS_PhoneNo", I_PSView.PS_PhoneNo, DbType.String);
                IA_Param[19] = m_dbcon.GetINParameter("@PS_OfficePhNo", I_PSView.PS_OfficePhNo, DbType.String);
                IA_Param[20] = m_dbcon.GetINParameter("@PS_Product", I_PSView.PS_Product, DbType.String);
                
                IA_Param[21] = m_dbcon.GetINParameter("@PS_Entity_Id", I_PSView.PS_Entity_Id.ToString(), DbType.String);
                IA_Param[22] = m_dbcon.GetINParameter("@PSId", I_PSView.PSId.ToString(), DbType.String);

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("LoginDefaultSpotValue", (long)I_PSView.PS_Entity_Id))
                {                    
                    IA_Param[23] = m_dbcon.GetINParameter("@Show_Spot_Rate", I_PSView.Show_Spot_Rate.ToString(), DbType.String);
                }
                

                // The log is written before the main statement, inside the same transaction. For
                // "U" the log method copies the row as it stands before this update runs.
                if (DB_IUD_PersonalSettings_Log(strIUDType, I_PSView, m_dbcon, I_PSView.LoginName,
                                                I_PSView.ObjectName,
                                                StoreIDFieldsInLRCMappingTables, I_PelroRioUser))
                {
                    // The insert or update runs only after the log succeeded. If either step
                    // fails, both are rolled back and 3 is returned.
                    if (m_dbcon.ExecuteSQL(SQL.ToString(), IA_Param))  
                    {
                        m_dbcon.CommitTransaction();
                        return 1;
                    }
                    m_dbcon.RollBackTransaction(true);
                    return 3;
                }
                m_dbcon.RollBackTransaction(true);
                return 3;


            }
            catch (Exception ex)
            {
                // On an exception the whole transaction, including any log rows, is rolled back
                // before the exception is rethrown.
                m_dbcon.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        /// <param name="I_FieldName">Field name for getting the RM Name</param>
        /// <param name="I_Condition">Condition for getting the RM Name</param>
        internal DataTable DB_Set_RM_Name(string I_FieldName, string I_Condition)
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            try
            {
                SQL = new StringBuilder();
                // Returns the distinct values of I_FieldName from
                // LRC_List_RM_From_Login_Group_Based in the definition database. The field name is
                // written into the SQL text as given.
                SQL.AppendLine("SELECT DISTINCT " + I_FieldName + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + " .. LRC_List_RM_From_Login_Group_Based ");
                // WHERE is always emitted, so I_Condition must be a non-empty predicate. A null or
                // empty value produces invalid SQL.
                SQL.AppendLine(" Where " + I_Condition);
                SQL.AppendLine(" ORDER BY " + I_FieldName);
                return m_dbcon.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            } 
        }

        /// <param name="I_TableName">Table name for getting the Branch Name</param>
        /// <param name="I_FieldName">Field name for getting the Branch Name</param>
        /// <param name="dbName">dbName for getting the Branch Name</param>
        /// <param name="I_Condition">Condition for getting the Branch Name</param>
        internal DataTable DB_Set_Branch_Name(string I_TableName, string I_FieldName, DBN dbName, string I_Condition)
        {
            try
            {
                m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(dbName);
                SQL = new StringBuilder();
                // Reads I_FieldName from bookdetails (alias BD). The rows come through a DCD table
                // (DD), which is related through rm_branch_map to its books.
                SQL.AppendLine("SELECT BD." + I_FieldName + " FROM " + PELRORIO_DBN.Instance().DCDDBName + ".." + I_TableName + " DD " + DB_Com_Methods.WNLC());
                SQL.AppendLine(", " + PELRORIO_DBN.Instance().DefinitionDBName + " ..rm_branch_map RMBM " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().DCDDBName + " ..bookdetails BD " + DB_Com_Methods.WNLC());
                // When I_Condition is null, no WHERE is emitted and the two join predicates are
                // left out too, so every row combination of the three tables is returned.
                if (I_Condition != null)
                {
                    SQL.AppendLine(" Where " + I_Condition);
                    SQL.AppendLine(" AND DD.DealerId=RMBM.RM_ID AND BD.BookId=RMBM.Book_ID");
                }
                SQL.AppendLine(" ORDER BY BD." + I_FieldName);
                return m_dbcon.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        /// <param name="dbName">i.e. dbName for getting the Customer Name</param>
        /// <param name="I_lngEntityId">i.e. I_lngEntityId for getting the Customer Name</param>
        /// <param name="I_Condition">i.e. I_Condition for getting the Customer Name</param>
        internal DataTable DB_Set_Customer_Name(DBN dbName, int I_lngEntityId, string I_Condition)
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(dbName);
            var idpParameters = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                // Lists customers, distinct by PAN, whose relationship manager name equals
                // I_Condition.
                SQL.AppendLine(
                    "Select Distinct(PAN) As CustomerId, Name As  customerName from " +
                    PELRORIO_DBN.Instance().DefinitionDBName +
                    "..List_Customers_From_RM_Group_Based where Rel_Manager_Name =@I_Condition ");
                idpParameters[0] = m_dbcon.GetIntParameter("@I_lngEntityId", I_lngEntityId);
                // Here the condition is a value bound as a parameter, not SQL text as in
                // DB_Set_Data.
                idpParameters[1] = m_dbcon.GetINParameter("@I_Condition", I_Condition, DbType.String);
                return m_dbcon.GetDataTable(SQL.ToString(), idpParameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        /// <param name="dtStartDate">dtStartDate used for Date Diff </param>
        /// <param name="dtinc1">dtinc1 used for Date Diff </param>
        /// <param name="dtinc2">dtinc2 used for Date Diff</param>
        /// <param name="dtinc3">dtinc3 used for Date Diff</param>
        internal DateTime FunAddDays(string dtStartDate, string dtinc1, string dtinc2, string dtinc3)
        {
            // Both arrays use slots 1 to 3 for the three tenors, and slot 0 is never read.
            var chKtenor = new string[4];
            var stenor = new double[4];
            DateTime dt3, dtToDate;
            long idx = 0;
            string strDayofWeek = null;
            try
            {
                dt3 = DateTime.MinValue;
                // Each tenor is split into a unit (its last character) and a number (the rest).
                // For example, "10D" gives unit "D" and number 10. An empty tenor or a non-numeric
                // prefix throws here.
                chKtenor[1] = dtinc1.Substring(dtinc1.Length - 1);
                chKtenor[2] = dtinc2.Substring(dtinc2.Length - 1);
                chKtenor[3] = dtinc3.Substring(dtinc3.Length - 1);
                stenor[1] = Convert.ToDouble(dtinc1.Substring(0, dtinc1.Length - 1));
                stenor[2] = Convert.ToDouble(dtinc2.Substring(0, dtinc2.Length - 1));
                stenor[3] = Convert.ToDouble(dtinc3.Substring(0, dtinc3.Length - 1));

                DateTime dtDate;
                // An unparseable start date returns DateTime.MinValue instead of throwing.
                if (DateTime.TryParse(dtStartDate, out dtDate))
                {
                    dtToDate = Convert.ToDateTime(dtStartDate);
                }
                else
                {
                    return dt3; //Invalid Date
                }

                // Each pass computes from the same start date and overwrites dt3. The result
                // therefore comes from the last tenor with a recognised unit: D, W, M or Y in
                // either case. For example, "1D", "2W" and "3M" return start + 3 months.
                for (idx = 1; idx <= 3; idx++)
                {
                    if (chKtenor[idx].ToUpper() == "D")
                    {
                        dt3 = dtToDate.AddDays(stenor[idx]);
                    }
                    else if (chKtenor[idx].ToUpper() == "M")
                    {
                        // Months and years must be whole numbers. Convert.ToInt32 rounds a
                        // fractional value to the nearest integer, with ties going to even, so 1.5
                        // becomes 2 and 2.5 becomes 2. Days and weeks keep their fraction.
                        dt3 = dtToDate.AddMonths(Convert.ToInt32(stenor[idx]));
                    }
                    else if (chKtenor[idx].ToUpper() == "Y")
                    {
                        dt3 = dtToDate.AddYears(Convert.ToInt32(stenor[idx]));
                    }
                    else if (chKtenor[idx].ToUpper() == "W")
                    {
                        dt3 = dtToDate.AddDays(stenor[idx] * 7);
                    }
                }

                // A result on a weekend rolls forward to Monday: Sunday +1, Saturday +2. Weekdays
                // are unchanged, and holidays are not considered.
                strDayofWeek = dt3.DayOfWeek.ToString();

                if (strDayofWeek == "Sunday")
                {
                    dt3 = dt3.AddDays(1);
                }
                else if (strDayofWeek == "Saturday")
                {
                    dt3 = dt3.AddDays(2);
                }
                return dt3;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <param name="dtStartDate">dtStartDate used for Date Diff</param>
        /// <param name="d">d used for Date Diff</param>
        internal DateTime FunAddWorkingDays(string dtStartDate, long d)
        {

            try
            {
                DateTime tempDateTime = DateTime.MinValue;
                DateTime dt2;
                // An invalid start date returns DateTime.MinValue.
                if (!DateTime.TryParse(dtStartDate, out dt2))
                {
                    return tempDateTime; //Invalid Date
                }

                if (!long.TryParse(d.ToString(), out d))
                {
                    return tempDateTime; //Invalid Date
                }

                // DateAddW parses the original string again and does the working-day arithmetic.
                tempDateTime = DateAddW(dtStartDate, d);
                return tempDateTime;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal DateTime DateAddW(string TheDate, long Interval)
        {
            long temptest = 0;
            long lngOddDays = 0;
            string strWeekDay = null;

            // The local variable shares the method's name and holds the running result. A string
            // that cannot be parsed throws here, before the try block is entered.
            DateTime DateAddW = Convert.ToDateTime(TheDate);
            try
            {
                if (Interval == 0) // Inserting Current Date from Quote
                {
                    return DateAddW;
                }

                // A positive interval moves forward. A negative interval uses the mirrored branch
                // below.
                if (Interval > 0)
                {
                    Interval = Convert.ToInt64(Interval);
                    strWeekDay = DateAddW.DayOfWeek.ToString();

                    // A weekend start is first pulled back to the preceding Friday, so that
                    // counting begins from a working day.
                    if (strWeekDay == "Sunday")
                    {
                        DateAddW = Convert.ToDateTime(TheDate).AddDays(-2);
                    }
                    else if (strWeekDay == "Saturday")
                    {
                        DateAddW = Convert.ToDateTime(TheDate).AddDays(-1);
                    }

                    // Each full 5 working days equals 7 calendar days. Integer division leaves the
                    // remainder of 0 to 4 days in lngOddDays.
                    temptest = Convert.ToInt64(Interval / 5);
                    DateAddW = DateAddW.AddDays(temptest * 7);
                    lngOddDays = Interval - (temptest * 5);
                    // DayOfWeek counts Sunday as 0 and Friday as 5. If the weekday plus the odd
                    // days passes 5, the span crosses a weekend and 2 extra days are added. For
                    // example, Thursday (4) + 3 gives 7 > 5, so +5 calendar days lands on Tuesday.
                    if ((int)DateAddW.DayOfWeek + lngOddDays > 5)
                    {
                        DateAddW = DateAddW.AddDays(lngOddDays + 2);
                    }
                    else
                    {
                        DateAddW = DateAddW.AddDays(lngOddDays);
                    }

                    return DateAddW;
                }
                // A negative interval is made positive, and the steps below subtract instead of
                // add.
                Interval = Convert.ToInt64(-(Interval));
                strWeekDay = DateAddW.DayOfWeek.ToString();

                // A weekend start is pushed forward to the following Monday before counting
                // backwards.
                if (strWeekDay == "Sunday")
                {
                    DateAddW = DateAddW.AddDays(1);
                }
                else if (strWeekDay == "Saturday")
                {
                    DateAddW = DateAddW.AddDays(2);
                }
                temptest = Convert.ToInt64(Interval / 5);
                DateAddW = DateAddW.AddDays(-(temptest * 7));
                lngOddDays = Interval - (temptest * 5);
                // If the weekday minus the odd days drops below Monday (1), the span crosses a
                // weekend backwards and 2 more days are subtracted. For example, Tuesday (2) − 3
                // gives −1 < 1, so −5 calendar days lands on the previous Thursday.
                if ((int)DateAddW.DayOfWeek - lngOddDays < 1)
                {
                    DateAddW = DateAddW.AddDays(-(lngOddDays + 2));
                }
                else
                {
                    DateAddW = DateAddW.AddDays(-lngOddDays);
                }
                return DateAddW;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <param name="MaturityValue">the maturity value which had to be checked</param>
        internal bool ValidateMaturity(string MaturityValue)
        {
            // The whole string may contain only digits, M/m, W/w and whitespace. "3M" and "2W"
            // pass, while "1Y", "5D" and the empty string fail. A null value throws from IsMatch.
            var oRegexInt = new System.Text.RegularExpressions.Regex(@"\A[0-9MmWw\s]+\Z");
            try
            {
                return oRegexInt.IsMatch(MaturityValue);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// get the product acronym for respective login id
        /// </summary>
        /// <param name="I_LoginId">i.e. Login id</param>
        /// <returns>
        /// returns the product ACRYNM for respective login id
        /// </returns>
        internal DataTable DB_Get_ProductAcrynm(string I_LoginId)
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            SQL = new StringBuilder();
            var idpParameters = new IDbDataParameter[1];

            try
            {
                // For an empty login id no statement is built, and the empty SQL text is passed to
                // GetDataTable as it is.
                if (I_LoginId != string.Empty)
                {
                    // Joins two sources of product acronyms: those mapped through the user that
                    // owns the login, and those mapped directly to the login id. UNION removes
                    // duplicates across both.
                    SQL.AppendLine("SELECT DISTINCT(PRODUCT_ACRYNM) FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..[LOGIN_CHANNELPRODUCT_MAP] " + DB_Com_Methods.WNLC() + " WHERE U_ID in (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[LOGIN] " + DB_Com_Methods.WNLC() + " WHERE L_ID = @I_LoginId )");
                    SQL.AppendLine(" UNION ");
                    SQL.AppendLine("SELECT DISTINCT(PRODUCT_ACRYNM) FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..[LOGIN_CHANNELPRODUCT_MAP] " + DB_Com_Methods.WNLC() + " WHERE LOGINID=@I_LoginId");
                }

                idpParameters[0] = m_dbcon.GetINParameter("@I_LoginId", I_LoginId, DbType.String);

                return m_dbcon.GetDataTable(SQL.ToString(), idpParameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }

        }


        /// <summary>
        ///  Inserting On Insert Update Delete In PersonalSettings Log
        /// </summary>
        /// <param name="I_strIUDType">strIUDType - IUD Type</param>
        /// <param name="I_PSVIEW_Log">I_PSVIEW_Log Able to call Fn</param>
        /// <param name="I_dbConn">IFINIQDBAccess Object may contains Trans. or Non-Trans. </param>
        /// <param name="I_PSLoginName">I_PSLoginName LoginName</param>
        /// <param name="I_PSObjName">I_PSObjName ObjectName</param>
        /// <param name="StoreIDFieldsInLRCMappingTables">StoreIDFieldsInLRCMappingTables - true = if we set LRC values, need to store in individual Table/ Single Table one row/ false = not store LRC  values</param>
        internal bool DB_IUD_PersonalSettings_Log(string I_strIUDType, FinIQDCSL.PersonalSettingView I_PSVIEW_Log,
                                                  IFINIQDBAccess I_dbConn, string I_PSLoginName,
                                                  string
                                                      I_PSObjName, string StoreIDFieldsInLRCMappingTables, string I_PelroRioUser)
        {
            var dtSid = new DataTable("dtSid");
            string I_strSequenceId = string.Empty;
            bool IfLCLTransaction = false;
            var StrSQL = new StringBuilder();
            bool B_IdentityExists_InLogTbl = false, B_AuditIdExists_InLogTbl = false, B_exists = false;
            var IA_Param = new IDbDataParameter[2];
            string strOldNewFlag = string.Empty, strBeforeAfterValues = string.Empty;
            StringBuilder SQL_Insert, SQL_Values, SQL_NeedToRemove;
            try
            {
                // When the caller passes its accessor, this method runs inside the caller's
                // transaction and leaves committing and rolling back to the caller. With null it
                // opens its own accessor and manages its own transaction.
                if (I_dbConn != null)
                {
                    IfLCLTransaction = false;
                    // This points the shared m_dbcon at the caller's accessor, which is the same
                    // object the caller already holds. The finally block therefore clears m_dbcon
                    // only in the local case, so the caller can keep using it afterwards.
                    m_dbcon = I_dbConn;
                }
                else
                {
                    m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    IfLCLTransaction = true;
                }

                if (IfLCLTransaction)
                {
                    m_dbcon.BeginTransaction();
                }

                // The sequence id is 1 for an insert. For "U" and "D" it is the largest
                // Sequence_Id already logged for this login and object, plus 1.
                if (I_strIUDType.Trim() == "I")
                {
                    I_strSequenceId = "1";
                }
                else if (I_strIUDType.Trim() == "U")
                {
                    StrSQL.AppendLine(" SELECT MAX(Sequence_Id) AS 'Cnt' FROM PersonalSettings_Log " + DB_Com_Methods.WNLC());
                    // Sequence ids are counted per LoginName and ObjectName pair, not per PSId.
                    StrSQL.AppendLine(" WHERE LoginName= @LoginName  AND ObjectName= @ObjectName ");
                    IA_Param[0] = m_dbcon.GetINParameter("@LoginName", I_PSVIEW_Log.LoginName, DbType.String);
                    IA_Param[1] = m_dbcon.GetINParameter("@ObjectName", I_PSVIEW_Log.ObjectName, DbType.String);
                }
                else if (I_strIUDType.Trim() == "D")
                {
                    StrSQL.AppendLine(" SELECT MAX(Sequence_Id) AS 'Cnt' FROM PersonalSettings_Log " + DB_Com_Methods.WNLC());
                    StrSQL.AppendLine(" WHERE LoginName = @LoginName  AND ObjectName= @ObjectName ");
                    // For a delete, the lookup uses the separately passed login and object names,
                    // while the logged values below still come from the view.
                    IA_Param[0] = m_dbcon.GetINParameter("@LoginName", I_PSLoginName, DbType.String);
                    IA_Param[1] = m_dbcon.GetINParameter("@ObjectName", I_PSObjName, DbType.String);
                }

                if (!(I_strIUDType.Trim() == "I"))
                {
                    dtSid = m_dbcon.GetDataTable(StrSQL.ToString(), IA_Param);
                    if (dtSid != null && dtSid.Rows.Count != 0)
                    {
                        // MAX over no rows returns NULL, which ToString turns into "", so a first
                        // log entry gets sequence 1. A stored maximum of 4 gives "5".
                        if (dtSid.Rows[0]["Cnt"] == null || dtSid.Rows[0]["Cnt"].ToString() == "0" ||
                            dtSid.Rows[0]["Cnt"].ToString() == "")
                        {
                            I_strSequenceId = "1";
                        }
                        else
                        {
                            I_strSequenceId = Convert.ToString(Convert.ToInt64(dtSid.Rows[0]["Cnt"]) + 1);
                        }
                    }
                }

                //STARTING STEP 2

                if (!m_dbcon.IsIdentitySet("PersonalSettings_Log", "PSID"))
                {
                    // When the log table's PSID is an identity column, PSId is left out of both
                    // the column list and the VALUES list.
                    B_IdentityExists_InLogTbl = false;
                }
                else
                {
                    B_IdentityExists_InLogTbl = true;
                }

                // When Audit_Id is an identity column, it is omitted. Otherwise a value from
                // GetNextValue is supplied for it.
                if (!m_dbcon.IsIdentitySet("PersonalSettings_Log", "Audit_Id"))
                {
                    B_AuditIdExists_InLogTbl = false;
                }
                else
                {
                    B_AuditIdExists_InLogTbl = true;
                }

                // The log table's entity column is checked on its own, separately from the main
                // table's column.
                if (!m_dbcon.ColumnExists("PersonalSettings_Log", "PS_Entity_ID"))
                {
                    B_exists = false;
                }
                else
                {
                    B_exists = true;
                }

                // Final-insert parameters use fixed slots 0 to 24. Slots 17, 18 and 19 stay null
                // when their columns are not part of the statement.
                IA_Param = new IDbDataParameter[25];
                SQL_Insert = new StringBuilder();
                // SQL_Insert is a prefix shared by two statements. It is joined with a SELECT for
                // the "U" snapshot of old values and with SQL_Values for the main log row.
                SQL_Insert.AppendLine(" INSERT INTO PersonalSettings_Log(");
                if (!B_IdentityExists_InLogTbl)
                {
                    SQL_Insert.AppendLine("PSId,");
                }

                SQL_Insert.AppendLine(" ObjectName, LoginName, FieldCode1, TextSetting1, FieldCode2, TextSetting2,");
                SQL_Insert.AppendLine(" FieldCode3,TextSetting3,FieldCode4,TextSetting4,FieldCode5,TextSetting5,FieldCode6,TextSetting6,FieldCode7,TextSetting7");
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    SQL_Insert.AppendLine(",CustomerId");
                }
                if (B_exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    SQL_Insert.AppendLine(",PS_Entity_Id");
                }
                if (B_AuditIdExists_InLogTbl)
                {
                    // With an identity Audit_Id the column list has five audit columns. Otherwise
                    // Audit_Id is listed first, making six. The VALUES branches below must mirror
                    // this choice.
                    SQL_Insert.AppendLine(" ,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id) ");
                }
                else
                {
                    SQL_Insert.AppendLine(" ,Audit_Id,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id)  ");
                }

                SQL_Values = new StringBuilder();
                SQL_Values.AppendLine(" VALUES(");
                if (!B_IdentityExists_InLogTbl)
                {
                    SQL_Values.AppendLine("@PSId,");
                }

                SQL_Values.AppendLine(" @ObjectName , @LoginName, @FieldCode1");
                SQL_Values.AppendLine(",@TextSetting1 , @FieldCode2 , @TextSetting2 , @FieldCode3 , @TextSetting3 ");
                SQL_Values.AppendLine(",@FieldCode4 , @TextSetting4 , @FieldCode5 , @TextSetting5 , @FieldCode6 , @TextSetting6");
                SQL_Values.AppendLine(",@FieldCode7 , @TextSetting7 ");
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    SQL_Values.AppendLine(",@CustomerId ");
                }
                if (B_exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    SQL_Values.AppendLine(",@PS_Entity_Id ");
                }
                if (B_AuditIdExists_InLogTbl)
                {
                    SQL_Values.AppendLine(",@strIUDType, @strOldNewFlag,@I_PelroRioUser,@Date, @strSequenceId)");
                }
                else
                {
                    SQL_Values.AppendLine(",@Audit_Id ,@strIUDType ,@strOldNewFlag ,@I_PelroRioUser ,@Date ,@strSequenceId)");
                }

                // The flag pairs are: insert logs (I, N), delete logs (D, O), and update logs an
                // (U, O) snapshot of the current row first, then (U, N) for the new values.
                if (I_strIUDType.Trim() == "I")
                {
                    strBeforeAfterValues = "I";
                    strOldNewFlag = "N";
                }
                else if (I_strIUDType.Trim() == "U")
                {
                    strBeforeAfterValues = "U";
                    strOldNewFlag = "O";
                    // The snapshot copies every PersonalSettings row for this login and object
                    // straight into the log. If several rows share that pair, each one gets an "O"
                    // entry. Callers invoke this before their UPDATE, so the old values are the
                    // ones captured.
                    StrSQL = new StringBuilder();
                    StrSQL.AppendLine("SELECT ");
                    if (!B_IdentityExists_InLogTbl)
                    {
                        StrSQL.AppendLine(" PSId ,");
                    }
                    StrSQL.AppendLine(" ObjectName, LoginName, FieldCode1, TextSetting1, FieldCode2,");
                    StrSQL.AppendLine(" TextSetting2 , FieldCode3, TextSetting3, FieldCode4, TextSetting4,");
                    StrSQL.AppendLine(" FieldCode5 , TextSetting5, FieldCode6, TextSetting6, FieldCode7, TextSetting7 ");
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                    {
                        StrSQL.AppendLine(",CustomerId");
                    }
                    if (B_exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                    {
                        StrSQL.AppendLine(",PS_Entity_Id");
                    }
                    if (!B_AuditIdExists_InLogTbl)
                    {
                        // Without an identity Audit_Id, the next audit id is placed in the SELECT
                        // as a quoted literal.
                        StrSQL.AppendLine(",'" +
                                          DB_Com_Methods.GetNextValue(m_dbcon, "PersonalSettings_Log", "Audit_Id") + "'");
                    }
                    StrSQL.AppendLine(" ,@strIUDType, @strOldNewFlag, @I_PelroRioUser ,@Date, @strSequenceId ");
                    StrSQL.AppendLine(" FROM PersonalSettings WHERE LoginName= @LoginName ");
                    StrSQL.AppendLine(" AND ObjectName=  @ObjectName ");
                    // The snapshot uses slots 0 to 6 of the new 25-slot array. Slots 0 to 6 are
                    // overwritten for the final insert below.
                    IA_Param[0] = m_dbcon.GetINParameter("@strIUDType", strBeforeAfterValues, DbType.String);
                    IA_Param[1] = m_dbcon.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                    IA_Param[2] = m_dbcon.GetINParameter("@I_PelroRioUser", I_PelroRioUser, DbType.String);
                    IA_Param[3] = m_dbcon.GetINParameter("@Date",
                                                         FinIQNDLCOM.Core_Date.PelroRioCurrentDateTime(),
                                                         DbType.String);
                    IA_Param[4] = m_dbcon.GetINParameter("@strSequenceId", I_strSequenceId, DbType.String);
                    IA_Param[5] = m_dbcon.GetINParameter("@LoginName", I_PSVIEW_Log.LoginName, DbType.String);
                    IA_Param[6] = m_dbcon.GetINParameter("@ObjectName", I_PSVIEW_Log.ObjectName, DbType.String);

                    SQL_NeedToRemove = new StringBuilder();
                    SQL_NeedToRemove.AppendLine(SQL_Insert.ToString() + StrSQL.ToString());
                    // The Boolean result of the snapshot insert is not checked, so only an
                    // exception raised here stops the method.
                    m_dbcon.ExecuteSQL(SQL_NeedToRemove.ToString(), IA_Param);
                    strBeforeAfterValues = "U";
                    strOldNewFlag = "N";
                }
                else if (I_strIUDType.Trim() == "D")
                {
                    strBeforeAfterValues = "D";
                    strOldNewFlag = "O";
                }

                // The main log row takes its values from the view. These are the values being
                // written for "I" and "U", and the values passed in by the caller for "D".
                IA_Param[0] = m_dbcon.GetINParameter("@PSId", I_PSVIEW_Log.PSId.ToString(), DbType.String);
                IA_Param[1] = m_dbcon.GetINParameter("@ObjectName", I_PSVIEW_Log.ObjectName, DbType.String);
                IA_Param[2] = m_dbcon.GetINParameter("@LoginName", I_PSVIEW_Log.LoginName, DbType.String);

                IA_Param[3] = m_dbcon.GetINParameter("@FieldCode1", I_PSVIEW_Log.FieldCode1.ToString(), DbType.String);
                IA_Param[4] = m_dbcon.GetINParameter("@TextSetting1", I_PSVIEW_Log.TextSetting1, DbType.String);
                IA_Param[5] = m_dbcon.GetINParameter("@FieldCode2", I_PSVIEW_Log.FieldCode2.ToString(), DbType.String);
                IA_Param[6] = m_dbcon.GetINParameter("@TextSetting2", I_PSVIEW_Log.TextSetting2, DbType.String);
                IA_Param[7] = m_dbcon.GetINParameter("@FieldCode3", I_PSVIEW_Log.FieldCode3.ToString(), DbType.String);
                IA_Param[8] = m_dbcon.GetINParameter("@TextSetting3", I_PSVIEW_Log.TextSetting3, DbType.String);
                IA_Param[9] = m_dbcon.GetINParameter("@FieldCode4", I_PSVIEW_Log.FieldCode4.ToString(), DbType.String);
                IA_Param[10] = m_dbcon.GetINParameter("@TextSetting4", I_PSVIEW_Log.TextSetting4, DbType.String);
                IA_Param[11] = m_dbcon.GetINParameter("@FieldCode5", I_PSVIEW_Log.FieldCode5.ToString(), DbType.String);
                IA_Param[12] = m_dbcon.GetINParameter("@TextSetting5", I_PSVIEW_Log.TextSetting5, DbType.String);
                IA_Param[13] = m_dbcon.GetINParameter("@FieldCode6", I_PSVIEW_Log.FieldCode6.ToString(), DbType.String);
                IA_Param[14] = m_dbcon.GetINParameter("@TextSetting6", I_PSVIEW_Log.TextSetting6, DbType.String);
                IA_Param[15] = m_dbcon.GetINParameter("@FieldCode7", I_PSVIEW_Log.FieldCode7.ToString(), DbType.String);
                IA_Param[16] = m_dbcon.GetINParameter("@TextSetting7", I_PSVIEW_Log.TextSetting7, DbType.String);
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    IA_Param[17] = m_dbcon.GetINParameter("@CustomerId", I_PSVIEW_Log.CustomerId.ToString(), DbType.String);
                }
                if (B_exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    IA_Param[18] = m_dbcon.GetINParameter("@PS_Entity_Id", I_PSVIEW_Log.PS_Entity_Id.ToString(),
                                                          DbType.String);
                }
                if (!B_AuditIdExists_InLogTbl)
                {
                    // The audit id is fetched when this parameter is built. In the "U" case the
                    // snapshot insert has already run on the same accessor by then.
                    IA_Param[19] = m_dbcon.GetINParameter("@Audit_Id", DB_Com_Methods.GetNextValue(m_dbcon, "PersonalSettings_Log", "Audit_Id").ToString(), DbType.String);
                }
                IA_Param[20] = m_dbcon.GetINParameter("@strIUDType", strBeforeAfterValues, DbType.String);
                IA_Param[21] = m_dbcon.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                IA_Param[22] = m_dbcon.GetINParameter("@I_PelroRioUser", I_PelroRioUser, DbType.String);
                // The timestamp comes from Core_Date and is sent as a string, as is the user name.
                IA_Param[23] = m_dbcon.GetINParameter("@Date", FinIQNDLCOM.Core_Date.PelroRioCurrentDateTime(), DbType.String);
                IA_Param[24] = m_dbcon.GetINParameter("@strSequenceId", I_strSequenceId, DbType.String);

                SQL_NeedToRemove = new StringBuilder();
                SQL_NeedToRemove.AppendLine(SQL_Insert.ToString() + SQL_Values.ToString());
                // The method commits or rolls back only when it opened its own transaction. With a
                // caller's accessor it just reports true or false.
                if (m_dbcon.ExecuteSQL(SQL_NeedToRemove.ToString(), IA_Param))
                {
                    if (IfLCLTransaction)
                    {
                        m_dbcon.CommitTransaction();
                    }
                    return true;
                }
                if (IfLCLTransaction)
                {
                    m_dbcon.RollBackTransaction(true);
                }
                return false;
            }
            catch (Exception ex)
            {
                // On an exception, a local transaction is rolled back here. A caller's transaction
                // is left for the caller to roll back.
                if (IfLCLTransaction)
                {
                    m_dbcon.RollBackTransaction(true);
                }
                throw ex;
            }
            finally
            {
                if (IfLCLTransaction)
                {
                    m_dbcon = null;
                }
                StrSQL = null;
                SQL_NeedToRemove = null;
                SQL_Insert = null;
                SQL_Values = null;
            }
        }





        #region Bulk Customer Updates


        /// <summary>
        /// Using this function we will Gets the login ids
        /// </summary>
        /// <returns>
        /// Returns login list datatable
        /// </returns>
        public DataTable DB_Get_LoginIds_Bulk(int I_EntityId)
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            var idpParameters = new IDbDataParameter[1];

            try
            {
                if (I_EntityId > 0)
                {
                    // For a positive entity, the per-entity ShowAuthorizedLoginsInDefaultSetting
                    // value chooses the status filter. Only its first character is checked,
                    // without regard to case, so "y", "Yes" and "YES" all enable it. This differs
                    // from DB_Get_LoginIds, which accepts only exact "Y" or "YES".
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowAuthorizedLoginsInDefaultSetting", (long)I_EntityId) != "")
                    {
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowAuthorizedLoginsInDefaultSetting", (long)I_EntityId).Substring(0, 1).ToUpper() == "Y")
                        {
                            // The table names are not qualified with a database here, so they
                            // resolve in the database the common-DB accessor is connected to.
                            SQL.AppendLine(" SELECT L.L_Id FROM [Login] L, [Users] U  WHERE L.U_Id = U.U_Id AND UPPER(U.Role) = 'APPLICATION' AND L.Login_Entity_Id= @I_lngEntityId");
                            SQL.AppendLine(" AND L.L_Status IN ('E','N')  ORDER BY L_Id");
                        }
                        else
                        {
                            SQL.AppendLine(" SELECT L.L_Id FROM [Login] L, [Users] U WHERE L.U_Id = U.U_Id AND UPPER(U.Role) = 'APPLICATION' AND L.Login_Entity_Id= @I_lngEntityId");
                            SQL.AppendLine(" ORDER BY L_Id");
                        }
                    }
                    else
                    {
                        SQL.AppendLine(" SELECT L.L_Id FROM [Login] L, [Users] U WHERE L.U_Id = U.U_Id AND UPPER(U.Role) = 'APPLICATION' AND L.Login_Entity_Id= @I_lngEntityId");
                        SQL.AppendLine(" ORDER BY L_Id");
                    }
                }
                else
                {
                    // An entity id of 0 or less lists application logins from every entity. The
                    // bound parameter goes unused in that case.
                    SQL.AppendLine("SELECT L.L_Id FROM [Login] L, [Users] U WHERE L.U_Id = U.U_Id AND UPPER(U.Role) = 'APPLICATION' ORDER BY L_Id");
                }

                idpParameters[0] = m_dbcon.GetIntParameter("@I_lngEntityId", I_EntityId);
                return m_dbcon.GetDataTable(SQL.ToString(), idpParameters);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Using this function we will Insert/Update/Delete for the Input values
        /// Then we have to update Log tables, by using the DB_IUD_PersonalSettings_Log
        /// we need Insert the Required Strings
        /// </summary>
        /// <param name="I_Option">The Option For Insert or Update</param>
        /// <param name="I_PSView">PS Data : LoginId, ColumnNames,values</param>
        /// <param name="StoreIDFieldsInLRCMappingTables"> StoreIDFieldsInLRCMappingTables -- true = if we set LRC values, need to store in individual Table/ Single Table one row/ false = not store LRC  values</param>
        /// <returns>
        /// return 1, for Successful Execution
        /// return 3, for Unsuccessful Execution
        /// </returns>
        public int DB_InsertUpdate_Settings_Bulk(FinIQDCSL.InsertUpdateOptions I_Option, FinIQDCSL.PersonalSettingView I_PSView,
                                                    string StoreIDFieldsInLRCMappingTables, string I_PelroRioUser)
        {
            string strIUDType = "";
            int I_PSID = 0;
            bool B_IsIdentityExists = false;
            var idpParameters = new IDbDataParameter[2];
            bool exists;

            try
            {
                // The probe runs before the accessor is opened, so its nulling of m_dbcon needs no
                // workaround here.
                exists = this.Get_PersonalSettings_Column_Names();

                m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                m_dbcon.BeginTransaction();

                switch (I_Option)
                {
                    case FinIQDCSL.InsertUpdateOptions.optInsert:
                        SQL = new StringBuilder();
                        SQL.AppendLine("INSERT INTO PersonalSettings(");

                        if (!m_dbcon.IsIdentitySet("PersonalSettings", "PSID"))
                        {
                            B_IsIdentityExists = false;
                            // The value returned here is the one assigned to I_PSView.PSId and
                            // later passed to the log. The VALUES literal below comes from its own
                            // separate GetNextValue call.
                            I_PSID = DB_Com_Methods.GetNextValue(m_dbcon, "PersonalSettings", "PSID");
                            I_PSView.PSId = I_PSID;
                            SQL.AppendLine("PSId ,");
                        }
                        else
                        {
                            B_IsIdentityExists = true;
                        }

                        SQL.AppendLine("ObjectName, LoginName, FieldCode1, TextSetting1, FieldCode2, TextSetting2,");
                        SQL.AppendLine(" FieldCode3,TextSetting3,FieldCode4,TextSetting4,FieldCode5,TextSetting5,FieldCode6,TextSetting6,FieldCode7,TextSetting7");
                        if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        {
                            SQL.AppendLine(",CustomerId");
                        }
                        if (exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                        {
                            SQL.AppendLine(" ,PS_Entity_Id");
                        }
                        SQL.AppendLine(") VALUES(");
                        if (!B_IsIdentityExists)
                        {
                            SQL.AppendLine(DB_Com_Methods.GetNextValue(m_dbcon, "PersonalSettings", "PSID") + ",");
                        }
                        SQL.AppendLine("@ObjectName, @LoginName , @FieldCode1 ,");
                        // Parameters are created alongside the SQL in 18 slots. Slots 16 and 17
                        // stay null when CustomerId or the entity column is not included. Unlike
                        // DB_InsertUpdate_Settings, this insert never writes the LRC contact or
                        // spot-rate columns.
                        idpParameters = new IDbDataParameter[18];
                        idpParameters[0] = m_dbcon.GetINParameter("@ObjectName", I_PSView.ObjectName, DbType.String);
                        idpParameters[1] = m_dbcon.GetINParameter("@LoginName", I_PSView.LoginName, DbType.String);
                        idpParameters[2] = m_dbcon.GetINParameter("@FieldCode1", I_PSView.FieldCode1.ToString(), DbType.String);
                        SQL.AppendLine("@TextSetting1 , @FieldCode2 , @TextSetting2 ,@FieldCode3 ,@TextSetting3 ,");
                        idpParameters[3] = m_dbcon.GetINParameter("@TextSetting1", I_PSView.TextSetting1, DbType.String);
                        idpParameters[4] = m_dbcon.GetINParameter("@FieldCode2", I_PSView.FieldCode2.ToString(), DbType.String);
                        idpParameters[5] = m_dbcon.GetINParameter("@TextSetting2", I_PSView.TextSetting2, DbType.String);
                        idpParameters[6] = m_dbcon.GetINParameter("@FieldCode3", I_PSView.FieldCode3.ToString(), DbType.String);
                        idpParameters[7] = m_dbcon.GetINParameter("@TextSetting3", I_PSView.TextSetting3, DbType.String);
                        SQL.AppendLine("@FieldCode4 , @TextSetting4 , @FieldCode5 , @TextSetting5 , @FieldCode6 , @TextSetting6,");
                        idpParameters[8] = m_dbcon.GetINParameter("@FieldCode4", I_PSView.FieldCode4.ToString(), DbType.String);
                        idpParameters[9] = m_dbcon.GetINParameter("@TextSetting4", I_PSView.TextSetting4, DbType.String);
                        idpParameters[10] = m_dbcon.GetINParameter("@FieldCode5", I_PSView.FieldCode5.ToString(), DbType.String);
                        idpParameters[11] = m_dbcon.GetINParameter("@TextSetting5", I_PSView.TextSetting5, DbType.String);
                        idpParameters[12] = m_dbcon.GetINParameter("@FieldCode6", I_PSView.FieldCode6.ToString(), DbType.String);
                        idpParameters[13] = m_dbcon.GetINParameter("@TextSetting6", I_PSView.TextSetting6, DbType.String);
                        SQL.AppendLine("@FieldCode7 ,@TextSetting7 ");
                        idpParameters[14] = m_dbcon.GetINParameter("@FieldCode7", I_PSView.FieldCode7.ToString(), DbType.String);
                        idpParameters[15] = m_dbcon.GetINParameter("@TextSetting7", I_PSView.TextSetting7, DbType.String);
                        if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        {
                            SQL.AppendLine(",@CustomerId ");
                            idpParameters[16] = m_dbcon.GetINParameter("@CustomerId", I_PSView.CustomerId.ToString(), DbType.String);
                        }
                        if (exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                        {
                            SQL.AppendLine(",@PS_Entity_Id ");
                            idpParameters[17] = m_dbcon.GetINParameter("@PS_Entity_Id", I_PSView.PS_Entity_Id.ToString(), DbType.String);
                        }
                        SQL.AppendLine(")");
                        strIUDType = "I";
                        I_PSView.PSId = I_PSID;
                        break;
                    case FinIQDCSL.InsertUpdateOptions.optUpdate:
                        SQL = new StringBuilder();
                        // The bulk update also writes FieldCode7, and it may set CustomerId and
                        // PS_Entity_Id.
                        idpParameters = new IDbDataParameter[12];
                        SQL.AppendLine("UPDATE PersonalSettings ");
                        SQL.AppendLine(" SET TextSetting1=@TextSetting1 ,TextSetting2= @TextSetting2,TextSetting3=@TextSetting3,TextSetting4=@TextSetting4 ");
                        idpParameters[0] = m_dbcon.GetINParameter("@TextSetting1", I_PSView.TextSetting1, DbType.String);
                        idpParameters[1] = m_dbcon.GetINParameter("@TextSetting2", I_PSView.TextSetting2, DbType.String);
                        idpParameters[2] = m_dbcon.GetINParameter("@TextSetting3", I_PSView.TextSetting3, DbType.String);
                        idpParameters[3] = m_dbcon.GetINParameter("@TextSetting4", I_PSView.TextSetting4, DbType.String);
                        SQL.AppendLine(",TextSetting5= @TextSetting5,TextSetting6= @TextSetting6,TextSetting7= @TextSetting7 ");
                        idpParameters[4] = m_dbcon.GetINParameter("@TextSetting5", I_PSView.TextSetting5, DbType.String);
                        idpParameters[5] = m_dbcon.GetINParameter("@TextSetting6", I_PSView.TextSetting6, DbType.String);
                        idpParameters[6] = m_dbcon.GetINParameter("@TextSetting7", I_PSView.TextSetting7, DbType.String);
                        SQL.AppendLine(",FieldCode7 = @FieldCode7");
                        idpParameters[7] = m_dbcon.GetINParameter("@FieldCode7", I_PSView.FieldCode7.ToString(), DbType.String);
                        if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        {
                            SQL.AppendLine(",CustomerId= @CustomerId");
                            idpParameters[8] = m_dbcon.GetINParameter("@CustomerId", I_PSView.CustomerId.ToString(), DbType.String);
                        }
                        if (exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                        {
                            SQL.AppendLine(",PS_Entity_Id = @PS_Entity_Id ");
                            idpParameters[9] = m_dbcon.GetINParameter("@PS_Entity_Id", I_PSView.PS_Entity_Id.ToString(), DbType.String);
                        }
                        // Rows are matched by ObjectName and LoginName, not by PSId, so every row
                        // for that pair is updated. With entities enabled, @PS_Entity_Id appears
                        // in both SET and WHERE with the same value.
                        SQL.AppendLine(" WHERE ObjectName= @ObjectName AND LoginName= @LoginName ");
                        idpParameters[10] = m_dbcon.GetINParameter("@ObjectName", I_PSView.ObjectName, DbType.String);
                        idpParameters[11] = m_dbcon.GetINParameter("@LoginName", I_PSView.LoginName, DbType.String);
                        if (exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                        {
                            SQL.AppendLine(" AND PS_Entity_Id = @PS_Entity_Id ");
                        }
                        strIUDType = "U";
                        break;
                }

                // As in the single-row path, the log is written first within the transaction, and
                // a failure at either step rolls both back and returns 3.
                if (DB_IUD_PersonalSettings_Log(strIUDType, I_PSView, m_dbcon, I_PSView.LoginName, I_PSView.ObjectName, StoreIDFieldsInLRCMappingTables, I_PelroRioUser))
                {
                    if (m_dbcon.ExecuteSQL(SQL.ToString(), idpParameters))
                    {
                        m_dbcon.CommitTransaction();
                        return 1;
                    }
                    m_dbcon.RollBackTransaction(true);
                    return 3;
                }
                m_dbcon.RollBackTransaction(true);
                return 3;

            }
            catch (Exception ex)
            {
                m_dbcon.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Using this function we will get the data for the input values
        /// </summary>
        /// <param name="strLoginNamesSel">Param to filter the login</param>
        /// <param name="StoreIDFieldsInLRCMappingTables">StoreIDFieldsInLRCMappingTables -- true = if we set LRC values, need to store in individual Table/ Single Table one row/ false = not store LRC  values</param>
        /// <returns>
        /// return the login settings detail table
        /// </returns>
        public DataTable DB_Get_DefPersonalSett_Details(string strLoginNamesSel, string StoreIDFieldsInLRCMappingTables)
        {
            SQL = new StringBuilder();
            var idpParameters = new IDbDataParameter[1];

            try
            {
                bool exists = this.Get_PersonalSettings_Column_Names();
                m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT ");
                if (exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    SQL.AppendLine(" PS_Entity_ID as EntityID,Entity_Name,");
                }
                // These aliases differ from those in DB_Set_PersonalSettings: DepositCcy and
                // AlternateCcy, and FieldCode7 as RelManager. Consumers of each result set depend
                // on their own names.
                SQL.AppendLine(" PSID as ID,LoginName,ObjectName, TextSetting1 as DepositCcy, TextSetting2 as AlternateCcy,");
                SQL.AppendLine(" TextSetting3 as Maturity, TextSetting4 as Notional, TextSetting5 as Customer,");
                SQL.AppendLine(" TextSetting6 as Dealer,FieldCode7 as RelManager, TextSetting7 as Book");
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    SQL.AppendLine(",CustomerId");
                }
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PersonalSettings PS " + DB_Com_Methods.WNLC());
                if (exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM " + DB_Com_Methods.WNLC());
                }

                // The comma-separated login list is sent as one string. The parmstolist function
                // in the common database splits it, and its VALUE column is matched.
                idpParameters[0] = m_dbcon.GetINParameter("@LoginName", strLoginNamesSel, DbType.String);

                // No ORDER BY is added, so the row order is not fixed.
                SQL.AppendLine(" WHERE LoginName IN (SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@LoginName, ','))");
                if (exists & PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    SQL.AppendLine(" AND EM.Entity_Id = PS.PS_Entity_Id ");
                }

                return m_dbcon.GetDataTable(SQL.ToString(), idpParameters);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Using this function we will check whether a setting exists for the given LoginName and ObjectName
        /// </summary>
        /// <param name="I_PSView">PS Data : LoginId, ColumnNames,values</param>
        public int DB_IsRecordDuplicate_Bulk(FinIQDCSL.PersonalSettingView I_PSView)
        {
            var dtPSData = new DataTable();
            bool IsMultiEntityEnabled = false;
            var idpParameters = new IDbDataParameter[3];
            try
            {
                IsMultiEntityEnabled = this.Get_PersonalSettings_Column_Names();

                SQL = new StringBuilder();
                m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT PSId FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PersonalSettings " + DB_Com_Methods.WNLC() + " WHERE ");
                // LIKE is used rather than =, so % or _ inside an object or login name acts as a
                // wildcard.
                SQL.AppendLine(" ObjectName LIKE @ObjectName");
                SQL.AppendLine(" AND LoginName LIKE @LoginName ");

                // Unlike DB_IsRecordDuplicate, this has no positive-id check. With entities
                // enabled, an entity id of 0 filters on PS_Entity_ID = 0.
                if (IsMultiEntityEnabled && PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    SQL.AppendLine(" AND PS_Entity_ID = @PS_Entity_ID ");
                }

                idpParameters[0] = m_dbcon.GetINParameter("@ObjectName", I_PSView.ObjectName, DbType.String);
                idpParameters[1] = m_dbcon.GetINParameter("@LoginName", I_PSView.LoginName, DbType.String);
                idpParameters[2] = m_dbcon.GetINParameter("@PS_Entity_ID", I_PSView.PS_Entity_Id.ToString(), DbType.String);

                dtPSData = m_dbcon.GetDataTable(SQL.ToString(), idpParameters);
                // Returns 1 if a matching row exists and 3 otherwise.
                return (dtPSData.Rows.Count > 0) ? 1 : 3;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Using this function we will delete for the given LoginName and ObjectName
        /// we have to update Log tables, by using the DB_IUD_PersonalSettings_Log
        /// </summary>
        /// <param name="I_LoginName">I_LoginName to make filter</param>
        /// <param name="I_ObjectName">object name to filter</param>
        /// <param name="I_PSBULKData">PS Data : LoginName, ObjectName</param>
        /// <param name="StoreIDFieldsInLRCMappingTables">StoreIDFieldsInLRCMappingTables -- true = if we set LRC values, need to store in individual Table/ Single Table one row/ false = not store LRC  values</param>
        /// <returns>
        /// 1 on success
        /// 3 on unsuccess or failure
        /// </returns>
        public int DB_Delete_PersonalSettings_Bulk(string I_LoginName, string I_ObjectName, FinIQDCSL.PersonalSettingView I_PSBULKData, string StoreIDFieldsInLRCMappingTables, string I_PelroRioUser)
        {
            var idpParameters = new IDbDataParameter[2];

            try
            {
                SQL = new StringBuilder();
                bool exists = this.Get_PersonalSettings_Column_Names();

                m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Every row for this login and object is deleted, whatever its PSID or entity. The
                // exists flag read above is not used in the statement.
                SQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PersonalSettings ");
                SQL.AppendLine(" WHERE LoginName = @LoginName  AND ObjectName = @ObjectName ");

                idpParameters[0] = m_dbcon.GetINParameter("@LoginName", I_LoginName, DbType.String);
                idpParameters[1] = m_dbcon.GetINParameter("@ObjectName", I_ObjectName, DbType.String);


                // The transaction starts before the log call, so the log row and the delete commit
                // or roll back together.
                m_dbcon.BeginTransaction();
                // The log method receives the login and object names for its sequence lookup, and
                // the values it records come from I_PSBULKData.
                if (DB_IUD_PersonalSettings_Log("D", I_PSBULKData, m_dbcon, I_LoginName, I_ObjectName, StoreIDFieldsInLRCMappingTables, I_PelroRioUser))
                {
                    if (m_dbcon.ExecuteSQL(SQL.ToString(), idpParameters))
                    {
                        m_dbcon.CommitTransaction();
                        return 1;
                    }

                    m_dbcon.RollBackTransaction(true);
                    return 3;
                }

                m_dbcon.RollBackTransaction(true);
                return 3;

            }
            catch (Exception ex)
            {
                m_dbcon.RollBackTransaction(true);
                // The rollback happens before rethrowing. The rethrown exception carries only the
                // message.
                throw new Exception(ex.Message);
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        #endregion


        #region CPTY

        /// <summary>
        /// Get All the active Countparty infos
        /// </summary>
        public DataTable DB_GetAllActive_Counterparty(int I_EntityId)
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            var idpParameters = new IDbDataParameter[1];

            try
            {
                // Only counterparties flagged CM_Active_YN = 'Y' are listed, ordered by name. The
                // entity filter is always applied, so an id of 0 returns rows only for entity 0.
                SQL.AppendLine("SELECT CM_ID,CM_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master " + DB_Com_Methods.WNLC() + " WHERE CM_Active_YN='Y'");
                SQL.AppendLine(" AND CM_Entity_ID= @I_EntityId ");
                idpParameters[0] = m_dbcon.GetIntParameter("@I_EntityId", I_EntityId);
                SQL.AppendLine(" Order By CM_Name");

                return m_dbcon.GetDataTable(SQL.ToString(), idpParameters);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Get the Cpty infos for given login (Used for Edit mode)
        /// </summary>
        /// <param name="I_Login"></param>
        public DataTable DB_Get_Cpty_ByLogin(string I_Login)
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            var idpParameters = new IDbDataParameter[1];

            try
            {
                // Returns each counterparty mapped to the login, with the name looked up in
                // Counterparty_Master.
                SQL.AppendLine(" SELECT LCM_Login_ID,LCM_Counterparty_ID ,CM.CM_Name");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Counterparty_Map LCM " + DB_Com_Methods.WNLC());
                SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master CM " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE LCM_Login_ID = @I_Login ");
                idpParameters[0] = m_dbcon.GetINParameter("@I_Login", I_Login, DbType.String);
                SQL.AppendLine(" AND CM.CM_ID=LCM.LCM_Counterparty_ID ");

                return m_dbcon.GetDataTable(SQL.ToString(), idpParameters);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Get the Login infos for given CPTY (Used for Edit mode)
        /// </summary>
        /// <param name="I_lngCPTY"></param>
        public DataTable DB_Get_Login_ByCpty(short I_lngCPTY)
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            var idpParameters = new IDbDataParameter[1];

            try
            {
                SQL.AppendLine(" SELECT LCM_Login_ID ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Counterparty_Map " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE LCM_Counterparty_ID = @I_lngCPTY ");
                // The short id is widened and bound as an int parameter.
                idpParameters[0] = m_dbcon.GetIntParameter("@I_lngCPTY", I_lngCPTY);

                return m_dbcon.GetDataTable(SQL.ToString(), idpParameters);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Delete the given records based on 'strOptYN'
        /// </summary>
        /// <param name="I_Login"></param>
        /// <param name="strOptYN">Y =Login N = CPTY</param>
        public bool DB_Delete_LoginCptyMap(string I_Login, string strOptYN)
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            var idpParameters = new IDbDataParameter[1];

            try
            {
                m_dbcon.BeginTransaction();

                // "Y" deletes by login id and "N" deletes by counterparty id. Both bind the same
                // @I_Login string parameter. Any other value leaves the SQL empty.
                if (strOptYN.Trim().ToUpper() == "Y")
                {
                    SQL.AppendLine(" DELETE FROM Login_Counterparty_Map WHERE LCM_Login_ID = @I_Login");
                }
                else if (strOptYN.Trim().ToUpper() == "N")
                {
                    SQL.AppendLine("DELETE FROM Login_Counterparty_Map WHERE LCM_Counterparty_ID = @I_Login");
                }

                idpParameters[0] = m_dbcon.GetINParameter("@I_Login", I_Login, DbType.String);

                // The result of the single delete decides whether to commit or roll back.
                if (m_dbcon.ExecuteSQL(SQL.ToString(), idpParameters))
                {
                    m_dbcon.CommitTransaction();
                    return true;
                }
                m_dbcon.RollBackTransaction(true);
                return false;

            }
            catch (Exception ex)
            {
                m_dbcon.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Update the records for the given login
        /// </summary>
        /// <param name="IA_LoginCpty"></param>
        /// <param name="strOptYN">Y = Login, N = CPTY</param>
        /// <param name="I_User"></param>
        public bool DB_Insert_LoginCptyMap(FinIQDCSL.Login_Counterparty_Map[] IA_LoginCpty, string strOptYN, string I_User)
        {
            m_dbcon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            var idpParameters = new IDbDataParameter[1];

            bool blnSaveStatus = false;
            var iCount = 0;
            var dtLCM = new DataTable("Test");

            try
            {
                m_dbcon.BeginTransaction();

                // The first array element identifies whose mappings are replaced: its login when
                // the option is "Y", its counterparty otherwise. The array must contain at least
                // one element.
                if (strOptYN.Trim().ToUpper() == "Y")
                {
                    SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Counterparty_Map " + DB_Com_Methods.WNLC() + " WHERE LCM_Login_ID= @I_Login ");
                    idpParameters[0] = m_dbcon.GetINParameter("@I_Login", IA_LoginCpty[iCount].LCM_Login, DbType.String);
                }
                else if (strOptYN.Trim().ToUpper() == "N")
                {
                    SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Counterparty_Map " + DB_Com_Methods.WNLC() + " WHERE LCM_Counterparty_ID=@I_Login");
                    idpParameters[0] = m_dbcon.GetIntParameter("@I_Login", (int)IA_LoginCpty[iCount].LCM_Counterparty_ID);
                }

                // This existence check only decides whether the delete below needs to run.
                dtLCM = m_dbcon.GetDataTable(SQL.ToString(), idpParameters);

                idpParameters = new IDbDataParameter[1];
                SQL = new StringBuilder();
                //Delete Process
                if (dtLCM.Rows.Count > 0)
                {
                    // Existing mappings for that login or counterparty are removed first, so the
                    // inserts below replace them rather than add to them. The delete's result is
                    // not checked.
                    if (strOptYN.Trim().ToUpper() == "Y")
                    {
                        SQL.AppendLine(" DELETE FROM Login_Counterparty_Map WHERE LCM_Login_ID= @I_Login ");
                        idpParameters[0] = m_dbcon.GetINParameter("@I_Login", IA_LoginCpty[iCount].LCM_Login, DbType.String);
                    }
                    else
                    {
                        SQL.AppendLine(" DELETE FROM Login_Counterparty_Map WHERE LCM_Counterparty_ID= @I_Login");
                        idpParameters[0] = m_dbcon.GetIntParameter("@I_Login", (int)IA_LoginCpty[iCount].LCM_Counterparty_ID);
                    }

                    m_dbcon.ExecuteSQL(SQL.ToString(), idpParameters);
                }

                SQL = new StringBuilder();
                idpParameters = new IDbDataParameter[4];

                // If the first element's login is empty, the transaction is rolled back, undoing
                // the delete, and false is returned.
                if (IA_LoginCpty[iCount].LCM_Login.Length > 0)
                {
                    // Each element becomes one row. LCM_ID is computed with GetNextValue inside
                    // the transaction, just before each insert.
                    for (iCount = 0; iCount <= IA_LoginCpty.Length - 1; iCount++)
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Counterparty_Map " + DB_Com_Methods.WRLC() + " (LCM_ID,LCM_Login_ID,LCM_Counterparty_ID");
                        SQL.AppendLine(",LCM_Created_By,LCM_Created_At)");
                        SQL.AppendLine(" VALUES (" + DB_Com_Methods.GetNextValue(m_dbcon, "Login_Counterparty_Map", "LCM_ID") + ",");
                        SQL.AppendLine(" @LCM_Login_ID ,@LCM_Counterparty_ID,@LCM_Created_By,@LCM_Created_At) ");

                        idpParameters[0] = m_dbcon.GetINParameter("@LCM_Login_ID", IA_LoginCpty[iCount].LCM_Login, DbType.String);
                        idpParameters[1] = m_dbcon.GetIntParameter("@LCM_Counterparty_ID", (int)IA_LoginCpty[iCount].LCM_Counterparty_ID);
                        idpParameters[2] = m_dbcon.GetINParameter("@LCM_Created_By", I_User, DbType.String);
                        idpParameters[3] = m_dbcon.GetINParameter("@LCM_Created_At", FinIQNDLCOM.Core_Date.PelroRioCurrentDateTime(), DbType.String);

                        // The first failed insert stops the loop. The whole transaction is then
                        // rolled back, including the delete and any earlier inserts.
                        if (m_dbcon.ExecuteSQL(SQL.ToString(), idpParameters))
                        {
                            blnSaveStatus = true;
                        }
                        else
                        {
                            blnSaveStatus = false;
                            break;
                        }
                    }
                    if (blnSaveStatus)
                    {
                        m_dbcon.CommitTransaction();
                    }
                    else
                    {
                        m_dbcon.RollBackTransaction(true);
                    }
                }
                else
                {
                    m_dbcon.RollBackTransaction(true);
                }
                // Returns true only when every element was inserted and committed.
                return blnSaveStatus;

            }
            catch (Exception ex)
            {
                // On an exception the transaction is rolled back before rethrowing, so neither the
                // delete nor the inserts persist.
                m_dbcon.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                m_dbcon = null;
                SQL = null;
            }
        }

        #endregion
    }
}
