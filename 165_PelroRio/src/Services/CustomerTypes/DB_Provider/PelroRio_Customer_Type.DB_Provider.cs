/*
 * Reads, checks and writes customer types for entities, keeping each Customer_Types row paired
 * with an entity_member_map row of member type 'CT' whose member_id holds the customer type text.
 * The insert, update and delete method changes both tables and calls the two audit methods, which
 * copy the affected live rows into Customer_Types_Log and Entity_Member_Map_Log before or after
 * each change, so both old and new images are kept. Insert and update run inside transactions on
 * an accessor from PELRORIO_DB_FACTORY, while the existence and delete checks open a transaction
 * around a single read and then close it. Every query is built as text in a StringBuilder, with
 * table names prefixed by the CommonDBName or CustomerDbName value and two dots, and with the
 * values passed as named string parameters.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.DataContracts;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.CustomerTypes.DB_Provider
{
    #region PelroRio_Customer_Type

    /// <summary>
    /// Class to communicate with the database from the PelroRio_Customer_Type business layer.
    /// </summary>
    internal class PelroRio_Customer_Type
    {
        #region Customer_Type DB Methods

        /// <summary>
        /// This is to Get Customer_Type Data
        /// </summary>
        /// <param name="I_Entity_Id">Entity Id</param>
        /// <param name="strEntityName">Entity Name</param>
        /// <returns></returns>
        internal DataTable DB_Get_Customer_Type_Data(int I_Entity_Id, string strEntityName)
        {
            // The builder stays null until a branch below creates it, and the accessor is taken
            // for the common database, against which all three tables in the query are named.
            System.Text.StringBuilder strSQL = null;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objdb = null;
            DataTable dt = new DataTable("dtCustomerType");
            objdb = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
            IDbDataParameter[] pms = new IDbDataParameter[1];

            try
            {
                // The test trims and upper-cases the name, so " sysadm" also takes this branch;
                // strEntityName must not be null, or ToUpper throws before any query is built.
                if (strEntityName.ToUpper().Trim() == "SYSADM")
                {
                    // In the SYSADM branch the query text is built only for a non-zero entity id.
                    // Apart from spacing, it is the same query that the other branch builds.
                    if (I_Entity_Id != 0)
                    {
                        strSQL = new System.Text.StringBuilder();
                        strSQL.AppendLine("SELECT e.entity_name,  em.member_Id,");
                        strSQL.Append(" ct.Customer_Type, ct.Customer_Type_Id , ct.Entity_Id  , ct.Type_Description, ");
                        // Builds a display string from two SQL Server CONVERT styles. Style 13 cut
                        // to 11 characters gives "dd mon yyyy", and REPLACE turns its spaces into
                        // dashes. Style 109 ("mon dd yyyy hh:mi:ss:mmmAM") cut to 20 characters
                        // and then to the right 8 gives "hh:mi:ss", and its last 2 characters give
                        // AM or PM. The result is "dd-mon-yyyy hh:mi:ssPM", using a 12-hour clock.
                        strSQL.Append(" REPLACE(CONVERT(VARCHAR(11), ct.created_at, 13), ' ', '-') + ' '+Right(Left(convert(varchar(30), ct.created_at, 109),20), 8)+ ''+Right(convert(varchar(30), ct.created_at, 109), 2) AS 'Created_At', ");
                        strSQL.Append(" ct.Created_By,ct.Misc1,ct.Misc2,ct.Misc3 ,ct.Misc4,ct.Misc5");
                        // The same formatted value is returned a second time under the alias
                        // 'Created At', which has a space, so callers may read either column name.
                        strSQL.AppendLine(", em.entity_membermap_id,REPLACE(CONVERT(VARCHAR(11), ct.created_at, 13), ' ', '-') + ' '+Right(Left(convert(varchar(30), ct.created_at, 109),20), 8)+ ''+Right(convert(varchar(30), ct.created_at, 109), 2) AS 'Created At' ");
                        // The three tables are joined with commas, and all join conditions sit in
                        // the WHERE clause below.
                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types ct " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master e  " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map em  " + DB_Com_Methods.WNLC() + "");
                        // member_id stores the customer type as text, so customer_type is
                        // converted before the compare. The member_type 'CT' filter keeps only
                        // customer-type mappings of the same entity.
                        strSQL.AppendLine("Where (e.Entity_Id = ct.Entity_Id and convert(nvarchar,ct.customer_type)=convert(varchar,em.member_id) and ct.entity_id=em.entity_id ");
                        // A single parameter inside IN matches exactly one entity id. It is not
                        // split as a list.
                        strSQL.AppendLine("and em.member_type='CT' and ct.entity_id in (@I_Entity_Id)) ");
                    }
                }
                else
                {
                    strSQL = new System.Text.StringBuilder();
                    strSQL.AppendLine("SELECT e.entity_name, em.member_Id,");
                    strSQL.Append(" ct.Customer_Type, ct.Customer_Type_Id , ct.Entity_Id  , ct.Type_Description, ");
                    strSQL.Append(" REPLACE(CONVERT(VARCHAR(11), ct.created_at, 13), ' ', '-') + ' '+Right(Left(convert(varchar(30), ct.created_at, 109),20), 8)+ ''+Right(convert(varchar(30), ct.created_at, 109), 2) AS 'Created_At', ");
                    strSQL.Append(" ct.Created_By,ct.Misc1,ct.Misc2,ct.Misc3 ,ct.Misc4,ct.Misc5");
                    strSQL.AppendLine(" , em.entity_membermap_id ,REPLACE(CONVERT(VARCHAR(11), ct.created_at, 13), ' ', '-') + ' '+Right(Left(convert(varchar(30), ct.created_at, 109),20), 8)+ ''+Right(convert(varchar(30), ct.created_at, 109), 2) AS 'Created At' ");
                    strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types ct " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master e  " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map em  " + DB_Com_Methods.WNLC() + "");
                    strSQL.AppendLine("Where (e.Entity_Id = ct.Entity_Id and convert(nvarchar,ct.customer_type)=convert(varchar,em.member_id) and ct.entity_id=em.entity_id ");
                    strSQL.AppendLine("and em.member_type='CT' and ct.entity_id in (@I_Entity_Id)) ");
                }

                // The integer id is sent as a string, for example 5 becomes "5", and the database
                // converts it for the comparison with ct.entity_id.
                pms[0] = objdb.GetINParameter("@I_Entity_Id", Convert.ToString(I_Entity_Id), DbType.String);

                // The table returned by the accessor replaces the empty named table created above.
                dt = objdb.GetDataTable(strSQL.ToString(), pms);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only the local reference is cleared here. The accessor itself is not closed or
                // disposed in this method.
                objdb = null;
            }
        }

        /// <summary>
        /// This Function is used to insert, update or delete Customer_Type Details Data in database
        /// </summary>
        internal void DB_InsertUpdateDelete_Event_CustomerType(PelroRio.DataContracts.EntityMaster.AppMode I_AppMode, PelroRio.DataContracts.EntityMapping.FX.CustomerType I_udtCustomer_Type, PelroRio.DataContracts.EntityMapping.FX.CustomerType_StrUseDynamicCustomer CustomerType_StrUseDynamicCustomer, String strUserID, string ip_address)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objdb = null;
            System.Text.StringBuilder strSQL = null;

            // Both ids are computed inside the insert transaction, so the values written to the
            // tables are the same ones handed to the audit calls.
            int intCustomer_Type_Id = 0;
            int MemberMap_Id = 0;
            IDbDataParameter[] pmsInsert = new IDbDataParameter[11];
            IDbDataParameter[] pmsInsert1 = new IDbDataParameter[4];
            IDbDataParameter[] pmsDelete = new IDbDataParameter[2];
            IDbDataParameter[] pmsUpdate = new IDbDataParameter[8];
            IDbDataParameter[] pmsMemberMapUpdate = new IDbDataParameter[2];
            IDbDataParameter[] pmsMemberMapDelete = new IDbDataParameter[1];

            try
            {
               
                // Each AppMode branch below uses this one accessor. An AppMode other than Insert,
                // Update or Delete falls through every branch and does nothing.
                objdb = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);

                if (I_AppMode == PelroRio.DataContracts.EntityMaster.AppMode.Insert)
                {
                    //Begin Transaction
                    objdb.BeginTransaction(SVCLib.Core.DB.OnErrorAction.RollBack);

                    strSQL = new System.Text.StringBuilder();
                    // The next id is the current maximum plus one. ISNULL turns the maximum of an
                    // empty table into 0, so the first row gets 1, and a table whose highest id is
                    // 41 gives 42.
                    strSQL.AppendLine("SELECT ISNULL(MAX(Customer_Type_Id),0)+1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types " + DB_Com_Methods.WNLC() + " ");
                    intCustomer_Type_Id = objdb.ExecuteIntegerScalar(strSQL.ToString());
                   
                    //Inserting Values Customer_Types table
                    pmsInsert[0] = objdb.GetINParameter("@strUserID", strUserID, DbType.String);
                    // All values are bound as strings, including numeric ids such as mEntity_Id.
                    pmsInsert[1] = objdb.GetINParameter("@Entity_Id", I_udtCustomer_Type.mEntity_Id.ToString(), DbType.String);
                    pmsInsert[2] = objdb.GetINParameter("@Customer_Type", I_udtCustomer_Type.mCustomer_Type, DbType.String);
                    pmsInsert[3] = objdb.GetINParameter("@Type_Description", I_udtCustomer_Type.mDescription, DbType.String);
                    // mIndividualNonIndividualCombined must not be null, since Trim is called on
                    // it. Unlike the other Misc values, it is always written to Misc1.
                    pmsInsert[4] = objdb.GetINParameter("@Misc1", I_udtCustomer_Type.mIndividualNonIndividualCombined.Trim(), DbType.String);
                  
                    // Misc2 to Misc4 are bound only when their source values are non-null. Whether
                    // those columns appear in the SQL depends only on the two flags tested below,
                    // so a value that is bound but not referenced in the text is not written.
                    if (I_udtCustomer_Type.mCode1 != null)
                    {
                        pmsInsert[5] = objdb.GetINParameter("@Misc2", I_udtCustomer_Type.mCode1.Trim(), DbType.String);
                    }

                    if (I_udtCustomer_Type.mCode2 != null)
                    {
                        pmsInsert[6] = objdb.GetINParameter("@Misc3", I_udtCustomer_Type.mCode2.Trim(), DbType.String);
                    }
                    if (I_udtCustomer_Type.mShortCode != null)
                    {
                    pmsInsert[7] = objdb.GetINParameter("@Misc4", I_udtCustomer_Type.mShortCode, DbType.String);
                    }

                    // The computed id goes into the insert through this parameter. Misc2 and Misc3
                    // are trimmed above, while mShortCode is passed as it is.
                    pmsInsert[8] = objdb.GetINParameter("@intCustomer_Type_Id", intCustomer_Type_Id.ToString(), DbType.String);
                    pmsInsert[9] = objdb.GetINParameter("@Entity_MemberMap_Id", I_udtCustomer_Type.mEntity_MemberMap_Id.ToString(), DbType.String);

                    strSQL = new System.Text.StringBuilder();
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " (Entity_Id,");
                    strSQL.AppendLine("Customer_type_ID,");
                    strSQL.AppendLine("Customer_Type,Type_Description,Created_At,Created_By,Misc1");
                    // The flag is compared case-sensitively with exactly "YES" or "Y", so "yes"
                    // leaves Misc2 and Misc3 out. The non-short-circuit | evaluates both tests but
                    // gives the same result as ||. The column list and the VALUES list are gated
                    // by identical tests, so they stay the same length; changing one test without
                    // the other would make the counts differ.
                    if (CustomerType_StrUseDynamicCustomer.mStrUseDynamicCustomerRelationshipTypeCode == "YES" | CustomerType_StrUseDynamicCustomer.mStrUseDynamicCustomerRelationshipTypeCode == "Y")
                    {
                        strSQL.AppendLine(",Misc2,Misc3");
                    }
                    // Misc4 is included only when the short-code capture flag is "YES" or "Y",
                    // tested the same way in the VALUES part.
                    if (CustomerType_StrUseDynamicCustomer.mStrCaptureCustomerTypeShortCode == "YES" | CustomerType_StrUseDynamicCustomer.mStrCaptureCustomerTypeShortCode == "Y")
                    {
                        strSQL.AppendLine(",Misc4");
                    }
                    strSQL.AppendLine(" ) VALUES (@Entity_Id,");
                    strSQL.AppendLine(" @intCustomer_Type_Id  ,");
                    // Created_At comes from the database clock through getDate(), not from the
                    // caller.
                    strSQL.AppendLine(" @Customer_Type ,@Type_Description ,getDate(),@strUserID ,@Misc1 ");
                    if (CustomerType_StrUseDynamicCustomer.mStrUseDynamicCustomerRelationshipTypeCode == "YES" | CustomerType_StrUseDynamicCustomer.mStrUseDynamicCustomerRelationshipTypeCode == "Y")
                    {
                        strSQL.AppendLine(",@Misc2 ,@Misc3 ");
                    }
                    if (CustomerType_StrUseDynamicCustomer.mStrCaptureCustomerTypeShortCode == "YES" | CustomerType_StrUseDynamicCustomer.mStrCaptureCustomerTypeShortCode == "Y")
                    {
                        strSQL.AppendLine(",@Misc4 ");
                    }
                    strSQL.AppendLine(")");

                    objdb.ExecuteSQL(strSQL.ToString(), pmsInsert);

                    //Inserting Values Entity_Member_Map table
                    strSQL = new System.Text.StringBuilder();
                    // The member-map id is computed with the same maximum-plus-one rule, for
                    // example 0 rows give 1.
                    strSQL.AppendLine("SELECT ISNULL(MAX(entity_membermap_id),0)+1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map " + DB_Com_Methods.WNLC() + " ");
                    MemberMap_Id = objdb.ExecuteIntegerScalar(strSQL.ToString());
                    strSQL = new System.Text.StringBuilder();
                    strSQL.AppendLine("insert into " + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map " + DB_Com_Methods.WRLC() + " (");
                    // If Entity_MemberMap_Id is an identity column, the database assigns it and
                    // the column must be left out. Otherwise the computed id is inserted
                    // explicitly. The check runs twice, once for the column list and once for the
                    // values, and both results must agree for the statement to be valid.
                    if (objdb.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map", "Entity_MemberMap_Id") == false)
                    {
                        strSQL.AppendLine("entity_membermap_id,");
                    }
                    strSQL.AppendLine("entity_id,member_id,member_type) ");
                    strSQL.AppendLine("values ( ");
                    if (objdb.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map", "Entity_MemberMap_Id") == false)
                    {
                        strSQL.AppendLine("@Entity_MemberMap_Id, ");
                    }
                    // member_type is fixed to 'CT', and member_id receives the customer type text.
                    // This is the value that the read and existence queries match against the
                    // converted customer_type.
                    strSQL.AppendLine(" @Entity_Id ,@Member_Id ,'CT') ");
                    pmsInsert1[0] = objdb.GetINParameter("@Entity_MemberMap_Id", MemberMap_Id.ToString(), System.Data.DbType.String);
                    pmsInsert1[1] = objdb.GetINParameter("@Entity_Id", I_udtCustomer_Type.mEntity_Id.ToString(), System.Data.DbType.String);
                    pmsInsert1[2] = objdb.GetINParameter("@Member_Id", I_udtCustomer_Type.mCustomer_Type.ToString(), System.Data.DbType.String);
                    objdb.ExecuteSQL(strSQL.ToString(), pmsInsert1);
                    //Log
                    Get_Audit_Trail_Customer_Type("I", Convert.ToString(intCustomer_Type_Id), strUserID, ip_address);
                    Get_Audit_Trail_Entity_Login_Map("I", Convert.ToString(MemberMap_Id), strUserID, ip_address);
                    //Commiting the Transaction
                    objdb.CommitTransaction(SVCLib.Core.DB.OnErrorAction.RollBack, true);
                }
                else if (I_AppMode == PelroRio.DataContracts.EntityMaster.AppMode.Update)
                {
                    //Begin Transaction
                    objdb.BeginTransaction(SVCLib.Core.DB.OnErrorAction.RollBack);
                     // The update binds the same Misc parameters as the insert, and the same flags
                     // decide which columns are set.
                     pmsUpdate[0] = objdb.GetINParameter("@Customer_Type", I_udtCustomer_Type.mCustomer_Type, DbType.String);
                    pmsUpdate[1] = objdb.GetINParameter("@Type_Description", I_udtCustomer_Type.mDescription, DbType.String);
                    pmsUpdate[2] = objdb.GetINParameter("@Misc1", I_udtCustomer_Type.mIndividualNonIndividualCombined.Trim(), DbType.String);
                    
                    if (I_udtCustomer_Type.mCode1 != null)
                    {
                        pmsUpdate[3] = objdb.GetINParameter("@Misc2", I_udtCustomer_Type.mCode1.Trim(), DbType.String);
                    }

                    if (I_udtCustomer_Type.mCode2 != null)
                    {
                        pmsUpdate[4] = objdb.GetINParameter("@Misc3", I_udtCustomer_Type.mCode2.Trim(), DbType.String);
                    }
                    if (I_udtCustomer_Type.mShortCode != null)
                    {
                    pmsUpdate[5] = objdb.GetINParameter("@Misc4", I_udtCustomer_Type.mShortCode, DbType.String);
                    }
                    // The row to change is identified by mCustomer_Type_Id from the contract, not
                    // by a newly computed id.
                    pmsUpdate[6] = objdb.GetINParameter("@intCustomer_Type_Id", I_udtCustomer_Type.mCustomer_Type_Id.ToString(), DbType.String);

                    strSQL = new System.Text.StringBuilder();
                    strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " Set ");
                    strSQL.AppendLine("Customer_Type=@Customer_Type , ");
                    strSQL.AppendLine("Type_Description=@Type_Description, ");
                    strSQL.AppendLine("Misc1=@Misc1 ");
                    // These are the same case-sensitive "YES"/"Y" tests as in the insert, and they
                    // append comma-led assignments after Misc1.
                    if (CustomerType_StrUseDynamicCustomer.mStrUseDynamicCustomerRelationshipTypeCode == "YES" | CustomerType_StrUseDynamicCustomer.mStrUseDynamicCustomerRelationshipTypeCode == "Y")
                    {
                        strSQL.AppendLine(",Misc2=@Misc2 ");
                        strSQL.AppendLine(",Misc3=@Misc3 ");
                    }
                    if (CustomerType_StrUseDynamicCustomer.mStrCaptureCustomerTypeShortCode == "YES" | CustomerType_StrUseDynamicCustomer.mStrCaptureCustomerTypeShortCode == "Y")
                    {
                        strSQL.AppendLine(",Misc4=@Misc4 ");
                    }
                    strSQL.AppendLine("Where Customer_Type_Id=@intCustomer_Type_Id ");
                    //Log (the old image, before the update)
                    Get_Audit_Trail_Customer_Type("UO", Convert.ToString(I_udtCustomer_Type.mCustomer_Type_Id.ToString()), strUserID, ip_address);
                    // The update runs only after the UO audit call has copied the current row.
                    // Running the update first would store the new values as the old image.
                    objdb.ExecuteSQL(strSQL.ToString(), pmsUpdate);

                    //Log
                    Get_Audit_Trail_Entity_Login_Map("UO", Convert.ToString(I_udtCustomer_Type.mEntity_MemberMap_Id.ToString()), strUserID, ip_address);

                    //Update Query for Entity_Member_Map transaction
                    strSQL = new System.Text.StringBuilder();
                    // Because member_id mirrors the customer type text, renaming a type must also
                    // rewrite the map row, or the joins in the read and existence queries would no
                    // longer pair the two rows. Its UO image was logged just before this
                    // statement.
                    strSQL.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " set ");
                    strSQL.AppendLine("member_id=@intCustomer_Type ");
                    strSQL.AppendLine("where entity_membermap_id=@Entity_MemberMap_Id ");
                    // The parameter named @intCustomer_Type carries the customer type text, not an
                    // id.
                    pmsMemberMapUpdate[0] = objdb.GetINParameter("@intCustomer_Type", I_udtCustomer_Type.mCustomer_Type.ToString(), System.Data.DbType.String);
                    pmsMemberMapUpdate[1] = objdb.GetINParameter("@Entity_MemberMap_Id", I_udtCustomer_Type.mEntity_MemberMap_Id.ToString(), System.Data.DbType.String);
                    objdb.ExecuteSQL(strSQL.ToString(), pmsMemberMapUpdate);

                    //Commiting the Transaction
                    objdb.CommitTransaction(SVCLib.Core.DB.OnErrorAction.RollBack, true);

                    //Begin Transaction
                    objdb.BeginTransaction(SVCLib.Core.DB.OnErrorAction.RollBack);

                    //Log
                    Get_Audit_Trail_Customer_Type("UN", Convert.ToString(I_udtCustomer_Type.mCustomer_Type_Id.ToString()), strUserID, ip_address);
                    // The UN images are written in a second transaction that starts after the
                    // first commit, so they copy the committed new values. In the audit methods a
                    // UN row takes the highest sequence number already logged for that id, which
                    // is the one the UO row has just received, so the old and new images of one
                    // update share a number.
                    Get_Audit_Trail_Entity_Login_Map("UN", Convert.ToString(I_udtCustomer_Type.mEntity_MemberMap_Id.ToString()), strUserID, ip_address);

                    //Commiting the Transaction
                    objdb.CommitTransaction(SVCLib.Core.DB.OnErrorAction.RollBack, true);
                }
                else if (I_AppMode == PelroRio.DataContracts.EntityMaster.AppMode.Delete)
                {
                    // On delete, both audit calls must run before the rows are removed, because
                    // they copy the live rows. Once the rows are deleted, the INSERT...SELECT
                    // would find nothing to log.
                    Get_Audit_Trail_Customer_Type("D", Convert.ToString(I_udtCustomer_Type.mCustomer_Type_Id.ToString()), strUserID, ip_address);
                    Get_Audit_Trail_Entity_Login_Map("D", Convert.ToString(I_udtCustomer_Type.mEntity_MemberMap_Id.ToString()), strUserID, ip_address);
                    strSQL = new System.Text.StringBuilder();
                    // The customer type row is deleted by its id alone, and the map row is then
                    // deleted by its own id taken from the contract.
                    strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " WHERE Customer_Type_Id=@intCustomer_Type_Id ");
                    pmsDelete[0] = objdb.GetINParameter("@intCustomer_Type_Id", I_udtCustomer_Type.mCustomer_Type_Id.ToString(), DbType.String);
                    objdb.ExecuteSQL(strSQL.ToString(), pmsDelete);

                    strSQL = new System.Text.StringBuilder();
                    strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " WHERE entity_membermap_id=@Entity_MemberMap_Id ");
                    pmsMemberMapDelete[0] = objdb.GetINParameter("@Entity_MemberMap_Id", I_udtCustomer_Type.mEntity_MemberMap_Id.ToString(), DbType.String);
                    objdb.ExecuteSQL(strSQL.ToString(), pmsMemberMapDelete);
                }
            }
            catch (Exception ex)
            {
                // On any failure the transaction is rolled back and the exception is raised again
                // to the caller.
                objdb.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                objdb = null;
            }
        }

        /// <summary>
        /// Copies the current Customer_Types row with the given id into Customer_Types_Log, adding
        /// the IUD and old/new flags, the user, the time, a sequence number and the IP address.
        /// Because it inserts from a SELECT on the live table, no log row is written when no row
        /// has that id.
        /// </summary>
        internal bool Get_Audit_Trail_Customer_Type(string I_strOperation, string I_Customer_Type_Id, string strUserID, string ip_address)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objdb = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
            IDbDataParameter[] pms = new IDbDataParameter[6];

            try
            {
                // Both flags stay empty strings when the operation code matches none of the cases
                // below.
                string diuflag = string.Empty;
                string oldnew = string.Empty;
                System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                switch (I_strOperation.ToUpper().Trim())
                {
                    case "I":
                        diuflag = "I";
                        oldnew = "N";
                        break;
                    case "UO":
                        diuflag = "U";
                        oldnew = "O";
                        break;
                    case "D":
                        diuflag = "D";
                        oldnew = "O";
                        break;
                    case "UN":
                        diuflag = "U";
                        oldnew = "N";
                        break;
                }

                // The operation is bound as the caller passed it, without trimming. The flags
                // derived from it are bound separately.
                pms[0] = objdb.GetINParameter("@I_strOperation", I_strOperation, DbType.String);
                pms[1] = objdb.GetINParameter("@I_Customer_Type_Id", I_Customer_Type_Id, DbType.String);
                pms[2] = objdb.GetINParameter("@strUserID", strUserID, DbType.String);
                pms[3] = objdb.GetINParameter("@strIUDFlag", diuflag, DbType.String);
                pms[4] = objdb.GetINParameter("@strOldNewFlag", oldnew, DbType.String);
                pms[5] = objdb.GetINParameter("@ip_address", ip_address, DbType.String);
                // A UN row reuses the sequence number of the old image, so it needs a different
                // sequence subquery from the other operations.
                if (I_strOperation.ToUpper().Trim() == "UN")
                {
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types_Log " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " ");
                    strSQL.AppendLine(" (AuditID,");
                    strSQL.AppendLine(" Customer_Type_Id,Entity_Id,Customer_Type,Type_Description,Created_At,Created_By,Misc1,Misc2,Misc3,Misc4, ");
                    strSQL.AppendLine(" IUDType, Old_New_Flag, AuditActionBy, AuditActionAt, SequenceId, AuditIp) ");

                    strSQL.AppendLine(" SELECT");
                    // AuditID is the highest AuditID in the whole log plus one, or 1 when the log
                    // is empty, for example 9 gives 10.
                    strSQL.AppendLine(" (SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types_Log " + DB_Com_Methods.WNLC() + " ) AuditID, ");
                    strSQL.AppendLine(" Customer_Type_Id,Entity_Id,Customer_Type,Type_Description,Created_At,Created_By,Misc1,Misc2,Misc3,Misc4, ");
                    strSQL.AppendLine(" @strIUDFlag ,@strOldNewFlag , @strUserID , GetDate(),");
                    // For UN the sequence number is the highest one already logged for this
                    // customer type, for example 2 after an insert (1) and a UO (2). When no rows
                    // are logged yet it is '1'.
                    strSQL.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(SequenceID) IS NULL THEN '1' ELSE MAX(SequenceID) END");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types_Log " + DB_Com_Methods.WNLC() + " Where Customer_Type_Id In (@I_Customer_Type_Id) )  , ");
                    strSQL.AppendLine(" @ip_address ");
                    // The source row is read from the live table, so this call must come after the
                    // update has run.
                    strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types " + DB_Com_Methods.WNLC() + " Where Customer_Type_Id In (@I_Customer_Type_Id)  ");                    
                }
                else
                {
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types_Log " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " ");
                    strSQL.AppendLine(" (AuditID,");
                    strSQL.AppendLine(" Customer_Type_Id,Entity_Id,Customer_Type,Type_Description,Created_At,Created_By,Misc1,Misc2,Misc3,Misc4, ");
                    strSQL.AppendLine(" IUDType, Old_New_Flag, AuditActionBy, AuditActionAt, SequenceId, AuditIp) ");

                    strSQL.AppendLine(" SELECT");
                    // The other operations take the same AuditID rule, the highest in the log plus
                    // one.
                    strSQL.AppendLine(" (SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types_Log" + DB_Com_Methods.WNLC() + " ) AuditID,");
                    strSQL.AppendLine(" Customer_Type_Id,Entity_Id,Customer_Type,Type_Description,Created_At,Created_By,Misc1,Misc2,Misc3,Misc4, ");
                    strSQL.AppendLine(" @strIUDFlag ,@strOldNewFlag , @strUserID , GetDate(),");
                    // An insert always starts the sequence at 1 for a new customer type.
                    if (diuflag == "I" & oldnew == "N")
                    {                        
                        strSQL.AppendLine("1,");
                    }
                    else
                    {
                        // UO and D take the sequence of the most recent log row for this type, by
                        // AuditActionAt, plus one. After an update logged as UO 2 and UN 2, the
                        // next UO or D gets 3.
                        strSQL.AppendLine(" (SELECT Top 1 SEQ_ID = SequenceID + 1 ");
                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types_Log " + DB_Com_Methods.WNLC() + " Where Customer_Type_Id  In (@I_Customer_Type_Id) Order By AuditActionAt Desc )  , ");
                    }
                    strSQL.AppendLine(" @ip_address ");
                    strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types " + DB_Com_Methods.WNLC() + " Where Customer_Type_Id In (@I_Customer_Type_Id)  ");
                }
                // The method returns whatever the accessor's ExecuteSQL reports for the insert.
                return (objdb.ExecuteSQL(strSQL.ToString(), pms));

            }
            catch (Exception ex)
            {
                // Any error is raised again as a new exception whose message starts with this
                // method's name.
                throw new Exception("Error while : Get_Audit_Trail_Customer_Type : " + ex.Message);
            }
        }

        /// <summary>
        /// Works like Get_Audit_Trail_Customer_Type, but copies the entity_member_map row with the
        /// given map id into Entity_Member_Map_Log. It uses the same operation codes, flags and
        /// sequence rules, and it writes no row when the map id matches nothing.
        /// </summary>
        internal bool Get_Audit_Trail_Entity_Login_Map(string I_strOperation, string I_EntityMemberMap_Id, string strUserID, string ip_address)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objdb = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
            IDbDataParameter[] pms = new IDbDataParameter[6];

            try
            {
                string diuflag = string.Empty;
                string oldnew = string.Empty;
                System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                switch (I_strOperation.ToUpper().Trim())
                {
                    case "I":
                        diuflag = "I";
                        oldnew = "N";
                        break;
                    case "UO":
                        diuflag = "U";
                        oldnew = "O";
                        break;
                    case "D":
                        diuflag = "D";
                        oldnew = "O";
                        break;
                    case "UN":
                        diuflag = "U";
                        oldnew = "N";
                        break;
                }

                pms[0] = objdb.GetINParameter("@I_strOperation", I_strOperation, DbType.String);
                pms[1] = objdb.GetINParameter("@I_EntityMemberMap_Id", I_EntityMemberMap_Id, DbType.String);
                pms[2] = objdb.GetINParameter("@strUserID", strUserID, DbType.String);
                pms[3] = objdb.GetINParameter("@strIUDFlag", diuflag, DbType.String);
                pms[4] = objdb.GetINParameter("@strOldNewFlag", oldnew, DbType.String);
                pms[5] = objdb.GetINParameter("@ip_address", ip_address, DbType.String);
                if (I_strOperation.ToUpper().Trim() == "UN")
                {
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " ");
                    strSQL.AppendLine(" (Audit_ID,");
                    // The log stores the map's Entity_Id in a column named EMM_Entity_Id, and the
                    // SELECT lists its columns in the same order.
                    strSQL.AppendLine(" Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,");
                    strSQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");

                    strSQL.AppendLine(" SELECT");
                    // Audit_ID is the highest Audit_ID in the map log plus one, or 1 when the log
                    // is empty.
                    strSQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WNLC() + " ) Audit_ID,");
                    strSQL.AppendLine(" Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type,");
                    strSQL.AppendLine(" @strIUDFlag ,@strOldNewFlag , @strUserID , GetDate(),");
                    // For UN the sequence number is the highest one already logged for this map
                    // id, which pairs the new image with the preceding UO row, or '1' when none
                    // exists.
                    strSQL.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id ) )  , ");
                    strSQL.AppendLine(" @ip_address  ");
                    strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id )  ");
                }
                else
                {
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC() + " ");
                    strSQL.AppendLine(" (Audit_ID,");
                    strSQL.AppendLine(" Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,");
                    strSQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");

                    strSQL.AppendLine(" SELECT");
                    strSQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WNLC() + " ) Audit_ID,");
                    strSQL.AppendLine(" Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type,");
                    strSQL.AppendLine(" @strIUDFlag ,@strOldNewFlag , @strUserID , GetDate(),");
                    // An insert starts the sequence at 1. UO and D take the newest row's
                    // Sequence_ID plus one, ordered by Audit_Action_At.
                    if (diuflag == "I" & oldnew == "N")
                    {                        
                        strSQL.AppendLine("1,");
                    }
                    else
                    {
                        strSQL.AppendLine(" (SELECT Top 1 SEQ_ID = Sequence_ID + 1 ");
                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id  In (@I_EntityMemberMap_Id ) Order By Audit_Action_At Desc )  , ");
                    }
                    strSQL.AppendLine(" @ip_address ");
                    strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id)  ");
                }
                // The method returns the accessor's ExecuteSQL result. Errors are raised again
                // with this method's name at the start of the message.
                return (objdb.ExecuteSQL(strSQL.ToString(), pms));

            }
            catch (Exception ex)
            {
                throw new Exception("Error while : Get_Audit_Trail_Entity_Login_Map : " + ex.Message);
            }
        }

        /// <summary>
        /// This Function is used to check an Item is exists in database
        /// </summary>
        /// <param name="I_udtCustomer_Type">Customer_Type</param>
        /// <returns>Boolean</returns>
        internal bool DB_IsValueExist(PelroRio.DataContracts.EntityMapping.FX.CustomerType I_udtCustomer_Type)
        {
            // The transaction opened below only wraps a read. It is rolled back when a match is
            // found and committed when none is, which ends it in both cases.
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDB = null;
            bool IsValueExist = false;
            System.Text.StringBuilder stringSQL = null;
            IDbDataParameter[] pmsIsValueExist = new IDbDataParameter[2];
            DataTable dtrecExists = new DataTable("dtrecExists");
            try
            {
                objDB = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);

                //Begin Transaction
                objDB.BeginTransaction(SVCLib.Core.DB.OnErrorAction.RollBack);

                stringSQL = new System.Text.StringBuilder();
                // The WHERE test on EMM.Member_Id removes rows that have no map match, so the LEFT
                // JOIN acts as an inner join. Only a customer type that also has a matching map
                // row in the same entity counts as existing.
                stringSQL.AppendLine(" SELECT Customer_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types CT" + DB_Com_Methods.WNLC() + "" );
                stringSQL.AppendLine(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map EMM" + DB_Com_Methods.WNLC());
                stringSQL.AppendLine(" ON CT.entity_id = EMM.entity_id ");
                // The match is on entity id and the exact customer type text, so the same type
                // name in another entity does not count.
                stringSQL.AppendLine(" WHERE CONVERT(VARCHAR,CT.Customer_Type) = EMM.Member_Id AND  CT.Entity_Id=@Entity_Id AND Customer_Type= @Customer_Type " );

                pmsIsValueExist[0] = objDB.GetINParameter("@Entity_Id", I_udtCustomer_Type.mEntity_Id.ToString(), System.Data.DbType.String);
                pmsIsValueExist[1] = objDB.GetINParameter("@Customer_Type", I_udtCustomer_Type.mCustomer_Type, System.Data.DbType.String);
                
                dtrecExists = objDB.GetDataTable(stringSQL.ToString(), pmsIsValueExist);

                if (dtrecExists != null)
                {
                    // One matching row is enough to report that the value exists.
                    if (dtrecExists.Rows.Count > 0)
                    {
                        IsValueExist = true;
                        objDB.RollBackTransaction(true);
                    }
                    else
                    {
                        IsValueExist = false;
                        objDB.CommitTransaction(SVCLib.Core.DB.OnErrorAction.RollBack, true);
                    }
                }
                // If GetDataTable returns null, the result stays false.
                return IsValueExist;
            }
            catch (Exception ex)
            {
                // On error the transaction is rolled back and the exception is raised again, so
                // false is never returned for a failed read.
                IsValueExist = false;
                objDB.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                objDB = null;
            }
        }

        /// <summary>
        /// This Function is used for valid for delete
        /// </summary>
        /// <param name="I_udtCustomer_Type">Customer Details</param>
        /// <returns>Boolean</returns>
        internal bool DB_IsValidForDelete(PelroRio.DataContracts.EntityMapping.FX.CustomerDetails I_udtCustomer_Type)
        {
            // The result starts as false and becomes true only when the lookup below finds no
            // customer using this type.
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDB = null;
            bool IsValidForDelete = false;
            System.Text.StringBuilder stringSQL = null;
            IDbDataParameter[] pmsIsValueExist = new IDbDataParameter[2];
            DataTable dt = new DataTable();

            try
            {
                objDB = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);

                //Begin Transaction
                objDB.BeginTransaction(SVCLib.Core.DB.OnErrorAction.RollBack);

                stringSQL = new System.Text.StringBuilder();
                // The table lives in the customer database, named through CustomerDbName, while
                // the accessor is for the common database; the two-dot prefix selects the other
                // database.
                stringSQL.AppendLine(" SELECT CustomerID FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WNLC() + "");
                // A type counts as in use when any customer of the same entity has it as
                // CustomerType. Types in other entities are not checked.
                stringSQL.AppendLine(" WHERE CustomerType=@Customer_Type  and Customer_Entity_Id=@Entity_Id ");
                pmsIsValueExist[0] = objDB.GetINParameter("@Entity_Id", I_udtCustomer_Type.mEntity_Id.ToString(), System.Data.DbType.String);
                pmsIsValueExist[1] = objDB.GetINParameter("@Customer_Type", I_udtCustomer_Type.mCustomer_Type, System.Data.DbType.String);
                
                dt = objDB.GetDataTable(stringSQL.ToString(), pmsIsValueExist);

                if (dt != null)
                {
                    // Any customer row means the type cannot be deleted, and the read transaction
                    // is rolled back to close it.
                    if (dt.Rows.Count > 0)
                    {
                        IsValidForDelete = false;
                        objDB.RollBackTransaction(true);
                    }
                    else
                    {
                        IsValidForDelete = true;
                        objDB.CommitTransaction(SVCLib.Core.DB.OnErrorAction.RollBack, true);
                    }
                }
                // If GetDataTable returns null, the result stays false and deletion is not
                // allowed.
                return IsValidForDelete;
            }
            catch (Exception ex)
            {
                // On error the transaction is rolled back and the exception is raised again to the
                // caller.
                IsValidForDelete = false;
                objDB.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                objDB = null;
            }
        }

        /// <summary>
        /// This is to Get Entity Name
        /// </summary>
        /// <param name="strEntityName">Entity Name</param>
        /// <param name="strCSV_MappedEntities">Mapped Entities</param>
        /// <returns></returns>
        internal DataTable DB_Get_Entity(string strEntityName, string strCSV_MappedEntities)
        {
            System.Text.StringBuilder strSQL = null;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objdb = null;

            DataTable dt = new DataTable("dtEntity");

            try
            {

                objdb = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);


                // The name test is trimmed and case-insensitive, and strEntityName must not be
                // null.
                if (strEntityName.ToUpper().Trim() == "SYSADM")
                {
                    strSQL = new System.Text.StringBuilder();
                    // For SYSADM, every entity with both activeyn and verifyyn set to 'y' is
                    // returned, ordered by name, except the listed built-in entity names. This
                    // branch lists Entity_Name before Entity_Code, the other branch the reverse,
                    // so callers should read columns by name.
                    strSQL.AppendLine(" select Entity_Id,Entity_Name,Entity_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master  " + DB_Com_Methods.WNLC() + " where activeyn='y' and verifyyn='y' ");
                    strSQL.AppendLine(" AND Entity_Name NOT IN ('SysAdm','SysAut','EntAdm','EntAut','SupAdm','SupAut','SysReg') ");
                    strSQL.AppendLine(" order by entity_name");
                }
                else
                {
                    strSQL = new System.Text.StringBuilder();
                    strSQL.AppendLine("Select Entity_Id,Entity_Code,Entity_Name ");
                    strSQL.AppendLine(" FROM ");
                    strSQL.AppendLine("" + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master "+ DB_Com_Methods.WNLC() +" ");
                    strSQL.AppendLine(" WHERE ");
                    // Other users get only the entities whose ids appear in the comma-separated
                    // list, which ParmsToList splits on ','. For example, "3,7,12" returns
                    // entities 3, 7 and 12.
                    strSQL.AppendLine(" Entity_ID in (  SELECT Value FROM [dbo].[ParmsToList](@strCSV_MappedEntities,',') ) order by entity_name");
                }

                IDbDataParameter[] pms = new IDbDataParameter[2];
                // The list parameter is bound in both branches, but only the non-SYSADM query
                // refers to it.
                pms[0] = objdb.GetINParameter("@strCSV_MappedEntities", strCSV_MappedEntities, DbType.String);

                dt = objdb.GetDataTable(strSQL.ToString(), pms);

                return dt;
            }
            catch (Exception ex)
            {
                // Errors are raised again with this method's name at the start of the message.
                throw new Exception("Error while : DB_Get_Entity : " + ex.Message);
            }
            finally
            {
                objdb = null;
            }
        }

        #endregion Customer_Type DB Methods
    }
    #endregion
}
