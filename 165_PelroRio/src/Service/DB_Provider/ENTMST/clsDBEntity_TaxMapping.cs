/*
 * Reads, saves and deletes per-entity tax mapping rows in Entity_Tax_Master and serves the lookup
 * lists that go with them: underlying types, active FX currency codes and the entity setting
 * CheckCustomerResidencyForTaxRate. Each method creates the shared oDBAccess accessor through the
 * factory on first use, builds one SQL string by concatenation, runs it and, for reads, converts
 * the resulting DataTable into a contract array. Text values are wrapped in single quotes after
 * EscapeSql doubles any quote inside them, and the delete path passes its ids through ToIdList
 * first. Any exception raised along the way is rethrown wrapped in PelroRioServiceException, so
 * callers see one exception type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.EntityMapping.FX;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Service.DB_Provider.ENTMST
{
    /// <summary>
    /// Holds one accessor field and no other state, so one instance can serve several calls in a
    /// row; the first method called on an instance decides which database name the accessor is
    /// opened with.
    /// </summary>
    internal class clsDBEntity_TaxMapping
    {
        #region Intialisation
        /// <summary>
        /// Null until a method needs it; every method checks for null and opens it through the
        /// factory, and later calls reuse whatever accessor is already here. DBGetCcyCode asks for
        /// the definition database while the others ask for the common one, and whichever runs
        /// first on this instance sets the accessor for the rest.
        /// </summary>
        IFINIQDBAccess oDBAccess;
        #endregion Intialisation

        #region Helpers
        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL literal
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>Escaped value</returns>
        private static string EscapeSql(string value)
        {
            // Only quote characters change, so O'Neil becomes O''Neil and still reads as one value
            // inside '...'; null passes through as null, which string concatenation then renders
            // as nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only the numeric ids of a comma separated id list
        /// </summary>
        /// <param name="ids">ids</param>
        /// <returns>Cleaned id list</returns>
        private static string ToIdList(string ids)
        {
            // Null and empty input are returned untouched.
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            List<string> lstIds = new List<string>();
            // Each comma-separated piece is parsed on its own; pieces that do not parse are
            // dropped without any error.
            foreach (string strPart in ids.Split(','))
            {
                long lngId;
                // Whitespace, then surrounding single quotes, then whitespace again are stripped,
                // so " '42' " parses as 42; the invariant culture keeps the parse independent of
                // server locale. Example: "1, '2',x,3.5" yields "1,2", because x and 3.5 are not
                // integers.
                if (long.TryParse(strPart.Trim().Trim('\'').Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out lngId))
                {
                    // Printing the parsed long again normalises forms such as +7 or 007 to 7, so
                    // only plain digits reach the SQL.
                    lstIds.Add(lngId.ToString(CultureInfo.InvariantCulture));
                }
            }
            // Joined with bare commas and no quotes, ready to sit inside an IN (...) list.
            return string.Join(",", lstIds);
        }
        #endregion Helpers

        #region To Get Data
        /// <summary>
        ///  To Get Tax Map Details
        /// </summary>
        /// <param name="I_strSearch">I_strSearch</param>
        /// <returns>To Get Data</returns>
        internal Entity_TaxMappingContract[] DBGetETMData(string I_strSearch, string I_TaxType)
        {
            // Returns the tax mappings of one entity, matched exactly on Entity_ID and optionally
            // narrowed by tax type. The table starts empty so that, when Entity_Tax_Master does
            // not exist, the conversion below still runs and gives an empty array instead of
            // failing.
            DataTable dtEntityData = new DataTable("Dummy");
            // Any failure in the block, from opening the accessor to converting rows, ends in the
            // catch below and is rethrown as PelroRioServiceException built from the original
            // exception.
            try
            {
                StringBuilder sbQuery = new StringBuilder();
                //Create Access to Database
                if (oDBAccess == null)
                {
                    // Opened against the common database, which holds Entity_Tax_Master.
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                //Check conditions for table existance
                if (oDBAccess.IsTableExists("Entity_Tax_Master".Trim()))
                {
                    // Create Query
                    sbQuery.AppendLine(" Select TaxId,Entity_Id,Entity_Code,Entity_Name,Tax_Type,Fixed_Rate_YN,Tax_Rate,Tax_Pointer, ");
                    sbQuery.AppendLine(" Tax_FreeSlab_Amt,Tax_FreeSlab_Ccy,Tax_Underlined_Type,Customer_Tax_Residency, ");
                    // Builds CreatedAt as text: style 13 cut to 11 characters gives day, month
                    // abbreviation and year, whose spaces become dashes; style 109 cut to its
                    // first 20 characters and then its last 8 gives hours, minutes and seconds;
                    // the last two characters of style 109 add the AM or PM marker. The result has
                    // the shape dd-Mon-yyyy hh:mi:ssAM.
                    sbQuery.AppendLine(" REPLACE(CONVERT(VARCHAR(11), CreatedAt,13), ' ', '-') + ' '+Right(Left(convert(varchar(30), CreatedAt, 109),20), 8)+ ''+Right(convert(varchar(30), CreatedAt,109), 2) as CreatedAt");
                    // UpdatedAt is returned as stored while CreatedAt is reformatted above, so the
                    // two timestamps come back in different shapes.
                    sbQuery.AppendLine(" ,CreatedBy,UpdatedAt,UpdatedBy,Misc1,Misc2,misc3,Tax_Threshold ");
                    // The entity id is quoted after EscapeSql, so the filter is an exact text
                    // match; NOLOCK reads without waiting on other sessions' locks and can see
                    // uncommitted rows.
                    sbQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tax_Master WITH(NOLOCK)  WHERE  Entity_ID ='" +
                    EscapeSql(I_strSearch) + "'");
                    // An empty tax type skips the filter and returns every tax type of the entity;
                    // otherwise the text is matched anywhere in Tax_Type, so VA would also match
                    // VAT.
                    if (I_TaxType != "") {
                        sbQuery.Append(" AND Tax_Type like '%" + 
                            Core_String.gFixSQLString(I_TaxType) + "%'");
                    }
                    // The leading space matters because the tax type filter is added with Append,
                    // not AppendLine, and the ORDER BY would otherwise run straight into its
                    // closing quote.
                    sbQuery.AppendLine(" Order By Entity_Name ");

                    dtEntityData = oDBAccess.GetDataTable(sbQuery.ToString());
                }
                //Assign Result to list
                List<Entity_TaxMappingContract> lstEntity = null;

                //Convert Data Table into list
                lstEntity = dtEntityData.ToList<Entity_TaxMappingContract>();
                // Conversion happens whether or not the query ran; the empty placeholder table
                // gives an empty array.
                return lstEntity.ToArray();
                //Catch Exception
            }
            catch (Exception oDbException)
            {
                //Casting the PelroRioServiceException 
                throw new PelroRioServiceException(oDbException);
            }
            finally
            {
                // Only drops the local reference; the array returned above is already built.
                dtEntityData = null;
            }
        }

        /// <summary>
        ///  To Get DBGetUnderlineType
        /// </summary>
        /// <param name="I_strSearch">I_strSearch</param>
        /// <returns>To Get Data</returns>
        internal EntityTaxMappingData[] DBGetUnderlineType(string I_strSearch)
        {
            // Lists every UnderlineType in Tax_UnderLined_Type sorted ascending, with no filter;
            // if the table is missing this empty placeholder stays in place and the result is an
            // empty array.
            DataTable dtCredit = new DataTable("Dummy");
            try
            {
                StringBuilder sbQuery = new StringBuilder();
                //Create Access to Database
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                //Check conditions for table existance
                if (oDBAccess.IsTableExists("Tax_UnderLined_Type".Trim()))
                {
                    //Create Query

                    sbQuery.Append("SELECT UnderlineType  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Tax_UnderLined_Type WITH(NOLOCK) ");
                    // The ORDER BY follows the FROM clause built with Append, and its leading
                    // space keeps the two apart.
                    sbQuery.AppendLine(" Order By UnderlineType ");

                    dtCredit = oDBAccess.GetDataTable(sbQuery.ToString());
                }
                
                //Assign Result to list
                List<EntityTaxMappingData> lstMap = null;

                //Convert Data Table into list
                lstMap = dtCredit.ToList<EntityTaxMappingData>();
                // Rows are mapped into EntityTaxMappingData, a different contract from the one the
                // mapping rows use.
                return lstMap.ToArray();
                //Catch Exception
            }
            catch (Exception oDbException)
            {
                //Casting the PelroRioServiceException 
                throw new PelroRioServiceException(oDbException);
            }
            finally
            {
                dtCredit = null;
            }
        }

        /// <summary>
        ///  To Get CCY Code Details
        /// </summary>
        /// <param name="I_strSearch">I_strSearch</param>
        /// <returns>To Get Data</returns>
        internal EntityTaxMappingData[] DBGetCcyCode(string I_strSearch)
        {
            // Returns the codes of active FX assets from AssetDef in the definition database,
            // sorted by code.
            DataTable dtCredit = new DataTable("Dummy");
            try
            {
                //Create Access to Database
                if (oDBAccess == null)
                {
                    // The definition database is requested here only if no earlier call on this
                    // instance has already created the accessor.
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                StringBuilder sbQuery = new StringBuilder();
                //Check conditions for table existance
                if (oDBAccess.IsTableExists("AssetDef".Trim()))
                {
                    //Create Query
                    sbQuery.Append("SELECT Code  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH(NOLOCK) ");
                    // Only rows whose TypeAsset is 'FX' and whose ActivationFlag is 1 are
                    // returned.
                    sbQuery.AppendLine(" Where TypeAsset = 'FX' and ActivationFlag = 1 ");
                    sbQuery.AppendLine(" Order By Code ");
                    dtCredit = oDBAccess.GetDataTable(sbQuery.ToString());
                }
                
                //Assign Result to list
                List<EntityTaxMappingData> lstCredit = null;

                //Convert Data Table into list
                lstCredit = dtCredit.ToList<EntityTaxMappingData>();
                // Same conversion as the other readers; each row carries only Code.
                return lstCredit.ToArray();
                //Catch Exception
            }
            catch (Exception oDbException)
            {
                //Casting the PelroRioServiceException 
                throw new PelroRioServiceException(oDbException);
            }
            finally
            {
                dtCredit = null;
            }
        }

        /// <summary>
        ///  To Get Config Value Details
        /// </summary>
        /// <param name="I_strSearch">I_strSearch</param>
        /// <returns>To Get Data</returns>
        internal Entity_TaxMappingContract[] DBGetConfigValue(string I_strSearch)
        {
            // Reads the entity-level setting CheckCustomerResidencyForTaxRate together with this
            // entity's own value for it, returning Default_Value and ConfigValue for each matching
            // setting row.
            DataTable dtCredit = new DataTable("Dummy");
            try
            {
                StringBuilder sbQuery = new StringBuilder();
                //Create Access to Database
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                //Check conditions for table existance
                if (oDBAccess.IsTableExists("AssetDef".Trim()))
                {
                    //Create Query
                    sbQuery.Append("Select CS.Default_Value,EC.Config_Value as [ConfigValue]  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings CS WITH(NOLOCK) ");
                    // The entity filter sits in the join condition and not in WHERE, so a setting
                    // with no row for this entity still comes back with ConfigValue null and
                    // Default_Value filled; moving it to WHERE would drop that row.
                    sbQuery.AppendLine(" Left Join " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config EC  WITH (NOLOCK) ");
                    sbQuery.AppendLine(" On CS.Setting_Id = EC.Setting_Id ");
                    // The id is quoted as one value, so a comma inside it is matched literally and
                    // not split into several ids.
                    sbQuery.AppendLine(" AND EC.Entity_Id IN('" + EscapeSql(I_strSearch) + "') ");
                    // UPPER on both sides makes the level and name match regardless of case, so
                    // ENTITY, Entity and entity all pass.
                    sbQuery.AppendLine(" Where  UPPER(Setting_Level) = 'ENTITY'");
                    sbQuery.AppendLine(" AND UPPER(Setting_Name) = UPPER('CheckCustomerResidencyForTaxRate') ");
                    sbQuery.AppendLine(" Order By Code ");
                    dtCredit = oDBAccess.GetDataTable(sbQuery.ToString());
                }
                
                //Assign Result to list
                List<Entity_TaxMappingContract> lstCredit = null;

                //Convert Data Table into list
                lstCredit = dtCredit.ToList<Entity_TaxMappingContract>();
                // An empty array means either that the query did not run or that no entity-level
                // setting of that name exists.
                return lstCredit.ToArray();
                //Catch Exception
            }
            catch (Exception oDbException)
            {
                //Casting the PelroRioServiceException 
                throw new PelroRioServiceException(oDbException);
            }
            finally
            {
                dtCredit = null;
            }
        }


        #endregion To Get Data

        #region Insert Data
        /// <summary>
        /// To Insert Into EntTaxMap Details
        /// </summary>
        /// <param name="arrayobj">arrayobj</param>
        /// <param name="DBFlag">DBFlag</param>
        /// <returns>To Save Data</returns>
        internal bool DBInserUpdateEntTaxMap(Entity_TaxMappingContract[] arrayobj, string DBFlag)
        {
            // Saves each object of the array in order: a TaxId of "0" inserts a new
            // Entity_Tax_Master row and any other TaxId updates the matching one, with one SQL
            // statement built and run per row.
            StringBuilder sbSQLInsert = new StringBuilder();
            // Reflects only the last executed statement, since each row overwrites it; an empty
            // array runs nothing and leaves it false.
            bool success = false;
            DataTable dtCredit = new DataTable("Dummy");
            DataTable dtValueData = new DataTable("EntTaxMap");
            try
            {
                // The contract array is turned into a DataTable so each object can be read by
                // column name through GetRecordValue.
                dtValueData = arrayobj.ToDataTable<Entity_TaxMappingContract>();

                //Create Access to Database
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                    foreach (DataRow dr in dtValueData.Rows)
                    {
                        // The builder is reused across rows, so it is cleared first to keep one
                        // row's SQL from carrying into the next.
                        sbSQLInsert.Clear();
                        // TaxId is compared as text, so only the exact string "0" starts an
                        // insert; any other value, including an empty one, goes to the update
                        // branch.
                        if (dr.GetRecordValue("TaxId").ToString() == "0")
                        {

                            StringBuilder sbSQL = new StringBuilder();
                            DataTable dtEntData = new DataTable("dtEntityData");
                            //Get the entity id and code for the entity name
                            sbSQL.Append("Select Entity_id,Entity_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master Where entity_name='" + EscapeSql(dr.GetRecordValue("Entity_Name").ToString()) + "'");
                            // Entity_Code is not taken from the input but looked up by Entity_Name
                            // in entity_master; if no entity has that name, Rows[0] further down
                            // throws and the save fails through the catch.
                            dtEntData = oDBAccess.GetDataTable(sbSQL.ToString());
                            // The table name is unqualified here, so the insert goes to the
                            // accessor's current database, while the update below prefixes
                            // CommonDBName.
                            sbSQLInsert.AppendLine("INSERT INTO Entity_Tax_Master(");
                            sbSQLInsert.AppendLine("");

                            // When TaxId is not an identity column the caller's TaxId is written
                            // explicitly as the first value; when it is, the column is left out
                            // and the database assigns it.
                            if (!oDBAccess.IsIdentitySet("Entity_Tax_Master", "TaxId"))
                            {
                                sbSQLInsert.Append("TaxId" + ",");
                                // The column order fixes the order of the values appended below:
                                // 19 columns plus the optional TaxId, so adding or moving a column
                                // means changing both column lists and the value blocks together.
                                sbSQLInsert.Append("Entity_ID, Entity_Code, Entity_Name, Tax_Type, Fixed_Rate_YN, Tax_Rate, Tax_Pointer , ");
                                sbSQLInsert.Append("Tax_FreeSlab_Amt ,Tax_FreeSlab_Ccy ,Tax_Underlined_Type ,Customer_Tax_Residency, Misc1 , Misc2, Misc3, CreatedAt ,CreatedBy ,UpdatedAt ,UpdatedBy,Tax_Threshold)");

                                sbSQLInsert.Append("values(");
                                if (!Convert.IsDBNull(dtValueData.Rows[0]["TaxId"]))
                                    sbSQLInsert.Append(dr.GetRecordValue("TaxId").ToString() + ",");
                                else
                                    sbSQLInsert.Append("''" + ",");
                            }
                            else
                            {
                                sbSQLInsert.Append("Entity_ID, Entity_Code, Entity_Name, Tax_Type, Fixed_Rate_YN, Tax_Rate, Tax_Pointer , ");
                                sbSQLInsert.Append("Tax_FreeSlab_Amt ,Tax_FreeSlab_Ccy ,Tax_Underlined_Type ,Customer_Tax_Residency, Misc1 , Misc2, Misc3, CreatedAt ,CreatedBy ,UpdatedAt ,UpdatedBy,Tax_Threshold)");
                                sbSQLInsert.Append(" values( ");
                            }

                            //Insert Into EntTaxMap Values****************************
                            if (!Convert.IsDBNull(dr.GetRecordValue("Entity_Id")))
                            {
                                sbSQLInsert.Append("'" + EscapeSql(dr.GetRecordValue("Entity_Id").ToString().Trim()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("Entity_Code")))
                            {
                                // Column 1 of the lookup is Entity_Code, since the select lists
                                // Entity_id then Entity_Code, so the stored code always comes from
                                // entity_master; the input's Entity_Code only decides between that
                                // value and ''.
                                sbSQLInsert.Append("'" + dtEntData.Rows[0][1].ToString() + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("Entity_Name")))
                            {
                                sbSQLInsert.Append("'" + EscapeSql(dr.GetRecordValue("Entity_Name").ToString().Trim()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("Tax_Type")))
                            {
                                 sbSQLInsert.Append("'"+ EscapeSql(dr.GetRecordValue("Tax_Type").ToString())+ "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("Fixed_Rate_YN")))
                            {
                                sbSQLInsert.Append("'" + EscapeSql(dr.GetRecordValue("Fixed_Rate_YN").ToString()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("Tax_Rate")))
                            {
                                sbSQLInsert.Append("'" + EscapeSql(dr.GetRecordValue("Tax_Rate").ToString()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            // Tax_Pointer is always written as the fixed value 12, whatever the
                            // input row holds; the update branch writes the same value.
                            sbSQLInsert.Append("12,");
                            //CR_57141813 Starts 
                            if (!Convert.IsDBNull(dr.GetRecordValue("Tax_FreeSlab_Amt")))
                            {
                                sbSQLInsert.Append("'" + EscapeSql(dr.GetRecordValue("Tax_FreeSlab_Amt").ToString()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("Tax_FreeSlab_Ccy")))
                            {
                                sbSQLInsert.Append("'"+ EscapeSql(dr.GetRecordValue("Tax_FreeSlab_Ccy").ToString()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("Tax_UnderLined_Type")))
                            {
                                sbSQLInsert.Append("'"+ EscapeSql(dr.GetRecordValue("Tax_UnderLined_Type").ToString()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("Customer_Tax_Residency")))
                            {
                                sbSQLInsert.Append("'"+EscapeSql(dr.GetRecordValue("Customer_Tax_Residency").ToString()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            //CR_57141813 Ends

                            if (!Convert.IsDBNull(dr.GetRecordValue("Misc1")))
                            {
                                sbSQLInsert.Append("'" + EscapeSql(dr.GetRecordValue("Misc1").ToString().Trim()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("Misc2")))
                            {
                                sbSQLInsert.Append("'" + EscapeSql(dr.GetRecordValue("Misc2").ToString().Trim()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("Misc3")))
                            {
                                sbSQLInsert.Append("'" + EscapeSql(dr.GetRecordValue("Misc3").ToString().Trim()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("CreatedAt")))
                            {
                                // CreatedAt is written from the contract's own text, not from the
                                // server clock.
                                sbSQLInsert.Append("'" + EscapeSql(dr.GetRecordValue("CreatedAt").ToString().Trim()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("CreatedBy")))
                            {
                                sbSQLInsert.Append("'" + EscapeSql(dr.GetRecordValue("CreatedBy").ToString().Trim()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            // UpdatedAt and UpdatedBy on a new row receive the same CreatedAt and
                            // CreatedBy values, so a fresh row shows identical created and updated
                            // stamps.
                            if (!Convert.IsDBNull(dr.GetRecordValue("CreatedAt")))
                            {
                                sbSQLInsert.Append("'" + EscapeSql(dr.GetRecordValue("CreatedAt").ToString().Trim()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("CreatedBy")))
                            {
                                sbSQLInsert.Append("'" + EscapeSql(dr.GetRecordValue("CreatedBy").ToString().Trim()) + "',");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ",");
                            }
                            if (!Convert.IsDBNull(dr.GetRecordValue("Tax_Threshold")))
                            {
                                // The last value closes both the VALUES list and the statement
                                // with ");".
                                sbSQLInsert.Append("'" + EscapeSql(dr.GetRecordValue("Tax_Threshold").ToString().Trim()) + "');");
                            }
                            else
                            {
                                sbSQLInsert.Append("''" + ");");
                            }

                            //Execute Query
                            success = oDBAccess.ExecuteSQL(sbSQLInsert.ToString());

                        }
                        else
                        {
                            //update query
                            DateTime dtServerDateTime = oDBAccess.GetServerDateTime();

                            // The update names the table through CommonDBName explicitly.
                            sbSQLInsert.AppendLine("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Entity_Tax_Master Set");

                            // Unlike the insert, no DBNull check is made here; a DBNull field
                            // prints as an empty string, so the column is set to ''.
                            sbSQLInsert.Append("Fixed_Rate_YN ='" + EscapeSql(dr.GetRecordValue("Fixed_Rate_YN").ToString()) + "',");
                            sbSQLInsert.Append("Tax_type='" + EscapeSql(dr.GetRecordValue("Tax_type").ToString()) + "',");
                            sbSQLInsert.Append("Tax_Rate='" + EscapeSql(dr.GetRecordValue("Tax_Rate").ToString()) + "',");
                            sbSQLInsert.Append("Tax_Pointer='12',");
                            //CR_57141813 Starts
                            sbSQLInsert.Append("Tax_FreeSlab_Amt ='" + EscapeSql(dr.GetRecordValue("Tax_FreeSlab_Amt").ToString()) + "',");
                            sbSQLInsert.Append("Tax_FreeSlab_Ccy='" + EscapeSql(dr.GetRecordValue("Tax_FreeSlab_Ccy").ToString()) + "',");
                            sbSQLInsert.Append("Customer_Tax_Residency='" + EscapeSql(dr.GetRecordValue("Customer_Tax_Residency").ToString()) + "',");
                            //CR_57141813 Ends
                            sbSQLInsert.Append("UpdatedAt='" + EscapeSql(dr.GetRecordValue("CreatedAt").ToString()) + "',");
                            // UpdatedAt and UpdatedBy take the row's CreatedAt and CreatedBy
                            // values, so the caller passes the change stamp in those fields; the
                            // stored CreatedAt and CreatedBy are left unchanged.
                            sbSQLInsert.Append("UpdatedBy='" + EscapeSql(dr.GetRecordValue("CreatedBy").ToString()) + "',");
                            sbSQLInsert.Append("Tax_Threshold='" + EscapeSql(dr.GetRecordValue("Tax_Threshold").ToString()) + "',");
                            sbSQLInsert.Append("Misc1='" + EscapeSql(dr.GetRecordValue("Misc1").ToString()) + "',");
                            // Misc2 is the last SET item and has no trailing comma, so a column
                            // added after it needs one here; Misc3, Entity_Code, Entity_Name and
                            // Tax_Underlined_Type are not in the SET list and keep their stored
                            // values.
                            sbSQLInsert.Append("Misc2='" + EscapeSql(dr.GetRecordValue("Misc2").ToString()) + "'");
                            // A row changes only if TaxID, Entity_ID and Tax_Underlined_Type all
                            // match, so an input whose underlying type differs from the stored one
                            // matches nothing and leaves the row as it was.
                            sbSQLInsert.Append(" Where TaxID ='" + EscapeSql(dr.GetRecordValue("TaxID").ToString()) + "'");
                            sbSQLInsert.Append(" AND Entity_ID ='" + EscapeSql(dr.GetRecordValue("Entity_ID").ToString()) + "'");
                            sbSQLInsert.Append(" AND Tax_Underlined_Type ='" + EscapeSql(dr.GetRecordValue("Tax_Underlined_Type").ToString()) + "'");
                            //Execute Query
                            success = oDBAccess.ExecuteSQL(sbSQLInsert.ToString());
                        }

                        
                    }
                // The method's result is the outcome of the last statement only.
                if (success == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
                //Catch Exception
            }
            catch (Exception oDbException)
            {
                //Casting the DB Exception
                throw new PelroRioServiceException(oDbException);
            }
            finally
            {
                // Drops local references only; nothing that was already executed is affected.
                dtCredit = null;
                dtValueData = null;
            }
        }
        #endregion Insert Data

        #region delete Data
        /// <summary>
        /// To Delete Tax Mapping Details
        /// </summary>
        /// <param name="delTaxID">delTaxID</param>
        /// <returns>To Get Data</returns>
        internal bool DBDeleteTaxMappingData(string delTaxID)
        {
            // Deletes the Entity_Tax_Master rows whose TaxID is in the comma-separated list
            // delTaxID; ToIdList keeps only the integer ids, so 5,'6',abc becomes IN(5,6).
            DataTable dtCredit = new DataTable("Dummy");
            bool success = false;
            try
            {
                StringBuilder sbQuery = new StringBuilder();
                //Create Access to Database
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                //Create Query
                sbQuery.Append("delete from Entity_Tax_Master where TaxID in(" + ToIdList(delTaxID) + ")");

                dtCredit = oDBAccess.GetDataTable(sbQuery.ToString());

                // The reported result is the one returned by ExecuteSQL for the delete text.
                success = oDBAccess.ExecuteSQL(sbQuery.ToString());



                // True only when ExecuteSQL reports success; failures that throw never reach this
                // point and leave through the catch instead.
                if (success == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
                //Catch Exception
            }
            catch (Exception oDbException)
            {
                //Casting the PelroRioServiceException 
                throw new PelroRioServiceException(oDbException);
            }
            finally
            {
                dtCredit = null;
            }
        }
        #endregion Delete Data
    }
}
