/*
 * Exposes a WCF service for reading and maintaining issuer credit ratings stored in the
 * IssuerCreditRating table of the common database, along with the lookup lists an editing screen
 * needs: ratings per agency, price providers and login entities. Each operation on
 * IssureCreditRating creates a fresh DB_IssureCreditRating, runs one SQL statement through the
 * accessor from PELRORIO_DB_FACTORY, and turns the resulting DataTable into contract objects with
 * the ToList extension, or passes back a bool for writes. CheckDuplicate runs the conflict queries
 * for insert and update, which the insert and update statements do not run themselves. Any failure
 * reaches the caller as a PelroRioServiceException.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Security.Cryptography;
using System.Data;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Service.IssureCreditRatingV45
{
    #region In Servce Parameters

    #region  Service Contract Objects    

    /// <summary>
    /// Shared result contract for the grid, the rating lookups, the provider list and the
    /// login-entity query. Every property is a string, and the property names match the column
    /// names those queries return, so a single type can carry any of the four row shapes.
    /// </summary>
    [DataContract()]
    public class IssureCreditRating_DC
    {
        [DataMember]
        public string id { get; set; }

        [DataMember]
        public string Price_Provider { get; set; }

        [DataMember]
        public string Buyer_Entity { get; set; }

        [DataMember]
        public string Issuer_Entity_ID { get; set; }

        [DataMember]
        public string Buyer_Entity_ID { get; set; }

        [DataMember]
        public string MoodysRating { get; set; }

        [DataMember]
        public string SnPRating { get; set; }

        [DataMember]
        public string FitchRating { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public string Guarantor { get; set; }

        [DataMember]
        public string Calc_Agent { get; set; }

        [DataMember]
        public string IssuerLongName { get; set; }

        /// <summary>
        /// Filled by the Moodys, S&amp;P and Fitch lookups, which each select only the Data_Value
        /// column of Common_Data.
        /// </summary>
        [DataMember]
        public string Data_Value { get; set; }

        [DataMember]
        public string Data_Type { get; set; }

        /// <summary>
        /// PP_ID and PP_CODE come only from the provider list query, which upper-cases PP_CODE in
        /// SQL.
        /// </summary>
        [DataMember]
        public string PP_ID { get; set; }

        [DataMember]
        public string PP_CODE { get; set; }

        /// <summary>
        /// entity_name and entity_id come from the login-entity view.
        /// </summary>
        [DataMember]
        public string entity_name { get; set; }

        [DataMember]
        public string entity_id { get; set; }

        [DataMember]
        public string Member_Id { get; set; }
    }

    /// <summary>
    /// Input contract for insert, update and duplicate checks, and the row type returned by
    /// CheckDuplicate's SELECT *. Insert and update write only the provider, issuer entity id, the
    /// three ratings, guarantor, calc agent, long name and RatingRefersTo; the user name comes from
    /// a separate argument rather than from CreatedBy.
    /// </summary>
    [DataContract()]
    public class IssuerCreditRatingDef
    {
        [DataMember]
        public string sUserId { get; set; }

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string valEntity_ID { get; set; }

        [DataMember]
        public string Price_Provider { get; set; }

        [DataMember]
        public string Buyer_Entity { get; set; }

        /// <summary>
        /// An int here, while IssureCreditRating_DC carries the same name as a string.
        /// </summary>
        [DataMember]
        public int Buyer_Entity_ID { get; set; }

        /// <summary>
        /// Converted with ToString and passed through Core_String.gFixSQLString before it is bound
        /// as a string parameter in insert and update.
        /// </summary>
        [DataMember]
        public int Issuer_Entity_ID { get; set; }

        [DataMember]
        public string MoodysRating { get; set; }

        [DataMember]
        public string SnPRating { get; set; }

        [DataMember]
        public string FitchRating { get; set; }

        [DataMember]
        public string CreatedAt { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        [DataMember]
        public string Guarantor { get; set; }

        [DataMember]
        public string CalcAgent { get; set; }

        [DataMember]
        public string IssuerLongName { get; set; }

        /// <summary>
        /// Written by insert and update but not selected by DB_Fill_DataGrid, so it never shows up
        /// in the grid rows.
        /// </summary>
        [DataMember]
        public string RatingRefersTo { get; set; }
    }
    #endregion
    #endregion

    #region Service_DB Class
    /// <summary>
    /// Data access for the service. Every method follows one pattern: obtain an accessor for the
    /// common database, build the SQL text in a StringBuilder with the database name prefixed as
    /// Name..Table, run it, and wrap any error. The finally blocks only clear local references;
    /// nothing is disposed there.
    /// </summary>
    internal class DB_IssureCreditRating
    {
        #region Initialization
        #endregion
        /// <summary>
        /// Returns every IssuerCreditRating row, ordered by provider, with the audit timestamps
        /// formatted as text by SQL. The filter arguments do not take part in the query.
        /// </summary>
        public DataTable DB_Fill_DataGrid(string strIssuerbuyerEntity, string strAppUser)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            // The table name is only a default label; it is replaced by the DataTable the accessor
            // returns.
            DataTable objDataTable = new DataTable("MoodysRating");
            try
            {
                strSQL = new StringBuilder();
                
                strSQL.AppendLine(" SELECT IR.id ,IR.Price_Provider,IR.Buyer_Entity,IR.Buyer_Entity_ID,IR.Issuer_Entity_ID,IR.MoodysRating,IR.SnPRating,IR.FitchRating ");
                // Style 106 yields day, abbreviated month and year separated by spaces, which the
                // replace joins with dashes. Style 22 yields a US date followed by a 12-hour time
                // with AM/PM, and RIGHT(...,11) with LTRIM keeps just that time part, so the
                // result is the dashed date, a space, then the time.
                strSQL.AppendLine(" ,replace(CONVERT(VARCHAR(11), [Created_At], 106),' ','-') + ' ' + replace(LTRIM(RIGHT(CONVERT(CHAR(20), [Created_At], 22), 11)) ,' ',' ')  as Created_At");
                strSQL.AppendLine(" ,Created_By");
                strSQL.AppendLine(" ,replace(CONVERT(VARCHAR(11), [Updated_At], 106),' ','-') + ' ' +  replace(LTRIM(RIGHT(CONVERT(CHAR(20), [Updated_At], 22), 11)) ,' ',' ')  as Updated_At");              
                strSQL.AppendLine(" ,IR.Updated_By");
                strSQL.AppendLine(" ,IR.Guarantor,IR.Calc_Agent, IR.IssuerLongName");
                // NOLOCK reads without taking shared locks, so the grid can include rows from
                // uncommitted transactions.
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..IssuerCreditRating IR WITH(NOLOCK)");
                strSQL.AppendLine(" Order by Price_Provider");

                objDataTable = objDBAccess.GetDataTable(strSQL.ToString());

                int iCnt = objDataTable.Rows.Count;

                return objDataTable;
            }
            catch (System.Exception ex)
            {
                // Keeps the original exception as the inner exception and puts the method name in
                // the message.
                throw new System.Exception(string.Format("Error occurred at DB_Fill_DataGrid: {0}", ex.Message), ex);
            }
            finally
            {
                objDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// The Moodys, S&amp;P and Fitch lookups differ only in the Data_Type code they filter
        /// Common_Data on. Each returns one Data_Value column, and the rows come back in no
        /// guaranteed order because there is no ORDER BY.
        /// </summary>
        public DataTable DB_GetMoodysRating()
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            DataTable objDataTable = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data ");
                strSQL.AppendLine(" WHERE Data_Type = 'EQC_Moodys_Rating' ");               
                objDataTable = objDBAccess.GetDataTable(strSQL.ToString()); 
                return objDataTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(string.Format("Error occurred at DB_GetMoodysRating : {0}", ex.Message), ex);
            }
            finally
            {
                objDBAccess = null;
                strSQL = null;
            }
        }

        public DataTable DB_GetSnPRating()
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            DataTable objDataTable = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data ");
                strSQL.AppendLine(" WHERE Data_Type = 'EQC_Snp_Rating' "); 
                
                objDataTable = objDBAccess.GetDataTable(strSQL.ToString()); 
               
                return objDataTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(string.Format("Error occurred at DB_GetSnPRating : {0}", ex.Message), ex);
            }
            finally
            {
                objDBAccess = null;
                strSQL = null;
            }
        }

        public DataTable DB_GetFitchRating()
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            DataTable objDataTable = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data ");
                strSQL.AppendLine(" WHERE Data_Type = 'EQC_Fitch_Rating' ");                
                objDataTable = objDBAccess.GetDataTable(strSQL.ToString()); 
                return objDataTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(string.Format("Error occurred at DB_GetFitchRating : {0}", ex.Message), ex);
            }
            finally
            {
                objDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Lists every price provider as id and upper-cased code. Upper-casing happens in SQL, so
        /// callers comparing codes should use the upper-case form.
        /// </summary>
        public DataTable DB_GetProviders()
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            DataTable objDataTable = new DataTable();
            try
            {
                strSQL = new StringBuilder();               
                strSQL.AppendLine("SELECT PP_ID, Upper(PP_CODE) as PP_CODE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider with(NOLOCK) ");  
                objDataTable = objDBAccess.GetDataTable(strSQL.ToString()); 
                return objDataTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(string.Format("Error occurred at DB_GetProviders : {0}", ex.Message), ex);
            }
            finally
            {
                objDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Finds existing rows that would conflict with the proposed record. Only operationType
        /// values "I" and "U" run a query; the comparison is case-sensitive, so "i" falls through
        /// to the empty result.
        /// </summary>
        public DataTable CheckDuplicate(IssuerCreditRatingDef objDBIssuerCreditRating, String I_StrAppUser, string operationType)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            DataTable objDataTable = new DataTable("RatingData");
            try
            {
                strSQL = new StringBuilder();
                objDataTable = new DataTable("RatingData");
                // For insert, a row matches when either the provider or the long name is already
                // used. Example: an existing row (provider A, name X) blocks a new row (B, X) and
                // also a new row (A, Y).
                if (operationType == "I")
                {
                    strSQL.AppendLine("  SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..IssuerCreditRating with(NOLOCK) ");
                    strSQL.AppendLine("  WHERE Price_Provider=@Price_Provider ");
                    strSQL.AppendLine("  OR IssuerLongName=@IssuerName ");
                }
                else if (operationType == "U")
                {
                    strSQL.AppendLine("  SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..IssuerCreditRating with(NOLOCK) ");
                    // For update, the row being edited is found by Price_Provider, so it is
                    // excluded with <> and only another provider's row with the same long name
                    // counts. Example: editing provider A to name X conflicts only if some
                    // provider other than A already uses X.
                    strSQL.AppendLine("  WHERE IssuerLongName=@IssuerName AND Price_Provider <> @Price_Provider ");
                }
                else
                {
                    // Any other code returns a column-less, row-less table without touching the
                    // database.
                    return objDataTable;
                }
                // Both queries use the same two named parameters, so one parameter set works for
                // either branch.
                IDbDataParameter[] Params = new IDbDataParameter[3];
                Params[0] = objDBAccess.GetINParameter("@Price_Provider", objDBIssuerCreditRating.Price_Provider, DbType.String);
                Params[1] = objDBAccess.GetINParameter("@IssuerName", objDBIssuerCreditRating.IssuerLongName, DbType.String);
                
                objDataTable = objDBAccess.GetDataTable(strSQL.ToString(), Params); 

                int iCnt = objDataTable.Rows.Count;

                return objDataTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(string.Format("Error occurred at CheckDuplicate : {0}", ex.Message), ex);
            }
            finally
            {
                objDBAccess = null;
                strSQL = null;
            }
        }
        

        /// <summary>
        /// Returns the entity rows from the login mapping view where both the member id and the
        /// entity name match exactly. It acts as a lookup confirming that a given login is mapped
        /// to a named entity, not as a list of every entity for that login.
        /// </summary>
        public DataTable DB_Get_LoginEntity(String LoginId, String LoginName)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            DataTable objDataTable = new DataTable("RatingData");
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine(" Select entity_name, entity_id From " + PELRORIO_DBN.Instance().CommonDBName + "..VW_Entity_Mapped_To_Login with(NOLOCK) ");
                strSQL.AppendLine(" WHERE Member_Id = @LoginId ");
                strSQL.AppendLine(" and entity_name = @LoginName ");
                strSQL.AppendLine(" ORDER BY entity_name");

                IDbDataParameter[] Params = new IDbDataParameter[3];
                Params[0] = objDBAccess.GetINParameter("@LoginId", LoginId, DbType.String);
                Params[1] = objDBAccess.GetINParameter("@LoginName", LoginName, DbType.String);
              
                objDataTable = objDBAccess.GetDataTable(strSQL.ToString(), Params); 

                return objDataTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(string.Format("Error occurred at DB_Get_LoginEntity : {0}", ex.Message), ex);
            }
            finally
            {
                objDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Deletes by the id column. The boolean is whatever ExecuteSQL reports; no row count is
        /// checked here.
        /// </summary>
        public bool DB_Delete(string ID)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            DataTable objDataTable = new DataTable("RatingData");
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..IssuerCreditRating ");
                strSQL.AppendLine(" WHERE ID = @ID ");

                IDbDataParameter[] Params = new IDbDataParameter[2];
                Params[0] = objDBAccess.GetINParameter("@ID", ID, DbType.String);
                
                if (objDBAccess.ExecuteSQL(strSQL.ToString(), Params))
                {
                    return true;
                }
                else
                {
                    return false; 
                }
            }
            catch (System.Exception ex)
            {
                // Unlike the read methods, this rethrows a new Exception holding only the message,
                // without the inner exception or the method name.
                throw new System.Exception(ex.Message);
            }
            finally
            {
                objDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Inserts a new rating row, stamping Created_At and Created_By on the server side of the
        /// call. Buyer fields and Updated_* columns are left to their database defaults. Whether a
        /// duplicate is allowed depends on the table's constraints, since no check runs here.
        /// </summary>
        public bool DB_Insert_IssuerCreditRating(IssuerCreditRatingDef objIssuerCreditRatingDB, String I_StrAppUser)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            DataTable objDataTable = new DataTable("RatingData");
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..IssuerCreditRating (");
                strSQL.AppendLine("  Price_Provider, Issuer_Entity_ID, MoodysRating, SnPRating, FitchRating, Created_At, Created_By, Guarantor, Calc_Agent, IssuerLongName, RatingRefersTo)");
                strSQL.AppendLine("  values(");
                strSQL.AppendLine(" @Price_Provider,");
                strSQL.AppendLine(" @Issuer_Entity_ID,");
                strSQL.AppendLine(" @MoodysRating,");
                strSQL.AppendLine(" @SnPRating,");
                strSQL.AppendLine(" @FitchRating,");
                // The timestamp is sent as a string and CONVERT turns it into datetime in SQL, so
                // it must be in a format SQL Server can parse under the connection's date
                // settings.
                strSQL.AppendLine("CONVERT(datetime, @GlobalBusinessDateTimeCreated ) ,");
                strSQL.AppendLine(" @AppUserCreated, ");
                strSQL.AppendLine(" @Guarantor, ");
                strSQL.AppendLine(" @Calc_Agent, ");
                strSQL.AppendLine(" @IssuerLongName, ");
                strSQL.AppendLine(" @RatingRefersTo) ");

                IDbDataParameter[] Params = new IDbDataParameter[12];
                Params[0] = objDBAccess.GetINParameter("@Price_Provider", objIssuerCreditRatingDB.Price_Provider, DbType.String);
                Params[1] = objDBAccess.GetINParameter("@Issuer_Entity_ID", Core_String.gFixSQLString(objIssuerCreditRatingDB.Issuer_Entity_ID.ToString()), DbType.String);
                Params[2] = objDBAccess.GetINParameter("@MoodysRating", objIssuerCreditRatingDB.MoodysRating, DbType.String);
                Params[3] = objDBAccess.GetINParameter("@SnPRating", objIssuerCreditRatingDB.SnPRating, DbType.String);
                Params[4] = objDBAccess.GetINParameter("@FitchRating", objIssuerCreditRatingDB.FitchRating, DbType.String);

                // The creation time comes from Core_Date.PelroRioCurrentDateTime, the
                // application's current date-time, not the database clock.
                Params[5] = objDBAccess.GetINParameter("@GlobalBusinessDateTimeCreated", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                // The creating user is the caller-supplied I_StrAppUser, not
                // objIssuerCreditRatingDB.CreatedBy.
                Params[6] = objDBAccess.GetINParameter("@AppUserCreated", I_StrAppUser, DbType.String);

                Params[7] = objDBAccess.GetINParameter("@Guarantor", objIssuerCreditRatingDB.Guarantor, DbType.String);
                Params[8] = objDBAccess.GetINParameter("@Calc_Agent", objIssuerCreditRatingDB.CalcAgent, DbType.String);
                Params[9] = objDBAccess.GetINParameter("@IssuerLongName", objIssuerCreditRatingDB.IssuerLongName, DbType.String);
                Params[10] = objDBAccess.GetINParameter("@RatingRefersTo", objIssuerCreditRatingDB.RatingRefersTo, DbType.String);
              

                if (objDBAccess.ExecuteSQL(strSQL.ToString(), Params))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
            finally
            {
                objDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Updates every row whose Price_Provider equals the one given. The provider is the key and
        /// is never changed, so moving a rating to another provider means deleting the row and
        /// inserting a new one.
        /// </summary>
        public bool DB_Update_IssuerCreditRating(IssuerCreditRatingDef objDBIssuerCreditRating, String I_StrAppUser)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            DataTable objDataTable = new DataTable("RatingData");
            try
            {
                strSQL = new StringBuilder();
                // ROWLOCK asks SQL Server to lock individual rows instead of pages or the table
                // while updating.
                strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..IssuerCreditRating with(ROWLOCK) ");
                strSQL.AppendLine(" SET ");
                strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                strSQL.AppendLine(" MoodysRating = @MoodysRating,");
                strSQL.AppendLine(" SnPRating = @SnPRating,");
                strSQL.AppendLine(" FitchRating = @FitchRating,");
                // Updated_At uses the same string-to-datetime conversion as the insert's
                // Created_At.
                strSQL.AppendLine(" Updated_At= CONVERT(datetime,@GlobalBusinessDateTime) ,");
                strSQL.AppendLine(" Updated_By= @AppUser, ");
                strSQL.AppendLine(" Guarantor= @Guarantor, ");
                strSQL.AppendLine(" Calc_Agent= @Calc_Agent, ");
                strSQL.AppendLine(" IssuerLongName= @IssuerLongName, ");
                strSQL.AppendLine(" RatingRefersTo= @RatingRefersTo " );
                strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider");

                IDbDataParameter[] Params = new IDbDataParameter[11];
                // Parameters are matched by name, so their order in the array need not follow
                // their order in the SET list.
                Params[0] = objDBAccess.GetINParameter("@Issuer_Entity_ID", Core_String.gFixSQLString(objDBIssuerCreditRating.Issuer_Entity_ID.ToString()), DbType.String);
                Params[1] = objDBAccess.GetINParameter("@MoodysRating", objDBIssuerCreditRating.MoodysRating, DbType.String);
                Params[2] = objDBAccess.GetINParameter("@SnPRating", objDBIssuerCreditRating.SnPRating, DbType.String);
                Params[3] = objDBAccess.GetINParameter("@FitchRating", objDBIssuerCreditRating.FitchRating, DbType.String);
                Params[4] = objDBAccess.GetINParameter("@GlobalBusinessDateTime", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                Params[5] = objDBAccess.GetINParameter("@AppUser", I_StrAppUser, DbType.String);
                Params[6] = objDBAccess.GetINParameter("@Guarantor", objDBIssuerCreditRating.Guarantor, DbType.String);
                Params[7] = objDBAccess.GetINParameter("@Calc_Agent", objDBIssuerCreditRating.CalcAgent, DbType.String);
                Params[8] = objDBAccess.GetINParameter("@IssuerLongName", objDBIssuerCreditRating.IssuerLongName, DbType.String);
                Params[9] = objDBAccess.GetINParameter("@RatingRefersTo", objDBIssuerCreditRating.RatingRefersTo, DbType.String);
                Params[10] = objDBAccess.GetINParameter("@Price_Provider", objDBIssuerCreditRating.Price_Provider, DbType.String);
                

                if (objDBAccess.ExecuteSQL(strSQL.ToString(), Params))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
            finally
            {
                objDBAccess = null;
                strSQL = null;
            }
        }


    }
    #endregion

    #region Service_I_IssureCreditRating Class
    /// <summary>
    /// WCF contract published by the service. Lookups and queries return arrays of contract
    /// objects, and writes return the accessor's success flag.
    /// </summary>
    [ServiceContract]
    interface I_IssureCreditRating
    {
        [OperationContract]
        IssureCreditRating_DC[] Fill_DataGrid(string strIssuerbuyerEntity, string strAppUser);

        [OperationContract]
        IssureCreditRating_DC[] GetMoodysRating();

        [OperationContract]
        IssureCreditRating_DC[] GetSnPRating();

        [OperationContract]
        IssureCreditRating_DC[] GetFitchRating();

        [OperationContract]
        IssureCreditRating_DC[] GetProviders();

        [OperationContract]
        IssuerCreditRatingDef[] CheckDuplicate(IssuerCreditRatingDef objDBIssuerCreditRating, String I_StrAppUser, string operationType);

        [OperationContract]
        IssureCreditRating_DC[] Get_LoginEntity(String LoginId, String LoginName);

        [OperationContract]
        bool Delete(string ID);

        [OperationContract]
        bool Insert_IssuerCreditRating(IssuerCreditRatingDef objIssuerCreditRatingDB, String I_StrAppUser);

        [OperationContract]
        bool Update_IssuerCreditRating(IssuerCreditRatingDef objDBIssuerCreditRating, String I_StrAppUser);
    }
    #endregion

    #region Service_IssureCreditRating Class
    /// <summary>
    /// Service implementation. Each operation is a thin wrapper: make a DB_IssureCreditRating, call
    /// the matching DB method, convert the table into an array, and wrap any exception in
    /// PelroRioServiceException so it reaches the client as a service fault.
    /// </summary>
    public class IssureCreditRating : I_IssureCreditRating
    {
        /// <summary>
        /// Reassigned at the start of each operation and set to null in its finally block. The
        /// return value is computed before finally runs, so clearing the field does not affect the
        /// result.
        /// </summary>
        private DB_IssureCreditRating objIssureCreditRating;
        /// <summary>
        /// Static, so one logger reference is shared by every instance of the service class.
        /// </summary>
        public static PelroRio.NDLib.Core.Com.Logger oLogger;

        /// <summary>
        /// The arguments are passed through, but the DB method's query does not filter on them.
        /// </summary>
        public IssureCreditRating_DC[] Fill_DataGrid(string strIssuerbuyerEntity, string strAppUser)
        {
            DataTable objDataTable = new DataTable();
            try
            {
                objIssureCreditRating = new DB_IssureCreditRating();
                // ToList maps each DataRow into an IssureCreditRating_DC; an empty table gives an
                // empty array.
                return objIssureCreditRating.DB_Fill_DataGrid(strIssuerbuyerEntity, strAppUser).ToList<IssureCreditRating_DC>().ToArray();
            }
            catch (System.Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objIssureCreditRating = null;
            }
        }

        /// <summary>
        /// GetMoodysRating, GetSnPRating and GetFitchRating follow the same path and differ only in
        /// which DB lookup they call.
        /// </summary>
        public IssureCreditRating_DC[] GetMoodysRating()
        {
            DataTable objDataTable = new DataTable();

            try
            {
                
                    objIssureCreditRating = new DB_IssureCreditRating();
                    return objIssureCreditRating.DB_GetMoodysRating().ToList<IssureCreditRating_DC>().ToArray();
                
               
            }
            catch (System.Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objIssureCreditRating = null;
            }
        }

        
        public IssureCreditRating_DC[] GetSnPRating()
        {
            DataTable objDataTable = new DataTable();
            try
            {
                
                    objIssureCreditRating = new DB_IssureCreditRating();
                    return objIssureCreditRating.DB_GetSnPRating().ToList<IssureCreditRating_DC>().ToArray();
                
            }
            catch (System.Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objIssureCreditRating = null;
            }
        }

        public IssureCreditRating_DC[] GetFitchRating()
        {
            DataTable objDataTable = new DataTable();
            try
            {
               
                    objIssureCreditRating = new DB_IssureCreditRating();
                    return objIssureCreditRating.DB_GetFitchRating().ToList<IssureCreditRating_DC>().ToArray();
                

            }
            catch (System.Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objIssureCreditRating = null;
            }
        }

        /// <summary>
        /// Returns provider id/code pairs with codes already upper-cased by the query.
        /// </summary>
        public IssureCreditRating_DC[] GetProviders()
        {
            DataTable objDataTable = new DataTable();
            try
            {
               
                    objIssureCreditRating = new DB_IssureCreditRating();
                    return objIssureCreditRating.DB_GetProviders().ToList<IssureCreditRating_DC>().ToArray();

            }
            catch (System.Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objIssureCreditRating = null;
            }
        }

        /// <summary>
        /// Callers pass "I" before an insert and "U" before an update; any returned element means a
        /// conflict. An unrecognised code returns an empty array, which reads the same as "no
        /// conflict".
        /// </summary>
        public IssuerCreditRatingDef[] CheckDuplicate(IssuerCreditRatingDef objDBIssuerCreditRating, String I_StrAppUser, string operationType)
        {
            DataTable objDataTable = new DataTable();
            try
            {
                objIssureCreditRating = new DB_IssureCreditRating();
                // The rows come from SELECT *, so only the columns whose names match
                // IssuerCreditRatingDef properties are carried over.
                return objIssureCreditRating.CheckDuplicate(objDBIssuerCreditRating, I_StrAppUser, operationType).ToList<IssuerCreditRatingDef>().ToArray();
            }
            catch (System.Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objIssureCreditRating = null;
            }
        }

        /// <summary>
        /// A non-empty result confirms that the login id is mapped to the named entity.
        /// </summary>
        public IssureCreditRating_DC[] Get_LoginEntity(String LoginId, String LoginName)
        {
            DataTable objDataTable = new DataTable();
            try
            { 
                objIssureCreditRating = new DB_IssureCreditRating();
                return objIssureCreditRating.DB_Get_LoginEntity(LoginId, LoginName).ToList<IssureCreditRating_DC>().ToArray();
            }
            catch (System.Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objIssureCreditRating = null;
            }
        }

        /// <summary>
        /// Returns the accessor's success flag. Exceptions from DB_Delete arrive without their
        /// inner exception, since that method rethrows with only the message.
        /// </summary>
        public bool Delete(string ID)
        {
            try
            {
                objIssureCreditRating = new DB_IssureCreditRating();
                return objIssureCreditRating.DB_Delete(ID);
                
            }
            catch (System.Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objIssureCreditRating = null;
            }
        }
        /// <summary>
        /// Runs no duplicate check of its own; CheckDuplicate with "I" has to be called beforehand
        /// to find conflicts.
        /// </summary>
        public bool Insert_IssuerCreditRating(IssuerCreditRatingDef objIssuerCreditRatingDB, String I_StrAppUser)
        {
            try
            {
                objIssureCreditRating = new DB_IssureCreditRating();
                return objIssureCreditRating.DB_Insert_IssuerCreditRating(objIssuerCreditRatingDB, I_StrAppUser);
                
            }
            catch (System.Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objIssureCreditRating = null;
            }
        }

        /// <summary>
        /// Updates the row or rows for the given provider. CheckDuplicate with "U" is the separate
        /// call that detects a long-name clash with another provider.
        /// </summary>
        public bool Update_IssuerCreditRating(IssuerCreditRatingDef objDBIssuerCreditRating, String I_StrAppUser)
        {
            try
            {
                objIssureCreditRating = new DB_IssureCreditRating();
                return objIssureCreditRating.DB_Update_IssuerCreditRating(objDBIssuerCreditRating, I_StrAppUser);
                
            }
            catch (System.Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                objIssureCreditRating = null;
            }
        }
    }
    #endregion
}
