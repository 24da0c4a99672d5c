/*
 * Runs the maker-checker steps for bond maintenance against the common database. A change is first
 * queued for approval through a stored procedure, marked as an insert or an update.
 * DB_CheckMakerChecker compares a login with the maker stored on note_master, and
 * DB_GetCheckerdataMapping returns the stored procedure's mapping table for a note. A rejection
 * deletes the unapproved queue rows and, unless the note is a pending new insert, first sets
 * ApproveYN to 'Y' on note_master. Each method reassigns the shared instance fields oConn and SQL
 * on every call.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.Bonds.DataContract;
using Microsoft.SqlServer.Server;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace PelroRio.Services.Bonds.DBProvider
{
    partial class DB_PelroRio_Bond_Maintenance
    {
        public string DB_Insert_dataforMakerChecker(string ProductSaveMode,string Note_master_Id,string StrXML, PelroRio_Bonds_Insert_Update_Template_Data objTemplateData,string LoginID)
        {
            SQL = new StringBuilder(); string IUD_Type = "";
            IDbDataParameter[] objParams = new IDbDataParameter[4];
            try
            {
                // The match ignores case, so "insert" or "Insert" gives "I" and any other text,
                // such as "UPDATE", gives "U". A null mode throws here and is wrapped by the catch
                // below.
                if (ProductSaveMode.ToUpper() == "INSERT")
                {
                    IUD_Type = "I";
                }
                else
                {
                    IUD_Type = "U";
                }

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objParams[0] = oConn.GetINParameter("@xmlNote_Order_Details", StrXML.ToString(), DbType.String);
                objParams[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                objParams[2] = oConn.GetINParameter("@NoteMasterID", Note_master_Id, DbType.String);
                objParams[3] = oConn.GetINParameter("@IUDType", IUD_Type, DbType.String);
                // On success the caller gets back the note id it passed in. An empty string means
                // the stored procedure reported failure without throwing.
                if (oConn.ExecuteStoredProc("USP_InsertBondMaintenanceForApprove", objParams))
                {
                    return Note_master_Id;
                }
                return "";
            }
            catch (Exception excThrown)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Insert_dataforMakerChecker' " + excThrown.Message);
                // Every failure is logged with the method name and rethrown wrapped, so callers
                // see PelroRioServiceException, not the raw database error.
                throw new PelroRioServiceException(excThrown);
            }
            finally
            {
                // This only drops the references. The accessor is not closed here.
                oConn = null; SQL = null; objParams = null;
            }
        }

        public bool DB_CheckMakerChecker(string LoginID, string NoteMasterID)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] objParams = new IDbDataParameter[2];
            // If no row matches the id, the lookup below fails. The existing comment explains how
            // the caller sees that.
            DataTable dtca_master = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select MakerForApproval from note_master with(nolock) ");
                SQL.AppendLine(" where Note_master_id  = @NoteMasterID");
                objParams[0] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                dtca_master = oConn.GetDataTable(SQL.ToString(), objParams);
                // Comparison ignores case, so "abc" and "ABC" count as the same user. If no row
                // matches the id, Rows[0] throws and the caller gets a PelroRioServiceException
                // rather than false.
                if (dtca_master.Rows[0]["MakerForApproval"].ToString().ToUpper() == LoginID.ToUpper())
                {
                    return true;
                }
                return false;
            }
            catch (Exception excThrown)
            {
                oLogger.LogErrorMessage("Error in function 'DB_CheckMakerChecker' " + excThrown.Message);
                throw new PelroRioServiceException(excThrown);
            }
            finally
            {
                oConn = null; SQL = null; objParams = null;
            }
        }

        public DataTable DB_GetCheckerdataMapping(string NoteMasterID)
        {
            SQL = new StringBuilder();
            // The named table built here is never returned. The result is the table the stored
            // procedure produces.
            DataTable result = new DataTable("DUMMY");
            IDbDataParameter[] objParams = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objParams[0] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                // The stored procedure's table is returned directly, and all its filtering happens
                // on the database side.
                return oConn.GetDataTableFromStProc("USP_BondMaintenanceMakerChecker_Mapping", objParams);
            }
            catch (Exception excThrown)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Bond_Browser_Data' " + excThrown.Message);
                throw new PelroRioServiceException(excThrown);
            }
            finally
            {
                oConn = null; SQL = null;
            }
        }

        public bool DB_Reject_dataformakerchecker(string NoteMasterID)
        {
            // SQL1 and SQL2 are local builders. When DB_ISPendingCheckerNewBond reassigns the
            // shared SQL field during the call below, they are not affected.
            SQL = new StringBuilder(); StringBuilder SQL1 = new StringBuilder(); StringBuilder SQL2 = new StringBuilder();
            IDbDataParameter[] objParams = new IDbDataParameter[2];
            DataTable dtca_master = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // This check must run before the delete below, because it looks for the unapproved
                // 'I' row that the delete removes. For a pending new insert the note_master update
                // is skipped. The helper also replaces oConn with its own accessor, and the rest
                // of this method uses that one.
                if (!DB_ISPendingCheckerNewBond(NoteMasterID))
                {
                    SQL1.AppendLine(" Update PelroRio_Common..note_master with (rowlock) ");
                    SQL1.AppendLine(" set ApproveYN = 'Y' where Note_master_id  = @NoteMasterID ");
                    objParams[0] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                    // If the update fails, false is returned at once and the queued rows are not
                    // deleted.
                    if (!oConn.ExecuteSQL(SQL1.ToString(), objParams))
                    {
                        return false;
                    }
                }

                // Only unapproved queue rows for the note are removed. Rows with ApprovedYN other
                // than 'N' stay.
                SQL2.AppendLine(" delete from  BondMaintenanceMakerChecker  ");
                SQL2.AppendLine(" where Note_master_id  = @NoteMasterID and ApprovedYN = 'N'");
                // The same parameter slot is rebuilt for the second statement. Only index 0 of the
                // two-slot array is filled.
                objParams[0] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                if (oConn.ExecuteSQL(SQL2.ToString(), objParams))
                {
                    return true;
                }
                return false;
            }
            catch (Exception excThrown)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Reject_dataformakerchecker' " + excThrown.Message);
                throw new PelroRioServiceException(excThrown);
            }
            finally
            {
                oConn = null; SQL = null; objParams = null; SQL1 = null; SQL2 = null;
            }
        }

        public bool DB_ISPendingCheckerNewBond(string note_master_id)
        {
            SQL = new StringBuilder();
            DataTable dt_noteTypeMaster = new DataTable("DUMMY");
            IDbDataParameter[] objParams = new IDbDataParameter[2];
            string strNoteType = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The query matches only unapproved insert rows ('I', 'N'), so a queued update
                // never counts as a pending new bond. isnull turns a null id into ''.
                SQL.AppendLine(" select isnull(note_master_id,'') from " + PELRORIO_DBN.Instance().CommonDBName + "..BondMaintenanceMakerChecker " + DB_Com_Methods.WNLC() + " where NOTE_MASTER_ID = @NOTE_MASTER_ID and IUDType= 'I' and ApprovedYN = 'N'");
                objParams[0] = oConn.GetINParameter("@NOTE_MASTER_ID", note_master_id, DbType.String);
                var temp = ((object)oConn.ExecuteScalar(SQL.ToString(), objParams, "")).ToString();
                // An empty result is read as "no pending insert". Any non-empty id means one
                // exists.
                if(temp == "")
                {
                    return false;
                }
                return true;
            }
            catch (Exception excThrown)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ISPendingCheckerNewBond' " + excThrown.Message);
                // This method has no finally, so oConn and SQL keep the values it set.
                // DB_Reject_dataformakerchecker relies on that oConn after its call.
                throw new PelroRioServiceException(excThrown);
            }
        }

    }
}
