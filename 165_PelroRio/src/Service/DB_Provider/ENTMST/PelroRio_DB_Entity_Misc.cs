/*
 * Reads and writes the links between an entity and its members by building SQL text and running it
 * through a single accessor that is created on first use. DBGetEntityName lists entities.
 * DBGetBookData lists the members of one kind for an entity, marking which ones are already
 * linked. DBDeleteEntityMemberMap removes all links of one kind for an entity, and DBInserData
 * adds new links from a batch of rows. The insert never removes existing links, so replacing a set
 * of links means deleting that type for the entity first.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using PelroRio.SVCLib.Core.Com;

using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.EntityMapping.FX;
using PelroRio.DataContracts;
namespace PelroRio.Service.DB_Provider.ENTMST
{
    /// <summary>
    /// Data access for entity-to-member mappings: books (B), customer types (CT), identity document
    /// types (DT) and languages (LNG). Every query addresses tables through database names taken
    /// from PELRORIO_DBN, so the same SQL runs against whichever databases that instance reports.
    /// </summary>
    public class PelroRio_DB_Entity_Misc
    {
        /// <summary>
        /// Created by whichever method runs first, using the accessor for DBN.CommonDBName, and
        /// then kept for later calls on the same instance. No method resets it.
        /// </summary>
        private IFINIQDBAccess oDBAccess;
        /// <summary>
        /// This function get the data from enity_Master and assigned to the return variable
        /// </summary>
        /// <returns>
        /// EntityMisc[]
        /// </returns>
        internal EntityMisc[] DBGetEntityName()
        {
            // This empty table is what gets converted and returned when the existence check below
            // fails and no query runs.
            DataTable oDT = new DataTable("Dummy");
            try
            {

                StringBuilder oSBSQL = new StringBuilder();
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // When Entity_Master is absent the query is skipped and the empty placeholder
                // table is converted, so the caller gets the result of ToList for no rows instead
                // of an exception.
                if (oDBAccess.IsTableExists("Entity_Master".Trim()))
                {
                    // Table names are written as database..table. The database part comes from
                    // PELRORIO_DBN, and the empty schema part makes SQL Server use the default
                    // schema.
                    oSBSQL.Append("Select Entity_ID,Entity_Code,Entity_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH(NOLOCK)  ");
                    // Each pattern matches its text anywhere in the name, not only at the start,
                    // so any entity whose name contains sys, aut or reg anywhere is left out.
                    oSBSQL.Append(" Where entity_name not like '%sys%' AND ");
                    oSBSQL.Append(" entity_name not like '%aut%' and entity_name not like '%reg%' ");
                    oDT = oDBAccess.GetDataTable(oSBSQL.ToString());

                }

                List<EntityMisc> arList = null;
                arList = oDT.ToList<EntityMisc>();

                return arList.ToArray();

            }
            catch (Exception e)
            {
                // Every failure, including a missing accessor or a failed query, reaches the
                // caller wrapped in PelroRioServiceException.
                throw new PelroRioServiceException(e);
            }
            finally
            {

                oDT = null;

            }
        }
        /// <summary>
        /// This function gets the members (books, customer types, document types or languages) with their mapping to the given entity
        /// </summary>
        /// <returns>
        /// EntityMisc[]
        /// </returns>
        internal EntityMisc[] DBGetBookData(string I_strSearch, string I_ObjectType)
        {
            DataTable oDT = new DataTable("Dummy");
            try
            {

                StringBuilder oSBSQL = new StringBuilder();
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The check looks for Entity_Member_Map even when I_ObjectType is LNG, although
                // the LNG query reads entity_language_map instead. If the check fails, no query
                // runs and the empty placeholder table is converted.
                if (oDBAccess.IsTableExists("Entity_Member_Map".Trim()))
                {

                    // The type code is compared exactly and case-sensitively with B, CT, DT and
                    // LNG. Each query returns a click bit that is always 0. It also returns a
                    // CheckEntity column, which holds the entity id when the member is already
                    // linked to the searched entity and null when it is not.
                    if (I_ObjectType == "B")
                    {


                        // Books come from BookDetails in the DCD database rather than the common
                        // one. Only books whose Book_Entity_Id equals the searched entity are
                        // listed.
                        oSBSQL.Append(" SELECT CAST(0 as bit) As click,bd.bookid,BD.BookName,BD.Book_Entity_Id,EMM.Entity_Id AS CheckEntity ");
                        oSBSQL.AppendLine(" From " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD With (Nolock) Left Join " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM ");
                        // Both ids are converted to varchar so the join compares them as text,
                        // whatever their column types. The Member_Type and Entity_Id tests sit in
                        // the ON clause, not the WHERE clause, so a book with no link still
                        // appears with a null CheckEntity; moving them into WHERE would drop every
                        // unlinked book.
                        oSBSQL.AppendLine(" ON convert(VARCHAR, BD.BookId) = convert(VARCHAR, EMM.Member_Id)");
                        oSBSQL.AppendLine(" AND EMM.Member_Type ='B'");
                        oSBSQL.AppendLine(" AND EMM.Entity_Id = '" + EscapeSql(I_strSearch) + "' Where bd.book_entity_id = '" + EscapeSql(I_strSearch) + "'");
                    }
                    else if (I_ObjectType == "CT")
                    {
                        oSBSQL.Append(" SELECT CAST(0 as bit) As click, d.customer_type_id, d.customer_type,EMM.Entity_Id AS CheckEntity ");
                        oSBSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..customer_types d With (Nolock) left join " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM With (Nolock)");
                        oSBSQL.AppendLine(" ON convert(varchar, d.customer_type_Id)= convert(varchar, EMM.Member_Id)");
                        // As with books, these filters belong to the join, so unlinked customer
                        // types stay in the list, and the WHERE clause keeps only the types owned
                        // by the entity.
                        oSBSQL.AppendLine(" AND EMM.Member_Type='CT'");
                        oSBSQL.AppendLine(" AND EMM.Entity_Id = '" + EscapeSql(I_strSearch) + "' Where d.entity_id = '" + EscapeSql(I_strSearch) + "'");
                    }
                    else if (I_ObjectType == "DT")
                    {
                        // The alias id_doc_type is the same field name that DBInserData reads
                        // member_id from for DT rows.
                        oSBSQL.Append(" SELECT CAST(0 as bit) As click,d.Identity_Doc_Id AS id_doc_type, d.id_doc_description ,EMM.Entity_Id AS CheckEntity ");
                        oSBSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..identity_document_types d With (Nolock) left join " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM With (Nolock)");
                        oSBSQL.AppendLine(" ON convert(varchar, d.Identity_Doc_Id)=convert(varchar, EMM.Member_Id)");
                        oSBSQL.AppendLine(" AND EMM.Member_Type='DT'");
                        oSBSQL.AppendLine(" AND EMM.Entity_Id = '" + EscapeSql(I_strSearch) + "' Where d.entity_id = '" + EscapeSql(I_strSearch) + "'");
                    }
                    else if (I_ObjectType == "LNG")
                    {
                        // Language links come from entity_language_map rather than
                        // Entity_Member_Map. There is no WHERE clause, so every language is listed
                        // whatever entity is searched, and CheckEntity is filled only for the
                        // languages linked to it.
                        oSBSQL.Append(" Select cast(0 as bit) as click, LM.language_id,LM.language_name,ELM.Entity_Id  AS CheckEntity   ");
                        oSBSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..language_master LM with (nolock) left join " + PELRORIO_DBN.Instance().CommonDBName + "..entity_language_map ELM with (nolock)");
                        oSBSQL.AppendLine(" ON convert(varchar,LM.Language_Id) = convert(varchar,ELM.Language_Id)");
                        oSBSQL.AppendLine(" AND ELM.Entity_Id = '" + EscapeSql(I_strSearch) + "' ");
                    }
                    oDT = oDBAccess.GetDataTable(oSBSQL.ToString());

                }
                List<EntityMisc> arList = null;
                arList = oDT.ToList<EntityMisc>();
                return arList.ToArray();

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {

                oDT = null;

            }
        }
        /// <summary>
        /// Function is to delete mapping data.
        /// </summary>
        /// <returns>
        /// bool
        /// </returns>
        internal bool DBDeleteEntityMemberMap(string strMemeberType, string entityId)
        {
            System.Data.DataTable oDT = new System.Data.DataTable("Dummy");
            DataTable oDtDocMap = new DataTable("DocMap");
            bool IsExec = false;
            bool IsExec2 = false;
            try
            {
                StringBuilder oSBSQL = new StringBuilder();
                StringBuilder oSBSQL2 = new StringBuilder();
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // strMemeberType is written into the SQL without escaping, but only inside the
                // case it matched, so the text is always one of the four literals. Any other code
                // runs no statement, and the method returns false.
                switch (strMemeberType)
                {
                    case "B":
                        // Unlike the reads, these table names have no database prefix, so they
                        // resolve in the database the accessor is connected to. Every link of this
                        // type for the entity is removed, not one member at a time.
                        oSBSQL.Append("delete from entity_member_map where member_type ='" + strMemeberType + "' And entity_id ='" + EscapeSql(entityId) + "'");
                        IsExec = oDBAccess.ExecuteSQL(oSBSQL.ToString());
                        break;
                    case "CT":
                        oSBSQL.Append("delete from entity_member_map where member_type ='" + strMemeberType + "' And entity_id ='" + EscapeSql(entityId) + "'");
                        IsExec = oDBAccess.ExecuteSQL(oSBSQL.ToString());
                        break;
                    case "DT":
                        oSBSQL.Append("delete from entity_member_map where member_type ='" + strMemeberType + "' And entity_id ='" + EscapeSql(entityId) + "'");
                        IsExec = oDBAccess.ExecuteSQL(oSBSQL.ToString());
                        break;
                    case "LNG":
                        // For languages the entity_language_map rows are deleted first, then any
                        // entity_member_map rows typed LNG. The first result is stored in IsExec2,
                        // but the return value comes only from the second delete.
                        oSBSQL2.Append("delete from entity_language_map where entity_id ='" + EscapeSql(entityId) + "' ");
                        IsExec2 = oDBAccess.ExecuteSQL(oSBSQL2.ToString());
                        oSBSQL.Append("delete from entity_member_map where member_type ='" + strMemeberType + "' And entity_id ='" + EscapeSql(entityId) + "'");
                        IsExec = oDBAccess.ExecuteSQL(oSBSQL.ToString());
                        break;
                }
                if (IsExec == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oDT = null;
                oDtDocMap = null;
            }
        }
        /// <summary>
        /// Method to Insert data in  Entity_Member_map.
        /// </summary>
        /// <param name="arrayobj"></param>
        /// <param name="strMemeberType"></param>
        /// <returns></returns>
        internal bool DBInserData(EntityMisc[] arrayobj, string strMemeberType)
        {
            StringBuilder oSBSQL = new StringBuilder();
            StringBuilder oSBSQLID;
            bool IsExec = false;
            int newidentity = 0;
            DataTable oDT = new DataTable("Dummy");
            DataTable oDataTable = new DataTable("EntMisc");

            try
            {
                // Each contract becomes one DataRow that is read by column name below. All
                // statements are collected into one batch and sent in a single ExecuteSQL call at
                // the end.
                oDataTable = arrayobj.ToDataTable<EntityMisc>();

                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] sqlparamcheck = new IDbDataParameter[2];
                // Rows whose Entity_Id is empty add nothing to the batch, so only filled rows are
                // saved. The same test applies to all four types.
                foreach (DataRow drRow in oDataTable.Rows)
                {
                    switch (strMemeberType)
                    {
                        case "B":
                            if (drRow.GetRecordValue("Entity_Id").ToString() != "")
                            {
                                oSBSQL.AppendLine("insert into entity_member_map(");
                                // When the key column is not an identity column, the key is
                                // written explicitly. For books the MAX+1 lookup runs only in that
                                // case, while the CT and DT cases run it before making this check.
                                if (oDBAccess.IsIdentitySet("entity_member_map", "Entity_memberMap_Id") == false)
                                {
                                    oSBSQLID = new StringBuilder();
                                    // ISNULL turns the MAX of an empty table into 0, so the first
                                    // key there is 1. NOLOCK reads without waiting on other
                                    // writers' locks.
                                    oSBSQLID.Append("SELECT ISNULL(MAX(Entity_memberMap_Id),0)+1 FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_member_map  with (nolock) ");
                                    // The MAX+1 query is run before the batch executes, so it is
                                    // read once per call and later rows take the following keys.
                                    // Example: three rows get 42, 43 and 44.
                                    newidentity = newidentity == 0 ? oDBAccess.ExecuteIntegerScalar(oSBSQLID.ToString()) : newidentity + 1;
                                    oSBSQL.Append("Entity_memberMap_Id,");
                                }
                                oSBSQL.Append("entity_id,member_id,member_type)");
                                oSBSQL.Append("values(");
                                if (oDBAccess.IsIdentitySet("entity_member_map", "Entity_memberMap_Id") == false)
                                {
                                    // IsIdentitySet is asked again here and must give the same
                                    // answer as above; otherwise the column list and the values
                                    // list would differ in count.
                                    oSBSQL.Append(newidentity).Append(",");
                                }
                                if (!Convert.IsDBNull(drRow.GetRecordValue("entity_id")))
                                {
                                    oSBSQL.Append("'" + EscapeSql(drRow.GetRecordValue("entity_id").ToString().Trim()) + "',");
                                }
                                else
                                {
                                    oSBSQL.Append("'',");
                                }

                                // For books, member_id comes from bookid.
                                if (!Convert.IsDBNull(drRow.GetRecordValue("bookid")))
                                {
                                    oSBSQL.Append("'" + EscapeSql(drRow.GetRecordValue("bookid").ToString().Trim()) + "',");
                                }
                                else
                                {
                                    oSBSQL.Append("'',");
                                }
                                // member_type is filled from the row's Customer_type value, not
                                // from strMemeberType. That value must hold the type code, such as
                                // B, CT or DT, for DBGetBookData and DBDeleteEntityMemberMap to
                                // find the row later.
                                if (!Convert.IsDBNull(drRow.GetRecordValue("Customer_type")))
                                {
                                    oSBSQL.Append("'" + EscapeSql(drRow.GetRecordValue("Customer_type").ToString().Trim()) + "');");
                                }
                                else
                                {
                                    oSBSQL.Append("'');");
                                }

                            }
                            break;
                        case "CT":
                            if (drRow.GetRecordValue("Entity_Id").ToString() != "")
                            {
                                // Unlike the book case, the next key is read or advanced for every
                                // kept row even when the column is an identity column, although it
                                // is only written into the SQL when it is not.
                                oSBSQLID = new StringBuilder();
                                oSBSQLID.Append("SELECT ISNULL(MAX(Entity_memberMap_Id),0)+1 FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_member_map  with (nolock) ");
                                newidentity = newidentity == 0 ? oDBAccess.ExecuteIntegerScalar(oSBSQLID.ToString()) : newidentity + 1;
                                oSBSQL.AppendLine("insert into entity_member_map(");
                                if (oDBAccess.IsIdentitySet("entity_member_map", "Entity_memberMap_Id") == false)
                                {

                                    oSBSQL.Append("Entity_memberMap_Id,");
                                }
                                oSBSQL.Append("entity_id,member_id,member_type)");
                                oSBSQL.Append("values(");
                                if (oDBAccess.IsIdentitySet("entity_member_map", "Entity_memberMap_Id") == false)
                                {
                                    oSBSQL.Append(newidentity).Append(",");
                                }
                                if (!Convert.IsDBNull(drRow.GetRecordValue("entity_id")))
                                {
                                    oSBSQL.Append("'" + EscapeSql(drRow.GetRecordValue("entity_id").ToString().Trim()) + "',");
                                }
                                else
                                {
                                    oSBSQL.Append("'',");
                                }
                                // For customer types, member_id comes from Customer_Type_Id.
                                if (!Convert.IsDBNull(drRow.GetRecordValue("Customer_Type_Id")))
                                {
                                    oSBSQL.Append("'" + EscapeSql(drRow.GetRecordValue("Customer_Type_Id").ToString().Trim()) + "',");
                                }
                                else
                                {
                                    oSBSQL.Append("'',");
                                }
                                if (!Convert.IsDBNull(drRow.GetRecordValue("Customer_type")))
                                {
                                    oSBSQL.Append("'" + EscapeSql(drRow.GetRecordValue("Customer_type").ToString().Trim()) + "');");
                                }
                                else
                                {
                                    oSBSQL.Append("'');");
                                }
                            }
                            break;
                        case "DT":
                            if (drRow.GetRecordValue("Entity_Id").ToString() != "")
                            {
                                oSBSQLID = new StringBuilder();
                                oSBSQLID.Append("SELECT ISNULL(MAX(Entity_memberMap_Id),0)+1 FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_member_map  with (nolock) ");
                                newidentity = newidentity == 0 ? oDBAccess.ExecuteIntegerScalar(oSBSQLID.ToString()) : newidentity + 1;
                                oSBSQL.AppendLine("insert into entity_member_map(");
                                if (oDBAccess.IsIdentitySet("entity_member_map", "Entity_memberMap_Id") == false)
                                {

                                    oSBSQL.Append("Entity_memberMap_Id,");
                                }
                                oSBSQL.Append("entity_id,member_id,member_type)");
                                oSBSQL.Append("values(");
                                if (oDBAccess.IsIdentitySet("entity_member_map", "Entity_memberMap_Id") == false)
                                {
                                    oSBSQL.Append(newidentity).Append(",");
                                }
                                if (!Convert.IsDBNull(drRow.GetRecordValue("entity_id")))
                                {
                                    oSBSQL.Append("'" + EscapeSql(drRow.GetRecordValue("entity_id").ToString().Trim()) + "',");
                                }
                                else
                                {
                                    oSBSQL.Append("'',");
                                }
                                // For document types, member_id comes from id_doc_type, the alias
                                // that the DT read returns.
                                if (!Convert.IsDBNull(drRow.GetRecordValue("id_doc_type")))
                                {
                                    oSBSQL.Append("'" + EscapeSql(drRow.GetRecordValue("id_doc_type").ToString().Trim()) + "',");
                                }
                                else
                                {
                                    oSBSQL.Append("'',");
                                }
                                if (!Convert.IsDBNull(drRow.GetRecordValue("Customer_type")))
                                {
                                    oSBSQL.Append("'" + EscapeSql(drRow.GetRecordValue("Customer_type").ToString().Trim()) + "');");
                                }
                                else
                                {
                                    oSBSQL.Append("'');");
                                }

                            }
                            break;
                        case "LNG":
                            if (drRow.GetRecordValue("Entity_Id").ToString() != "")
                            {
                                // Languages go to entity_language_map with no explicit key. Each
                                // row is stamped with the server time as created_at and the row's
                                // strUser as created_by.
                                oSBSQL.AppendLine("insert into entity_language_map(");
                                oSBSQL.Append("entity_id,language_id,created_at,created_by)");
                                oSBSQL.Append("values(");
                                if (!Convert.IsDBNull(drRow.GetRecordValue("entity_id")))
                                {
                                    oSBSQL.Append("'" + EscapeSql(drRow.GetRecordValue("entity_id").ToString().Trim()) + "',");
                                }
                                else
                                {
                                    oSBSQL.Append("'',");
                                }
                                if (!Convert.IsDBNull(drRow.GetRecordValue("language_id")))
                                {
                                    oSBSQL.Append("'" + EscapeSql(drRow.GetRecordValue("language_id").ToString().Trim()) + "',");
                                }
                                else
                                {
                                    oSBSQL.Append("'',");
                                }


                                if (!Convert.IsDBNull(oDBAccess.GetServerDateTime()))
                                {
                                    // The database server's clock is used instead of the local
                                    // one. The yyyyMMdd HH:mm:ss.fff form with the invariant
                                    // culture is read the same way by SQL Server whatever its
                                    // language or date-format setting. GetServerDateTime is called
                                    // twice, once for the test and once for the value.
                                    oSBSQL.Append("'" + Convert.ToDateTime(oDBAccess.GetServerDateTime()).ToString("yyyyMMdd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "',");
                                }
                                else
                                {
                                    oSBSQL.Append("'');");
                                }

                                oSBSQL.Append("'" + EscapeSql(drRow.GetRecordValue("strUser").ToString().Trim()) + "');");
                            }


                            break;

                    }

                }
                // No statement runs before this point, so the whole batch goes out in one call. No
                // transaction is opened here.
                IsExec = oDBAccess.ExecuteSQL(oSBSQL.ToString());
                if (IsExec == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oDT = null;
                oDataTable = null;
            }

        }

        /// <summary>
        /// Doubles single quotes so that a value can be placed inside a SQL string literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // A null value becomes an empty string. Example: it's becomes it''s, which SQL reads
            // back as it's inside the quotes.
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
