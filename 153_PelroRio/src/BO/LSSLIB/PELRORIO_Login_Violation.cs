/*
 * Holds login-related records and manages the disclaimer text kept in the common database's
 * Misc_Text table. The violation and security-info classes are plain field holders seeded with
 * defaults. At construction, the disclaimer provider loads every Misc_Text row whose Purpose is
 * empty or Disclaimer and exposes the first row through read-only properties. It writes new text
 * back with an insert when no such row exists, or an update otherwise. UpdateDisclaimer does not
 * reload the table, so the properties keep the earlier values until LoadDisclaimer runs again.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.BO.LSSLIB
{
/// <summary>
/// This class contains properties related to failed login attempts.
/// </summary>
internal class PELRORIO_Login_Violation
{
    internal string p_LV_Id;
    internal string p_LV_L_Id;
    internal string p_LV_U_Id;
    internal string p_LV_DateTime;
    internal string p_LV_IP;
    internal string p_LV_Attempts;
    internal string p_LV_Action;
    internal string p_LV_Entity_Id;
    internal string p_LV_Misc1;
    internal string p_LV_Misc2;
    internal string p_LV_Misc3;
    /// <summary>
    /// Unlike the other fields, this one is not set by the constructor and stays null until
    /// assigned.
    /// </summary>
    internal string ClientIPAddress;

    public PELRORIO_Login_Violation()
    {
        p_LV_Id = "";
        p_LV_L_Id = "";
        p_LV_U_Id = "";
        p_LV_DateTime = "";
        p_LV_IP = "";
        p_LV_Attempts = "";
        p_LV_Action = "";
        p_LV_Entity_Id = "";
        p_LV_Misc1 = "";
        p_LV_Misc2 = "";
        p_LV_Misc3 = "";
    }
}

/// <summary>
/// This class contains properties related to pelrorio security.
/// </summary>
internal class PELRORIO_Security_Info
{
    internal string FS_Status;
    internal string FS_Max_Logins;
    internal string FS_Active_Logins;
    internal string FS_No_Machines;
    internal string FS_Password;
    internal string FS_ExpiryDate;
    internal string FS_LicenseKey_Expiry;
    internal string FS_UserKey;
    internal string FS_ServerIP;
    internal string FS_Misc1;

    /// <summary>
    /// Count fields start as the text "0" and both date fields as the current local time as text,
    /// so parsing them yields numbers and dates rather than failing on empty strings.
    /// </summary>
    internal PELRORIO_Security_Info()
    {
        FS_Status = "";
        FS_Max_Logins = Conversions.ToString(0);
        FS_Active_Logins = Conversions.ToString(0);
        FS_No_Machines = Conversions.ToString(0);
        FS_Password = "";
        FS_ExpiryDate = Conversions.ToString(DateAndTime.Now);
        FS_LicenseKey_Expiry = Conversions.ToString(DateAndTime.Now);
        FS_UserKey = "";
        FS_ServerIP = "";
        FS_Misc1 = "";
    }
}
internal class PELRORIO_Disclaimer_Provider
{

    System.Data.DataTable dtDisclaimer;
    /// <summary>
    /// True when the last load found at least one matching row; every property below checks it
    /// before reading row 0.
    /// </summary>
    internal bool DisclaimerRecordExist;
    const string PURPOSE_CODE = "Disclaimer";



    internal PELRORIO_Disclaimer_Provider()
    {
        try
        {
            LoadDisclaimer();
        }
        catch (Exception ex)
        {
            throw;
        }
    }
    /// <summary>
    /// An empty Purpose matches as well as the Disclaimer purpose, so rows saved without a purpose
    /// are read as the disclaimer too; only the first row returned is used.
    /// </summary>
    internal void LoadDisclaimer()
    {
        IFINIQDBAccess dbAccess = null;
        string sqlstr = "";
        try
        {
            dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            sqlstr += " SELECT *  ";
            sqlstr += " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Misc_Text WITH(NOLOCK) ";
            sqlstr += " WHERE (ISNULL(Purpose, '') = '' OR Purpose = " + Core_String.QuotedString(PURPOSE_CODE) + " )";
            dtDisclaimer = dbAccess.GetDataTable(sqlstr);
            DisclaimerRecordExist = dtDisclaimer.Rows.Count > 0;
        }
        catch (Exception ex)
        {
            throw;
        }
    }
    /// <summary>
    /// Characters outside ASCII are encoded as '?'. A null input makes GetBytes throw, and the
    /// empty catch then leaves the result null.
    /// </summary>
    byte[] GetASCIIEncodedBytes(string TextValue)
    {
        byte[] byteOut = null;
        try
        {
            System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding();
            byteOut = encoder.GetBytes(TextValue);
            return byteOut;
        }
        catch (Exception ex)
        {
        }
        return byteOut;
    }


    /// <summary>
    /// Saves the text as ASCII bytes along with the saving user and the server's current time. A
    /// count using LoadDisclaimer's filter decides between inserting one row and updating all
    /// matching ones. Returns whether any row was affected; errors propagate after the finally
    /// block closes a connection left open.
    /// </summary>
    internal bool UpdateDisclaimer(string NewDisclaimerValue, string SavedBy)
    {
        IFINIQDBAccess dbAccess;
        string sqlstr = "";
        System.Data.IDataParameter[] arrIDParam = new System.Data.IDataParameter[4];
        System.Data.IDbCommand dbCmd = null;
        try
        {
            dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            arrIDParam[0] = dbAccess.GetINParameter("@Inserted_By", SavedBy, System.Data.DbType.String);
            arrIDParam[1] = dbAccess.GetINParameter("@Inserted_At", Core_Date.PelroRioDateTime(dbAccess.GetServerDateTime()), System.Data.DbType.String);
            // The parameter is created with an empty value and then given the byte array, so the
            // binary column receives the encoded text.
            arrIDParam[2] = dbAccess.GetINParameter("@Value", "", System.Data.DbType.Binary);
            arrIDParam[2].Value = GetASCIIEncodedBytes(NewDisclaimerValue);
            arrIDParam[3] = dbAccess.GetINParameter("@PURPOSE_CODE", PURPOSE_CODE, System.Data.DbType.AnsiString);

            sqlstr = "SELECT COUNT(*) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Misc_Text WITH(NOLOCK)";
            sqlstr += " WHERE (ISNULL(Purpose, '') = '' OR Purpose = " + Core_String.QuotedString(PURPOSE_CODE) + " )";
            if (dbAccess.ExecuteIntegerScalar(sqlstr) <= 0)
            {
                sqlstr = " INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Misc_Text ";
                sqlstr += " (Inserted_BY, Inserted_At, VALUE, Purpose) VALUES (@Inserted_By, @Inserted_At, @Value, @PURPOSE_CODE ) ";
            }
            else
            {
                // The UPDATE uses the same row filter as the count above, so it rewrites only the
                // rows the reader sees and sets Purpose on them.
                sqlstr = " UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Misc_Text WITH(ROWLOCK) SET ";
                sqlstr += " Updated_BY = @Inserted_By ,Updated_AT = @Inserted_At ,value = @Value, Purpose = @PURPOSE_CODE ";
                sqlstr += " WHERE (ISNULL(Purpose, '') = '' OR Purpose = @PURPOSE_CODE )";
            }
            dbCmd = dbAccess.GetDBCommand(sqlstr);
            dbCmd.Parameters.Add(arrIDParam[0]);
            dbCmd.Parameters.Add(arrIDParam[1]);
            dbCmd.Parameters.Add(arrIDParam[2]);
            dbCmd.Parameters.Add(arrIDParam[3]);
            // True when at least one row was affected. When several rows match the filter, that
            // count can exceed one.
            int res = dbCmd.ExecuteNonQuery();
            dbCmd.Connection.Close();
            return res > 0;
        }
        catch (Exception ex)
        {
            throw;
        }
        finally
        {
            if ((dbCmd != null) && (dbCmd.Connection != null) && (dbCmd.Connection.State != System.Data.ConnectionState.Closed))
                dbCmd.Connection.Close();
        }
    }
    /// <summary>
    /// Returns the first row's raw value column, which UpdateDisclaimer fills with bytes, or an
    /// empty string when there is no row or the column is null, so callers may get either type.
    /// </summary>
    internal object DisclaimerValue
    {
        get
        {
            if (DisclaimerRecordExist)
            {
                if (dtDisclaimer.Rows[0]["value"] is System.DBNull)
                {
                    return "";
                }
                else
                {
                    return dtDisclaimer.Rows[0]["value"];
                }
            }
            else
                return "";
        }
    }
    /// <summary>
    /// If there is no row or Inserted_At does not parse, TryParse leaves DateTime.MinValue, which
    /// callers get instead of an error.
    /// </summary>
    internal System.DateTime CreatedAt
    {
        get
        {
            System.DateTime savedAt = new System.DateTime();
            if (DisclaimerRecordExist)
            {
                System.DateTime.TryParse(DB_Com_Methods.Get_Record_Value(dtDisclaimer.Rows[0], "Inserted_At"), out savedAt);
            }
            return savedAt;
        }
    }



    /// <summary>
    /// Updated_At is written only by the update branch of UpdateDisclaimer; when it is empty or
    /// unparsable the result is DateTime.MinValue.
    /// </summary>
    internal System.DateTime UpdatedAt
    {
        get
        {
            System.DateTime savedAt = new System.DateTime();
            if (DisclaimerRecordExist)
            {
                System.DateTime.TryParse(DB_Com_Methods.Get_Record_Value(dtDisclaimer.Rows[0], "Updated_At"), out savedAt);
            }
            return savedAt;
        }
    }



    internal string CreatedBy
    {
        get
        {
            if (DisclaimerRecordExist)
            {
                return DB_Com_Methods.Get_Record_Value(dtDisclaimer.Rows[0], "Inserted_By");
            }
            else
                return "";
        }
    }
    /// <summary>
    /// Reads Updated_BY, which only the update branch of UpdateDisclaimer fills.
    /// </summary>
    internal string UpdatedBy
    {
        get
        {
            if (DisclaimerRecordExist)
            {
                return DB_Com_Methods.Get_Record_Value(dtDisclaimer.Rows[0], "Updated_BY");
            }
            else
                return "";
        }
    }

}

}
