/*
 * Reads and writes product rows in the common database's Product_Class table, and reads the
 * Common_Data and Users lists that supply values for those rows. Every method follows the same
 * pattern: take an accessor from the factory into oConn, build SQL text in the shared SQL builder,
 * run it, and clear both fields in finally. On error, the innermost exception's message is wrapped
 * in a FaultException, except in the save method, which returns false instead. Which Product_Class
 * columns are read or written is decided at run time by two checks: whether the optional Market
 * and Product_Document_Type columns exist, and which of six entity feature flags
 * GetBoolConfigValue reports as on. The read and the save check the same six flags.
 */
namespace PelroRio.Services.DCIProductMaster.V47.DB_Provider
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.ServiceModel;
    using System.Text;
    using PelroRio.Services.DCIProductMaster.V47.DataContract;
    using PelroRio.SVCLib.Core;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.SVCLib.Core.LSS;

    internal class DB_ProductMaster
    {
        #region Variable Declaration/instantiation
        /// <summary>
        /// Query text for the current call. Each method creates a new builder on entry and sets the
        /// field to null in finally, so no method sees text left over from another call.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Accessor for the current call. It is fetched inside try, so a factory failure is
        /// reported the same way as a failed query.
        /// </summary>
        private IFINIQDBAccess oConn;
        #endregion

        /// <summary>
        /// Returns every Product_Class row ordered by Product_Code. EntityID is passed through
        /// Convert.ToInt64 for each flag lookup, so a non-numeric value throws and comes back as a
        /// FaultException, while null converts to 0 and is looked up as entity 0.
        /// </summary>
        internal DataTable DB_GetProduct_Informations(string EntityID)
        {
            SQL = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);
                // 'I' maps to INCLUDE and any other value, NULL included, maps to EXCLUDE, so
                // callers never see the stored code.
                SQL.AppendLine(" SELECT Product_Id, Product_Code, Product_Name, Internal_Product_Class, (CASE WHEN Customer_Include_Exclude = 'I' THEN 'INCLUDE' ELSE 'EXCLUDE' END) AS Customer_Include_Exclude ");

                // Product_Document_Type and Market are selected only when the column exists in
                // this database, so callers must accept a result without them. The save method
                // runs the same existence checks before writing these columns.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Product_Class", "Product_Document_Type"))
                {
                    SQL.AppendLine(",Product_Document_Type ");
                }

                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Product_Class", "Market"))
                {
                    SQL.AppendLine(",Market ");
                }
                // PC_Misc1 is always selected; the save method fills it from SubProductCode.
                SQL.AppendLine(",PC_Misc1 ");

                // Product ratings are the only flag-driven pair with no else branch. When the flag
                // is off, Product_Rating and Sell_Product_Rating are missing from the result table
                // rather than returned blank.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveProductRating", Convert.ToInt64(EntityID), string.Empty))
                {
                    SQL.AppendLine(",COALESCE(Product_Rating, '') Product_Rating ");
                    SQL.AppendLine(",COALESCE(Sell_Product_Rating, '') Sell_Product_Rating ");
                }

                // Retain the Visibility Map code if feature is enabled.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveVisibilityMapForDealEntry", Convert.ToInt64(EntityID), string.Empty))
                {
                    // COALESCE turns a NULL bitmap into '', so an empty Visibility_Map can mean
                    // either that no value is stored or that the flag is off.
                    SQL.AppendLine(" ,COALESCE(VisibilityBitmap, '') AS Visibility_Map ");
                }
                else
                {
                    // The constant '' keeps the Visibility_Map column in the result whatever the
                    // flag says, unlike the rating columns above.
                    SQL.AppendLine(" ,'' AS Visibility_Map ");
                }

                // Retain the OptionBasedOnFlag code if feature is enabled.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveOptionBasedOnFlagForDealEntry", Convert.ToInt64(EntityID), string.Empty))
                {
                    SQL.AppendLine(" ,COALESCE(OptionBasedOnFlag, '') AS OptionBasedOnFlag ");
                }
                else
                {
                    SQL.AppendLine(" ,'' AS OptionBasedOnFlag ");
                }

                // Retain the MappedUserGroups code if feature is enabled.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableUserGroupAndProductMapping", Convert.ToInt64(EntityID), string.Empty))
                {
                    SQL.AppendLine(" ,COALESCE(MappedUserGroups, '') AS MappedUserGroups ");
                }
                else
                {
                    SQL.AppendLine(" ,'' AS MappedUserGroups");
                }

                // Retain the SettlementType code if feature is enabled.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveSettlementTypeForDealEntry", Convert.ToInt64(EntityID), string.Empty))
                {
                    // SettlementType and MultiSettlementMode share one flag, so they are always
                    // both read or both blank.
                    SQL.AppendLine(" ,COALESCE(SettlementType, '') AS SettlementType, COALESCE(MultiSettlementMode, '') AS MultiSettlementMode ");
                }
                else
                {
                    SQL.AppendLine(" ,'' AS SettlementType, '' AS MultiSettlementMode ");
                }

                // Retain the ProductConventionType code if feature is enabled.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveProductConventionType", Convert.ToInt64(EntityID), string.Empty))
                {
                    SQL.AppendLine(" ,COALESCE(PC_ProductType, '') AS PC_ProductType ");
                }
                else
                {
                    SQL.AppendLine(" ,'' AS PC_ProductType ");
                }

                // The table is qualified with the common database name plus '..', which in SQL
                // Server resolves to the default schema. Whatever DB_Com_Methods.WNLC() returns is
                // placed between the table name and ORDER BY.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC() + " ORDER BY Product_Code ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                // GetBaseException takes the innermost exception, so the caller receives only that
                // message inside a FaultException, without the original exception type or stack.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // The finally block runs after the return value has been produced, so clearing the
                // fields does not affect the DataTable handed back.
                oConn = null;
                SQL = null;
            }
        }

                /// <summary>
                /// Returns the Common_Data values of type OptionBasedOn plus one blank row.
                /// </summary>
                internal DataTable DB_GetOptionBasedOnTypes()
        {
            SQL = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);

                // UNION, not UNION ALL, removes duplicates, so a stored blank value merges with
                // the added '' row. With no ORDER BY, the row order, including where the blank row
                // appears, is left to the server.
                SQL.AppendLine("SELECT '' AS Data_Value UNION SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WHERE Data_Type = 'OptionBasedOn'");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Same blank-row-plus-values shape as DB_GetOptionBasedOnTypes, for Data_Type
        /// SettlementType.
        /// </summary>
        internal DataTable DB_GetSettlementTypes()
        {
            SQL = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);

                SQL.AppendLine("SELECT '' AS Data_Value UNION SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WHERE Data_Type = 'SettlementType'");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

                /// <summary>
                /// Same shape again, for Data_Type ProductConventionTypes; the filter string must
                /// match the stored Data_Type exactly, plural included.
                /// </summary>
                internal DataTable DB_GetProductConventionTypes()
        {
            SQL = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);

                SQL.AppendLine("SELECT '' AS Data_Value UNION SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WHERE Data_Type = 'ProductConventionTypes'");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Unlike the three lists above, no blank row is added, so if Common_Data has no matching
        /// rows the table comes back empty.
        /// </summary>
        internal DataTable DB_GetSubProductCode()
        {
            SQL = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);

                SQL.AppendLine(" SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WHERE Data_Type = 'Sub_Product_Code' ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Same plain lookup as DB_GetSubProductCode, for Data_Type Product_Market_Type, with no
        /// blank row added.
        /// </summary>
        internal DataTable DB_GetMarketTypes()
        {
            SQL = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);

                SQL.AppendLine(" SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WHERE Data_Type = 'Product_Market_Type' ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Deletes the Product_Class rows whose ids are named in ProductIds and returns whatever
        /// ExecuteSQL reports.
        /// </summary>
        internal bool DB_DeleteProduct_Informations(string ProductIds)
        {
            SQL = new StringBuilder();

            #region Record Deletion
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);

                IDbDataParameter[] parameters = new IDbDataParameter[2];

                // The whole id string is bound as @ProductIds and passed, with ',' as the second
                // argument, to parmstolist in the common database. The IN clause then matches
                // Product_Id against that function's VALUE column.
                SQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WHERE Product_Id IN (SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@ProductIds, ','))");
                // The parameter is built directly as a SqlParameter here, while the other methods
                // go through oConn.GetINParameter.
                parameters[0] = new SqlParameter("@ProductIds", ProductIds);
                bool IsExecuted = oConn.ExecuteSQL(SQL.ToString(), parameters);
                return IsExecuted;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
            #endregion
        
        /// <summary>
        /// Returns how many other products use sProductName plus how many use sProductCode.
        /// </summary>
        internal int DB_CheckDuplicate(string ProductIds, string sProductName, string sProductCode)
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[3];
            int TotalRecord = 0;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);

                SQL.AppendLine(" SELECT COUNT(Product_Id) AS Total FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class ");

                SQL.AppendLine(" WHERE Product_Name = @sProductName ");
                // A ProductIds value of exactly one space means there is no product to exclude, so
                // every row counts. Any other value, the empty string included, adds a clause that
                // leaves out the row with that id. The same test guards both halves of the query.
                if (ProductIds != " ")
                {
                    SQL.AppendLine(" AND Product_Id <> @ProductIds ");
                }

                // UNION ALL keeps both COUNT rows even when they are equal. Plain UNION would
                // merge two equal counts, such as 1 and 1, into one row and halve the total.
                SQL.AppendLine(" UNION ALL ");

                SQL.AppendLine(" SELECT COUNT(Product_Id) AS Total FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class ");
                SQL.AppendLine(" WHERE Product_Code = @sProductCode ");
                if (ProductIds != " ")
                {
                    SQL.AppendLine(" AND Product_Id <> @ProductIds ");
                }

                parameters[0] = oConn.GetINParameter("@ProductIds", ProductIds, System.Data.DbType.String);
                parameters[1] = oConn.GetINParameter("@sProductName", sProductName, System.Data.DbType.String);
                // Calling ToString on a null sProductCode throws, and that comes back as a
                // FaultException; sProductName is bound as given.
                parameters[2] = oConn.GetINParameter("@sProductCode", sProductCode.ToString(), System.Data.DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), parameters);

                if (dt.Rows.Count > 0)
                {
                    // The result is the sum of the name-match count and the code-match count.
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Example: one other row has the same name and none has the same code, so
                        // the rows are 1 and 0 and the result is 1. A single other row matching
                        // both name and code is counted in both rows, giving 2.
                        TotalRecord += Convert.ToInt32(dr["Total"].ToString());
                    }
                }
                else
                {
                    TotalRecord = 0;
                }

                return TotalRecord;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns all columns of the Users rows whose Role is 'Application', so the result's
        /// columns are whatever that table holds.
        /// </summary>
        internal DataTable DB_GetApplicationUserGroups()
        {
            SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);

                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users WHERE Role = 'Application' ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Saves the element of IProductMasterIn at index Count, which is set to 0 and never
        /// changed, so any later elements are not read. The method updates the Product_Class row
        /// with that ProductId if one exists, otherwise it inserts a new row.
        /// </summary>
        internal bool DB_InsertUpdate_Product_Class(DC_ProductMaster_In[] IProductMasterIn)
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable();
            int Count = 0;
            bool IsExecuted = false;
            IDbDataParameter[] parametersIU = new IDbDataParameter[3];
            try
            {
                bool bIsUpdate = false;
                bool isProductIdAutoNumbering = false;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);

                SQL = new StringBuilder();
                IDbDataParameter[] Parms = new IDbDataParameter[1];

                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class");
                SQL.AppendLine(" WHERE Product_Id =@ProductId ");

                Parms[0] = oConn.GetINParameter("@ProductId", IProductMasterIn[Count].ProductId.ToString(), System.Data.DbType.String);


                // This existence check picks the branch. Any row with this ProductId means update,
                // so a ProductId that matches no row, whatever its value, leads to an insert.
                if (oConn.GetDataTable(SQL.ToString(), Parms).Rows.Count > 0)
                {
                    bIsUpdate = true;
                }

                if (bIsUpdate)
                {
                    // Update slot map: 0 name, 1 include/exclude, 2 class, 3 document type, 4
                    // user, 5 date, 6 market, 7 sub product code, 8 to 15 the flag-driven values,
                    // 16 id. Slot 17 stays empty in this branch, and any slot whose column or flag
                    // is absent stays null. Each placeholder and its parameter must therefore be
                    // added under the same condition.
                    parametersIU = new IDbDataParameter[18];
                    parametersIU[0] = oConn.GetINParameter("@ProductName", IProductMasterIn[Count].ProductName, System.Data.DbType.String);
                    // Only CustomerExcludeInclude is trimmed in the update, and a null value
                    // throws here, making the method return false. The insert also trims
                    // ProductCode and InternalProductClass.
                    parametersIU[1] = oConn.GetINParameter("@CustomerExcludeInclude", IProductMasterIn[Count].CustomerExcludeInclude.Trim(), System.Data.DbType.String);

                    parametersIU[2] = oConn.GetINParameter("@InternalProductClass", IProductMasterIn[Count].InternalProductClass, System.Data.DbType.String);
                    parametersIU[4] = oConn.GetINParameter("@UserID", IProductMasterIn[Count].UserID, System.Data.DbType.String);
                    parametersIU[5] = oConn.GetINParameter("@GlobalServerDate", IProductMasterIn[Count].GlobalServerDate, System.Data.DbType.String);
                    parametersIU[7] = oConn.GetINParameter("@SubProductCode", IProductMasterIn[Count].SubProductCode, System.Data.DbType.String);
                    parametersIU[16] = oConn.GetINParameter("@ProductId", IProductMasterIn[Count].ProductId.ToString(), System.Data.DbType.String);

                    // Clear empties the builder that held the existence query, so none of that
                    // SELECT ends up in the UPDATE.
                    SQL.Clear();
                    SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class SET Product_Name= @ProductName,");
                    SQL.AppendLine(" Customer_Include_Exclude= @CustomerExcludeInclude,");
                    SQL.AppendLine(" Internal_Product_Class= @InternalProductClass ");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Product_Class", "Product_Document_Type"))
                    {
                        SQL.AppendLine(" ,Product_Document_Type = @ProductDocumentType ");
                        parametersIU[3] = oConn.GetINParameter("@ProductDocumentType", IProductMasterIn[Count].ProductDocumentType, System.Data.DbType.String);
                    }
                    // The update writes the caller's UserID and GlobalServerDate into Created_By
                    // and Created_At, replacing the values stored at insert.
                    SQL.AppendLine(",Created_By=@UserID , Created_At=@GlobalServerDate ");

                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Product_Class", "Market"))
                    {
                        SQL.AppendLine(",Market=@Market ");
                        parametersIU[6] = oConn.GetINParameter("@Market", IProductMasterIn[Count].Market, System.Data.DbType.String);
                    }
                    // Each optional fragment starts with its own comma, and the three fixed SET
                    // items always come first, so the SET list stays valid whichever fragments are
                    // present.
                    SQL.AppendLine(",PC_Misc1=@SubProductCode ");


                    // Update the product rating & Sell Product Rating for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveProductRating", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        // When a flag is off its column is left out of the SET list, so the stored
                        // value is kept rather than cleared.
                        SQL.AppendLine(",Product_Rating=@ProductRating ");
                        SQL.AppendLine(",Sell_Product_Rating=@SellProductRating ");
                        parametersIU[8] = oConn.GetINParameter("@ProductRating", IProductMasterIn[Count].ProductRating, System.Data.DbType.String);
                        parametersIU[9] = oConn.GetINParameter("@SellProductRating", IProductMasterIn[Count].SellProductRating, System.Data.DbType.String);
                    }

                    // Update Visiblity Bitmap for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveVisibilityMapForDealEntry", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",VisibilityBitmap=@VisibilityMapping ");
                        parametersIU[10] = oConn.GetINParameter("@VisibilityMapping", IProductMasterIn[Count].VisibilityMapping, System.Data.DbType.String);
                    }

                    // Update the Option Based On Type for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveOptionBasedOnFlagForDealEntry", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",OptionBasedOnFlag=@OptionBasedOn ");
                        parametersIU[11] = oConn.GetINParameter("@OptionBasedOn", IProductMasterIn[Count].OptionBasedOn, System.Data.DbType.String);
                    }

                    // Update the Mapped User Group Type for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableUserGroupAndProductMapping", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",MappedUserGroups=@MappedUserGroups ");
                        parametersIU[12] = oConn.GetINParameter("@MappedUserGroups", IProductMasterIn[Count].MappedUserGroups, System.Data.DbType.String);
                    }

                    // Update the Settlement Type for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveSettlementTypeForDealEntry", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",SettlementType=@SettlementType ");
                        SQL.AppendLine(",MultiSettlementMode=@MultiSettlementMode ");
                        parametersIU[13] = oConn.GetINParameter("@SettlementType", IProductMasterIn[Count].SettlementType, System.Data.DbType.String);
                        parametersIU[14] = oConn.GetINParameter("@MultiSettlementMode", IProductMasterIn[Count].MultiSettlementMode, System.Data.DbType.String);
                    }

                    // Update the Product Convention Type
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveProductConventionType", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",PC_ProductType=@ProductConventionType ");
                        parametersIU[15] = oConn.GetINParameter("@ProductConventionType", IProductMasterIn[Count].ProductConventionType, System.Data.DbType.String);
                    }

                    // WHERE is appended last, after every optional SET fragment, and matches on
                    // the id bound in slot 16.
                    SQL.AppendLine(" WHERE Product_Id=@ProductId ");
                }
                else
                {
                    SQL.Clear();
                    // The insert uses a different slot map: 0 id, 1 code, 2 name, 3 class, 4
                    // include/exclude, 5 user, 6 date, 7 market, 8 document type, 9 sub product
                    // code, and 10 to 17 the flag-driven values.
                    parametersIU = new IDbDataParameter[18];
                   
                    parametersIU[1] = oConn.GetINParameter("@ProductCode", IProductMasterIn[Count].ProductCode.Trim(), System.Data.DbType.String);
                    parametersIU[2] = oConn.GetINParameter("@ProductName", IProductMasterIn[Count].ProductName, System.Data.DbType.String);
                    parametersIU[3] = oConn.GetINParameter("@InternalProductClass", IProductMasterIn[Count].InternalProductClass.Trim(), System.Data.DbType.String);
                    parametersIU[4] = oConn.GetINParameter("@CustomerExcludeInclude", IProductMasterIn[Count].CustomerExcludeInclude.Trim(), System.Data.DbType.String);
                    parametersIU[5] = oConn.GetINParameter("@UserID", IProductMasterIn[Count].UserID, System.Data.DbType.String);
                    parametersIU[6] = oConn.GetINParameter("@GlobalServerDate", IProductMasterIn[Count].GlobalServerDate, System.Data.DbType.String);
                    parametersIU[9] = oConn.GetINParameter("@SubProductCode", IProductMasterIn[Count].SubProductCode, System.Data.DbType.String);

                    // If Product_Id is an identity column, the database assigns the id. The column
                    // is then left out of both the column list and VALUES, and the input's
                    // ProductId is not changed.
                    if (oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "Product_Class", "Product_Id"))
                    {
                        isProductIdAutoNumbering = true;
                    }
                    else
                    {
                        isProductIdAutoNumbering = false;
                    }

                    SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class (");

                    if (!isProductIdAutoNumbering)
                    {
                        SQL.AppendLine(" Product_Id, ");
                    }

                    // The column list and the VALUES list are built by two separate passes over
                    // the same conditions and must stay in the same order. Here Market comes
                    // before Product_Document_Type in both lists, while the read and the update
                    // handle document type first.
                    SQL.AppendLine(" PRODUCT_CODE, PRODUCT_NAME, INTERNAL_PRODUCT_CLASS, CUSTOMER_INCLUDE_EXCLUDE, CREATED_BY, CREATED_AT ");

                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Product_Class", "Market"))
                    {
                        SQL.AppendLine(" ,Market ");
                    }

                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Product_Class", "Product_Document_Type"))
                    {
                        SQL.AppendLine(" ,Product_Document_Type ");
                    }
                    SQL.AppendLine(" ,PC_Misc1 ");
                    // Insert the product rating & Sell Product Rating for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveProductRating", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",Product_Rating ");
                        SQL.AppendLine(",Sell_Product_Rating ");
                    }
                    // Insert Visiblity Bitmap for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveVisibilityMapForDealEntry", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",VisibilityBitmap ");
                    }

                    // Insert Option Based On Flag for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveOptionBasedOnFlagForDealEntry", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",OptionBasedOnFlag ");
                    }

                    // Insert the Mapped User Group  for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableUserGroupAndProductMapping", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",MappedUserGroups ");
                    }

                    // Insert the Settlement Type for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveSettlementTypeForDealEntry", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",SettlementType, MultiSettlementMode ");
                    }

                    // Insert the Product Convention Type
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveProductConventionType", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",PC_ProductType ");
                    }
                    SQL.AppendLine(" ) VALUES ( ");
                    if (!isProductIdAutoNumbering)
                    {
                        // Without an identity column, the next id comes from
                        // DB_Com_Methods.GetNextValue and is written into the input object before
                        // binding. It stays there even if the insert later fails.
                        IProductMasterIn[Count].ProductId = DB_Com_Methods.GetNextValue(oConn, "Product_Class", "PRODUCT_ID");
                        SQL.AppendLine(" @ProductId ,");
                        parametersIU[0] = oConn.GetINParameter("@ProductId", IProductMasterIn[Count].ProductId.ToString(), System.Data.DbType.String);

                    }

                    SQL.AppendLine(" @ProductCode, @ProductName,@InternalProductClass  ");
                    SQL.AppendLine(", @CustomerExcludeInclude, @UserID ,@GlobalServerDate ");
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Product_Class", "Market"))
                    {
                        SQL.AppendLine(",@Market");
                        parametersIU[7] = oConn.GetINParameter("@Market", IProductMasterIn[Count].Market, System.Data.DbType.String);
                    }

                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Product_Class", "Product_Document_Type"))
                    {
                        SQL.AppendLine(" ,@ProductDocumentType ");
                        parametersIU[8] = oConn.GetINParameter("@ProductDocumentType", IProductMasterIn[Count].ProductDocumentType, System.Data.DbType.String);
                    }

                    // PC_Misc1 always receives SubProductCode, matching its unconditional place in
                    // the column list.
                    SQL.AppendLine(" ,@SubProductCode ");

                    // Insert the product rating & Sell Product Rating for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveProductRating", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",@ProductRating ");
                        SQL.AppendLine(",@SellProductRating ");
                        parametersIU[10] = oConn.GetINParameter("@ProductRating", IProductMasterIn[Count].ProductRating, System.Data.DbType.String);
                        parametersIU[11] = oConn.GetINParameter("@SellProductRating", IProductMasterIn[Count].SellProductRating, System.Data.DbType.String);
                    }

                    // Insert Visiblity Bitmap for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveVisibilityMapForDealEntry", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",@VisibilityMapping ");
                        parametersIU[12] = oConn.GetINParameter("@VisibilityMapping", IProductMasterIn[Count].VisibilityMapping, System.Data.DbType.String);
                    }

                    // Insert Option Based On Flag for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveOptionBasedOnFlagForDealEntry", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",@OptionBasedOn ");
                        parametersIU[13] = oConn.GetINParameter("@OptionBasedOn", IProductMasterIn[Count].OptionBasedOn, System.Data.DbType.String);
                    }

                    // Insert the Mapped User Group  for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableUserGroupAndProductMapping", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",@MappedUserGroups ");
                        parametersIU[14] = oConn.GetINParameter("@MappedUserGroups", IProductMasterIn[Count].MappedUserGroups, System.Data.DbType.String);
                    }

                    // Insert the Settlement Type for Deal Pricing Dashboard
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveSettlementTypeForDealEntry", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",@SettlementType ");
                        SQL.AppendLine(",@MultiSettlementMode ");
                        parametersIU[15] = oConn.GetINParameter("@SettlementType", IProductMasterIn[Count].SettlementType, System.Data.DbType.String);
                        parametersIU[16] = oConn.GetINParameter("@MultiSettlementMode", IProductMasterIn[Count].MultiSettlementMode, System.Data.DbType.String);
                    }

                    // Insert the Product Convention Type
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowToSaveProductConventionType", IProductMasterIn[Count].EntityID, string.Empty))
                    {
                        SQL.AppendLine(",@ProductConventionType ");
                        parametersIU[17] = oConn.GetINParameter("@ProductConventionType", IProductMasterIn[Count].ProductConventionType, System.Data.DbType.String);
                    }

                    SQL.AppendLine(" )");
                }

                // Both branches end in this one ExecuteSQL call with the 18-slot array, and its
                // result is returned unchanged.
                IsExecuted = oConn.ExecuteSQL(SQL.ToString(), parametersIU);

                return IsExecuted;
            }
            catch (Exception)
            {
                // Every failure, from an empty array to a database error, becomes false here;
                // unlike the other methods, no FaultException carries the message to the caller.
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
