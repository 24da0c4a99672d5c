/*
 * Changes a login's password on SQL Server by running sp_password over a dedicated connection
 * opened with separately supplied administrator credentials, rather than through a PelroRio
 * accessor. ChangePassword builds the command text from the server type, opens a connection to the
 * server named in the INI file, binds all three parameters and executes the command. It returns
 * true once the command completes without an exception. The credentials are fixed per instance by
 * the constructor.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using DrariRa.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using System.Text;

namespace DrariRa
{

    /// <summary>
    /// This class changes the password of a given SQL Script User(SSU) depending upon the back end server.
    /// </summary>
    public class OverrideSSUPassword : IFinIQDBPasswordManager
    {
        /// <summary>
        /// Administrator credentials used for every connection this instance opens; the password
        /// stays in a SecureString until the connection string is built.
        /// </summary>
        private string SAUser;
        private SecureString SAPwd;
        
        public bool ChangePassword(string DatabaseUserName, string OldPassword, string NewPassword, string Cipher, ref string ProcessResponseMessage)
        {
            StringBuilder SQLCommandBuilder;
            bool UseParameters = false;

            try
            {
                SQLCommandBuilder = new StringBuilder();

                string ServerType = (Strings.UCase(PELRORIO_DBN.Instance().DBType));

                switch(ServerType)
                {
                    case "ACCESS":
                        break;
                    case "SQLSERVER":
                        SQLCommandBuilder.Append("sp_password ");
                        // Null or empty old and new passwords become literal NULL arguments; e.g.
                        // old "" and new "n" give "sp_password  NULL,@NEWPWD,@LOGINAME".
                        if(Operators.CompareString(OldPassword, "", false) != 0)
                        {
                            SQLCommandBuilder.Append("@OLDPWD").Append(",");
                        }
                        else
                        {
                            SQLCommandBuilder.Append(" NULL,");
                        }
                        if(Operators.CompareString(NewPassword, "", false) != 0)
                        {
                                SQLCommandBuilder.Append("@NEWPWD").Append(",");
                        }
                        else
                        {
                            SQLCommandBuilder.Append(" NULL, ");
                        }
                        SQLCommandBuilder.Append("@LOGINAME");
                        // Set for SQLSERVER regardless of the literal NULLs, so all three
                        // parameters are added later.
                        UseParameters = true;
                        break;
                    default:break;
                }

                using(SqlCommand objCmd = new SqlCommand())
                using(SqlConnection objConn = new SqlConnection(""))
                {
                    // The connection waits at most 20 seconds and takes its server from the
                    // Backend/ServerName INI entry. Because PersistSecurityInfo is false, the
                    // password is not kept in the connection string after opening.
                    SqlConnectionStringBuilder obuilder = new SqlConnectionStringBuilder();
                    obuilder.ConnectTimeout = 20;
                    obuilder.DataSource =  PELRORIO_INI_READER.Instance().Read("Backend", "ServerName", "");
                    obuilder.Password = UtilMethods.ToUnSecureString(SAPwd);
                    obuilder.PersistSecurityInfo = false;
                    obuilder.UserID = SAUser;
                    obuilder.WorkstationID = MyProject.Computer.Name;

                    objConn.ConnectionString = obuilder.ConnectionString;
                    objConn.Open();

                    objCmd.Connection = objConn;

                    objCmd.CommandText = SQLCommandBuilder.ToString();
                    objCmd.CommandType = CommandType.Text;
                    if(UseParameters)
                    {
                        // A null argument is sent as DBNull; an empty one is sent as an empty
                        // string even when the text uses NULL instead.
                        objCmd.Parameters.AddWithValue("@OLDPWD", (object)OldPassword ?? DBNull.Value);
                        objCmd.Parameters.AddWithValue("@NEWPWD", (object)NewPassword ?? DBNull.Value);
                        objCmd.Parameters.AddWithValue("@LOGINAME", (object)DatabaseUserName ?? DBNull.Value);
                    }
                    objCmd.ExecuteNonQuery();

                    obuilder = null;

                    objConn.Close();
                }

                // Success means the command ran without throwing; the affected row count is not
                // inspected.
                return true;
                
            }
            catch(Exception ex)                                        
            {
                // On any failure, including connection or login errors, the message gets the time,
                // application title, user and base exception text under the label
                // OverrideServerPassword.
                ProcessResponseMessage = "Date & Time : " + Strings.Format(DateAndTime.Now, "dd-MMM-yyyy hh:mm:ss") + ", ";
                ProcessResponseMessage = ProcessResponseMessage + "Program Name : " + MyProject.Application.Info.Title + ", User : " + DatabaseUserName + ", Function : ";
                ProcessResponseMessage = ProcessResponseMessage + "OverrideServerPassword. Reason : " + ex.GetBaseException().Message;
                return false;
            }
        }

        public OverrideSSUPassword(string SAUserName, SecureString SAPassword)
        {
            SAUser = SAUserName;
            SAPwd = SAPassword;
        }
    }

}
