/*
 * Serves the ITagLibrary operations for document-generation tags, table aliases, user-defined and
 * UDF tags, event mappings and lookup lists. Almost every method passes its arguments to a new
 * DataBaseOperations object and turns the result into a typed array. The constructor builds one
 * Logger from the LOG section of the INI settings, and each call hands that logger to the
 * DataBaseOperations it creates, so no database state is kept between calls. Returned collections
 * go through the ToList<T> extension and then ToArray. Depending on the method, a failure is
 * either rethrown as it is or wrapped in PelroRioServiceException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.DocGenTagLibarary
{
    /// <summary>
    /// The logger is the only state held here. Each operation opens its own DataBaseOperations, so
    /// an instance carries no per-request data.
    /// </summary>
    class TagLibrary : ITagLibrary
    {
        /// <summary>
        /// Set once in the constructor. It stays null when both logger set-ups in InitializeLogger
        /// fail. It is passed unchanged to each DataBaseOperations and is also used directly by
        /// GetSwiftType.
        /// </summary>
        Logger OLogger = null;
        public TagLibrary()
        {
            // Every instance logs under the same fixed entity and login names, so entries written
            // through this logger are not tied to the calling user.
            this.OLogger = this.InitializeLogger("PelroRioLog", "ServiceUser");
        }
        /// <summary>
        /// Builds the logger in two tries. The first takes the level and file format from the INI
        /// file. If that throws, the second uses level "DEBUG" and format "INTERNAL" against the
        /// same log directory. If the second also throws, both exceptions go to the Windows event
        /// log and null is returned, so constructing the class still succeeds.
        /// </summary>
        private Logger InitializeLogger(string EntityName, string LoginId)
        {
            Logger OLogger = null;
            string _username = string.Empty;
            try
            {
                // The log directory comes from Path.GetDirectoryName, so ServiceLogPath is read as
                // a file path and only its folder is used. For example, "logs\service.log" gives
                // "logs".
                OLogger = new Logger
                                    (
                                        LoginId,
                                        "TagLibraryService",
                                        EntityName,
                                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                        false,
                                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "")
                                    );
                // The same size-control arguments are applied here and in the fallback, so both
                // loggers are set up alike.
                OLogger.SetLogSizeControlParams(true, 2000);
            }
            catch (Exception ex)
            {
                // Only the level and format change in the fallback. The directory is read again
                // from the same key, so a failure caused by the path itself fails here too and
                // falls through to the event log.
                try
                {
                    OLogger = new Logger(LoginId, "TagLibraryService", EntityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    OLogger.SetLogSizeControlParams(true, 2000);
                }
                catch (Exception ex2)
                {
                    // The event-log source name is fixed. The entry joins the first exception,
                    // labelled inner, with the fallback's exception, so both causes are kept in
                    // one record.
                    EventLog.WriteEntry("PelroRio_DocGen_TagLibrary_Service", "Inner Exception:" + ex.ToString() + "." + Environment.NewLine + " Exception :" + ex2.ToString(), EventLogEntryType.Error);
                }
            }
            // Returns null when both tries failed. Nothing later in this class checks the field
            // for null before using it.
            return OLogger;
        }
        /// <summary>
        /// Returns a 15-character string of distinct characters taken from a pool of digits and
        /// ASCII letters.
        /// </summary>
        protected string GenerateRandomAlfaNumeric()
        {
            string m_CAPS_LETTERS = string.Empty;
            string m_SMALL_LETTERS = string.Empty;
            string m_NUMBER = string.Empty;
            string m_Random_Char = string.Empty;
            string m_Selected_Char = string.Empty;
            string m_Random = string.Empty;
            int Randomno = 0;
            try
            {
                m_CAPS_LETTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                m_SMALL_LETTERS = "abcdefghijklmnopqrstuvwxyz";
                m_NUMBER = "1234567890";
                m_Random_Char = m_NUMBER;
                // The pool is digits, then uppercase, then lowercase, then digits again: 10 + 26 +
                // 26 + 10 = 72 entries. Each digit sits at two indexes, so a single draw is twice
                // as likely to land on a given digit as on a given letter.
                m_Random_Char = m_Random_Char + m_CAPS_LETTERS + m_SMALL_LETTERS + m_NUMBER;
                m_Random = "";
                // Runs for i = 0 through 14, which gives 15 characters.
                for (int i = 0; i <= 15 - 1; i++)
                {
                    m_Selected_Char = "";
                    // Draws again until the picked character is not yet in the result, so no
                    // character repeats. There are 62 distinct symbols and only 15 are needed, so
                    // a new one is always available. For example, if the result so far is "a7" and
                    // the draw lands on index 6 or 68 (both '7'), it draws again.
                    do
                    {
                        // Next(0, Length) returns a value from 0 to 71 inclusive, so the index
                        // always falls inside the pool.
                        Randomno = (int)(new System.Random().Next(0, m_Random_Char.Length));
                        m_Selected_Char = m_Random_Char.ToCharArray()[Randomno].ToString();
                    } while (!(m_Random.IndexOf(m_Selected_Char) == -1));
                    m_Random = m_Random + m_Selected_Char;
                }
                return m_Random;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region "Methods to GetDataBaseNames"

        /// <summary>
        /// Lists the eight database names configured on the PELRORIO_DBN singleton without querying
        /// any server. Each name becomes one row of a single-column table.
        /// </summary>
        public DC_Database[] GetDataBaseNames()
        {
            DataTable dataTable = new DataTable();
            try
            {
                dataTable.Columns.Add("DataBaseName");

                // Rows are added in this fixed order. If two configured names are equal, both rows
                // are kept.
                dataTable.Rows.Add(PELRORIO_DBN.Instance().CommonDBName);
                dataTable.Rows.Add(PELRORIO_DBN.Instance().DCDDBName);
                dataTable.Rows.Add(PELRORIO_DBN.Instance().DefinitionDBName);
                dataTable.Rows.Add(PELRORIO_DBN.Instance().RatesDBName);
                dataTable.Rows.Add(PELRORIO_DBN.Instance().CustomerDbName);
                dataTable.Rows.Add(PELRORIO_DBN.Instance().DOCGENDBName);
                dataTable.Rows.Add(PELRORIO_DBN.Instance().CollateralDBName);
                dataTable.Rows.Add(PELRORIO_DBN.Instance().LoginDBName);
                // The sort is set on DefaultView only, and the Rows collection stays in insertion
                // order. The order of the returned array therefore depends on whether the ToList
                // extension reads the view or the rows.
                dataTable.DefaultView.Sort = "DataBaseName ASC";

                // ToList<T> from the extension namespace turns the table into DC_Database items,
                // and ToArray gives the array type the interface method returns.
                return dataTable.ToList<DC_Database>().ToArray();
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception itself, so callers receive the original exception
                // type, not PelroRioServiceException.
                throw ex;
            }
        }

        /// <summary>
        /// Unlike GetDataBaseNames, this gets its list from DataBaseOperations instead of the
        /// configured names. The result is mapped to the same DC_Database type.
        /// </summary>
        public DC_Database[] GetDBNamesDocGenTableAlias()
        {
            DataTable dataTable = new DataTable();
            try
            {
                // Each call creates its own DataBaseOperations with the shared logger. The
                // database-backed methods below repeat this pattern.
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbAliases = DBOperations.GetDBNamesDocGenTableAlias();
                return  dbAliases.ToList<DC_Database>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region "Methods to GetDataBaseSchemaNames"
        /// <summary>
        /// Passes the database name through unchanged; this method does no check on it.
        /// </summary>
        public DC_Schema[] GetDataBaseSchemaNames(string databaseName)
        {
            DataTable dataTable = new DataTable();
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbSchema = DBOperations.GetDataBaseSchemaNames(databaseName);
                return dbSchema.ToList<DC_Schema>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        #endregion

        #region "Methods to GetTableNames"
        /// <summary>
        /// Returns tables for one database and schema pair. Both arguments go through unchanged, in
        /// that order.
        /// </summary>
        public DC_Tables[] GetTableNames(string Tag_DataBaseName, string Tag_SchemaName)
        {
            DataTable dataTable = new DataTable();
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbTables = DBOperations.GetTableNames(Tag_DataBaseName, Tag_SchemaName);
                return  dbTables.ToList<DC_Tables>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        #endregion

        #region "Methods to CreateInsertUpdateScripts"
        /// <summary>
        /// Gets script text for the given alias ids and returns it as UTF-8 bytes.
        /// Encoding.UTF8.GetBytes writes no byte-order mark, and an empty script gives a
        /// zero-length array.
        /// </summary>
        public byte[] CreateInsertUpdateScripts(string aliasIds, string path)
        {
            string data = "";
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                data = DBOperations.CreateInsertUpdateScripts(aliasIds);
                return Encoding.UTF8.GetBytes(data);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        #endregion

        #region "Methods to GetTable Alias"

        /// <summary>
        /// Passes aliasFor straight through. Unlike GetDataShowAllTags_WithAliasFor, this method
        /// has no "ALL" default.
        /// </summary>
        public DC_TableAliasDetails[] GetTableAlias(string Tag_DataBaseName, string Tag_SchemaName, string Tag_TableName, string aliasFor)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbTableAliasDetails = DBOperations.GetTableAlias(Tag_DataBaseName, Tag_SchemaName, Tag_TableName, aliasFor);
                return dbTableAliasDetails.ToList<DC_TableAliasDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        #endregion

        #region "Methods to GetColumn Details"

        public DC_ColumnDataType[] GetColumnDataType(string Tag_DataBaseName, string Tag_SchemaName, string Tag_TableName, string Tag_ColumnName)
        {
            DataTable dataTable = new DataTable();
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbColumnDataType = DBOperations.GetColumnDataType(Tag_DataBaseName, Tag_SchemaName, Tag_TableName, Tag_ColumnName);
                return dbColumnDataType.ToList<DC_ColumnDataType>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        #endregion

        #region "Methods to GetData ShowData Show Tags"

        /// <summary>
        /// Always asks for aliasFor "ALL". It gives the same result as
        /// GetDataShowAllTags_WithAliasFor called with its default.
        /// </summary>
        public DC_TagDetails[] GetDataShowAllTags(string databaseName, string schemaName, string tableName, string aliasName, string textSearch)
        {
            DataTable dataTable = new DataTable();
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbTableShowAllTags = DBOperations.GetDataShowAllTags(databaseName, schemaName, tableName, aliasName, textSearch, "ALL");
                return dbTableShowAllTags.ToList<DC_TagDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// When the optional aliasFor is left out, this call is identical to GetDataShowAllTags.
        /// Otherwise the given value is passed in place of "ALL".
        /// </summary>
        public DC_TagDetails[] GetDataShowAllTags_WithAliasFor(string databaseName, string schemaName, string tableName, string aliasName, string textSearch, string aliasFor = "ALL")
        {
            DataTable dataTable = new DataTable();
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbTableShowAllTags = DBOperations.GetDataShowAllTags(databaseName, schemaName, tableName, aliasName, textSearch, aliasFor);
                return dbTableShowAllTags.ToList<DC_TagDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Note the argument order: database, table, alias, schema, then aliasfor. The
        /// DataBaseOperations call uses this same order, which differs from the database, schema,
        /// table order used by GetTableAlias. The returned string comes back as DataBaseOperations
        /// gives it.
        /// </summary>
        public string InsertTableAlias(String databaseName, String tableName, String aliasName, String schemaName, String aliasfor)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.InsertTableAlias(databaseName, tableName, aliasName, schemaName, aliasfor);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns whatever success flag DataBaseOperations gives. A failure inside it reaches the
        /// caller as the original exception.
        /// </summary>
        public bool DeleteTableAlias(string aliasId)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.DeleteTableAlias(aliasId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// The parameters run table, schema, catalog. This is the reverse of the database, schema,
        /// table order used elsewhere in this class.
        /// </summary>
        public DC_ColumnName[] GetColumnName(string tableName, string tableSchema, string tableCatalog)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbColoumnName = DBOperations.GetColumnName(tableName, tableSchema, tableCatalog);
                return dbColoumnName.ToList<DC_ColumnName>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Uses a fixed "ALL" for aliasFor, the same as GetAlias_WithAliasFor with its default.
        /// </summary>
        public DC_Alias[] GetAlias(String databaseName, String tableName, String schemaName)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbColoumnName = DBOperations.GetAlias(databaseName, tableName, schemaName, "ALL" );
                return dbColoumnName.ToList<DC_Alias>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        public DC_Alias[] GetAlias_WithAliasFor(String databaseName, String tableName, String schemaName, string aliasFor = "ALL")
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbColoumnName = DBOperations.GetAlias(databaseName, tableName, schemaName, aliasFor);
                return dbColoumnName.ToList<DC_Alias>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Hands the whole DC_SaveTag object to DataBaseOperations and returns its string
        /// unchanged.
        /// </summary>
        public string SaveTags(DC_SaveTag tagdetails)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.SaveTags(tagdetails);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        public bool DeleteTableShowAllTags(string aliasId)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.DeleteTableShowAllTags(aliasId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }


        /// <summary>
        /// Identifies the alias by a numeric id, while DeleteTableAlias takes the id as a string,
        /// so callers convert between the two.
        /// </summary>
        public string UpdateTableAlias(string aliasName, int aliasId, string aliasFor)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.UpdateTableAlias(aliasName, aliasId, aliasFor);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }


        /// <summary>
        /// The two Y/N flags are single chars. They pass through unchanged along with the other
        /// eight values, in the same order as the parameters.
        /// </summary>
        public string UpdateTableShowAllTags(string datatype, string description, string templatecolumn, string format, int aliasId, char usedInDocgenYN, char isMandatoryYN, string Custodian, string SwiftType, string SwiftDescription)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.UpdateTableShowAllTags(datatype, description, templatecolumn, format, aliasId, usedInDocgenYN, isMandatoryYN, Custodian, SwiftType, SwiftDescription);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        #endregion

        #region "Methods to GetTableNames"

        /// <summary>
        /// Kept separate from GetTableNames. Which tables are listed for alias creation is decided
        /// by the DataBaseOperations method it calls.
        /// </summary>
        public DC_Tables[] GetTableNamesForCreateTableAlias(string Tag_DataBaseName, string Tag_SchemaName)
        {
            DataTable dataTable = new DataTable();
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbTables = DBOperations.GetTableNamesForCreateTableAlias(Tag_DataBaseName, Tag_SchemaName);
                return dbTables.ToList<DC_Tables>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Calls the lower-case getTableNamesForShowAllTableAlias on DataBaseOperations, passing
        /// aliasFor through.
        /// </summary>
        public DC_Tables[] GetTableNamesForShowAllTableAlias(string Tag_DataBaseName, string Tag_SchemaName, string aliasFor)
        {
            DataTable dataTable = new DataTable();
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbTables = DBOperations.getTableNamesForShowAllTableAlias(Tag_DataBaseName, Tag_SchemaName, aliasFor);
                return dbTables.ToList<DC_Tables>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        #endregion

        #region "Methods to Get UDF Tags Details"
        /// <summary>
        /// Passes the three filter values to DB_GetUDFTagDetails in the order type, format, value.
        /// </summary>
        public DC_UDFTag[] GetUDFTagDetails(string tagType, string tagFormat, string tagValue)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbUDFTagDetails = DBOperations.DB_GetUDFTagDetails(tagType, tagFormat, tagValue);
                return dbUDFTagDetails.ToList<DC_UDFTag>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        #endregion

        #region "Methods to Insert a UDF Tag"
        /// <summary>
        /// Checks for an existing UDF tag before inserting. If one is found, it returns the string
        /// "EXISTS" instead of inserting. Callers must test for that value, because any other
        /// string comes from DB_InsertNewUDFTag.
        /// </summary>
        public string InsertNewUDFTag(DC_UDFTag UDFTag)
        {
            DataBaseOperations DBOperations = null;
            try
            {
                DBOperations = new DataBaseOperations(this.OLogger);

                // The existence check and the insert are two separate calls on the same
                // DataBaseOperations object.
                if (DBOperations.DB_DoesUDFTagExist(UDFTag))
                {
                    return "EXISTS";
                }
                return DBOperations.DB_InsertNewUDFTag(UDFTag);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the local in finally runs in every case: on success, on the early
                // "EXISTS" return and on an exception.
                DBOperations = null;
            }
        }
        #endregion

        #region "Methods to Delete a UDF Tag"
        /// <summary>
        /// Returns true only when DB_DeleteUDFTag reports true; the if/else maps its result one to
        /// one.
        /// </summary>
        public bool DeleteUDFTag(string DUT_ID)
        {
            bool blResult = false;
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                if (DBOperations.DB_DeleteUDFTag(DUT_ID))
                {
                    blResult = true;
                }
                else
                {
                    blResult = false;
                }
                return blResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        #endregion

        #region "Methods to Update a UDF Tag"
        /// <summary>
        /// Runs the same existence check as InsertNewUDFTag. If DB_DoesUDFTagExist finds a match,
        /// the method returns "EXISTS" and updates nothing. Whether the tag being updated counts as
        /// its own match is decided by that check.
        /// </summary>
        public string UpdateUDFTag(DC_UDFTag UDFTag)
        {
            string output = string.Empty;
            DataBaseOperations DBOperations = null;

            try
            {
                DBOperations = new DataBaseOperations(this.OLogger);

                if (DBOperations.DB_DoesUDFTagExist(UDFTag))
                {
                    return "EXISTS";
                }
                return DBOperations.DB_UpdateUDFTag(UDFTag);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // These resets run after the return value is already decided and do not change it.
                output = string.Empty;
                DBOperations = null;
            }
        }
        #endregion

        #region "Methods to Get User Defined Tags"
        /// <summary>
        /// Gets the template list from DB_GetTemplates and maps it to DC_TemplateDetails.
        /// </summary>
        public DC_TemplateDetails[] GetTemplates()
        {
            DataTable dataTable = new DataTable();
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbGetTemplates = DBOperations.DB_GetTemplates();
                return dbGetTemplates.ToList<DC_TemplateDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        public DC_UserDefinedTag[] GetUserDefinedTags()
        {
            DataTable dataTable = new DataTable();
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbUserDefinedTags = DBOperations.DB_GetUserDefinedTags();
                return dbUserDefinedTags.ToList<DC_UserDefinedTag>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Passes the template and tag filters through in that order. Rows are mapped to the same
        /// DC_UserDefinedTag type that GetUserDefinedTags returns.
        /// </summary>
        public DC_UserDefinedTag[] GetFilteredGridDetails(string Template, string Tag)
        {
            DataTable dataTable = new DataTable();
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbFilteredGridDetails = DBOperations.DB_GetFilteredGridDetails(Template, Tag);
                return dbFilteredGridDetails.ToList<DC_UserDefinedTag>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        #endregion

        #region "Methods to Insert a User Defined Tag"
        /// <summary>
        /// Unlike InsertNewUDFTag, makes no existence check. The returned string comes directly
        /// from DB_InsertNewUserDefinedTag.
        /// </summary>
        public string InsertNewUserDefinedTag(DC_UserDefinedTag UserDefinedTag)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.DB_InsertNewUserDefinedTag(UserDefinedTag);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        #endregion

        #region "Methods to Delete a User Defined Tag"
        /// <summary>
        /// Returns true only when DB_DeleteUserDefinedTag reports true.
        /// </summary>
        public bool DeleteUserDefinedTags(string TAG_ID)
        {
            bool blResult = false;
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                if (DBOperations.DB_DeleteUserDefinedTag(TAG_ID))
                {
                    blResult = true;
                }
                else
                {
                    blResult = false;
                }
                return blResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        #endregion

        #region "Methods to Update a User Defined Tag"
        /// <summary>
        /// Unlike UpdateUDFTag, makes no existence check. The string from DB_UpdateUserDefinedTag
        /// is returned as it is.
        /// </summary>
        public string UpdateUserDefinedTag(DC_UserDefinedTag UserDefinedTag)
        {
            string output = string.Empty;
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.DB_UpdateUserDefinedTag(UserDefinedTag);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                output = string.Empty;
            }
        }
        #endregion


        #region "Methods to Get Show Tag Information From Database"
        /// <summary>
        /// From here on, most methods wrap a failure in PelroRioServiceException, passing in the
        /// caught exception, instead of rethrowing it as it is. The eight string filters go to
        /// DataBaseOperations in the order shown.
        /// </summary>
        public ShowTagInfo_Grid_DatabaseDTO[] fillGridShowTagInfoGridDatabase(String strType, String dbName, String SchemaName, String TableName, String strFind, String template_id, String productid, String schemecode)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.DB_fillGridShowTagInfoGridDatabase(strType, dbName, SchemaName, TableName, strFind, template_id, productid, schemecode);
                return dataDTOlist.ToList<ShowTagInfo_Grid_DatabaseDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to db ColumnComboBox"
        /// <summary>
        /// Lists columns for a single table name, with no database or schema given.
        /// GetDbTableColumnName takes a database name as well.
        /// </summary>
        public GetDBTableColumnNamesDTO[] FillColumnComboBoxDB(String tableName)
        {
            DataTable dt = new DataTable("dt");
            string strQuery = string.Empty;
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.FillColumnComboBoxDB( tableName);
                return dataDTOlist.ToList<GetDBTableColumnNamesDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to GetAliasNamesWithWhereClause"
        /// <summary>
        /// Forwards the caller's query text to GetDatatableFromSelectQuery and maps the resulting
        /// rows to DocgenTableAliasDTO.
        /// </summary>
        public DocgenTableAliasDTO[] GetAliasNamesWithWhereClause(String SelectQuerry)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetDatatableFromSelectQuery(SelectQuerry);
                return dataDTOlist.ToList<DocgenTableAliasDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to getDbTableColumnName"

        /// <summary>
        /// Passes the database and table names in that order and maps the rows to the same DTO type
        /// as FillColumnComboBoxDB.
        /// </summary>
        public GetDBTableColumnNamesDTO[] GetDbTableColumnName(String DBName, String TableName)
        {
            DataTable dt = new DataTable("Columns");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetDbTableColumnName(DBName, TableName);
                return dataDTOlist.ToList<GetDBTableColumnNamesDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to Check Duplicate UDFTagDB"
        /// <summary>
        /// Returns the flag from DataBaseOperations for a given type and format pair.
        /// </summary>
        public Boolean CheckDuplicateUDFTagDB(String TagType, String TagFormat)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.CheckDuplicateUDFTagDB(TagType, TagFormat);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to getDatatableFromSelectQueryforAliasId_AliasName"
        /// <summary>
        /// Makes the same call as GetAliasNamesWithWhereClause, so the same query gives the same
        /// DocgenTableAliasDTO result.
        /// </summary>
        public DocgenTableAliasDTO[] GetDatatableFromSelectQueryFORALIASIDALIASNAME(String SelectQuerry)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetDatatableFromSelectQuery(SelectQuerry);
                return dataDTOlist.ToList<DocgenTableAliasDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to CheckDuplicateTagValue"
        /// <summary>
        /// Passes four values in the order column, format, table, database and returns the
        /// resulting flag.
        /// </summary>
        public Boolean CheckDuplicateTagValue(String ColumnName, String DBTagFormat, String SelectedTable, String DBName)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.CheckDuplicateTagValue(ColumnName, DBTagFormat, SelectedTable, DBName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to Save Tag Info from database"

        /// <summary>
        /// Passes the caller's statement text to SaveTagInfoInDB and returns its success flag.
        /// </summary>
        public Boolean SaveTagInfoInDB(String InsertQuery)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.SaveTagInfoInDB(InsertQuery);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to DeleteEventMapping"
        /// <summary>
        /// Takes the event id as an int, unlike the string ids used by the alias delete methods.
        /// </summary>
        public Boolean DeleteEventMapping(int EventID)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.DeleteEventMapping(EventID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to getDatatableFromSelectQuery"

        /// <summary>
        /// Makes the same DataBaseOperations call as GetAliasNamesWithWhereClause, but maps the
        /// rows to DocgenTagDataTypeDTO. Which of the two methods to call depends on the DTO type
        /// the caller expects.
        /// </summary>
        public DocgenTagDataTypeDTO[] GetDatatableFromSelectQuery(String SelectQuerry)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetDatatableFromSelectQuery(SelectQuerry);
                return dataDTOlist.ToList<DocgenTagDataTypeDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to GetEventNamesFromDB"
        /// <summary>
        /// Takes no arguments. Event names come back as GetEventNamesFromDBDTO, the same type
        /// GetShowEvt_MappingEvent returns.
        /// </summary>
        public GetEventNamesFromDBDTO[] GetEventNamesFromDB()
        {
            DataTable dt = new DataTable("dt");
            string strQuery = string.Empty;
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetEventNamesFromDB();
                return dataDTOlist.ToList<GetEventNamesFromDBDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods FillProcessingStatusTablesFromDB"
        /// <summary>
        /// Returns table names as GetDatabaseTableNameDTO, the same type GetDBTableName returns.
        /// </summary>
        public GetDatabaseTableNameDTO[] FillProcessingStatusTablesFromDB()
        {
            DataTable dt = new DataTable("dt");
            string strQuery = string.Empty;
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.FillProcessingStatusTablesFromDB();
                return dataDTOlist.ToList<GetDatabaseTableNameDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to GetEventColumnMappingDB"
        /// <summary>
        /// Returns the column mapping for one event id as GetDBTableColumnNamesDTO.
        /// </summary>
        public GetDBTableColumnNamesDTO[] GetEventColumnMappingDB(Int32 Event_ID)
        {
            DataTable dt = new DataTable("dt");
            string strQuery = string.Empty;
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetEventColumnMappingDB(Event_ID);
                return dataDTOlist.ToList<GetDBTableColumnNamesDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #region "Methods to FillEmailColumnComboBoxDB"
        /// <summary>
        /// Takes no arguments and returns the same DTO type as FillColumnComboBoxDB.
        /// </summary>
        public GetDBTableColumnNamesDTO[] FillEmailColumnComboBoxDB()
        {
            DataTable dt = new DataTable("dt");
            string strQuery = string.Empty;
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.FillEmailColumnComboBoxDB();
                return dataDTOlist.ToList<GetDBTableColumnNamesDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
        #endregion

        #region "Methods to GetShowEvt_MappingEvent"
        /// <summary>
        /// Returns GetEventNamesFromDBDTO like GetEventNamesFromDB, but through a different
        /// DataBaseOperations call.
        /// </summary>
        public GetEventNamesFromDBDTO[] GetShowEvt_MappingEvent()
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetShowEvt_MappingEvent();
                return dataDTOlist.ToList<GetEventNamesFromDBDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to GetShowEvt_MappingLanguage"
        public ShowEvent_Mapping_LanguageDTO[] GetShowEvt_MappingLanguage()
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetShowEvt_MappingLanguage();
                return dataDTOlist.ToList<ShowEvent_Mapping_LanguageDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to GetShowEvt_MappingProduct"
        public ShowEvent_Mapping_ProductDTO[] GetShowEvt_MappingProduct()
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetShowEvt_MappingProduct();
                return dataDTOlist.ToList<ShowEvent_Mapping_ProductDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to InsertDocgen_table_Mapping"
        /// <summary>
        /// Hands the column-to-value dictionary and the target table name to DataBaseOperations
        /// unchanged, and returns its flag.
        /// </summary>
        public Boolean InsertDocgen_table_Mapping(Dictionary<String, String> ColumnValueMap, String InsertTable)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.InsertDocgen_table_Mapping(ColumnValueMap, InsertTable);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region GetShowEvt_MappingFillGrid
        /// <summary>
        /// Passes four string filters in the order product, event, language, template.
        /// </summary>
        public ShowEvent_Mapping_GridDTO[] GetShowEvt_MappingFillGrid(string ProductID,
                                                                        string EventID,
                                                                        string LanguageID,
                                                                        string TemplateID)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetShowEvt_MappingFillGrid(ProductID,
                                                                            EventID,
                                                                            LanguageID,
                                                                            TemplateID);
                return dataDTOlist.ToList<ShowEvent_Mapping_GridDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to GetShowEvt_MappingTemplate"
        public ShowEvent_MappingDTO[] GetShowEvt_MappingTemplate()
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetShowEvt_MappingTemplate();
                return dataDTOlist.ToList<ShowEvent_MappingDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to GetDBTableName"
        /// <summary>
        /// Calls GetDBTableNameDTA on DataBaseOperations with the database name and user, in that
        /// order.
        /// </summary>
        public GetDatabaseTableNameDTO[] GetDBTableName(String DbName, String DBUser)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetDBTableNameDTA(DbName, DBUser);
                return dataDTOlist.ToList<GetDatabaseTableNameDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to GetDB_User"
        /// <summary>
        /// Returns database users for the given database name as GetDatabase_UserDTO.
        /// </summary>
        public GetDatabase_UserDTO[] GetDB_User(String dbName)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetDB_User(dbName);
                return dataDTOlist.ToList<GetDatabase_UserDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to DeleteFromDocgen_table_Alias"
        /// <summary>
        /// Takes the alias id as a string and returns the flag from DeleteFromDocgen_table_Alias.
        /// </summary>
        public Boolean DeleteFromDocgen_table_Alias(String Alias_id)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.DeleteFromDocgen_table_Alias(Alias_id);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to CheckDuplicateTagInsertDocgen_table_Alias"
        /// <summary>
        /// Takes the whole array of alias rows plus DBFlag and returns the duplicate-check result
        /// from DataBaseOperations. InsertDocgen_table_Alias does not call this method.
        /// </summary>
        public Boolean CheckDuplicateTagInsertDocgen_table_Alias(DocgenTableAliasDTO[] arrayobj, String DBFlag)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.CheckDuplicateTagInsertDocgen_table_Alias(arrayobj, DBFlag);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to InsertDocgen_table_Alias"
        /// <summary>
        /// Inserts without running CheckDuplicateTagInsertDocgen_table_Alias first. Callers who
        /// need that check must call it before this method.
        /// </summary>
        public Boolean InsertDocgen_table_Alias(DocgenTableAliasDTO[] arrayobj, String DBFlag)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.InsertDocgen_table_Alias(arrayobj, DBFlag);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to GetDBNameFromINI"
        /// <summary>
        /// Gets database names from DataBaseOperations, whereas GetDataBaseNames reads them
        /// straight from PELRORIO_DBN.
        /// </summary>
        public GetDatabaseNameFrom_INIDTO[] GetDBNameFromINI()
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetDBNameFromINI();
                return dataDTOlist.ToList<GetDatabaseNameFrom_INIDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion

        #region "Methods to GetDocgen_table_Alias"
        /// <summary>
        /// Takes no arguments and returns every row DataBaseOperations gives, mapped to
        /// DocgenTableAliasDTO.
        /// </summary>
        public DocgenTableAliasDTO[] GetDocgen_table_Alias()
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.GetDocgen_table_Alias();
                return dataDTOlist.ToList<DocgenTableAliasDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to DeleteFromShowEventMapping"
        /// <summary>
        /// Passes the string id named Alias_id to DeleteFromShowEventMapping and returns its flag.
        /// </summary>
        public Boolean DeleteFromShowEventMapping(String Alias_id)
        {
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                return DBOperations.DeleteFromShowEventMapping(Alias_id);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to SchemeDetails"
        /// <summary>
        /// Returns the unfiltered scheme list as SchemeDetails. The per-product variant below uses
        /// the different SchemeonProduct type.
        /// </summary>
        public SchemeDetails[] GetSchemeDetails()
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.DB_GetSchemeDetails();
                return dataDTOlist.ToList<SchemeDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to SchemeDetails"
        /// <summary>
        /// Returns the schemes for one product id, mapped to SchemeonProduct.
        /// </summary>
        public SchemeonProduct[] GetSchemeDetailsFor(string product_id)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.DB_GetSchemeDetailsFor(product_id);
                return dataDTOlist.ToList<SchemeonProduct>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to Allcbodetails"
        /// <summary>
        /// Passes the product and scheme strings through in that order and maps the rows to
        /// Allcbodetails.
        /// </summary>
        public Allcbodetails[] GetAllDetailsincbo(String strproduct, string strscheme)
        {
            DataTable dt = new DataTable("dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.DB_GetAllDetailsincbo(strproduct, strscheme);
                return dataDTOlist.ToList<Allcbodetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to TemplateDetails"
        /// <summary>
        /// Returns the unfiltered template list. GetTemplateDetailsFor returns the same type for
        /// one scheme code.
        /// </summary>
        public TemplateDetails[] GetTemplateDetails()
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.DB_GetTemplateDetails();
                return dataDTOlist.ToList<TemplateDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to TemplateDetails"
        /// <summary>
        /// Returns TemplateDetails narrowed by DB_GetTemplateDetailsFor to the given scheme code.
        /// </summary>
        public TemplateDetails[] GetTemplateDetailsFor(string Scheme_Code)
        {
            DataTable dt = new DataTable("dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.DB_GetTemplateDetailsFor(Scheme_Code);
                return dataDTOlist.ToList<TemplateDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region "Methods to ProductDetails"
        /// <summary>
        /// Returns the product list from DB_GetProductDetails as ProductDetails.
        /// </summary>
        public ProductDetails[] GetProductDetails()
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dataDTOlist = DBOperations.DB_GetProductDetails();
                return dataDTOlist.ToList<ProductDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
        #region "Methods to Get Custodian"
        /// <summary>
        /// Returns the custodian list. Unlike GetSwiftType, it wraps failures in
        /// PelroRioServiceException.
        /// </summary>
        public DC_Custodian[] GetCustodian()
        {
            DataTable dataTable = new DataTable();
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbGetTemplates = DBOperations.GetCustodian();
                return dbGetTemplates.ToList<DC_Custodian>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
        #region GetSwiftTypetails

        /// <summary>
        /// The only method here that logs its own entry and exit. It rethrows the caught exception
        /// as it is rather than wrapping it.
        /// </summary>
        public DC_SwiftType[] GetSwiftType()
        {
            // Runs outside the try and uses OLogger directly, so it depends on the constructor
            // having built a logger.
            OLogger.LogDebugMessage("Start of GetSwiftType");
            try
            {
                DataBaseOperations DBOperations = new DataBaseOperations(this.OLogger);
                var dbGetSwiftType = DBOperations.DB_GetSwiftType();
                return dbGetSwiftType.ToList<DC_SwiftType>().ToArray();
            }
            catch (Exception ex)
            {               
                throw ex;
            }
            finally
            {
                // Sits in finally, so the end message is written whether the call returns or
                // throws, before any exception leaves the method.
                OLogger.LogDebugMessage("End of GetSwiftType");
            }
        }
        #endregion
    }
}
