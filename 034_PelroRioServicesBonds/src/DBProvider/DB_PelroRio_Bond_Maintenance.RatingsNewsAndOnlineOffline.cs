/*
 * Reads and writes bond reference data in the common database: rating and agency lookups, common
 * data values, issuer IDs, template codes, news ticker entries, bond activation flags and the
 * online/offline criteria table. Each method builds its SQL in the class-level SQL builder, gets a
 * database accessor into the class-level oConn field, binds the caller's values as named
 * parameters and runs the statement; most then clear both fields in a finally block. Failures are
 * logged and rethrown, mostly wrapped in the service exception type, though three methods throw a
 * plain Exception carrying the inner error's text instead. DB_MakeOffline chains two steps: it
 * records a criteria row through DB_PelroRio_Criteria_Online_Offline_Data, gets the new ID back
 * through a ref string, and passes that ID to a stored procedure with status OFFLINE.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.Bonds.DataContract;
using System.Collections.Generic;
using System.Text;

namespace PelroRio.Services.Bonds.DBProvider
{
    partial class DB_PelroRio_Bond_Maintenance
    {
        #region get rating
        public DataTable DB_Get_Rating(string Rating)
        {
            SQL = new StringBuilder();
            DataTable dtData = new DataTable("DUMMY");
            IDbDataParameter[] dataParameters = new IDbDataParameter[1];
            try
            {

                // The accessor targets the common database, and tables are addressed by prefixing
                // the configured common database name to each table name.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select DISTINCT Rating_Code,Rating_Id,Rating_Rank from " + PELRORIO_DBN.Instance().CommonDBName + "..Bond_Rating_Master where Agency_Code = @Agency_Code " + "order by Rating_Rank");
                dataParameters[0] = oConn.GetINParameter("@Agency_Code", Rating, DbType.String);
                dtData = oConn.GetDataTable(SQL.ToString(), dataParameters);
                return dtData;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Rating' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                // Clearing the shared fields stops a later call from picking up this call's
                // builder or accessor; each method assigns its own at the start.
                oConn = null;
                SQL = null;
            }
        }

        #endregion
        #region get Agency Code
        /// <summary>
        /// Lists each distinct agency code in the rating master in ascending order, which are the
        /// values DB_Get_Rating takes as its argument.
        /// </summary>
        public DataTable DB_Get_AgencyCode()
        {
            SQL = new StringBuilder();
            DataTable dtData = new DataTable("DUMMY");
            IDbDataParameter[] dataParameters = new IDbDataParameter[1];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select distinct(Agency_Code) from " + PELRORIO_DBN.Instance().CommonDBName + "..Bond_Rating_Master order by Agency_Code asc");
                dtData = oConn.GetDataTable(SQL.ToString());
                return dtData;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_AgencyCode' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion
        #region get rating rank
        /// <summary>
        /// Looks up the rank of one rating within one agency, matching both codes exactly. The
        /// result is a table, so an unknown pair gives zero rows and duplicate master rows give
        /// more than one.
        /// </summary>
        public DataTable DB_Get_Rating_Rank(string Rating_Code, string Agency_Code)
        {
            SQL = new StringBuilder();
            DataTable dtData = new DataTable("DUMMY");
            IDbDataParameter[] dataParameters = new IDbDataParameter[2];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select Rating_Rank from " + PELRORIO_DBN.Instance().CommonDBName + "..Bond_Rating_Master where  Rating_Code = @Rating_Code and Agency_Code = @Agency_Code");
                dataParameters[0] = oConn.GetINParameter("@Rating_Code", Rating_Code, DbType.String);
                dataParameters[1] = oConn.GetINParameter("@Agency_Code", Agency_Code, DbType.String);
                dtData = oConn.GetDataTable(SQL.ToString(), dataParameters);
                return dtData;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Rating_Rank' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                dataParameters = null;
            }
        }
        #endregion
        #region Get commmon data
        /// <summary>
        /// Returns the values stored under one data type in common_data, each paired with an
        /// upper-cased copy in Data_Value_UpperCase. Unlike DB_Get_CommonData_TypeActiveYN, rows
        /// are not filtered on ActiveYN.
        /// </summary>
        public DataTable DB_Get_CommonData_Type(string data_type)
        {
            SQL = new StringBuilder();
            DataTable dtData = new DataTable("DUMMY");
            IDbDataParameter[] dataParameters = new IDbDataParameter[1];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);                
                // common_data has no database-name prefix, so it resolves in whichever database
                // the accessor opened.
                SQL.AppendLine("select Data_Value,Upper(Data_Value) as Data_Value_UpperCase from common_data  where Data_Type  = @Data_Type order by Data_Value");
                dataParameters[0] = oConn.GetINParameter("@Data_Type", data_type, DbType.String);
                dtData = oConn.GetDataTable(SQL.ToString(), dataParameters);
                return dtData;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_CommonData_Type' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region Get Issuer ID
        /// <summary>
        /// Finds issuer IDs by exact issuer name; the table can come back empty or with several
        /// rows, and choosing among them is up to the caller.
        /// </summary>
        public DataTable DB_Get_Issuer_Code(string Issuer_Name)
        {
            SQL = new StringBuilder();
            DataTable dtData = new DataTable("DUMMY");
            IDbDataParameter[] dataParameters = new IDbDataParameter[1];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select Issuer_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master where  Issuer_Name = @Issuer_Name");
                dataParameters[0] = oConn.GetINParameter("@Issuer_Name", Issuer_Name, DbType.String);
                dtData = oConn.GetDataTable(SQL.ToString(), dataParameters);                
                return dtData;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Issuer_Code' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                dataParameters = null;
            }
        }
        #endregion
        #region get news details
        /// <summary>
        /// Lists news ticker rows, either all of them or only those for one note master ID, with
        /// the publish time converted for the given entity and rows ordered by news code.
        /// </summary>
        public DataTable DB_GET_News_Details(string I_Note_Master_id,string entity_id)
        {
            SQL = new StringBuilder();
            DataTable dtData = new DataTable("DUMMY");
            IDbDataParameter[] dataParameters = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Click is a constant false bit column added to every row; it is not read from the
                // table.
                SQL.AppendLine("SELECT News_Note_Master_id,Cast(0 AS BIT) AS Click,");
                SQL.AppendLine(" News_ID,News_Code,News_Category, News_Description,");
                // The table stores '1' for active, as DB_Insert_News_Details writes it; any other
                // stored value reads back as 'N'.
                SQL.AppendLine(" CASE News_ActiveYN WHEN '1' THEN 'Y' ELSE 'N'  END AS News_ActiveYN,");
                // The publish time passes through the database function
                // ConvertDateToEntitySpecificDate together with the entity ID, so the returned
                // time depends on which entity is passed in.
                SQL.AppendLine("News_Publish_To ," + PELRORIO_DBN.Instance().CommonDBName + ".dbo.ConvertDateToEntitySpecificDate(News_Publish_At ,@entity_id,'N') as News_Publish_At ,News_Publish_By");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..News_Ticker_Bonds " + DB_Com_Methods.WNLC());
                dataParameters[0] = oConn.GetINParameter("@entity_id", entity_id, DbType.String);
                // Only an exactly empty string drops the filter: "" returns every row, while "123"
                // returns only rows whose News_Note_Master_id is 123.
                if (I_Note_Master_id != "")
                {
                    SQL.AppendLine("where News_Note_Master_id=@News_Note_Master_id");
                    dataParameters[1] = oConn.GetINParameter("@News_Note_Master_id", I_Note_Master_id, DbType.String);
                }                    
                // The ordering is appended after the optional filter so it stays the last clause
                // of the statement.
                SQL.AppendLine("ORDER  BY News_Code");
                dtData = oConn.GetDataTable(SQL.ToString(), dataParameters);
                return dtData;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GET_News_Details' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        #endregion
        #region INsert news details
        /// <summary>
        /// Saves a news ticker entry: it updates the row whose News_ID matches when one exists and
        /// inserts a new row otherwise, then queues an email notification through a stored
        /// procedure. Returns false without notifying when the write reports failure.
        /// </summary>
        public bool DB_Insert_News_Details(PelroRio_News_Publish_Input objinput)
        {
            SQL = new StringBuilder();
            DataTable dtData = new DataTable("DUMMY");
            IDbDataParameter[] dataParameters = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // Callers send Y or N but the table holds 1 or 0; only an exact "Y" becomes "1",
                // so "y", "N" or any other value is stored as "0".
                if (objinput.I_active_yn == "Y")
                {
                    objinput.I_active_yn = "1";
                }
                else
                {
                    objinput.I_active_yn = "0";
                }
                // Slots 0 to 6 are shared by the update and insert statements; slot 7 is filled
                // only on the update path, which is the only statement that refers to @News_ID.
                IDbDataParameter[] newsParameters = new IDbDataParameter[8];
                newsParameters[0] = oConn.GetINParameter("@News_Code", objinput.I_code, DbType.String);
                newsParameters[1] = oConn.GetINParameter("@News_Description", objinput.I_news_description, DbType.String);
                newsParameters[2] = oConn.GetINParameter("@News_ActiveYN", objinput.I_active_yn, DbType.String);
                newsParameters[3] = oConn.GetINParameter("@News_Category", objinput.I_news_category, DbType.String);
                newsParameters[4] = oConn.GetINParameter("@News_Publish_To", objinput.I_news_publishto, DbType.String);
                newsParameters[5] = oConn.GetINParameter("@News_Publish_By", objinput.I_user_id, DbType.String);
                newsParameters[6] = oConn.GetINParameter("@News_Note_Master_id", objinput.I_note_master_id, DbType.String);
                // A non-empty News_ID is first looked up, so an ID with no matching row falls
                // through to an insert instead of an update that would change nothing.
                if (objinput.I_News_id != "")
                {
                 
                    SQL.AppendLine("SELECT *");
                    SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..News_Ticker_Bonds WITH (NOLOCK)");
                    SQL.AppendLine("where News_ID=@News_ID ");
                    IDbDataParameter[] newsIdParameters = new IDbDataParameter[1];
                    newsIdParameters[0] = oConn.GetINParameter("@News_ID", objinput.I_News_id, DbType.String);
                    DataTable CheckNewsIdExist = oConn.GetDataTable(SQL.ToString(), newsIdParameters);  
                    // The builder is replaced here so the existence query is not sent again in
                    // front of the update or insert text.
                    SQL = new StringBuilder();
                      if (CheckNewsIdExist.Rows.Count > 0)
                      {
                        SQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..News_Ticker_Bonds " + DB_Com_Methods.WRLC());
                        SQL.AppendLine(" set News_Code=@News_Code");
                        SQL.AppendLine(", News_Description=@News_Description");
                        SQL.AppendLine(", News_ActiveYN=@News_ActiveYN");
                        SQL.AppendLine(", News_Category=@News_Category");
                        SQL.AppendLine(", News_Publish_To=@News_Publish_To");
                        // On both the update and the insert paths the publish time comes from the
                        // database clock, not from the input.
                        SQL.AppendLine(", News_Publish_At=getdate()");
                        SQL.AppendLine(", News_Publish_By=@News_Publish_By");
                        SQL.AppendLine(", News_Note_Master_id=@News_Note_Master_id");
                        SQL.AppendLine("where News_ID=@News_ID ");
                        newsParameters[7] = oConn.GetINParameter("@News_ID", objinput.I_News_id, DbType.String);
                    }
                    else
                    {
                        SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..News_Ticker_Bonds " + DB_Com_Methods.WRLC() + " (News_Code, ");
                        SQL.AppendLine(" News_Description,News_ActiveYN,News_Category,News_Publish_To,News_Publish_At,News_Publish_By,News_Note_Master_id) values(");
                        SQL.AppendLine("@News_Code,@News_Description,@News_ActiveYN,@News_Category,@News_Publish_To ");
                        SQL.AppendLine(" , getdate(),@News_Publish_By,@News_Note_Master_id) ");
                       
                    }
                }
                else
                {

                    SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..News_Ticker_Bonds " + DB_Com_Methods.WRLC() + " (News_Code, ");
                    SQL.AppendLine(" News_Description,News_ActiveYN,News_Category,News_Publish_To,News_Publish_At,News_Publish_By,News_Note_Master_id) values(");
                    SQL.AppendLine("@News_Code,@News_Description,@News_ActiveYN,@News_Category,@News_Publish_To ");
                    SQL.AppendLine(" , getdate(),@News_Publish_By,@News_Note_Master_id) ");

                }
                // The notification runs only after the write succeeds; it is keyed by the note
                // master ID and the user who made the change.
                if (oConn.ExecuteSQL(SQL.ToString(), newsParameters) == true)
                {                
                // Array.Resize keeps the existing array's contents and grows it to three slots, of
                // which the next lines fill two.
                Array.Resize(ref dataParameters, 3);
                dataParameters[0] = oConn.GetINParameter("@ENS_Deal_Ref", objinput.I_note_master_id, DbType.String);
                dataParameters[1] = oConn.GetINParameter("@ENS_Action_Done_by", objinput.I_user_id, DbType.String);                
                oConn.ExecuteStoredProc("usp_Insert_Email_Notifications_News",dataParameters);
                return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Insert_News_Details' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        #endregion
        #region get template code
        /// <summary>
        /// Returns the template code for a template ID as a string, or "0" when the scalar converts
        /// to an empty string.
        /// </summary>
        public string DB_Get_TemplateCode(string strTemplateID)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] dataParameters = new IDbDataParameter[2];
            string strTemplateCode = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select Template_Code from  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Template_Id = @strTemplateID ");
                dataParameters[0] = oConn.GetINParameter("@strTemplateID", strTemplateID, DbType.String);
                strTemplateCode = oConn.ExecuteScalar(SQL.ToString(), dataParameters, string.Empty).ToString();
                if (strTemplateCode != "") return strTemplateCode;
                else return "0";
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_TemplateCode' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                dataParameters = null;
            }
        }
        #endregion

        #region deactivate all bonds
        /// <summary>
        /// Sets Active_YN_Flag to 'N' on every 'FI' note whose Bond_Status is Active or Inactive
        /// and whose template has the given code; notes in any other status are untouched. Returns
        /// what ExecuteSQL reports.
        /// </summary>
        public bool DB_DeactivateAllBonds(string templateCode)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] dataParameters = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master " + DB_Com_Methods.WRLC());
                SQL.AppendLine(" set Active_YN_Flag = 'N' ");
                // The template ID comes from a scalar subquery: an unknown code yields NULL and
                // matches no note, while a code shared by several templates makes SQL Server raise
                // an error, which is logged and rethrown.
                SQL.AppendLine(" where type = 'FI' and Bond_Status in ('Active','Inactive') and template_id = ( ");
                SQL.AppendLine(" select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..template_master with(nolock) where Template_Code = @strTemplateCode )");               
                 dataParameters[0] = oConn.GetINParameter("@strTemplateCode", templateCode, DbType.String);
                return oConn.ExecuteSQL(SQL.ToString(),dataParameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_DeactivateAllBonds' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
               oConn = null;
                SQL = null;
                dataParameters = null;
            }
        }
        #endregion

        #region activate all bonds
        /// <summary>
        /// Same filter and subquery rules as DB_DeactivateAllBonds, but sets the flag to 'Y'.
        /// </summary>
        public bool DB_ActivateAllBonds(string templateCode)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] dataParameters = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master " + DB_Com_Methods.WRLC());
                SQL.AppendLine(" set Active_YN_Flag = 'Y' ");
                SQL.AppendLine(" where type = 'FI' and Bond_Status in ('Active','Inactive') and template_id = ( ");
                SQL.AppendLine(" select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..template_master with(nolock) where Template_Code = @strTemplateCode )");
                dataParameters[0] = oConn.GetINParameter("@strTemplateCode", templateCode, DbType.String);
                return oConn.ExecuteSQL(SQL.ToString(), dataParameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ActivateAllBonds' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                dataParameters = null;
            }
        }
        #endregion

        #region PELRORIO_Criteria_Online_Offline
        /// <summary>
        /// Inserts one online/offline criteria row inside a transaction and, after committing,
        /// writes the highest ID in the table into OffID. Returns true only when the insert
        /// succeeded.
        /// </summary>
        public bool DB_PelroRio_Criteria_Online_Offline_Data(PelroRio_Bonds_Online_Offline objBondsOnlineOffline,ref string OffID)
        {
            SQL = new StringBuilder();            
            IDbDataParameter[] dataParameters = new IDbDataParameter[12];
            bool Final_Status = false;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The transaction is opened with rollback as its error action, and the catch block
                // also rolls back explicitly before rethrowing.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL.AppendLine(" Insert into ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Criteria_Online_Offline " + DB_Com_Methods.WRLC() + " ( ");
                // When ID is not an identity column its value must be supplied, so it is added to
                // the column list here and to the values list below; both checks ask about the
                // same table and column, which keeps the two lists aligned.
                if (!oConn.IsIdentitySet("PelroRio_Criteria_Online_Offline", "ID"))
                {
                    SQL.AppendLine(" ID, ");
                }

                SQL.AppendLine(" FCO_Currency,FCO_IssuerID,FCO_Issuer,FCO_BondType,FCO_IssuerCountry,FCO_Status,FCO_UpdatedAt,FCO_UpdatedBy) ");
                SQL.AppendLine(" Values ( ");
                if (!oConn.IsIdentitySet("PelroRio_Criteria_Online_Offline", "ID"))
                {
                    // The next ID is written into the SQL text as a literal number, not bound as a
                    // parameter.
                    SQL.AppendLine(GetNextValue("PelroRio_Criteria_Online_Offline", "ID").ToString() + ",");
                }
                SQL.AppendLine("@FCO_Currency,@FCO_IssuerID,@FCO_Issuer,@FCO_BondType");
                SQL.AppendLine(",@FCO_IssuerCountry,@FCO_Status,");
                SQL.AppendLine("@FCO_UpdatedAt,@FCO_UpdatedBy)");

                dataParameters[0] = oConn.GetINParameter("@FCO_Currency", objBondsOnlineOffline.FCO_Currency, DbType.String);
                dataParameters[1] = oConn.GetINParameter("@FCO_IssuerID", objBondsOnlineOffline.FCO_IssuerID, DbType.String);
                dataParameters[2] = oConn.GetINParameter("@FCO_Issuer", objBondsOnlineOffline.FCO_Issuer, DbType.String);
                dataParameters[3] = oConn.GetINParameter("@FCO_BondType", objBondsOnlineOffline.FCO_BondType, DbType.String);
                dataParameters[4] = oConn.GetINParameter("@FCO_IssuerCountry", objBondsOnlineOffline.FCO_IssuerCountry, DbType.String);
                dataParameters[5] = oConn.GetINParameter("@FCO_Status", objBondsOnlineOffline.FCO_Status, DbType.String);              
                // The update time comes from the application's current date-time helper at call
                // time and is bound as a string.
                dataParameters[6] = oConn.GetINParameter("@FCO_UpdatedAt", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                dataParameters[7] = oConn.GetINParameter("@FCO_UpdatedBy", objBondsOnlineOffline.FCO_UpdatedBy, DbType.String);
            
              
                if (oConn.ExecuteSQL(SQL.ToString(), dataParameters)) {					
					oConn.CommitTransaction(OnErrorAction.RollBack, true);//Committing the transaction
					//getting the maximum ID
					SQL.Remove(0, SQL.Length);
                    Final_Status = true;
					 SQL.AppendLine(" SELECt MAx(ID) from " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Criteria_Online_Offline with(nolock)  ");
                    // OffID receives the largest ID present once the commit is done, which
                    // DB_MakeOffline then passes to the status stored procedure.
                    OffID = oConn.ExecuteStringScalar(SQL.ToString(), string.Empty);
				}
                else
                {
                    oConn.RollBackTransaction(true);//rollback the transaction
                    Final_Status = false;
                }
                // Final_Status is set only on the success branch, so this path runs after both the
                // insert and the ID read have completed.
                if (Final_Status)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                //Rollback the transaction if there is any error
                oConn.RollBackTransaction(true);                
                oLogger.LogErrorMessage("Error in function 'DB_PelroRio_Criteria_Online_Offline_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                dataParameters = null;
            }
        }
        #endregion
        #region DB_GetBondOfflineDetails
        /// <summary>
        /// Returns one page of criteria rows ordered by ID. Both arguments are strings bound as
        /// Int32, so they must hold whole numbers; page 3 with 20 rows per page skips (3 - 1) * 20
        /// = 40 rows and returns rows 41 to 60.
        /// </summary>
        public DataTable DB_GetBondOfflineDetails(string rowsperpage, string pageno)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                IDbDataParameter[] dataParameters = new IDbDataParameter[2];
                SQL.AppendLine(" SELECT ID,FCO_Currency,FCO_IssuerID,FCO_Issuer,FCO_BondType,FCO_IssuerCountry,  ");
                SQL.AppendLine(" FCO_Status,FCO_UpdatedAt,FCO_UpdatedBy from " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Criteria_Online_Offline with(nolock) ");
                SQL.AppendLine(" order by ID asc ");
                SQL.AppendLine("OFFSET(( @pageno -1) * @rowsperpage ) ROWS ");
                SQL.AppendLine("FETCH NEXT  @rowsperpage  ROWS ONLY ");
                dataParameters[0] = oConn.GetINParameter("@pageno", pageno, DbType.Int32);
                dataParameters[1] = oConn.GetINParameter("@rowsperpage", rowsperpage, DbType.Int32);
                DataTable dt = oConn.GetDataTable(SQL.ToString(), dataParameters);
                return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetBondOfflineDetails' " + ex.Message);
                // Unlike most methods here, the error is rethrown as a plain Exception whose
                // message is the inner exception's full text when there is one and this
                // exception's text otherwise.
                throw new Exception((ex.InnerException ?? ex).ToString());
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        #endregion
        #region DB_GetBondOfflineDetails_count
        /// <summary>
        /// Counts all criteria rows, the total that goes with DB_GetBondOfflineDetails for paging.
        /// </summary>
        public long DB_GetBondOfflineDetails_count()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                IDbDataParameter[] dataParameters = new IDbDataParameter[1];
                DataTable dt = new DataTable();
                SQL.AppendLine(" SELECT Count(*) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Criteria_Online_Offline WITH(NOLOCK)  ");                
                dt = oConn.GetDataTable(SQL.ToString(), dataParameters);
                // COUNT(*) returns exactly one row even for an empty table, so Rows[0][0] is
                // always there and an empty table yields 0.
                long count = Convert.ToInt64(dt.Rows[0][0]);
                return count;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetBondOfflineDetails_count' " + ex.Message);
                throw new Exception((ex.InnerException ?? ex).ToString());
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        #endregion
        #region DB_Delete_FCO
        /// <summary>
        /// Deletes every row in the criteria table, since the statement has no filter; the return
        /// value is whatever ExecuteSQL reports.
        /// </summary>
        public bool DB_Delete_FCO()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                IDbDataParameter[] dataParameters = new IDbDataParameter[1];
                SQL.AppendLine(" Delete FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Criteria_Online_Offline WITH (ROWLOCK) ");                               
                if (oConn.ExecuteSQL(SQL.ToString(), dataParameters))
                {
                    return true;
                }
                else { return false; }                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Delete_FCO' " + ex.Message);
                throw new Exception((ex.InnerException ?? ex).ToString());
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        #endregion

        #region DB_Delete_Bond_OnOff_Activate
        /// <summary>
        /// Runs Update_Bonds_Online_Offline with a criteria ID and status ONLINE; DB_MakeOffline
        /// runs the same procedure with OFFLINE.
        /// </summary>
        public bool DB_Delete_Bond_OnOff_Activate(string Offid)
        {
            SQL = new StringBuilder();            
            IDbDataParameter[] dataParameters = new IDbDataParameter[2];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dataParameters[0] = oConn.GetINParameter("@OffID", Offid, DbType.String);
                dataParameters[1] = oConn.GetINParameter("@status", "ONLINE", DbType.String);
                return oConn.ExecuteStoredProc("Update_Bonds_Online_Offline",dataParameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Delete_Bond_OnOff_Activate' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                dataParameters = null;
            }
        }
        #endregion
        #region DB_MakeOffline
        /// <summary>
        /// Records the criteria row first, then passes its new ID with status OFFLINE to
        /// Update_Bonds_Online_Offline; if the insert fails, the procedure is not called and false
        /// is returned.
        /// </summary>
        public bool DB_MakeOffline(PelroRio_Bonds_Online_Offline objOnlineOffline,string Template)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] dataParameters = new IDbDataParameter[2];
            string OffID = string.Empty;
            try
            {

                if (DB_PelroRio_Criteria_Online_Offline_Data(objOnlineOffline, ref OffID))
                {
                     // A fresh accessor is needed because DB_PelroRio_Criteria_Online_Offline_Data
                     // sets oConn to null in its finally block.
                     oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    dataParameters[0] = oConn.GetINParameter("@OffID", OffID, DbType.String);
                    dataParameters[1] = oConn.GetINParameter("@status", "OFFLINE", DbType.String);
                
                    return oConn.ExecuteStoredProc("Update_Bonds_Online_Offline",dataParameters);
                }
                else
                    return false;
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Delete_Bond_OnOff_Activate' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                dataParameters = null;
            }
        }
        #endregion

        #region DB_Get_ISIN_Exist
        /// <summary>
        /// Returns true when no Assetdef row in the definition database has this code, and false
        /// when one does, so true means the ISIN is not yet present.
        /// </summary>
        public bool DB_get_ISIN_Exist(string Isin)
        {
            SQL = new StringBuilder();
            DataTable dtData = new DataTable("DUMMY");
            IDbDataParameter[] dataParameters = new IDbDataParameter[2];
            string strAssetCount = string.Empty;
            string earlier = string.Empty;
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..Assetdef " + DB_Com_Methods.WNLC() + " where Code = @ISIN");
                dataParameters[0] = oConn.GetINParameter("@ISIN", Isin, DbType.String);
                strAssetCount = oConn.ExecuteScalar(SQL.ToString(), dataParameters, earlier).ToString();
                // A non-empty scalar means a matching code was found, which gives false.
                if (strAssetCount != "")
                {
                    return false;
                }
                else return true;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_get_ISIN_Validation' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                dataParameters = null;
            }
        }
        #endregion
        #region Get commmon data for active yn
        /// <summary>
        /// Same query as DB_Get_CommonData_Type, but restricted to rows with ActiveYN = 'Y'.
        /// </summary>
        public DataTable DB_Get_CommonData_TypeActiveYN(string data_type)
        {
            SQL = new StringBuilder();
            DataTable dtData = new DataTable("DUMMY");
            IDbDataParameter[] dataParameters = new IDbDataParameter[1];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select Data_Value,Upper(Data_Value) as Data_Value_UpperCase from common_data  where ActiveYN = 'Y' AND Data_Type  = @Data_Type order by Data_Value");
                dataParameters[0] = oConn.GetINParameter("@Data_Type", data_type, DbType.String);
                dtData = oConn.GetDataTable(SQL.ToString(), dataParameters);
                return dtData;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_CommonData_TypeActiveYN' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region get event
        /// <summary>
        /// Returns every row of the dbo.Get_Event_Master table-valued function; no parameters are
        /// bound.
        /// </summary>
        public DataTable DB_Get_Event()
        {
            SQL = new StringBuilder();
            DataTable dtData = new DataTable("DUMMY");
            IDbDataParameter[] dataParameters = new IDbDataParameter[1];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select * from dbo.Get_Event_Master()");
                dtData = oConn.GetDataTable(SQL.ToString());
                return dtData;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Event' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion
    }
}
