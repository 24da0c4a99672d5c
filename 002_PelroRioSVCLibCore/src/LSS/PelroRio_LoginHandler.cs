/*
 * Static helpers that check and create login and application sessions against tables in the common
 * database. IsUserSessionValid and GetUserIDByActvieSessionToken look up an active LoginDetails
 * row by its user security token. CreateApplicationSession inserts an ApplicationSecurityData row;
 * the database generates its instance token, which is returned through a ref parameter.
 * ValidateApplicationSession and SetApplicationProfileBySessionToken later use that token to
 * confirm the session or to read back the stored mode and misc values. Every query gets its
 * accessor from PELRORIO_DB_FACTORY and passes caller values as parameters instead of building
 * them into the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PelroRio.NDLib.Core.Com;

using System.Data;
using System.Security.Cryptography;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Util;
namespace PelroRio.SVCLib.Core.LSS
{
    public class PelroRio_LoginHandler
    {
        public PelroRio_LoginHandler()
        {
        }


        /// <summary>
        /// True only when the INI value Backend/EnableMultiEntity begins with an upper-case "Y". A
        /// missing key reads as an empty string and so gives false, and a lower-case "y" also gives
        /// false.
        /// </summary>
        public static bool IsMultiEntityEnabled()
        {
            String szReply;
            szReply = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Backend", "EnableMultiEntity", "");
            return szReply.StartsWith("Y");
        }

        /// <summary>
        /// Counts LoginDetails rows that have this login id and token and ActiveSession = 1; any
        /// count above zero means valid, so duplicate rows still give true. Database errors reach
        /// the caller.
        /// </summary>
        public static bool IsUserSessionValid(string SessionSecurityToken, string SessionUserID)
        {
            bool returnBalue = false;

            try
            {
                StringBuilder strSQL = new StringBuilder();
                {
                    strSQL.Append(" SELECT Count(*) FROM "); 
                    // The database name comes from PELRORIO_DBN at run time, and ".." uses that
                    // database's default schema.
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append("LoginDetails ").Append(DB_Com_Methods.WNLC());
                    strSQL.Append(" WHERE Login_ID = @LoginID And UserSecurityToken = @SessionToken And ActiveSession = 1 ");
                }
                IFINIQDBAccess obDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter>  paramArray = new  List<IDbDataParameter>();
                paramArray.Add( obDB.GetINParameter("@LoginID", SessionUserID, DbType.String));
                paramArray.Add( obDB.GetINParameter("@SessionToken", SessionSecurityToken, DbType.String));
                returnBalue = obDB.ExecuteIntegerScalar(strSQL.ToString(), paramArray.ToArray()) > 0;


            }
            catch (Exception existingException)
            {
                throw existingException;
            }
            finally
            {
            }

            return returnBalue;
        }




        /// <summary>
        /// Inserts one ApplicationSecurityData row and reads back the token the server generated
        /// for it. It returns true only when the insert succeeds and a non-empty token comes back.
        /// On every failure path FailureReason is set instead of throwing. If an exception occurs,
        /// ApplicationToken keeps whatever value the caller passed in.
        /// </summary>
        public static bool CreateApplicationSession(string FullyQualifiedApplicationPath ,
          string HostName ,
          string HostIP ,
          DateTime LaunchedAt ,
          string SessionUserID ,
          string UserSessionToken ,
          string ApplicationMode ,
          string Arg04_Misc ,
          string Arg05_Misc ,
          string Arg06_Misc ,
          string Arg07_Misc ,
          string Arg08_Misc ,
          string Arg09_Misc ,
          string Arg10_Misc ,
          string Arg11_Misc ,
          string Arg12_Misc ,
          string Arg13_Misc ,
            
          ref string ApplicationToken ,
          ref string FailureReason 
        )
        {
            bool returnValue = false;
            int nAffectedRows = default;
         
         
            try
            {
                StringBuilder strBuilder = new StringBuilder();
                {
                    // The insert and the follow-up select are sent as one batch, so the output
                    // parameter is filled in the same call.
                    strBuilder.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".[dbo].[ApplicationSecurityData]");
                    strBuilder.Append("           ([ASD_FullyQualifiedApplicationPath]"); 
                    strBuilder.Append("           ,[ASD_Host]"); 
                    strBuilder.Append("           ,[ASD_IP]"); 
                    strBuilder.Append("           ,[ASD_Launched_At]"); 
                    strBuilder.Append("           ,[ASD_Launched_By]"); 
                    strBuilder.Append("           ,[ASD_Arg01_AppInstanceToken]" ); 
                    strBuilder.Append("           ,[ASD_Arg02_UserSecurityToken]" );
                    strBuilder.Append("           ,[ASD_Arg03_AppMode]" ); 
                    strBuilder.Append("           ,[ASD_Arg04_Misc]" ); 
                    strBuilder.Append("           ,[ASD_Arg05_Misc]" ); 
                    strBuilder.Append("           ,[ASD_Arg06_Misc]" ); 
                    strBuilder.Append("           ,[ASD_Arg07_Misc]" ); 
                    strBuilder.Append("           ,[ASD_Arg08_Misc]" ); 
                    strBuilder.Append("           ,[ASD_Arg09_Misc]" ); 
                    strBuilder.Append("           ,[ASD_Arg10_Misc]" ); 
                    strBuilder.Append("           ,[ASD_Arg11_Misc]" ); 
                    strBuilder.Append("           ,[ASD_Arg12_Misc]" ); 
                    strBuilder.Append("           ,[ASD_Arg13_Misc])" ); 
                    strBuilder.Append("     VALUES" ); 
                    strBuilder.Append("           ( " ); 
                    strBuilder.Append("           @ASD_FullyQualifiedApplicationPath " ); 
                    strBuilder.Append("           ,@ASD_Host " ); 
                    strBuilder.Append("           ,@ASD_IP " ); 
                    strBuilder.Append("           ,@ASD_Launched_At " ); 
                    strBuilder.Append("           ,@ASD_Launched_By " ); 
                    // The instance token is produced by the server through NewID(), not supplied
                    // by the caller, which is why there is no input parameter for this column.
                    strBuilder.Append("           ,NewID() " ); 
                    strBuilder.Append("           ,@ASD_Arg02_UserSecurityToken " ); 
                    strBuilder.Append("           ,@ASD_Arg03_AppMode " ); 
                    strBuilder.Append("           ,@ASD_Arg04_Misc " ); 
                    strBuilder.Append("           ,@ASD_Arg05_Misc " ); 
                    strBuilder.Append("           ,@ASD_Arg06_Misc " ); 
                    strBuilder.Append("           ,@ASD_Arg07_Misc " ); 
                    strBuilder.Append("           ,@ASD_Arg08_Misc " ); 
                    strBuilder.Append("           ,@ASD_Arg09_Misc " ); 
                    strBuilder.Append("           ,@ASD_Arg10_Misc " ); 
                    strBuilder.Append("           ,@ASD_Arg11_Misc " ); 
                    strBuilder.Append("           ,@ASD_Arg12_Misc " ); 
                    strBuilder.Append("           ,@ASD_Arg13_Misc " ); 
                    strBuilder.Append("           );" ); 
                    // Copies the new row's token into the output parameter. The row is found
                    // through @@IDENTITY, so this select must stay in the same batch directly
                    // after the insert.
                    strBuilder.Append("   SELECT @ASD_Arg01_AppInstanceToken = ASD_Arg01_AppInstanceToken"); 
                    strBuilder.Append("   FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationSecurityData "+ DB_Com_Methods.WNLC()); 
                    strBuilder.Append("   WHERE ASD_ID = @@IDENTITY"); 
                }
                IFINIQDBAccess obDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
                {
                    paramArray.Add(obDB.GetINParameter("@ASD_FullyQualifiedApplicationPath", FullyQualifiedApplicationPath, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_Host", HostName, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_IP", HostIP, DbType.String));
                    // The launch time is bound through the accessor's date parameter helper
                    // instead of as a string.
                    paramArray.Add(obDB.GetDateParameter("@ASD_Launched_At", LaunchedAt));
                    paramArray.Add(obDB.GetINParameter("@ASD_Launched_By", SessionUserID, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_Arg02_UserSecurityToken", UserSessionToken, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_Arg03_AppMode", ApplicationMode, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_Arg04_Misc", Arg04_Misc, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_Arg05_Misc", Arg05_Misc, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_Arg06_Misc", Arg06_Misc, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_Arg07_Misc", Arg07_Misc, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_Arg08_Misc", Arg08_Misc, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_Arg09_Misc", Arg09_Misc, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_Arg10_Misc", Arg10_Misc, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_Arg11_Misc", Arg11_Misc, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_Arg12_Misc", Arg12_Misc, DbType.String));
                    paramArray.Add(obDB.GetINParameter("@ASD_Arg13_Misc", Arg13_Misc, DbType.String));
                    // A 100-character ANSI output parameter receives the generated token; its name
                    // matches the variable assigned in the batch's select.
                    IDbDataParameter _OutToken100Char = obDB.GetOUTParameter("@ASD_Arg01_AppInstanceToken", 100, DbType.AnsiString);
                    paramArray.Add(_OutToken100Char);
                    // ExecuteSQL's result is only provisional; the token check below can still
                    // turn it into false.
                    returnValue = obDB.ExecuteSQL(strBuilder.ToString(), paramArray.ToArray(), ref nAffectedRows);
                    // The token counts only when it is not DBNull and compares greater than an
                    // empty string, that is, when it is non-empty.
                    if ((!Information.IsDBNull(_OutToken100Char.Value)) && Operators.ConditionalCompareObjectGreater(_OutToken100Char.Value, "", false))
                    {
                        ApplicationToken = Conversions.ToString(_OutToken100Char.Value);
                        FailureReason = string.Empty;
                    }
                    else
                    {
                        // Even if the insert reported success, a missing token makes the whole
                        // call fail.
                        returnValue = false;
                        ApplicationToken = string.Empty;
                        FailureReason = "Application session token generation failed!";
                    }
                }
            }
            catch (Exception existingException)
            {
                // Errors become a false result, and FailureReason holds the innermost exception's
                // message.
                ProjectData.SetProjectError(existingException);
                Exception ex = existingException;
                returnValue = false;
                FailureReason = ex.GetBaseException().Message;
                ProjectData.ClearProjectError();
            }
            finally
            {
            }
            return returnValue;
        }


        /// <summary>
        /// True when an ApplicationSecurityData row carries both tokens and joins to an active
        /// LoginDetails row and to a Login row that is Active = 1 with a status other than 'D'. An
        /// application session stops validating as soon as the user's login session ends or the
        /// account is disabled.
        /// </summary>
        public static bool ValidateApplicationSession(string UserSessionToken, string ApplicationSessionToken)
        {
            bool returnBalue = false;

            try
            {
                StringBuilder strSQL = new StringBuilder();
                {
                    strSQL.Append(" SELECT COUNT(*) ");
                    strSQL.Append(" FROM ");
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LoginDetails LD ").Append(DB_Com_Methods.WNLC()); 
                    strSQL.Append(" INNER JOIN ");
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationSecurityData ASD ").Append(DB_Com_Methods.WNLC());
                    // This join ties the application session to the user session that launched it,
                    // through the stored user token.
                    strSQL.Append(" ON LD.UserSecurityToken = ASD.ASD_Arg02_UserSecurityToken ");
                    strSQL.Append(" INNER JOIN ");
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login L ").Append(DB_Com_Methods.WNLC());
                    strSQL.Append(" ON LD.Login_ID = L.L_ID ");
                    // Both tokens must match the same application row, so a valid application
                    // token paired with another user's token gives a count of zero.
                    strSQL.Append(" WHERE ASD.ASD_Arg01_AppInstanceToken = @APPTOKEN ");
                    strSQL.Append(" AND ASD.ASD_Arg02_UserSecurityToken = @USERTOKEN ");
                    strSQL.Append(" AND LD.ActiveSession = 1 "); 
                    strSQL.Append(" AND L.Active = 1 "); 
                    strSQL.Append(" AND L.L_Status <> 'D' ");
                }
                IFINIQDBAccess obDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
                paramArray.Add(obDB.GetINParameter("@APPTOKEN", ApplicationSessionToken, DbType.String));
                paramArray.Add(obDB.GetINParameter("@USERTOKEN", UserSessionToken, DbType.String));
                returnBalue = obDB.ExecuteIntegerScalar(strSQL.ToString(), paramArray.ToArray()) > 0;


            }
            catch (Exception existingException)
            {
                throw existingException;
            }
            finally
            {
            }

            return returnBalue;
        }



        /// <summary>
        /// Returns the Login_ID for an active session token whose user is active and not in status
        /// 'D'. It returns an empty string, the default passed to ExecuteStringScalar, when no row
        /// matches. Database errors reach the caller.
        /// </summary>
        public static string GetUserIDByActvieSessionToken(string SessionToken)
        {
            string returnBalue = string.Empty;

            try
            {
                StringBuilder strSQL = new StringBuilder();
                {
                    strSQL.Append(" SELECT LD.Login_ID FROM ");
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LoginDetails LD ").Append(DB_Com_Methods.WNLC()); 
                    strSQL.Append(" INNER JOIN ");
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login L ").Append(DB_Com_Methods.WNLC());
                    strSQL.Append(" ON LD.Login_ID = L.L_ID ");
                    strSQL.Append(" WHERE LD.UserSecurityToken = @USERTOKEN AND L.Active = 1 AND L.L_STATUS <> 'D' ");
                    strSQL.Append(" AND LD.ActiveSession = 1 ");
                }
                IFINIQDBAccess obDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
                paramArray.Add(obDB.GetINParameter("@USERTOKEN", SessionToken, DbType.String));
                returnBalue = obDB.ExecuteStringScalar(strSQL.ToString(), paramArray.ToArray(), string.Empty);


            }
            catch (Exception existingException)
            {
                throw existingException;
            }
            finally
            {
            }

            return returnBalue;
        }

        /// <summary>
        /// SessionToken is matched against ASD_Arg01_AppInstanceToken, so it expects the
        /// application token returned by CreateApplicationSession, not the user token. The ref
        /// arguments are filled from the first matching row. When no row matches, they keep their
        /// incoming values.
        /// </summary>
        public static void SetApplicationProfileBySessionToken(string SessionToken, 
            ref string ApplicationMode, 
            ref string Arg04_Misc, 
            ref string Arg05_Misc, 
            ref string Arg06_Misc,
            ref string Arg07_Misc,
            ref string Arg08_Misc,
            ref string Arg09_Misc,
            ref string Arg10_Misc,
            ref string Arg11_Misc,
            ref string Arg12_Misc,
            ref string Arg13_Misc)

        {
            
            try
            {
                StringBuilder szBuilder = new StringBuilder();
                {
                    szBuilder.Append(" SELECT [ASD_ID] ");
                    szBuilder.Append("       ,[ASD_FullyQualifiedApplicationPath] ");
                    szBuilder.Append("       ,[ASD_Host] ");
                    szBuilder.Append("       ,[ASD_IP] ");
                    szBuilder.Append("       ,[ASD_Launched_At] ");
                    szBuilder.Append("       ,[ASD_Launched_By] ");
                    szBuilder.Append("       ,[ASD_Arg01_AppInstanceToken] ");
                    szBuilder.Append("       ,[ASD_Arg02_UserSecurityToken] ");
                    szBuilder.Append("       ,[ASD_Arg03_AppMode] ");
                    szBuilder.Append("       ,[ASD_Arg04_Misc] ");
                    szBuilder.Append("       ,[ASD_Arg05_Misc] ");
                    szBuilder.Append("       ,[ASD_Arg06_Misc] ");
                    szBuilder.Append("       ,[ASD_Arg07_Misc] ");
                    szBuilder.Append("       ,[ASD_Arg08_Misc] ");
                    szBuilder.Append("       ,[ASD_Arg09_Misc] ");
                    szBuilder.Append("       ,[ASD_Arg10_Misc] ");
                    szBuilder.Append("       ,[ASD_Arg11_Misc] ");
                    szBuilder.Append("       ,[ASD_Arg12_Misc] ");
                    szBuilder.Append("       ,[ASD_Arg13_Misc] "); 
                    szBuilder.Append("   FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[ApplicationSecurityData] " + DB_Com_Methods.WNLC()); 
                    szBuilder.Append(" WHERE ASD_Arg01_AppInstanceToken = @AppInstanceToken");
                }

                IFINIQDBAccess obDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
                paramArray.Add(obDB.GetINParameter("@AppInstanceToken", SessionToken, DbType.String));
                // GetDataTable's result is checked for null as well as for zero rows before any
                // value is read.
                DataTable _ASD = obDB.GetDataTable(szBuilder.ToString(), paramArray.ToArray());

                if ((_ASD != null)  && _ASD.Rows.Count > 0 )
                {
                    // The select also returns the path, host, IP and launch columns, but only the
                    // mode and the misc columns are copied out.
                    ApplicationMode = Conversions.ToString(  _ASD.Rows[0].GetRecordValue("ASD_Arg03_AppMode"));
                    Arg04_Misc = Conversions.ToString(_ASD.Rows[0].GetRecordValue("ASD_Arg04_Misc"));
                    Arg05_Misc = Conversions.ToString(_ASD.Rows[0].GetRecordValue("ASD_Arg05_Misc"));
                    Arg06_Misc = Conversions.ToString(_ASD.Rows[0].GetRecordValue("ASD_Arg06_Misc"));
                    Arg07_Misc = Conversions.ToString(_ASD.Rows[0].GetRecordValue("ASD_Arg07_Misc"));
                    Arg08_Misc = Conversions.ToString(_ASD.Rows[0].GetRecordValue("ASD_Arg08_Misc"));
                    Arg09_Misc = Conversions.ToString(_ASD.Rows[0].GetRecordValue("ASD_Arg09_Misc"));
                    Arg10_Misc = Conversions.ToString(_ASD.Rows[0].GetRecordValue("ASD_Arg10_Misc"));
                    Arg11_Misc = Conversions.ToString(_ASD.Rows[0].GetRecordValue("ASD_Arg11_Misc"));
                    Arg12_Misc = Conversions.ToString(_ASD.Rows[0].GetRecordValue("ASD_Arg12_Misc"));
                    Arg13_Misc = Conversions.ToString(_ASD.Rows[0].GetRecordValue("ASD_Arg13_Misc"));
                }
            }
            catch (Exception existingException)
            {
                // Errors from the query or the value conversions reach the caller, and no ref
                // argument is reset first.
                throw existingException;
            }
            finally
            {
            }
        }

    }
}
