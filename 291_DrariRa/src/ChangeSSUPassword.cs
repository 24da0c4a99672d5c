/*
 * Changes a database login's password by running the SQL Server sp_password procedure through a
 * PelroRio accessor. ChangePassword first builds the command text from the upper-cased server type
 * and records which of the old password, new password and login parameters that text refers to. It
 * then picks an accessor from the trimmed, upper-cased user name, binds just the recorded
 * parameters and returns the accessor's ExecuteSQL result. Any exception becomes a formatted
 * message in ProcessResponseMessage and a false return.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using DrariRa.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace DrariRa
{

    /// <summary>
    /// This class changes the password of a given SQL Script User(SSU) depending upon the back end server.
    /// </summary>
    public class ChangeSSUPassword : IFinIQDBPasswordManager
    {
        public bool ChangePassword(string DatabaseUserName, string OldPassword, string NewPassword, string Cipher, ref string ProcessResponseMessage)
        {
            StringBuilder SQLCommandBuilder = null;
            IFINIQDBAccess oDBAccess;
            bool UseOldPwdParam = false;
            bool UseNewPwdParam = false;
            bool UseLoginParam = false;

            try
            {
                SQLCommandBuilder = new StringBuilder();
                string ServerType = Strings.UCase(PELRORIO_DBN.Instance().DBType);

                // Only SQLSERVER produces a command; ACCESS and every other type leave the text
                // empty and set no parameter flag.
                switch(ServerType)
                {
                    case "ACCESS":
                        break;
                    case "SQLSERVER":
                        SQLCommandBuilder.Append("sp_password ");
                        // CompareString treats null as empty, so a null or empty old password
                        // becomes a literal NULL argument and no @OLDPWD parameter; e.g. old ""
                        // and new "n" give "sp_password  NULL,@NEWPWD,@LOGINAME".
                        if(Operators.CompareString(OldPassword, "", false) != 0)
                        {
                        SQLCommandBuilder.Append("@OLDPWD").Append(",");
                        UseOldPwdParam = true;
                        }
                        else
                        {
                            SQLCommandBuilder.Append(" NULL,");
                        }
                        if(Operators.CompareString(NewPassword, "", false) != 0)
                        {
                        SQLCommandBuilder.Append("@NEWPWD");
                        UseNewPwdParam = true;
                        }
                        else
                        {
                            SQLCommandBuilder.Append(" NULL ");
                        }
                        SQLCommandBuilder.Append(",@LOGINAME");
                        UseLoginParam = true;
                        break;
                    default:break;
                }
                
                // Matching ignores case and surrounding spaces, so " finiqlogin " picks the login
                // accessor. The login and alternate accessors are opened with the old password,
                // while the app user and any unknown name use the common database accessor.
                string UserName = DatabaseUserName.Trim().ToUpper();
                    if (Operators.CompareString(UserName, "FINIQLOGIN", false) == 0)
                    {
                        oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().PelroRioLogin_Accessor(OldPassword);
                    }
                    else if (Operators.CompareString(UserName, "FINIQAPP", false) == 0)
                    {
                        oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }
                    else if (Operators.CompareString(UserName, "FINIQALT", false) == 0)
                    {
                        oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(OldPassword);
                    }
                    else
                    {
                        oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }

                   List<IDbDataParameter> DataParams = new List<IDbDataParameter>();
                   if(UseOldPwdParam) DataParams.Add(oDBAccess.GetINParameter("@OLDPWD", OldPassword, DbType.String));
                   if(UseNewPwdParam) DataParams.Add(oDBAccess.GetINParameter("@NEWPWD", NewPassword, DbType.String));
                   // The login value is trimmed but keeps its original case.
                   if(UseLoginParam) DataParams.Add(oDBAccess.GetINParameter("@LOGINAME", DatabaseUserName.Trim(), DbType.String));
                   // Parameters are passed only when at least one was added.
                   if(DataParams.Count > 0) return oDBAccess.ExecuteSQL(SQLCommandBuilder.ToString(), DataParams.ToArray());

                   // Reached when no flag was set, i.e. for any server type other than SQLSERVER.
                   return oDBAccess.ExecuteSQL(SQLCommandBuilder.ToString());

            }
            catch(Exception ex)                        
            {
                // The message carries the time, application title, user name and the base
                // exception's text, under the label ChangeServerPassword.
                ProcessResponseMessage = "Date & Time : " + Strings.Format(DateAndTime.Now, "dd-MMM-yyyy hh:mm:ss") + ", ";
                ProcessResponseMessage = ProcessResponseMessage + "Program Name : " + MyProject.Application.Info.Title + ", User : " + DatabaseUserName + ", Function : ";
                ProcessResponseMessage = ProcessResponseMessage + "ChangeServerPassword. Reason : " + ex.GetBaseException().Message;
                return false;
            }
        }
    }
}
