/*
 * Runs common-database queries for counterparty setup: the entities a user is mapped to, the
 * counterparties of an entity, and inserting or editing one counterparty. Each method gets a fresh
 * accessor from PELRORIO_DB_FACTORY and binds its values as string parameters. Failures are
 * rethrown as a plain Exception whose message is prefixed with the method name. The insert/edit
 * method first looks for rows matching the code or name within the entity; that lookup decides
 * between "Exist", "NotExist", running a write, or "NotSaved".
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.CounterPartySetup.DB_Provider
{
    /// <summary>
    /// Holds no state; each method creates and drops its own accessor and query builder.
    /// </summary>
    internal class DB_CounterPartySetup
    {
        // ---------------------------------------------------------------------------------------
        // Function Name :        DB_Get_Entity_Details
        // Function Description : This function Get Entity Details.
        // Arguments :            
        // Parameters:            I_strUser
        // ---------------------------------------------------------------------------------------
        internal DataTable DB_Get_Entity_Details(string I_strUser)
        {
            // The named table is replaced by whatever GetDataTable returns, so the name
            // "O_dtEntity" does not carry over to the result.
            DataTable lobjDataTable = new DataTable("O_dtEntity");
            StringBuilder lobjSb = null;
            IFINIQDBAccess IDAL = null;
            // The accessor and parameter are created before the try block, so errors from them are
            // not wrapped with the method-name prefix.
            IDAL = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] paramSel = new IDbDataParameter[1];

            paramSel[0] = IDAL.GetINParameter("@I_strUser", I_strUser, DbType.String);

            try
            {
                lobjSb = new StringBuilder();
                lobjSb.AppendLine(" SELECT EM.ENTITY_ID,EM.ENTITY_NAME ");
                lobjSb.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_MASTER EM  " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_MEMBER_MAP EMM   " + DB_Com_Methods.WNLC());
                lobjSb.AppendLine(" WHERE "); 
                // Keeps only member-map rows of type 'L'. MEMBER_ID is upper-cased on the column
                // side only; the parameter is compared exactly as passed in.
                lobjSb.AppendLine(" EM.ENTITY_ID=EMM.ENTITY_ID AND EMM.MEMBER_TYPE='L' AND UPPER(MEMBER_ID)= @I_strUser");
                lobjDataTable = IDAL.GetDataTable(lobjSb.ToString(), paramSel);
                return lobjDataTable;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_Entity_Details : " + ex.Message);
            }
            finally
            {
                lobjSb = null;
                IDAL = null;
            }
        }

        // ---------------------------------------------------------------------------------------
        // Function Name :        DB_Get_CounterParty_By_EntityId
        // Function Description : This function Get CounterParty by Entity Id.
        // Arguments :            
        // Parameters:            strEntityId
        // ---------------------------------------------------------------------------------------
        internal DataTable DB_Get_CounterParty_By_EntityId(string strEntityId )
        {
            DataTable lobjDataTable = new DataTable("dtCounterParty");
            StringBuilder lobjSb = null;
            IFINIQDBAccess IDAL = null;
            IDAL = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] paramSel = new IDbDataParameter[1];

            paramSel[0] = IDAL.GetINParameter("@strEntityId", strEntityId, DbType.String);
            

            try
            {
                lobjSb = new StringBuilder();
                // DISTINCT removes duplicate rows, and COALESCE turns a null Misc1 into an empty
                // string so callers always get text in that column.
                lobjSb.AppendLine("SELECT Distinct CM_ID,CM_Code,CM_Name,CM_Behaviour,CM_Active_YN,CM_Entity_ID,Created_At,Created_By ,COALESCE(Misc1,'')as Misc1");
                lobjSb.AppendLine("FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master  " + DB_Com_Methods.WNLC());
                // Sorting by CM_Code and then CM_Name gives a stable listing order for the entity.
                lobjSb.AppendLine(" WHERE  CM_Entity_ID = @strEntityId  ORDER BY CM_Code,CM_Name");
                
                lobjDataTable = IDAL.GetDataTable(lobjSb.ToString(), paramSel);
                return lobjDataTable;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_CounterParty_By_EntityId : " + ex.Message);
            }
            finally
            {
                lobjSb = null;
                IDAL = null;
            }
        }

        // ---------------------------------------------------------------------------------------
        // Function Name :        DB_GetInsertUpdateCounterParty
        // Function Description : This function Get Insert/Update Counter Party.
        // Arguments :            
        // Parameters:            CM_Entity_ID, CM_Code, CM_Name,CM_Behaviour, CM_Active_YN, Misc1,IUorD, strUserName
        // ---------------------------------------------------------------------------------------
        internal string DB_GetInsertUpdateCounterParty(string CM_Entity_ID, string CM_Code, string CM_Name, string CM_Behaviour, string CM_Active_YN,
           string Misc1, string IUorD, string strUserName)
        {
            // Returns one of "Exist", "NotExist", "Saved" or "NotSaved". IUorD "I" inserts, "E"
            // edits, and any other value returns "NotSaved" without writing, although the lookup
            // below still runs first.
            StringBuilder lobjSb = null;
            IFINIQDBAccess IDAL = null;
            DataTable lobjCounterDataTable = new DataTable("dtCounterParty");
            IDAL = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] paramSel = new IDbDataParameter[4];
            IDbDataParameter[] paramInsUp = new IDbDataParameter[9];
                    
            try
            {
                lobjSb = new StringBuilder();
                lobjSb.AppendLine("SELECT CM_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master  " + DB_Com_Methods.WNLC());
                // The lookup matches a row whose upper-cased code or name equals the parameter as
                // passed in, and only within the same entity.
                lobjSb.AppendLine(" WHERE ( Upper(CM_Code) = @CM_Code  OR Upper(CM_Name) = @CM_Name)  AND CM_Entity_ID = @CM_Entity_ID");

                paramSel[0] = IDAL.GetINParameter("@CM_Code", CM_Code, DbType.String);
                paramSel[1] = IDAL.GetINParameter("@CM_Name", CM_Name, DbType.String);
                paramSel[2] = IDAL.GetINParameter("@CM_Entity_ID", CM_Entity_ID, DbType.String);
                                
                lobjCounterDataTable = IDAL.GetDataTable(lobjSb.ToString(), paramSel);

                if (IUorD == "I")
                {
                    // On insert, any match on code or name within the entity blocks the new row.
                    if (lobjCounterDataTable.Rows.Count > 0)
                    {
                        return  ("Exist");
                    }

                    // When CM_ID is not an identity column, the next id is fetched through
                    // GetNextValue and written explicitly; otherwise the database assigns it.
                    Boolean blnIdentityColumn = IDAL.IsIdentitySet("Counterparty_Master","CM_ID");
                    long CM_ID = 0;

                    if (!blnIdentityColumn)
                    {
                        CM_ID = DB_Com_Methods.GetNextValue(IDAL, "Counterparty_Master ", "CM_ID");

                    }

                    lobjSb = new StringBuilder();

                    lobjSb.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master (");

                    // The CM_ID column here and the @LngCM_ID value below are added under the same
                    // condition, which keeps the column list and value list aligned.
                    if (!blnIdentityColumn)
                    {
                        lobjSb.AppendLine("CM_ID,");
                    }



                    lobjSb.AppendLine("CM_Code,CM_Name,CM_Behaviour,CM_Active_YN,CM_Entity_ID,Created_At,Created_By , Misc1) VALUES (");

                    if (!blnIdentityColumn)
                    {
                        lobjSb.AppendLine("@LngCM_ID,");
                    }
                    lobjSb.AppendLine("@CM_Code,@CM_Name,@CM_Behaviour,@CM_Active_YN,@CM_Entity_ID");
                    // Created_At is set from the database server clock, and Created_By is set from
                    // strUserName.
                    lobjSb.AppendLine(",getdate(),@strUserName,@Misc1)");

                    // @LngCM_ID is always bound; with an identity column its value stays "0" and
                    // the SQL does not reference it.
                    paramInsUp[0] = IDAL.GetINParameter("@LngCM_ID", Convert.ToString(CM_ID), DbType.String);
                    paramInsUp[1] = IDAL.GetINParameter("@CM_Code",  CM_Code , DbType.String);
                    paramInsUp[2] = IDAL.GetINParameter("@CM_Name", CM_Name, DbType.String);
                    paramInsUp[3] = IDAL.GetINParameter("@CM_Behaviour"  , CM_Behaviour, DbType.String);
                    paramInsUp[4] = IDAL.GetINParameter("@CM_Active_YN", CM_Active_YN, DbType.String);
                    paramInsUp[5] = IDAL.GetINParameter("@CM_Entity_ID", CM_Entity_ID, DbType.String);
                    paramInsUp[6] = IDAL.GetINParameter("@strUserName", strUserName, DbType.String);
                    paramInsUp[7] = IDAL.GetINParameter("@Misc1", Misc1, DbType.String);
                }

                else if (IUorD == "E")
                {
                    // Edit needs an existing match on code or name. It only changes behaviour,
                    // active flag and Misc1, and the row to update is picked by CM_Code.
                    if (lobjCounterDataTable.Rows.Count > 0 )
                    {
                        lobjSb = new StringBuilder();
                        lobjSb.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master ");
                        lobjSb.AppendLine(" SET CM_Behaviour = @CM_Behaviour,CM_Active_YN = @CM_Active_YN,Misc1 = @Misc1");
                        lobjSb.AppendLine(" WHERE CM_Code = @CM_Code");

                        
                        paramInsUp[0] = IDAL.GetINParameter("@CM_Behaviour", CM_Behaviour, DbType.String);
                        paramInsUp[1] = IDAL.GetINParameter("@CM_Active_YN", CM_Active_YN, DbType.String);
                        paramInsUp[2] = IDAL.GetINParameter("@Misc1", Misc1, DbType.String);
                        paramInsUp[3] = IDAL.GetINParameter("@CM_Code", CM_Code, DbType.String);
                    }
                    else
                    {
                        return ("NotExist");
                    }
                }
                else
                {
                    return ("NotSaved");
                }


                // The commit runs only when ExecuteSQL reports success, with RollBack given as the
                // action on error; a false result returns "NotSaved" without committing.
                if (IDAL.ExecuteSQL(lobjSb.ToString(), paramInsUp))
                {
                    IDAL.CommitTransaction(OnErrorAction.RollBack,true);
                    return ("Saved");
                }

                return ("NotSaved");
            }
            catch (Exception ex)
            {
                // Only ex.Message is kept, prefixed with the method name, so the inner exception's
                // type and stack are not attached.
                throw new Exception("Error while : DB_GetInsertUpdateCounterParty : " + ex.Message);
            }
            finally
            {
                IDAL = null;
            }
        }

    }// End of the class
}
