/*
 * Reads and maintains identity document types per entity, together with the entity_member_map rows
 * that link each type to its entity under member type 'dt' and the audit log rows for both tables.
 * The read methods build SQL text with database-name prefixes, bind every value as a string
 * parameter and return the resulting DataTable. The two check methods look in customer details for
 * customers of the entity that already carry the document type, choosing between two query shapes
 * from the EnableCustomerSignatories entity setting. The write method inserts, updates or deletes
 * both tables inside one transaction and assigns new ids as MAX+1. It calls the two audit methods
 * after an insert, before and after an update, and before a delete, because each audit statement
 * copies the live row as it stands at that moment.
 */
using System;
using System.Data;
using System.Text;




using PelroRio.DataContracts;
using System.ServiceModel;

using PelroRio.SVCLib.Core;

using PelroRio.DataContracts.EntityMaster;

using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.EntityMapping.FX;

namespace PelroRio.Services.CustomerIDFormats.DB_Provider
{
    /// <summary>
    /// Data access for the identity document types each entity accepts. Every method opens its own
    /// accessor on DBN.CommonDBName, and most wrap failures in a plain Exception whose message names the
    /// method, so the original stack trace is lost to callers.
    /// </summary>
    internal class PelroRio_DB_Customer_Id_Format
    {
               
        /// <summary>
        /// Returns each document type of the entity joined to its entity name and to its member-map
        /// id, ordered by entity id. The id is bound as one string parameter inside IN (...);
        /// unlike the CSV lists in the methods below, it does not go through ParmsToList.
        /// </summary>
        internal DataTable DB_Get_Customer_Id_Format_Data(string I_Entity_Id)
        {
            StringBuilder strSQL = null;
            IFINIQDBAccess objData;
            IDbDataParameter[] arrPara = new IDbDataParameter[1];
            DataTable dtDoc_format_data = new DataTable("dtIdentity_Document_Types");
            try
            {                
                strSQL = new StringBuilder();
                // The Created At column is built in two parts. CONVERT style 13 cut to 11
                // characters gives day, month abbreviation and year, and REPLACE turns their
                // spaces into hyphens. The next line adds a space, the hh:mi:ss taken as the last
                // 8 of the first 20 characters of style 109, and the two-letter AM/PM suffix of
                // that style with no space before it.
                strSQL.AppendLine(" SELECT e.entity_name,d.*,em.entity_membermap_id,REPLACE(CONVERT(VARCHAR(11), d.created_at, 13), ' ', '-')");
                strSQL.AppendLine(" + ' '+Right(Left(convert(varchar(30), d.created_at, 109),20), 8)+ ''+Right(convert(varchar(30), d.created_at, 109), 2) AS 'Created At' ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types d " + DB_Com_Methods.WNLC() + ", ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master e  "+ DB_Com_Methods.WNLC() + ", ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map em  "+ DB_Com_Methods.WNLC());
                // The comma-joined tables become an inner join here: entity_master meets both
                // other tables on entity_id, and a document type meets its map row through
                // id_doc_type = member_id with member_type 'dt'. A type with no matching map row
                // is therefore not returned.
                strSQL.AppendLine(" WHERE (e.entity_id=d.entity_id and e.entity_id=em.entity_id and ");
                strSQL.AppendLine(" d.id_doc_type=em.member_id and em.member_type='dt' and e.entity_id in (@I_Entity_Id)  ) ");
                strSQL.AppendLine(" ORDER BY d.Entity_Id");                
                objData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrPara[0] = objData.GetINParameter("@I_Entity_Id", I_Entity_Id, DbType.String);
                dtDoc_format_data = objData.GetDataTable(strSQL.ToString(), arrPara);
                return dtDoc_format_data;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one rethrows the caught exception object itself
                // instead of wrapping its message.
                throw ex;
            }
            finally
            {
                // This only clears the local reference; no method in this class calls close or
                // dispose on the accessor.
                objData = null;
            }
        }

