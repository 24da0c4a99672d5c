/*
 * Runs the service's database work against the common database. Each method first gets an accessor
 * from PELRORIO_DB_FACTORY when objDBAccessor is null and builds its parameters. It then runs
 * either a named stored procedure or a SELECT text built in the SQL field, returning a DataTable
 * or a success flag. Table names are written as the common database name, then '..', then the
 * table, so that database's default schema is used. The accessor is cleared in every finally
 * block, and exceptions are rethrown to the service layer, which wraps them.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.ApplicationAccess.DataContract;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

 
namespace PelroRio.Services.ApplicationAccess.DB_Provider
{
    public class DB_ApplicationAccess
    {
        /// <summary>
        /// Set lazily at the start of each method and reset to null in its finally block. Because
        /// of that reset, the null check normally finds it empty and a new accessor is obtained per
        /// call.
        /// </summary>
        IFINIQDBAccess objDBAccessor;
        /// <summary>
        /// Rebuilt from scratch by each method that composes query text, so no text carries over
        /// from an earlier call.
        /// </summary>
        StringBuilder SQL;


        public DataTable DB_Get_Accessible_Application_USer(string LoginID ,string GroupID)
        {
            
            try
            {
                  List<IDbDataParameter> prms = new List<IDbDataParameter>();

                if (objDBAccessor == null)
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                  // These parameters are created through the accessor with an explicit
                  // DbType.String. They can only be built after the accessor has been obtained
                  // above.
                  prms.Add(objDBAccessor.GetINParameter("@LoginID", LoginID, DbType.String));
                  prms.Add(objDBAccessor.GetINParameter("@GroupID", GroupID, DbType.String));

                return objDBAccessor.GetDataTableFromStProc("USP_DB_Get_Accessible_Application_USer", prms.ToArray());
               }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
            }
        }

        public DataTable DB_Get_Accessible_Application_USerGroup(string LoginID, string GroupID)
        {

            try
            {
                IDbDataParameter[] prms = new IDbDataParameter[2];
               
                if (objDBAccessor == null)
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Unlike in the other methods, these are SqlParameter objects built directly.
                // Their database type is therefore inferred from the string values rather than set
                // explicitly.
                prms[0] = new SqlParameter("@LoginID", LoginID);
                prms[1] = new SqlParameter("@GroupID", GroupID);

                return objDBAccessor.GetDataTableFromStProc("USP_DB_Get_Accessible_Application_USerGroup", prms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
            }

        }

        public Boolean DB_Insert_AccessibleApplicationUSer(string strApplicationAccess, string App_name, string strUID, string strLoginID, string StrPageGroupName)
        {
            try
            {
                   IDbDataParameter[] prms = new IDbDataParameter[6];
                   DataTable dtApp = new DataTable();


                   if (objDBAccessor == null)
                       objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                   prms[0] = objDBAccessor.GetINParameter("@App_Name", App_name, DbType.String);
                   // @U_Id is filled from strLoginID and @Login_Id from strUID, the reverse of
                   // what the argument names suggest.
                   prms[1] = objDBAccessor.GetINParameter("@U_Id", strLoginID, DbType.String);
                   prms[2] = objDBAccessor.GetINParameter("@Login_Id", strUID, DbType.String);
                   prms[3] = objDBAccessor.GetINParameter("@Page_Group_Name", StrPageGroupName, DbType.String);
                   prms[4] = objDBAccessor.GetINParameter("@Application_Access", strApplicationAccess, DbType.String);
                   // Output parameter of size 500, typed DbType.Double. It is registered with the
                   // call, but this method returns only the bool and not its value.
                   prms[5] = objDBAccessor.GetOUTParameter("@O_errOut", 500, DbType.Double);                                                    

                   // The result is exactly the bool from ExecuteStoredProc. An exception thrown
                   // there reaches the catch block instead of producing false.
                   if(objDBAccessor.ExecuteStoredProc("USP_INSERT_Login_Page_Group_Mapping",prms))
                   return true;
                
                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
            }
            
        }

        public Boolean DB_Insert_AccessibleApplicationUSerGroup(string strAppID, string strAppName, string StrPageGroupName, int Menu_Sequence, int Application_Sequence, string Active_YN, string sAppUser, string I_strDate)
        {
            try
            {
                   IDbDataParameter[] prms = new IDbDataParameter[11];
                 

                   if (objDBAccessor == null)
                       objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                   prms[0] = objDBAccessor.GetINParameter("@App_Id", strAppID, DbType.String);
                   prms[1] = objDBAccessor.GetINParameter("@App_Name", strAppName, DbType.String);
                   prms[2] = objDBAccessor.GetINParameter("@Page_Group_Name", StrPageGroupName, DbType.String);
                   // The integer sequences are sent as decimal text; for example, Menu_Sequence 3
                   // becomes "3".
                   prms[3] = objDBAccessor.GetINParameter("@Menu_Sequence", Menu_Sequence.ToString(), DbType.String);
                   prms[4] = objDBAccessor.GetINParameter("@Application_Sequence", Application_Sequence.ToString(), DbType.String);
                   prms[5] = objDBAccessor.GetINParameter("@Active_YN", Active_YN, DbType.String);
                   // Created_By and Updated_By both receive sAppUser after
                   // Core_String.gFixSQLString. Created_At and Updated_At both receive I_strDate
                   // unchanged as a string.
                   prms[6] = objDBAccessor.GetINParameter("@Created_By", Core_String.gFixSQLString(sAppUser), DbType.String);
                   prms[7] = objDBAccessor.GetINParameter("@Created_At", I_strDate, DbType.String);
                   prms[8] = objDBAccessor.GetINParameter("@Updated_By", Core_String.gFixSQLString(sAppUser), DbType.String);
                   prms[9] = objDBAccessor.GetINParameter("@Updated_At", I_strDate, DbType.String);
                   prms[10] = objDBAccessor.GetOUTParameter("@O_errOut", 500, DbType.Double);

                   if (objDBAccessor.ExecuteStoredProc("USP_INSERT_Page_Group_Details", prms))
                       return true;

                   return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
            }

        }

        public DataTable DB_Get_MenuHeader_Caption()
        {
              SQL = new StringBuilder();

            try
            {

                if (objDBAccessor == null)
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // DISTINCT returns each caption once, even when many registered applications share
                // it.
                SQL.AppendLine(" select Distinct  App_MenuHeader_Caption from ");
                // ISNULL(...,'') <> '' drops rows whose caption is NULL or empty. LIKE '%.aspx%'
                // keeps paths containing .aspx anywhere, so 'Admin/Users.aspx?x=1' matches. The
                // text returned by DB_Com_Methods.WNLC() is placed right after the table name.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Registeration " + DB_Com_Methods.WNLC() + "  where  ISNULL(App_MenuHeader_Caption,'') <>'' and App_Path like '%.aspx%' ");
                              
                 return objDBAccessor.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
            }
        }

        public DataTable DB_Get_Menu_SubDetails(string MenuHeaderCaption ,string LoginId)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] prms = new IDbDataParameter[2];


            try
            {

                if (objDBAccessor == null)
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // The flag is 'Y' only when the joined ApplicationAccess row belongs to @LoginId
                // and its Application_Access is '1'. An app with no row for that login gets U_Id
                // NULL from the outer join, and so gets 'N'.
                SQL.AppendLine(" SELECT DISTINCT R.App_Name, CASE WHEN U_Id = @LoginId Then (CASE When LPG.Application_Access='1' Then 'Y' Else 'N' End) Else 'N' End Application_Access, R.App_Id ");
                // Putting U_Id = @LoginId in the ON clause of the LEFT OUTER JOIN keeps every
                // registered application in the result, not only those mapped to the login.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Registeration R WITH (NOLOCK) LEFT outer join " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess LPG WITH (NOLOCK) ");
                SQL.AppendLine(" ON r.App_Id = lpg.App_Id and U_Id= @LoginId WHERE 1=1   ");

                // Only an empty string skips the caption filter; a null caption still adds it.
                if (MenuHeaderCaption != "")
                {
                    SQL.Append(" AND App_MenuHeader_Caption=@MenuHeaderCaption ");
                }

                // Order By 1 sorts on the first selected column, App_Name.
                SQL.Append(" Order By 1 ");

                // Both parameters are supplied in every case, even when the caption condition was
                // not appended.
                prms[0] = objDBAccessor.GetINParameter("@MenuHeaderCaption", MenuHeaderCaption, DbType.String);
                prms[1] = objDBAccessor.GetINParameter("@LoginId", LoginId, DbType.String);


                return objDBAccessor.GetDataTable(SQL.ToString(), prms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
            }
        }

        public DataTable DB_Get_Details_loginpagegroup(string APP_ID)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] prms = new IDbDataParameter[1];


            try
            {

                if (objDBAccessor == null)
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // DISTINCT leaves one row for each distinct Application_Access value stored for
                // this APP_ID in Login_Page_Group_Mapping.
                SQL.AppendLine(" SELECT DISTINCT APP_ID,Application_Access ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Page_Group_Mapping LPG " + DB_Com_Methods.WNLC() + " ");
                SQL.AppendLine(" Where APP_ID= @APP_ID  ");
              

                prms[0] = objDBAccessor.GetINParameter("@APP_ID", APP_ID, DbType.String);
              

                return objDBAccessor.GetDataTable(SQL.ToString(), prms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
            }
        }

        public DataTable DB_Get_Login_User_Details(string LoginID, string L_ID)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] prms = new IDbDataParameter[2];


            try
            {

                if (objDBAccessor == null)
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                SQL.AppendLine(" select u_id,L_Id from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..login " + DB_Com_Methods.WNLC() + " Where 1= 1  ");

                // Each filter is appended only for a non-empty argument. With both arguments
                // empty, every login row that passes the fixed conditions below is returned.
                if (LoginID != "")
                {
                    SQL.AppendLine(" AND U_id=@LoginID  ");
                }
                if (L_ID != "")
                {
                    SQL.AppendLine(" AND L_ID like @L_ID  ");
                }
                // These conditions apply in every case: L_Status must be 'E', and any U_Id
                // containing ADM or AUT is excluded. Rows are ordered by L_Id.
                SQL.AppendLine(" AND  L_Status='E' and U_Id not like ('%ADM%') and   U_Id not like ('%AUT%') order by L_Id ");

                prms[0] = objDBAccessor.GetINParameter("@LoginID", LoginID, DbType.String);
                // The value is wrapped in % for a substring match, so L_ID "01" becomes "%01%".
                // Any % or _ inside L_ID also acts as a LIKE wildcard.
                prms[1] = objDBAccessor.GetINParameter("@L_ID", "%" + L_ID + "%", DbType.String);
              

                return objDBAccessor.GetDataTable(SQL.ToString(), prms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccessor = null;
            }
        }

    }
}
