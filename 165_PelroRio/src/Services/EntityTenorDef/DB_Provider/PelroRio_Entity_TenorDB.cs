/*
 * Reads and writes the tenor rows of the common database's Entity_Member_Map table, which are rows
 * with Member_Type 'T' whose Misc5 column holds a product id, and also reads the entity and
 * product lists used to choose them. The read methods build SQL text in a StringBuilder, bind
 * values as string parameters and return a DataTable from an accessor the factory hands out on
 * each call. DB_Insert_Tenor_Definiton and DB_Delete_Tenor_Definiton each open a transaction,
 * change one map row and call Get_Audit_Trail_Tenor_Definiton to copy that row into
 * Entity_Member_Map_Log. They commit only when both steps report success. Insert passes the public
 * strUserID field to the audit, so that field must be set on the instance first, while delete
 * takes the user id as an argument; both calls overwrite I_strOperation, strIUDFlag and
 * strOldNewFlag.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.EntityTenorDef.DB_Provider
{
    /// <summary>
    /// This class is used to deal with the Entity Tenor Definition Services DB
    /// </summary>
    internal class PelroRio_Entity_TenorDB
    {
        /// <summary>
        /// this stores the Entity Member Map Id
        /// </summary>
        private double _ET_Mem_Id;

        /// <summary>
        /// This used to store the Entity Member Map Id
        /// </summary>
        public double ET_Mem_Id
        {
            get { return _ET_Mem_Id; }
            set { _ET_Mem_Id = value; }
        }

        /// <summary>
        /// This is used to store the Entity Tenor Id
        /// </summary>
        private string _ET_Id;

        /// <summary>
        /// This is used to store the Entity Tenor Id
        /// </summary>
        public string ET_Id
        {
            get { return _ET_Id; }
            set { _ET_Id = value; }
        }

        /// <summary>
        /// This is used to store the Member Id
        /// </summary>
        private string _VD_Mem_Id = string.Empty;

        /// <summary>
        /// This is used to store the Member Id
        /// </summary>
        private string _Mem_Id = string.Empty;

        /// <summary>
        /// This is used to store the Member Id
        /// </summary>
        public string Mem_Id
        {
            get { return _Mem_Id; }
            set { _Mem_Id = value; }
        }

        /// <summary>
        /// This is used to check the IUD Flag
        /// </summary>
        public string strIUDFlag = string.Empty;

        /// <summary>
        /// This is used to check the Old-New Flag
        /// </summary>
        public string strOldNewFlag = string.Empty;

        /// <summary>
        /// This is used to check the Operation
        /// </summary>
        public string I_strOperation = string.Empty;

        /// <summary>
        /// This is used to check the EntityMemberMap Id
        /// </summary>
        public string I_EntityMemberMap_Id = string.Empty;

        /// <summary>
        /// This is used to check the UserId
        /// </summary>
        public string strUserID = string.Empty;

        /// <summary>
        /// This method is used to get the ids, names and codes of the entities from the database
        /// </summary>
        /// <param name="strEntityName"></param>
        /// <param name="CSV_MappedEntities"></param>
        internal DataTable DB_Get_Entity_Data(string strEntityName, string CSV_MappedEntities)
        {
            DataTable functionReturnValue = new DataTable("functionReturnValue");
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            StringBuilder sbl = null;
            IFINIQDBAccess oDB = null;

            // The accessor is fetched before the try block, so an exception raised here is not
            // wrapped by the catch below.
            oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try

            {
                // ToUpper makes the match case-insensitive, so 'sysadm' and 'SysAdm' both take
                // this branch; a null name throws inside the try and is rewrapped by the catch.
                if (strEntityName.ToUpper() == "SYSADM")
                {

                    sbl = new StringBuilder();

                    // This branch lists every active and verified entity and does not filter on
                    // CSV_MappedEntities.
                    sbl.AppendLine(" select Entity_Id,Entity_Name,Entity_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master  " + DB_Com_Methods.WNLC() + " where activeyn='y' and verifyyn='y' ");

                    // Entities whose names are in this fixed list are left out of the result.
                    sbl.AppendLine(" AND Entity_Name NOT IN ('SysAdm','SysAut','EntAdm','EntAut','SupAdm','SupAut','SysReg') ");

                    sbl.AppendLine(" order by entity_name");
                }
                else
                {

                    sbl = new StringBuilder();

                    // Columns come back as Id, Code, Name here but as Id, Name, Code in the other
                    // branch, so only the column names, not their positions, match between the two
                    // branches.
                    sbl.AppendLine("Select Entity_Id,Entity_Code,Entity_Name ");

                    sbl.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master " + DB_Com_Methods.WNLC() + " ");

                    sbl.AppendLine(" WHERE ");

                    // ParmsToList is given the CSV text and a comma as the separator, and
                    // Entity_ID is matched against the Value column it returns.
                    sbl.AppendLine(" Entity_ID in (  SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',') ) order by entity_name");
                }

                // The parameter is bound in both branches, although the SYSADM query text has no
                // @CSV_MappedEntities placeholder.
                parameters[0] = oDB.GetINParameter("@CSV_MappedEntities", CSV_MappedEntities, DbType.String);

                functionReturnValue = oDB.GetDataTable(sbl.ToString(), parameters);

                return functionReturnValue;
            }
            catch (Exception e)
            {
                // Only the message of the original exception is carried over, prefixed with the
                // method name; the exception itself is not attached as the inner exception.
                throw new Exception("Error while : DB_Get_Entity_Data : " + e.Message);
            }
            finally
            {
                oDB = null;
            }

        }

        /// <summary>
        /// This method is used to get Product Id and Product Name from the Database
        /// </summary>
        internal DataTable DB_Get_Product_Data()
        {

            StringBuilder sbl = new StringBuilder();

            IFINIQDBAccess oDB = null;

            oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {

                sbl.AppendLine("");

                // Only products with Tradable_Product='Y' are listed, sorted by name; the query
                // has no parameters, so GetDataTable is called without an array.
                sbl.AppendLine("select Product_Id,Product_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..product_class  with (nolock)   ");

                sbl.AppendLine(" Where Tradable_Product='Y' ");

                sbl.AppendLine(" order by product_name ");

                return oDB.GetDataTable(sbl.ToString());
            }
            catch (Exception ex)
            {
                // This wrapper keeps the original exception as the inner exception and uses the
                // base exception's message.
                throw new Exception("Error while : DB_Get_Product_Data : " + ex.GetBaseException().Message, ex);
            }

            finally
            {

                sbl = null;

                oDB = null;
            }
        }

        /// <summary>
        /// This is used to get the Tenor Definition data
        /// </summary>
        /// <param name="I_Entity_Id"></param>
        /// <param name="I_Product_Id"></param>
        internal DataTable DB_Get_Tenor_Definition_Data(string I_Entity_Id, string I_Product_Id)
        {
            DataTable functionReturnValue = new DataTable("functionReturnValue");
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            StringBuilder sbl = null;
            IFINIQDBAccess oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try


            {
                sbl = new StringBuilder();

                // Joins each entity to its map rows, so every tenor row carries the entity name
                // and its Entity_MemberMap_Id, which is the key DB_Delete_Tenor_Definiton deletes
                // by.
                sbl.AppendLine("Select EM.Entity_Id ,EM.Entity_Name , EMM.Member_Id,EMM.Entity_MemberMap_Id ");

                sbl.AppendLine("From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM " + DB_Com_Methods.WNLC() + " , " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM  " + DB_Com_Methods.WNLC() + " ");

                sbl.AppendLine("Where EMM.Entity_Id = EM.Entity_Id ");

                sbl.AppendLine("And EMM.Entity_Id=@I_Entity_Id ");

                // Member_Type 'T' and misc5 equal to the product id are the values
                // DB_Insert_Tenor_Definiton writes, so rows it saved for this entity and product
                // are the ones returned here.
                sbl.AppendLine("And EMM.Member_Type='T' ");

                sbl.AppendLine("And EMM.misc5=@Product_Id ");

                // Sorts by the last character of the trimmed Member_Id descending, then by the
                // first character ascending; for example '1W', '2M', '1Y' sort as '1Y', '1W',
                // '2M', and '1M' comes before '6M'.
                sbl.AppendLine(" ORDER BY RIGHT(LTRIM(RTRIM(Member_Id)),1) DESC, LEFT(LTRIM(RTRIM(Member_Id)),1) ");

                parameters[0] = oDB.GetINParameter("@I_Entity_Id", I_Entity_Id, DbType.String);

                parameters[1] = oDB.GetINParameter("@Product_Id", I_Product_Id, DbType.String);

                functionReturnValue = oDB.GetDataTable(sbl.ToString(), parameters);


                return functionReturnValue;

            }
            catch (Exception e)
            {
                throw new Exception("Error while : DB_Get_Tenor_Definition_Data : " + e.Message);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// This is used to check the duplicate Record
        /// </summary>
        /// <param name="I_Entity_Id"></param>
        /// <param name="Tenor"></param>
        /// <param name="I_ProductId"></param>
        internal bool Is_Duplicate(string I_Entity_Id, string Tenor, string I_ProductId)
        {
            bool isDuplicate = false;
            DataTable dt = new DataTable("dt");
            StringBuilder sbl = null;
            IFINIQDBAccess oDB = null;

            try
            {

                oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbl = new StringBuilder();

                sbl.AppendLine("SELECT Member_Id ");

                sbl.AppendLine("From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  " + DB_Com_Methods.WNLC() + " ");

                // A record counts as a duplicate when the same tenor text already exists for this
                // entity and product with Member_Type 'T'; Member_Id is compared as stored.
                sbl.AppendLine("Where Member_Id = @Tenor");

                sbl.AppendLine("And Entity_Id=@I_Entity_Id ");

                sbl.AppendLine("And Member_Type = 'T' ");

                sbl.AppendLine(" AND Misc5=@I_ProductId");

                IDbDataParameter[] parameters = new IDbDataParameter[3];

                parameters[0] = oDB.GetINParameter("@I_Entity_Id", I_Entity_Id, DbType.String);

                parameters[1] = oDB.GetINParameter("@Tenor", Tenor, DbType.String);

                parameters[2] = oDB.GetINParameter("@I_ProductId", I_ProductId, DbType.String);

                dt = oDB.GetDataTable(sbl.ToString(), parameters);

                // A null table leaves isDuplicate false; one or more matching rows make it true.
                if ((dt != null))
                {
                    if (dt.Rows.Count > 0)
                    {

                        isDuplicate = true;

                    }
                    else
                    {

                        isDuplicate = false;

                    }
                }


                return isDuplicate;

            }
            catch (Exception ex)
            {
                isDuplicate = false;
                throw ex;
            }
            finally
            {
                oDB = null;
            }

        }

        /// <summary>
        /// This method is used to Insert the Tenor Definiton Details
        /// </summary>
        /// <param name="intET_Id"></param>
        /// <param name="VD_Id"></param>
        /// <param name="ip_address"></param>
        /// <param name="Mem_Id"></param>
        /// <param name="I_product_Id"></param>
        internal bool DB_Insert_Tenor_Definiton
        (
            long intET_Id,
            int VD_Id,
            string ip_address,
            string Mem_Id,
            string I_product_Id
        )
        {

            bool result = false;
            StringBuilder oStringBuilder = null;
            oStringBuilder = new StringBuilder();
            StringBuilder strSQLAudit = null;
            strSQLAudit = new StringBuilder();
            IFINIQDBAccess oDB = null;
            bool isIdentSet = false;
            bool Audit = false;
            IDbDataParameter[] parameters = new IDbDataParameter[4];

            try
            {
                oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oDB.BeginTransaction(OnErrorAction.RollBack);

                isIdentSet = oDB.IsIdentitySet("entity_member_map", "entity_membermap_ID");

                // The intET_Id argument is replaced here, so the value the caller passes is not
                // used; the key bound for the insert and passed to the audit comes from
                // GetNextValue.
                intET_Id = DB_Com_Methods.GetNextValue(oDB, "entity_member_map", "entity_membermap_ID");

                oStringBuilder.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map " + DB_Com_Methods.WRLC() + " (");

                // The column name here and the @intET_Id value under the matching check below are
                // added or left out together, which keeps the column and value lists the same
                // length.
                if (!isIdentSet)
                {
                    oStringBuilder.AppendLine("entity_membermap_ID,");
                }

                oStringBuilder.AppendLine("entity_ID,");

                oStringBuilder.AppendLine("member_ID,");

                oStringBuilder.AppendLine("member_Type, ");

                oStringBuilder.AppendLine(" Misc5)");

                oStringBuilder.AppendLine(" ");

                oStringBuilder.AppendLine(" VALUES (");

                if (!isIdentSet)
                {
                    oStringBuilder.AppendLine("@intET_Id, ");
                }

                // VD_Id fills entity_ID, Mem_Id fills member_ID and the product id goes into
                // Misc5, which the read queries and the duplicate check filter on as the product.
                oStringBuilder.AppendLine("@VD_Id, ");

                oStringBuilder.AppendLine("@mem_Id, ");

                // The literal 'T' marks the row as a tenor, matching the Member_Type='T' filter of
                // the reads and the duplicate check.
                oStringBuilder.AppendLine(" 'T', ");

                oStringBuilder.AppendLine("@I_Product_Id )");

                // All four values are bound as strings, including the numeric ids, and @intET_Id
                // is bound even when the identity branch leaves it out of the SQL text.
                parameters[0] = oDB.GetINParameter("@intET_Id", intET_Id.ToString(), DbType.String);

                parameters[1] = oDB.GetINParameter("@VD_Id", VD_Id.ToString(), DbType.String);

                parameters[2] = oDB.GetINParameter("@mem_Id", Mem_Id, DbType.String);

                parameters[3] = oDB.GetINParameter("@I_product_Id", I_product_Id, DbType.String);

                if (oDB.ExecuteSQL(oStringBuilder.ToString(), parameters))
                {
                    // I_strOperation is set to 'I' just before the switch, so only its first case
                    // runs here, setting strIUDFlag to 'I' and strOldNewFlag to 'N' on the
                    // instance.
                    I_strOperation = "I";

                    switch (I_strOperation.ToUpper().Trim())
                    {
                        case "I":
                            strIUDFlag = "I";
                            strOldNewFlag = "N";
                            break;
                        case "UO":
                            strIUDFlag = "U";
                            strOldNewFlag = "O";
                            break;
                        case "D":
                            strIUDFlag = "D";
                            strOldNewFlag = "O";
                            break;
                        case "UN":
                            strIUDFlag = "U";
                            strOldNewFlag = "N";
                            break;
                    }



                    strSQLAudit.AppendLine("");

                    // The audit reads the new row back from Entity_Member_Map by its key, so it
                    // runs after the insert has executed; the user id comes from the strUserID
                    // field.
                    Audit = Get_Audit_Trail_Tenor_Definiton(I_strOperation, intET_Id.ToString(), ref strSQLAudit, ip_address, strUserID);

                    // The transaction commits only when both the insert and the audit report
                    // success; a false from either step rolls the transaction back.
                    if (Audit)
                    {
                        result = true;

                        oDB.CommitTransaction(OnErrorAction.RollBack, true);
                    }

                    else
                    {

                        result = false;

                        oDB.RollBackTransaction(true);

                    }

                }
                else
                {
                    result = false;

                    oDB.RollBackTransaction(true);

                }


                return result;

            }
            catch (Exception ex)
            {
                result = false;

                // Any exception rolls the transaction back before it is rethrown to the caller.
                oDB.RollBackTransaction(true);

                throw ex;

            }
            finally
            {

                oDB = null;

            }
        }

        /// <summary>
        /// This method is used to delete the tenor definition and input its audit trail
        /// </summary>
        /// <param name="strUserID"></param>
        /// <param name="ip_address"></param>
        /// <param name="_VD_Mem_Id"></param>
        internal bool DB_Delete_Tenor_Definiton(string strUserID, string ip_address, string _VD_Mem_Id)
        {

            bool result = false;
            StringBuilder sbl = null;
            StringBuilder strSQLAudit = null;
            strSQLAudit = new StringBuilder();
            IFINIQDBAccess oDB = null;
            StringBuilder oStringBuilder = new StringBuilder();

            oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {

                oDB.BeginTransaction(OnErrorAction.RollBack);

                sbl = new StringBuilder();

                // Deletes by Entity_MemberMap_Id; the placeholder is named @_ET_Mem_Id but
                // receives the _VD_Mem_Id argument.
                sbl.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map " + DB_Com_Methods.WRLC());

                sbl.AppendLine(" WHERE Entity_MemberMap_Id = @_ET_Mem_Id");


                // Setting 'D' makes the switch set the instance flags strIUDFlag to 'D' and
                // strOldNewFlag to 'O'.
                I_strOperation = "D";

                switch (I_strOperation.ToUpper().Trim())
                {
                    case "I":
                        strIUDFlag = "I";
                        strOldNewFlag = "N";
                        break;
                    case "UO":
                        strIUDFlag = "U";
                        strOldNewFlag = "O";
                        break;
                    case "D":
                        strIUDFlag = "D";
                        strOldNewFlag = "O";
                        break;
                    case "UN":
                        strIUDFlag = "U";
                        strOldNewFlag = "N";
                        break;
                }

                strSQLAudit.AppendLine("");

                // The audit runs before the DELETE because its INSERT ... SELECT copies the row
                // from Entity_Member_Map, and that row would be gone afterwards.
                bool Audit = Get_Audit_Trail_Tenor_Definiton(I_strOperation, _VD_Mem_Id, ref strSQLAudit, ip_address, strUserID);


                IDbDataParameter[] parameters = new IDbDataParameter[1];

                parameters[0] = oDB.GetINParameter("@_ET_Mem_Id", _VD_Mem_Id, DbType.String);


                // The DELETE runs only after a successful audit; if the audit returns false
                // nothing is deleted and the transaction is rolled back.
                if (Audit)
                {

                    if (oDB.ExecuteSQL(sbl.ToString(), parameters))
                    {
                        result = true;

                        oDB.CommitTransaction(OnErrorAction.RollBack, true);

                    }
                    else
                    {

                        result = false;

                        oDB.RollBackTransaction(true);

                    }
                }
                else
                {
                    result = false;

                    oDB.RollBackTransaction(true);

                }
                return result;

            }
            catch (Exception ex)
            {
                // An exception from binding the parameter or running the DELETE rolls the
                // transaction back and is then rethrown.
                oDB.RollBackTransaction(true);
                throw ex;
            }
            finally
            {

                oDB = null;
            }

        }

        /// <summary>
        /// This is used to input the Tenor Definition Audit trail
        /// </summary>
        /// <param name="I_strOperation"></param>
        /// <param name="_VD_Mem_Id"></param>
        /// <param name="o_strSQLAudit"></param>
        /// <param name="ip_address"></param>
        /// <param name="strUserID"></param>
        internal bool Get_Audit_Trail_Tenor_Definiton
        (
            string I_strOperation,
            string _VD_Mem_Id,
            ref StringBuilder o_strSQLAudit,
            string ip_address,
            string strUserID
        )
        {
            bool functionReturnValue;
            IFINIQDBAccess oDB = null;

            // The audit gets its own accessor from the factory instead of receiving the caller's
            // oDB.
            oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                // These locals shadow the instance fields of the same names, so the flags here
                // come from I_strOperation alone and the fields set by the callers are not read.
                string strIUDFlag = string.Empty;
                string strOldNewFlag = string.Empty;

                // The builder passed by ref is replaced, so any text the caller appended is
                // dropped and the caller's variable ends up holding the audit SQL.
                o_strSQLAudit = new StringBuilder();

                // An operation other than I, UO, D or UN leaves both flags empty and takes the
                // non-UN branch below.
                switch (I_strOperation.ToUpper().Trim())
                {
                    case "I":
                        strIUDFlag = "I";
                        strOldNewFlag = "N";
                        break;
                    case "UO":
                        strIUDFlag = "U";
                        strOldNewFlag = "O";
                        break;
                    case "D":
                        strIUDFlag = "D";
                        strOldNewFlag = "O";
                        break;
                    case "UN":
                        strIUDFlag = "U";
                        strOldNewFlag = "N";
                        break;
                }

                // 'UN' reuses the record's current highest Sequence_Id without adding one, or '1'
                // when the record has no log rows yet; for example with log rows at sequences 1 to
                // 3 it writes 3.
                if (I_strOperation.ToUpper().Trim() == "UN")
                {

                    o_strSQLAudit.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WRLC() + " ");

                    o_strSQLAudit.AppendLine(" (Audit_ID,");

                    o_strSQLAudit.AppendLine(" Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,");

                    o_strSQLAudit.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");

                    o_strSQLAudit.AppendLine(" SELECT");

                    // Audit_ID is one more than the largest Audit_ID in the whole log table, or 1
                    // when the table is empty; for example a maximum of 41 gives 42.
                    o_strSQLAudit.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WNLC() + " ) Audit_ID,");

                    o_strSQLAudit.AppendLine(" Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type,");

                    o_strSQLAudit.AppendLine(" @strIUDFlag ,@strOldNewFlag , @strUserID, GetDate(),");

                    o_strSQLAudit.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");

                    o_strSQLAudit.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log  " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id ) )  , ");

                    o_strSQLAudit.AppendLine(" @ip_address ");

                    // The SELECT copies the current Entity_Member_Map row, so one log row is
                    // written for the map row with the given id, and none if no such row exists.
                    o_strSQLAudit.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id)  ");

                }
                else
                {


                    o_strSQLAudit.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WRLC() + " ");

                    o_strSQLAudit.AppendLine(" (Audit_ID,");

                    o_strSQLAudit.AppendLine(" Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,");

                    o_strSQLAudit.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");

                    o_strSQLAudit.AppendLine(" SELECT");

                    o_strSQLAudit.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WNLC() + " ) Audit_ID,");

                    o_strSQLAudit.AppendLine(" Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type,");

                    o_strSQLAudit.AppendLine(" @strIUDFlag ,@strOldNewFlag , @strUserID , GetDate(),");

                    // A new insert, 'I' with 'N', starts its sequence at 1.
                    if ((strIUDFlag == "I" & strOldNewFlag == "N"))
                    {
                        o_strSQLAudit.AppendLine("1,");

                    }
                    else
                    {

                        // Other operations take the Sequence_Id of the record's most recent log
                        // row by Audit_Action_At and add one, so if the latest is 2 a delete logs
                        // 3; with no earlier log rows the subquery yields NULL.
                        o_strSQLAudit.AppendLine(" (SELECT Top 1 SEQ_ID = Sequence_ID + 1 ");

                        o_strSQLAudit.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log  " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id  In (@I_EntityMemberMap_Id) Order By Audit_Action_At Desc )  , ");
                    }

                    o_strSQLAudit.AppendLine(" @ip_address ");

                    o_strSQLAudit.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id)  ");

                }

                IDbDataParameter[] parameters = new IDbDataParameter[5];

                parameters[0] = oDB.GetINParameter("@strIUDFlag", strIUDFlag, DbType.String);

                parameters[1] = oDB.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);

                parameters[2] = oDB.GetINParameter("@strUserID", strUserID, DbType.String);

                // Every @I_EntityMemberMap_Id placeholder in both branches receives this same map
                // id.
                parameters[3] = oDB.GetINParameter("@I_EntityMemberMap_Id", _VD_Mem_Id, DbType.String);

                parameters[4] = oDB.GetINParameter("@ip_address", ip_address, DbType.String);

                // The result is whatever ExecuteSQL reports for the audit insert.
                functionReturnValue = oDB.ExecuteSQL(o_strSQLAudit.ToString(), parameters);

                return functionReturnValue;
            }
            catch (Exception)
            {
                // Any exception is swallowed and reported as false, and the insert and delete
                // callers treat false as a failed audit and roll back.
                return false;
            }
        }
    }
}