        /// <summary>
        /// Returns Entity_Id, Entity_Code and Entity_Name rows ordered by name. An EntityName of
        /// SYSADM gets every active, verified entity except seven reserved names; any other caller
        /// gets only the ids in CSV_MappedEntities.
        /// </summary>
        internal DataTable DB_Get_Entity(string EntityName, string CSV_MappedEntities)
        {
            StringBuilder strSQL = null;
            IFINIQDBAccess objData;
            IDbDataParameter[] arrPara = new IDbDataParameter[2];
            DataTable dtEventMC = new DataTable("dtEntity");
            try
            {                
                objData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The name is uppercased before the comparison, so "SysAdm" and "sysadm" both take
                // this branch. A null EntityName throws here, before any query runs, and reaches
                // the caller as the wrapped DB_Get_Entity error.
                if (EntityName.ToString().ToUpper() == ("SYSADM"))
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" select Entity_Id,Entity_Name,Entity_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master  "+ DB_Com_Methods.WNLC()+"");                    
                    strSQL.AppendLine(" where activeyn='y' and verifyyn='y' ");
                    // The seven names in this list are dropped even when active and verified.
                    // Adding a reserved name means extending this literal list.
                    strSQL.AppendLine(" AND Entity_Name NOT IN ('SysAdm','SysAut','EntAdm','EntAut','SupAdm','SupAut','SysReg') ");
                    strSQL.AppendLine(" order by entity_name");                    
                }
                else
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" Select Entity_Id,Entity_Code,Entity_Name ");
                    strSQL.AppendLine(" FROM ");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master "+ DB_Com_Methods.WNLC()+" ");
                    strSQL.AppendLine(" WHERE ");
                    // As in DB_Get_Doc_Code, ParmsToList splits the comma-separated id string
                    // into rows, so a list of several ids matches each of them.
                    strSQL.AppendLine(" Entity_ID in ( SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',') ) order by entity_name");
                }                

                // Both parameters are bound whichever branch built the SQL. The SYSADM query
                // refers to neither of them, and the other query uses only @CSV_MappedEntities.
                arrPara[0] = objData.GetINParameter("@CSV_MappedEntities", CSV_MappedEntities, DbType.String);
                arrPara[1] = objData.GetINParameter("@EntityName", EntityName, DbType.String);
                dtEventMC = objData.GetDataTable(strSQL.ToString(), arrPara);

                return dtEventMC;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_Entity : " + ex.Message);
            }
            finally
            {
                objData = null;
            }
        }

        /// <summary>
        /// Returns one Doc_Code column holding the distinct Misc2 values found on the document
        /// types of the listed entities or on their 'dt' member-map rows.
        /// </summary>
        internal DataTable DB_Get_Doc_Code(string CSV_MappedEntities)
        {
            StringBuilder strSQL = null;
            IFINIQDBAccess objData;
            IDbDataParameter[] arrPara = new IDbDataParameter[1];
            DataTable dtDocCode = new DataTable("dtDocCode");
            try
            {                
                objData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                strSQL.AppendLine(" SELECT DISTINCT (d.Misc2) AS Doc_Code ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types d "+ DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..entity_master e " + DB_Com_Methods.WNLC() + " ");
                // ISNULL(...,'') <> '' drops both NULL and empty-string codes, so blank codes
                // never appear in the list.
                strSQL.AppendLine(" WHERE ISNULL(d.Misc2 ,'') <> '' AND e.entity_id = d.entity_id AND e.Entity_ID in ( SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',') ) ");
                // UNION removes duplicates across the two halves, and the ORDER BY below sorts the
                // combined result. For example, codes A and B from the types and B and C from the
                // map give A, B, C.
                strSQL.AppendLine(" UNION ");
                strSQL.AppendLine(" SELECT DISTINCT(EM.Misc2) AS Doc_Code ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master e " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map em " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" WHERE ISNULL(EM.Misc2 ,'') <> '' AND e.entity_id = em.entity_id AND em.member_type = 'dt' AND e.Entity_ID in (  SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',') ) ");
                strSQL.AppendLine(" ORDER BY Doc_Code ");
                 

                arrPara[0] = objData.GetINParameter("@CSV_MappedEntities", CSV_MappedEntities, DbType.String);
                dtDocCode = objData.GetDataTable(strSQL.ToString(), arrPara);
                return dtDocCode;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_Doc_Code : " + ex.Message);
            }
            finally
            {
                objData = null;
            }
        }

        internal bool DB_IsValueExist(AppMode I_AppMode, CustomerIDFormat I_udtCustomer_Id_Format)
        {
            bool isExist = false;
            StringBuilder strSQL = null;
            // The accessor is created outside the try, so a failure to get it reaches the caller
            // unwrapped.
            IFINIQDBAccess objData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] arrPara = new IDbDataParameter[3];
            DataTable dtIsExist = new DataTable("dtrecExists");
            try
            {              
                // A transaction brackets what is only a read. It is rolled back when rows are
                // found and committed when none are, and the returned flag depends only on the row
                // count.
                objData.BeginTransaction(OnErrorAction.RollBack);
                arrPara[0] = objData.GetINParameter("@entity_id", I_udtCustomer_Id_Format.Entity_Id.ToString(), DbType.String);
                arrPara[1] = objData.GetINParameter("@Id_Doc_Type", I_udtCustomer_Id_Format.Document_Type, DbType.String);
                arrPara[2] = objData.GetINParameter("@Doc_Code", I_udtCustomer_Id_Format.Document_Code, DbType.String);
                
                if (I_AppMode == AppMode.Insert)
                {
                    strSQL = new StringBuilder();                    
                    // Insert check: an exact match on entity and type within
                    // Identity_Document_Types itself.
                    strSQL.AppendLine(" SELECT Id_Doc_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types "+ DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE Entity_Id=@entity_id AND Id_Doc_Type=@Id_Doc_Type ");
                }
                else if(I_AppMode == AppMode.Update)
                {
                    string strValue = null;
                    // The setting is read per entity, with "" passed as the last argument. The
                    // switch below uppercases the value, so "yes", "Y" and "y" all pick the
                    // signatory query.
                    strValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", I_udtCustomer_Id_Format.Entity_Id, "");
                     switch (strValue.ToUpper())
                    {
                         case "YES":
                         case "Y":
                                strSQL = new StringBuilder();
                                strSQL.AppendLine("select customerid,Signatory_CIN1,Signatory_CIN2,Signatory_CIN3,Signatory_CIN4,Signatory_CIN5 ");
                                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WNLC() + " ");
                                // Signatory query: a case-insensitive prefix match on each of the
                                // five signatory columns. For a type of "abc", len gives 3, so a
                                // Signatory_CIN2 of "ABC123" yields substring "ABC", and the
                                // upper-cased values "ABC" = "ABC" match, so that customer counts
                                // as a use.
                                strSQL.AppendLine(" where ( upper(substring(Signatory_CIN1,1,len(@Id_Doc_Type))) = upper(@Id_Doc_Type) ");
                                strSQL.AppendLine(" or upper(substring(Signatory_CIN2,1,len(@Id_Doc_Type))) = upper(@Id_Doc_Type) ");
                                strSQL.AppendLine(" or upper(substring(Signatory_CIN3,1,len(@Id_Doc_Type))) = upper(@Id_Doc_Type) ");
                                strSQL.AppendLine(" or upper(substring(Signatory_CIN4,1,len(@Id_Doc_Type))) = upper(@Id_Doc_Type) ");
                                strSQL.AppendLine(" or upper(substring(Signatory_CIN5,1,len(@Id_Doc_Type))) = upper(@Id_Doc_Type)) ");
                                strSQL.AppendLine(" and customer_entity_id=@entity_id ");
                                break;

                         case "NO":
                         case "N":
                                strSQL = new StringBuilder();
                                // Here each column is compared with LIKE, using the document type
                                // itself as the pattern. Unless the type contains % or _, this
                                // acts as an equality test under the column collation.
                                strSQL.AppendLine("SELECT ExternalKey,SMS1,SMS2,Jah_Id_Type3,Jah_Id_Type4,Jah_Id_Type5");
                                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WNLC() + " ");
                                strSQL.AppendLine(" WHERE (ExternalKey LIKE (@Id_Doc_Type) OR SMS1 LIKE @Id_Doc_Type OR SMS2 LIKE @Id_Doc_Type");
                                strSQL.AppendLine(" OR Jah_Id_Type3 LIKE @Id_Doc_Type OR Jah_Id_Type4 LIKE @Id_Doc_Type ");
                                strSQL.AppendLine(" OR Jah_Id_Type5 LIKE @Id_Doc_Type ) and customer_entity_id=@entity_id");
                              break;

                         // The default branch runs the same query as NO/N. Any other setting
                         // value, including an empty one, therefore gets the LIKE comparison
                         // rather than the signatory prefix match.
                         default:
                                strSQL = new StringBuilder();
                                strSQL.AppendLine("SELECT ExternalKey,SMS1,SMS2,Jah_Id_Type3,Jah_Id_Type4,Jah_Id_Type5 ");
                                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WNLC() + " ");
                                strSQL.AppendLine(" WHERE (ExternalKey LIKE @Id_Doc_Type  OR SMS1 LIKE @Id_Doc_Type OR SMS2 LIKE @Id_Doc_Type ");
                                strSQL.AppendLine(" OR Jah_Id_Type3 LIKE @Id_Doc_Type OR Jah_Id_Type4 LIKE @Id_Doc_Type OR Jah_Id_Type5 LIKE @Id_Doc_Type ) ");
                                strSQL.AppendLine(" and customer_entity_id=@entity_id ");
                              break;
                    }                    
                } 

                // The Update checks read CustomerDbName..CustomerDetails through the accessor
                // opened on the common database, relying on the database-prefixed table name.
                dtIsExist = objData.GetDataTable(strSQL.ToString(), arrPara);

                // A null table leaves isExist false and neither commits nor rolls back. Otherwise
                // one or more rows give true, and zero rows give false.
                if (dtIsExist != null)
                {
                    if (dtIsExist.Rows.Count > 0)
                    {
                        isExist = true;
                        objData.RollBackTransaction(true);
                    }
                    else
                    {
                        isExist = false;
                        objData.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                }
                return isExist;

            }
            catch (Exception ex)
            {
                isExist = false;
                objData.RollBackTransaction(true);
                throw new Exception("Error while : DB_IsValueExist : " + ex.Message);
            }
            finally
            {
                objData = null;
            }
        }

        /// <summary>
        /// Returns true only when no customer of the entity references the document type. It uses
        /// the same EnableCustomerSignatories choice and the same customer queries as the Update
        /// check in DB_IsValueExist, with the meaning reversed: any row found makes the type not
        /// deletable.
        /// </summary>
        internal bool DB_IsValidForDelete(CustomerIDFormat I_udtCustomer_Id_Format)
        {
            bool isValid = false;
            StringBuilder strSQL = null;
            IFINIQDBAccess objData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] arrPara = new IDbDataParameter[2];
            DataTable dtIsValid = new DataTable();
           
            try
            { 
                string strValue = null;
                strValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", I_udtCustomer_Id_Format.Entity_Id, "");

                objData.BeginTransaction(OnErrorAction.RollBack);
                arrPara[0] = objData.GetINParameter("@entity_id", I_udtCustomer_Id_Format.Entity_Id.ToString(), DbType.String);
                arrPara[1] = objData.GetINParameter("@Id_Doc_Type", I_udtCustomer_Id_Format.Document_Type, DbType.String);

                // The value is uppercased before the switch. YES/Y selects the signatory prefix
                // match, and every other value, including NO/N, selects the LIKE comparison.
                switch (strValue.ToUpper())
                {
                    case "YES":
                    case "Y":
                                strSQL = new StringBuilder();
                                strSQL.AppendLine(" select customerid,Signatory_CIN1,Signatory_CIN2,Signatory_CIN3,Signatory_CIN4,Signatory_CIN5 ");
                                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WNLC() + " ");
                                strSQL.AppendLine(" where ( upper(substring(Signatory_CIN1,1,len(@Id_Doc_Type))) = upper(@Id_Doc_Type)  ");
                                strSQL.AppendLine(" or upper(substring(Signatory_CIN2,1,len(@Id_Doc_Type))) = upper(@Id_Doc_Type) ");
                                strSQL.AppendLine(" or upper(substring(Signatory_CIN3,1,len(@Id_Doc_Type))) = upper(@Id_Doc_Type) ");
                                strSQL.AppendLine(" or upper(substring(Signatory_CIN4,1,len(@Id_Doc_Type))) = upper(@Id_Doc_Type) ");
                                strSQL.AppendLine(" or upper(substring(Signatory_CIN5,1,len(@Id_Doc_Type))) = upper(@Id_Doc_Type)) ");
                                strSQL.AppendLine(" and customer_entity_id=@entity_id ");
                        break;
                    case "NO":
                    case "N":
                                strSQL = new StringBuilder();
                                strSQL.AppendLine("SELECT ExternalKey,SMS1,SMS2,Jah_Id_Type3,Jah_Id_Type4,Jah_Id_Type5 ");
                                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WNLC() + " ");
                                strSQL.AppendLine("WHERE (ExternalKey LIKE @Id_Doc_Type OR SMS1 LIKE @Id_Doc_Type OR SMS2 LIKE @Id_Doc_Type  ");
                                strSQL.AppendLine(" OR Jah_Id_Type3 LIKE @Id_Doc_Type OR Jah_Id_Type4 LIKE @Id_Doc_Type OR Jah_Id_Type5 LIKE @Id_Doc_Type ) ");
                                strSQL.AppendLine(" and customer_entity_id=@entity_id ");
                        break;
                    default:
                                strSQL = new StringBuilder();
                                strSQL.AppendLine("SELECT ExternalKey,SMS1,SMS2,Jah_Id_Type3,Jah_Id_Type4,Jah_Id_Type5 ");
                                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WNLC() + " ");
                                strSQL.AppendLine(" WHERE (ExternalKey LIKE @Id_Doc_Type OR SMS1 LIKE @Id_Doc_Type OR SMS2 LIKE @Id_Doc_Type ");
                                strSQL.AppendLine(" OR Jah_Id_Type3 LIKE @Id_Doc_Type OR Jah_Id_Type4 LIKE @Id_Doc_Type  OR Jah_Id_Type5 LIKE @Id_Doc_Type ) ");
                                strSQL.AppendLine(" and customer_entity_id=@entity_id ");
                    break;
                }
                
                dtIsValid = objData.GetDataTable(strSQL.ToString(), arrPara);
                // Worked cases: zero rows return true and commit, one or more rows return false
                // and roll back, and a null table returns false.
                if (dtIsValid != null)
                {
                    if (dtIsValid.Rows.Count > 0)
                    {
                        isValid = false;
                        objData.RollBackTransaction(true);
                    }
                    else
                    {
                        isValid = true;
                        objData.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                }
                return isValid;
            }
            catch (Exception ex)
            {
                isValid = false;
                objData.RollBackTransaction(true);
                throw new Exception("Error while : DB_IsValidForDelete : " + ex.Message);
            }
            finally
            {
                objData = null;
            }
        }
        
        /// <summary>
        /// Applies one mode to both Identity_Document_Types and entity_member_map inside a single
        /// transaction on objData, and writes audit rows alongside. Each statement gets its own
        /// parameter array: 11 slots for the type insert, 3 for the map insert, 9 for the type
        /// update, 2 for the map update, and 1 for each delete. A mode other than Insert, Update or
        /// Delete matches no branch, so nothing runs.
        /// </summary>
        internal void DB_InsertUpdateDelete_Customer_Id_Format_Data(AppMode I_AppMode, CustomerIDFormat I_udtCustomer_Id_Format, string UserID, string ipaddress)
        {
            
            IFINIQDBAccess objData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] arrPara = new IDbDataParameter[11];
            IDbDataParameter[] arrPara2 = new IDbDataParameter[3];
            IDbDataParameter[] arrPara3 = new IDbDataParameter[1];
            IDbDataParameter[] arrPara4 = new IDbDataParameter[1];
            IDbDataParameter[] arrPara5 = new IDbDataParameter[2];
            IDbDataParameter[] arrPara6 = new IDbDataParameter[9];
            StringBuilder strSQL = null;
            int intDocId = 0;
            int intEntMemberMap_Id = 0;
            try
            {

                if (I_AppMode == AppMode.Insert)
                {
                    objData.BeginTransaction(OnErrorAction.RollBack);

                    strSQL = new StringBuilder();
                    // The next Identity_Doc_Id is ISNULL(MAX,0)+1: an empty table gives 1, and a
                    // largest id of 41 gives 42. The value is read inside the transaction and
                    // reused as the id for the insert audit call.
                    strSQL.AppendLine("SELECT ISNULL(MAX(Identity_Doc_Id),0)+1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types  "+ DB_Com_Methods.WNLC());
                    intDocId = objData.ExecuteIntegerScalar(strSQL.ToString());

                    strSQL = new StringBuilder();
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types "+ DB_Com_Methods.WRLC()+" (");
                    strSQL.AppendLine("Identity_Doc_Id,");
                    strSQL.AppendLine("Entity_Id , Id_Doc_Type,Id_Doc_Description,Created_At,Created_By,doc_no_format_type,doc_no_format,Misc1 ");
                    // The optional columns are added as follows: Misc2 only when Document_Code is
                    // not null, and Misc3 and Misc4 according to the string returned by ToString
                    // on IdType1 and IdType2. The same three conditions are repeated for the
                    // VALUES list and for the parameters. They must stay identical and in the same
                    // order, or the column and value lists stop lining up.
                    if (I_udtCustomer_Id_Format.Document_Code != null)
                    {
                        strSQL.AppendLine(",Misc2 ");
                    }
                    if (I_udtCustomer_Id_Format.IdType1.ToString() != null)
                    {
                        strSQL.AppendLine(",Misc3 ");
                    }
                    if (I_udtCustomer_Id_Format.IdType2.ToString() != null)
                    {
                        strSQL.AppendLine(",Misc4 ");
                    }
                    strSQL.AppendLine(" ) VALUES ( ");
                    strSQL.AppendLine(string.Empty + "@intDocId,");
                    strSQL.AppendLine("@entity_id,@Id_Doc_Type,@Id_Doc_Description,getdate(),@UserID,@Doc_No_Format_Type,@Doc_No_Format,@Misc1 ");
                    if (I_udtCustomer_Id_Format.Document_Code != null)
                    {
                        strSQL.AppendLine(",@Misc2 ");
                    }
                    if (I_udtCustomer_Id_Format.IdType1.ToString() != null)
                    {
                        strSQL.AppendLine(",@Misc3 ");
                    }
                    if (I_udtCustomer_Id_Format.IdType2.ToString() != null)
                    {
                        strSQL.AppendLine(",@Misc4 ");
                    }
                    strSQL.AppendLine(" )");

                    // Every value, including the numeric ids, is passed as DbType.String, which
                    // leaves the conversion to the database. Misc1 holds IndividualNonIndividual,
                    // and created_at comes from getdate() on the server.
                    arrPara[0] = objData.GetINParameter("@intDocId", intDocId.ToString(), DbType.String);
                    arrPara[1] = objData.GetINParameter("@entity_id", I_udtCustomer_Id_Format.Entity_Id.ToString(), DbType.String);
                    arrPara[2] = objData.GetINParameter("@Id_Doc_Type", I_udtCustomer_Id_Format.Document_Type, DbType.String);
                    arrPara[3] = objData.GetINParameter("@Id_Doc_Description", I_udtCustomer_Id_Format.Description, DbType.String);
                    arrPara[4] = objData.GetINParameter("@UserID", UserID, DbType.String);
                    arrPara[5] = objData.GetINParameter("@Doc_No_Format_Type", I_udtCustomer_Id_Format.Doc_Format_No_Type, DbType.String);
                    arrPara[6] = objData.GetINParameter("@Doc_No_Format", I_udtCustomer_Id_Format.Doc_Format_No, DbType.String);
                    arrPara[7] = objData.GetINParameter("@Misc1", I_udtCustomer_Id_Format.IndividualNonIndividual, DbType.String);
                    // When a condition is false, its slot in arrPara stays null, while the array
                    // keeps all 11 entries.
                    if (I_udtCustomer_Id_Format.Document_Code != null)
                    {
                        arrPara[8] = objData.GetINParameter("@Misc2", I_udtCustomer_Id_Format.Document_Code, DbType.String);
                    }
                    if (I_udtCustomer_Id_Format.IdType1.ToString() != null)
                    {
                        arrPara[9] = objData.GetINParameter("@Misc3", I_udtCustomer_Id_Format.IdType1.ToString(), DbType.String);
                    }
                    if (I_udtCustomer_Id_Format.IdType2.ToString() != null)
                    {
                        arrPara[10] = objData.GetINParameter("@Misc4", I_udtCustomer_Id_Format.IdType2.ToString(), DbType.String);
                    }

                    objData.ExecuteSQL(strSQL.ToString(), arrPara);

                    strSQL = new StringBuilder();
                    // A second MAX+1 id is drawn from entity_member_map. It is inserted only when
                    // the column is not an identity, which is checked below, and it is the id
                    // handed to the map audit call.
                    strSQL.AppendLine("SELECT ISNULL(MAX(entity_membermap_id),0)+1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map  "+ DB_Com_Methods.WNLC());
                    intEntMemberMap_Id = objData.ExecuteIntegerScalar(strSQL.ToString());
                    
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("insert into " + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map "+ DB_Com_Methods.WRLC()+" (");                    
                    // IsIdentitySet is asked twice with the same arguments, once for the column
                    // list and once for the values list. Both answers must agree, or the column
                    // and value counts differ.
                    if (!objData.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map","Entity_MemberMap_Id"))
                    {
                        strSQL.AppendLine("Entity_MemberMap_Id,");
                    }
                    strSQL.AppendLine("entity_id,member_id,member_type) ");
                    strSQL.AppendLine("values(");
                    if (!objData.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map", "Entity_MemberMap_Id"))
                    {
                        strSQL.AppendLine("");
                        strSQL.AppendLine("@intEntMemberMap_Id,");
                    }
                    // member_type is the literal 'DT' and member_id is the document type string,
                    // so the map row points at the type by its value rather than by
                    // Identity_Doc_Id.
                    strSQL.AppendLine("@entity_id,@Id_Doc_Type,'DT') ");
                    
                    arrPara2[0] = objData.GetINParameter("@intEntMemberMap_Id", intEntMemberMap_Id.ToString(), DbType.String);
                    arrPara2[1] = objData.GetINParameter("@entity_id", I_udtCustomer_Id_Format.Entity_Id.ToString(), DbType.String);
                    arrPara2[2] = objData.GetINParameter("@Id_Doc_Type", I_udtCustomer_Id_Format.Document_Type, DbType.String);
                    objData.ExecuteSQL(strSQL.ToString(), arrPara2);                  
                    
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("");
                    
                    // Both audit statements copy from the live tables, so these calls must come
                    // after the two inserts. Each opens its own accessor, and any exception they
                    // raise lands in the catch below, which rolls objData back.
                    Get_Audit_Trail_Customer_Id_Format("I", Convert.ToString(intDocId), ipaddress,UserID);

                    Get_Audit_Trail_Entity_Login_Map("I", Convert.ToString(intEntMemberMap_Id), ipaddress, UserID);

                    objData.CommitTransaction(OnErrorAction.RollBack, true);
                }

                else if (I_AppMode == AppMode.Update)
                {

                    // The "UO" calls run before the UPDATE statements to record the old values,
                    // and the "UN" calls run after them to record the new ones. Swapping the order
                    // would log the wrong state under each flag.
                    objData.BeginTransaction(OnErrorAction.RollBack);
                        Get_Audit_Trail_Customer_Id_Format("UO", Convert.ToString(I_udtCustomer_Id_Format.Identity_Doc_Id), ipaddress,UserID);
                        Get_Audit_Trail_Entity_Login_Map("UO", Convert.ToString(I_udtCustomer_Id_Format.Entity_MemberMap_Id), ipaddress, UserID);

                        // Each optional Misc assignment is added under the same condition as its
                        // parameter below. The row is chosen by Identity_Doc_Id from the contract,
                        // and Entity_Id and the Created_ columns are never changed by an update.
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types " + DB_Com_Methods.WRLC() + " set ");
                        strSQL.AppendLine("id_doc_type=@Id_Doc_Type, ");
                        strSQL.AppendLine("id_doc_description=@Id_Doc_Description, ");
                        strSQL.AppendLine("doc_no_format_type=@Doc_No_Format_Type, ");
                        strSQL.AppendLine("doc_no_format=@Doc_No_Format, ");
                        strSQL.AppendLine("Misc1=@Misc1, ");
                        if (I_udtCustomer_Id_Format.Document_Code != null)
                        {
                            strSQL.AppendLine("Misc2=@Misc2, ");
                        }
                        if (I_udtCustomer_Id_Format.IdType1.ToString() != null)
                        {
                            strSQL.AppendLine("Misc3=@Misc3, ");
                        }
                        if (I_udtCustomer_Id_Format.IdType2.ToString() != null)
                        {
                            strSQL.AppendLine("Misc4=@Misc4 ");
                        }
                        strSQL.AppendLine("where identity_doc_id=@Identity_Doc_Id ");
                        
                        arrPara6[0] = objData.GetINParameter("@Id_Doc_Type", I_udtCustomer_Id_Format.Document_Type, DbType.String);
                        arrPara6[1] = objData.GetINParameter("@Id_Doc_Description", I_udtCustomer_Id_Format.Description, DbType.String);
                        arrPara6[2] = objData.GetINParameter("@Doc_No_Format_Type", I_udtCustomer_Id_Format.Doc_Format_No_Type, DbType.String);
                        arrPara6[3] = objData.GetINParameter("@Doc_No_Format", I_udtCustomer_Id_Format.Doc_Format_No, DbType.String);
                        arrPara6[4] = objData.GetINParameter("@Misc1", I_udtCustomer_Id_Format.IndividualNonIndividual, DbType.String);
                        if (I_udtCustomer_Id_Format.Document_Code != null)
                        {
                            arrPara6[5] = objData.GetINParameter("@Misc2", I_udtCustomer_Id_Format.Document_Code, DbType.String);
                        }
                        if (I_udtCustomer_Id_Format.IdType1.ToString() != null)
                        {
                            arrPara6[6] = objData.GetINParameter("@Misc3", I_udtCustomer_Id_Format.IdType1.ToString(), DbType.String);
                        }
                        if (I_udtCustomer_Id_Format.IdType2.ToString() != null)
                        {
                            arrPara6[7] = objData.GetINParameter("@Misc4", I_udtCustomer_Id_Format.IdType2.ToString(), DbType.String);
                        }
                        arrPara6[8] = objData.GetINParameter("@Identity_Doc_Id", I_udtCustomer_Id_Format.Identity_Doc_Id.ToString(), DbType.String);
                        objData.ExecuteSQL(strSQL.ToString(), arrPara6);

                        // The map row takes the new document type string, so the join id_doc_type
                        // = member_id used by DB_Get_Customer_Id_Format_Data still holds after a
                        // type is renamed.
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map "+ DB_Com_Methods.WRLC()+" set ");
                        strSQL.AppendLine("member_id=@Id_Doc_Type ");
                        strSQL.AppendLine("where entity_membermap_id=@Entity_MemberMap_Id");
                        arrPara5[0] = objData.GetINParameter("@Id_Doc_Type", I_udtCustomer_Id_Format.Document_Type, DbType.String);
                        arrPara5[1] = objData.GetINParameter("@Entity_MemberMap_Id", I_udtCustomer_Id_Format.Entity_MemberMap_Id.ToString(), DbType.String);
                        objData.ExecuteSQL(strSQL.ToString(), arrPara5);

                        // Uses the same ids as the "UO" calls, so the old and new log rows
                        // describe the same records.
                        Get_Audit_Trail_Customer_Id_Format("UN", Convert.ToString(I_udtCustomer_Id_Format.Identity_Doc_Id), ipaddress,UserID);

                        Get_Audit_Trail_Entity_Login_Map("UN", Convert.ToString(I_udtCustomer_Id_Format.Entity_MemberMap_Id), ipaddress, UserID);
                                    
                    objData.CommitTransaction(OnErrorAction.RollBack, true);

                }
                else if (I_AppMode == AppMode.Delete)
                {

                    objData.BeginTransaction(OnErrorAction.RollBack);
                        // Audit rows are written first because the log statements select from the
                        // rows about to be removed; after the deletes they would insert nothing.
                        Get_Audit_Trail_Customer_Id_Format("D", Convert.ToString(I_udtCustomer_Id_Format.Identity_Doc_Id), ipaddress,UserID);
                        Get_Audit_Trail_Entity_Login_Map("D", Convert.ToString(I_udtCustomer_Id_Format.Entity_MemberMap_Id), ipaddress, UserID);


                        strSQL = new StringBuilder();
                        // Both deletes go by the ids carried in the contract, not by entity or
                        // type, so a stale Identity_Doc_Id or Entity_MemberMap_Id removes nothing
                        // without raising an error.
                        strSQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types with (rowlock)");
                        strSQL.AppendLine(" WHERE Identity_Doc_Id=@Identity_Doc_Id");
                        arrPara3[0] = objData.GetINParameter("@Identity_Doc_Id", I_udtCustomer_Id_Format.Identity_Doc_Id.ToString(), DbType.String);
                        objData.ExecuteSQL(strSQL.ToString(), arrPara3);

                        strSQL = new StringBuilder();
                        strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map with (rowlock)");
                        strSQL.AppendLine("WHERE entity_membermap_id=@Entity_MemberMap_Id");
                        arrPara4[0] = objData.GetINParameter("@Entity_MemberMap_Id", I_udtCustomer_Id_Format.Entity_MemberMap_Id.ToString(), DbType.String);
                        objData.ExecuteSQL(strSQL.ToString(), arrPara4);
                        objData.CommitTransaction(OnErrorAction.RollBack, true);

                }
                
            }
            catch (Exception ex)
            {
                // Any failure, including one from the audit methods, rolls back objData and
                // rethrows. The message names DB_InsertUpdateDelete_Event_DocumentType, not this
                // method.
                objData.RollBackTransaction(true);
                throw new Exception("Error while : DB_InsertUpdateDelete_Event_DocumentType : " + ex.Message);
            }
            finally
            {
                objData = null;
            }
        }
       
        /// <summary>
        /// Appends rows to Identity_Document_Types_Log copied from every Identity_Document_Types
        /// row with the given id, adding action flags, user, server time, IP and a sequence number.
        /// If no row has that id, the INSERT ... SELECT adds nothing. It returns the result of
        /// ExecuteSQL, which the callers in this class ignore.
        /// </summary>
        internal bool Get_Audit_Trail_Customer_Id_Format(string I_strOperation, string I_Identity_Id, string ipaddress, string strUserID)
        {            
            IFINIQDBAccess objData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] arrPara = new IDbDataParameter[6];
            try
            {
                
                string strType = string.Empty;
                string strOldNewFlag = string.Empty;
                StringBuilder strSQL = null;
                // Slots 0, 1, 2 and 5 are filled first, and slots 3 and 4 are filled after the
                // switch computes their values. @I_strOperation is bound, but neither statement
                // refers to it.
                arrPara[0] = objData.GetINParameter("@I_strOperation", I_strOperation, DbType.String);
                arrPara[1] = objData.GetINParameter("@I_Identity_Id", I_Identity_Id, DbType.String);
                arrPara[2] = objData.GetINParameter("@ipaddress", ipaddress, DbType.String);
                arrPara[5] = objData.GetINParameter("@strUserID", strUserID, DbType.String);
                
                switch (I_strOperation.ToUpper().Trim())
                {
                    case "I":
                        strType = "I";
                        strOldNewFlag = "N";
                        break;
                    case "UO":
                        strType = "U";
                        strOldNewFlag = "O";
                        break;
                    case "D":
                        strType = "D";
                        strOldNewFlag = "O";
                        break;
                    case "UN":
                        strType = "U";
                        strOldNewFlag = "N";
                        break;
                }

                arrPara[3] = objData.GetINParameter("@strIUDFlag", strType, DbType.String);
                arrPara[4] = objData.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
               
                if (I_strOperation.ToUpper().Trim() == "UN")
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types_Log " + DB_Com_Methods.WRLC() + " ");
                    strSQL.AppendLine(" (AuditID,");
                    strSQL.AppendLine("Identity_Doc_Id,Entity_Id,Id_Doc_Type,Id_Doc_Description,Created_At,");
                    strSQL.AppendLine(" Created_By,Doc_No_Format_Type,Doc_No_Format,Misc1,Misc2,");
                    strSQL.AppendLine(" IUDType, Old_New_Flag, AuditActionBy, AuditActionAt, SequenceId, AuditIp,Misc3,Misc4) ");
                    strSQL.AppendLine(" SELECT");
                    // AuditID is the largest AuditID in the whole log plus one, or 1 when the log
                    // is empty, so it runs across all documents rather than per id.
                    strSQL.AppendLine(" (SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM ");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types_Log " + DB_Com_Methods.WNLC() + " ) AuditID,");
                    strSQL.AppendLine(" Identity_Doc_Id,Entity_Id,Id_Doc_Type,Id_Doc_Description,Created_At,");
                    strSQL.AppendLine(" Created_By,Doc_No_Format_Type,Doc_No_Format,Misc1,Misc2,");
                    strSQL.AppendLine(" @strIUDFlag,@strOldNewFlag , @strUserID, GetDate(),");
                    // For UN, the sequence is the largest SequenceID already logged for this id,
                    // not one more. The new-values row therefore shares its number with the "UO"
                    // row written just before the update. Trace: an insert logs 1, an update logs
                    // UO as 2 and UN as 2, and a later delete logs 3. The fallback '1' applies
                    // when the id has no log rows yet.
                    strSQL.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(SequenceID) IS NULL THEN '1' ELSE MAX(SequenceID) END");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types_Log " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where Identity_Doc_Id In (@I_Identity_Id) )  , ");
                    strSQL.AppendLine(" @ipaddress ,Misc3,Misc4  ");
                    strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where Identity_Doc_Id In (@I_Identity_Id)  ");
                }
                else
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types_Log " + DB_Com_Methods.WRLC() + " ");
                    strSQL.AppendLine(" (AuditID,");
                    strSQL.AppendLine("Identity_Doc_Id,Entity_Id,Id_Doc_Type,Id_Doc_Description,Created_At,");
                    strSQL.AppendLine(" Created_By,Doc_No_Format_Type,Doc_No_Format,Misc1,Misc2,");
                    strSQL.AppendLine(" IUDType, Old_New_Flag, AuditActionBy, AuditActionAt, SequenceId, AuditIp,Misc3,Misc4) ");
                    strSQL.AppendLine(" SELECT");
                    strSQL.AppendLine(" (SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types_Log " + DB_Com_Methods.WNLC() + " ) AuditID,");
                    strSQL.AppendLine("Identity_Doc_Id,Entity_Id,Id_Doc_Type,Id_Doc_Description,Created_At,");
                    strSQL.AppendLine(" Created_By,Doc_No_Format_Type,Doc_No_Format,Misc1,Misc2,");
                    strSQL.AppendLine(" @strIUDFlag ,@strOldNewFlag , @strUserID, GetDate(),");
                    
                    
                    // An insert always starts its document sequence at the literal 1.
                    if (strType == "I" && strOldNewFlag == "N")
                    {
                        strSQL.AppendLine("1,");
                    }
                    else
                    {
                        // For UO, D and unknown codes, the sequence is one more than that of this
                        // id's most recent log row by AuditActionAt.
                        strSQL.AppendLine(" (SELECT Top 1 SEQ_ID = SequenceID + 1 ");
                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types_Log " + DB_Com_Methods.WNLC());
                        strSQL.AppendLine(" Where Identity_Doc_Id  In (@I_Identity_Id ) Order By AuditActionAt Desc )  , ");
                    }
                    strSQL.AppendLine(" @ipaddress,Misc3,Misc4  ");
                    strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where Identity_Doc_Id In (@I_Identity_Id)  ");
                }
                
                // Runs on this method's own accessor, not on the transaction accessor of the
                // caller.
                return objData.ExecuteSQL(strSQL.ToString(), arrPara);
            }
            catch (Exception ex)
            {

                throw new Exception("Error while : Get_Audit_Trail_Customer_Id_Format : " + ex.Message);
                
            }
        }

        /// <summary>
        /// Writes the same audit pattern for Entity_Member_Map into Entity_Member_Map_Log, whose
        /// columns use underscored names (Audit_ID, Sequence_Id, Audit_Action_At). The source
        /// Entity_Id lands in EMM_Entity_Id, and Misc3 is copied from the map row.
        /// </summary>
        internal bool Get_Audit_Trail_Entity_Login_Map(string I_strOperation, string I_EntityMemberMap_Id, string ipaddress, string strUserID)
        {
            IFINIQDBAccess objData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] arrPara = new IDbDataParameter[6];
            try
            {

                string strType = string.Empty;
                string strOldNewFlag = string.Empty;
                StringBuilder strSQL = null;
                arrPara[0] = objData.GetINParameter("@I_strOperation", I_strOperation, DbType.String);
                arrPara[1] = objData.GetINParameter("@I_EntityMemberMap_Id", I_EntityMemberMap_Id, DbType.String);
                arrPara[2] = objData.GetINParameter("@ipaddress", ipaddress, DbType.String);
                arrPara[5] = objData.GetINParameter("@strUserID", strUserID, DbType.String);

                // This mapping must match the one in Get_Audit_Trail_Customer_Id_Format, because
                // the write method sends both methods the same code for each change.
                switch (I_strOperation.ToUpper().Trim())
                {
                    case "I":
                        strType = "I";
                        strOldNewFlag = "N";
                        break;
                    case "UO":
                        strType = "U";
                        strOldNewFlag = "O";
                        break;
                    case "D":
                        strType = "D";
                        strOldNewFlag = "O";
                        break;
                    case "UN":
                        strType = "U";
                        strOldNewFlag = "N";
                        break;
                }

                arrPara[3] = objData.GetINParameter("@strIUDFlag", strType, DbType.String);
                arrPara[4] = objData.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);

                if (I_strOperation.ToUpper().Trim() == "UN")
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WRLC() + " ");
                    strSQL.AppendLine(" (Audit_ID,");
                    strSQL.AppendLine(" Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,");
                    strSQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip,Misc3) ");
                    strSQL.AppendLine(" SELECT");
                    // Audit_ID is numbered across the whole map log: its largest value plus one,
                    // or 1 when the log is empty.
                    strSQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WNLC() + " ) Audit_ID,");
                    strSQL.AppendLine(" Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type,");
                    strSQL.AppendLine(" @strIUDFlag,@strOldNewFlag,@strUserID , GetDate(),");
                    // As in the document log, UN reuses the largest Sequence_ID for this map id,
                    // so it pairs with the preceding UO row.
                    strSQL.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id) )  , ");
                    strSQL.AppendLine(" @ipaddress,Misc3  ");
                    strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id)  ");
                }
                else
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WRLC() + " ");
                    strSQL.AppendLine(" (Audit_ID,");
                    strSQL.AppendLine(" Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,");
                    strSQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip,Misc3) ");
                    strSQL.AppendLine(" SELECT");
                    strSQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WNLC() + " ) Audit_ID,");
                    strSQL.AppendLine(" Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type,");
                    strSQL.AppendLine(" @strIUDFlag ,@strOldNewFlag ,@strUserID, GetDate(),");


                    // An insert starts the map row sequence at 1.
                    if (strType == "I" && strOldNewFlag == "N")
                    {
                        strSQL.AppendLine("1,");
                    }
                    else
                    {
                        // UO and D take one more than the sequence of the newest log row for this
                        // map id by Audit_Action_At.
                        strSQL.AppendLine(" (SELECT Top 1 SEQ_ID = Sequence_ID + 1 ");
                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id  In (@I_EntityMemberMap_Id) Order By Audit_Action_At Desc ), ");
                    }
                    strSQL.AppendLine(" @ipaddress,Misc3  ");
                    strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id)  ");
                }
                // Returns the result of ExecuteSQL; the callers in this class ignore it, and a
                // failure surfaces only as the exception below.
                return objData.ExecuteSQL(strSQL.ToString(), arrPara);
            }
            catch (Exception ex)
            {

                // Only the message is kept, prefixed with this method name, before the exception
                // passes up to the caller's catch.
                throw new Exception("Error while : Get_Audit_Trail_Entity_Login_Map : " + ex.Message);
                
            }
        }

    }
}
