/*
 * Builds and runs the SQL behind the channel-product relation service. It reads common_data lookup
 * lists, purpose codes and the Channel_Product_Rel table, and it inserts, updates, deletes and
 * toggles the active flag on relation rows. Methods take an accessor from PELRORIO_DB_FACTORY,
 * assemble the statement in the shared SQL builder, bind any values through GetINParameter, and
 * clear oConn and SQL in their finally blocks. Writes run in a transaction opened with
 * OnErrorAction.RollBack, which is committed when ExecuteSQL reports success and rolled back when
 * it reports failure. Exceptions are rethrown with the method name added to the message and the
 * original kept as the inner exception.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Static.ChannelProductRelation;

namespace PelroRio.Services.Static.ChannelProductRelation.DB_Provider
{
    /// <summary>
    /// Methods keep their working state in the instance fields below and overwrite them on each
    /// call, so one call's values do not carry over into the next.
    /// </summary>
    class DB_ChannelProductRel
    {
        /// <summary>
        /// Statement text for the current call. Each method starts it as a new builder and sets it
        /// to null in its finally block.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Second statement builder, used only by DB_updaterecord for the Login_ChannelProduct_Map
        /// update.
        /// </summary>
        StringBuilder SQL1;
        /// <summary>
        /// Accessor for the current call. It is taken from the factory inside each method and
        /// dropped in finally.
        /// </summary>
        IFINIQDBAccess oConn = null;

        internal DataTable DB_GetChannelAcrynm()
        {
            this.SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Data_Value is converted to varchar and aliased back to Data_Value, so the result
                // keeps that column name after the conversion.
                SQL.AppendLine("SELECT convert(varchar,Data_Value) as Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..common_data " + DB_Com_Methods.WNLC() + " where data_type= 'Channel Acronym'");
                return this.oConn.GetDataTable(this.SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetChannelAcrynm : " + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        internal DataTable DB_Getproduct()
        {
            this.SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT data_value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..common_data " + DB_Com_Methods.WNLC() + " where data_type= 'Product'");
                return this.oConn.GetDataTable(this.SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Getproduct : " + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        internal DataTable DB_Getsubproduct(string Product)
        {
            this.SQL = new StringBuilder();
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // misc1 is returned under the Data_Value name, giving the same column name as the
                // other lookup queries.
                SQL.AppendLine("SELECT misc1 as Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..common_data " + DB_Com_Methods.WNLC() + " where data_type= 'Sub_Product' ");
                // With an empty Product, every Sub_Product row is returned; otherwise only rows
                // whose misc2 equals Product are returned. A null Product throws here and is
                // caught below.
                if (Product.Length > 0)
                {
                    SQL.AppendLine(" AND misc2 = @Product ");
                }
                // The parameter is bound even when the filter is left out, so the array always
                // holds one entry.
                oParam[0] = oConn.GetINParameter("@Product", Product, System.Data.DbType.String);
                return this.oConn.GetDataTable(this.SQL.ToString(), oParam);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Getsubproduct : " + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        internal DataTable DB_Getproductacrynm(string Product, string Subproduct)
        {
            this.SQL = new StringBuilder();
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam[0] = oConn.GetINParameter("@Product", Product, System.Data.DbType.String);
                oParam[1] = oConn.GetINParameter("@Subproduct", Subproduct, System.Data.DbType.String);
                // Acronyms are reached through Sub_product rows. With product P and sub-product S,
                // the inner query finds the Data_Value of Sub_product rows where misc1 is S and
                // misc2 is P, and acronym rows whose Misc2 is in that set are returned.
                SQL.AppendLine("SELECT data_value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..common_data " + DB_Com_Methods.WNLC() + " where data_type= 'Product_Acronym' AND ");
                SQL.AppendLine("Misc2 IN (SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..common_data " + DB_Com_Methods.WNLC() + " where Data_Type = 'Sub_product' AND ");
                SQL.AppendLine(" misc1 = @Subproduct AND misc2 = @Product )");
                return this.oConn.GetDataTable(this.SQL.ToString(), oParam);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Getproductacrynm : " + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        internal bool DB_insertrecord(ChannelProductColumns ChannelProduct)
        {
            this.SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[9];
                // The transaction is opened on this accessor before the statement runs, so the
                // insert is committed or rolled back according to what ExecuteSQL returns.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Channel_Product_Rel " + DB_Com_Methods.WRLC() + "( ");
                // The column order here must match the order of the Values list below. Both lists
                // hold the nine parameters bound further down.
                SQL.AppendLine("Channel_Acrynm,Product,Sub_Product,Product_Acrynm,Side,Rate_type,Active_y_n,Description,Purpose_Code )");
                SQL.AppendLine("Values(@strchannelacronm ,@strproduct ,@subproduct ,@product_acrnm ");
                SQL.AppendLine(",@strside ,@strrate ,@stractive ,@strdescription ,@strpurposecode )");


                oParam[0] = oConn.GetINParameter("@strchannelacronm", ChannelProduct.Channel_Acrynm, System.Data.DbType.String);
                oParam[1] = oConn.GetINParameter("@strproduct", ChannelProduct.Product, System.Data.DbType.String);
                oParam[2] = oConn.GetINParameter("@subproduct", ChannelProduct.Sub_Product, System.Data.DbType.String);
                oParam[3] = oConn.GetINParameter("@product_acrnm", ChannelProduct.Product_Acrynm, System.Data.DbType.String);
                oParam[4] = oConn.GetINParameter("@strside", ChannelProduct.Side, System.Data.DbType.String);
                oParam[5] = oConn.GetINParameter("@strrate", ChannelProduct.Rate_type, System.Data.DbType.String);
                // Active_y_n and Purpose_Code are sent through ToString, so whatever types they
                // hold reach the database as strings.
                oParam[6] = oConn.GetINParameter("@stractive", ChannelProduct.Active_y_n.ToString(), System.Data.DbType.String);
                oParam[7] = oConn.GetINParameter("@strdescription", ChannelProduct.Description, System.Data.DbType.String);
                oParam[8] = oConn.GetINParameter("@strpurposecode", ChannelProduct.Purpose_Code.ToString(), System.Data.DbType.String);


                if (this.oConn.ExecuteSQL(this.SQL.ToString(), oParam))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);

                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);

                    return false;

                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_insertrecord : " + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        internal bool DB_updaterecord(ChannelProductColumns ChannelProduct)
        {
            this.SQL = new StringBuilder();
            this.SQL1 = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParam;
                // The relation statement needs ten values (nine fields plus Code), and the mapping
                // statement gets its own four-entry array.
                oParam = new IDbDataParameter[10];

                IDbDataParameter[] oParam1;
                oParam1 = new IDbDataParameter[4];
                // Both updates share this transaction, so the relation row and its mapping rows
                // are committed together.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Channel_Product_Rel " + DB_Com_Methods.WRLC() + " SET ");
                SQL.AppendLine(" Channel_Acrynm=  @strchannelacronm ");
                SQL.AppendLine(" ,Product= @strproduct ");
                SQL.AppendLine(" ,Sub_Product= @subproduct ");
                SQL.AppendLine(" ,Product_Acrynm= @product_acrnm ");
                SQL.AppendLine(" ,Side= @strside ");
                SQL.AppendLine(" ,Rate_type= @strrate ");
                SQL.AppendLine(" ,Active_y_n= @stractive ");
                SQL.AppendLine(" ,Description= @strdescription ");
                SQL.AppendLine(" ,Purpose_Code= @strpurposecode ");
                SQL.AppendLine(" where Code= @strcode ");

                // The database-qualified name lets this statement reach Login_ChannelProduct_Map
                // in the definition database through the accessor opened on the common database.
                SQL1.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map " + DB_Com_Methods.WRLC() + " SET ");
                SQL1.AppendLine(" Channel_name=  @strchannelacronm ");
                SQL1.AppendLine(" ,Product_name= @strproduct ");
                SQL1.AppendLine(" ,Product_Acrynm= @product_acrnm ");
                // Mapping rows are matched by CPRCode against the relation row's Code. Their
                // channel name, product name and acronym are overwritten with the relation's new
                // values.
                SQL1.AppendLine(" where CPRCode = @strcode ");

                oParam[0] = oConn.GetINParameter("@strchannelacronm", ChannelProduct.Channel_Acrynm, System.Data.DbType.String);
                oParam[1] = oConn.GetINParameter("@strproduct", ChannelProduct.Product, System.Data.DbType.String);
                oParam[2] = oConn.GetINParameter("@subproduct", ChannelProduct.Sub_Product, System.Data.DbType.String);
                oParam[3] = oConn.GetINParameter("@product_acrnm", ChannelProduct.Product_Acrynm, System.Data.DbType.String);
                oParam[4] = oConn.GetINParameter("@strside", ChannelProduct.Side, System.Data.DbType.String);
                oParam[5] = oConn.GetINParameter("@strrate", ChannelProduct.Rate_type, System.Data.DbType.String);
                oParam[6] = oConn.GetINParameter("@stractive", ChannelProduct.Active_y_n.ToString(), System.Data.DbType.String);
                oParam[7] = oConn.GetINParameter("@strdescription", ChannelProduct.Description, System.Data.DbType.String);
                oParam[8] = oConn.GetINParameter("@strpurposecode", ChannelProduct.Purpose_Code.ToString(), System.Data.DbType.String);
                oParam[9] = oConn.GetINParameter("@strcode", ChannelProduct.Code.ToString(), System.Data.DbType.String);


                oParam1[0] = oConn.GetINParameter("@strchannelacronm", ChannelProduct.Channel_Acrynm, System.Data.DbType.String);
                oParam1[1] = oConn.GetINParameter("@strproduct", ChannelProduct.Product, System.Data.DbType.String);
                oParam1[2] = oConn.GetINParameter("@product_acrnm", ChannelProduct.Product_Acrynm, System.Data.DbType.String);
                oParam1[3] = oConn.GetINParameter("@strcode", ChannelProduct.Code.ToString(), System.Data.DbType.String);

                // The relation row is updated first. The mapping update runs only if that
                // succeeds, and the commit happens only after both report success.
                if (this.oConn.ExecuteSQL(this.SQL.ToString(), oParam))
                {
                    if (this.oConn.ExecuteSQL(this.SQL1.ToString(), oParam1))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);

                        return true;
                    }
                    else
                    {
                        // This branch rolls back the mapping row change made above.
                        oConn.RollBackTransaction(true);

                        return false;
                    }

                }
                else
                {
                    oConn.RollBackTransaction(true);

                    return false;

                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_updaterecord : " + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        internal DataTable DB_fillgrid()
        {
            this.SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // With no WHERE clause, every relation row is returned, highest Code first.
                SQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Channel_Product_Rel " + DB_Com_Methods.WNLC() + "order by Code desc ");

                return this.oConn.GetDataTable(this.SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_fillgrid : " + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        internal bool DB_delete(string Code)
        {
            this.SQL = new StringBuilder();
            try
            {
                // This accessor is opened on the definition database. The later delete reaches
                // Channel_Product_Rel in the common database through its qualified name.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[1];

                oConn.BeginTransaction(OnErrorAction.RollBack);

                SQL = new StringBuilder();

                oParam[0] = oConn.GetINParameter("@strcode", Code, System.Data.DbType.String);
                SQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map " + DB_Com_Methods.WNLC() + "WHERE CPRCode=@strcode");

                // The mapping rows are read only to learn whether any exist for Code before
                // deleting them.
                DataTable oDt = oConn.GetDataTable(SQL.ToString(), oParam);

                // Each statement is given its own freshly built parameter array rather than the
                // one already bound to the previous query.
                oParam = new IDbDataParameter[1];
                oParam[0] = oConn.GetINParameter("@strcode", Code, System.Data.DbType.String);
                if (oDt.Rows.Count > 0)
                {
                    SQL = new StringBuilder();
                    SQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map " + DB_Com_Methods.WRLC() + "WHERE CPRCode=@strcode");
                    // The result of this mapping delete is not checked; only the relation delete
                    // below decides between commit and rollback.
                    oConn.ExecuteSQL(SQL.ToString(), oParam);
                }
                oParam = new IDbDataParameter[1];

                oParam[0] = oConn.GetINParameter("@strcode", Code, System.Data.DbType.String);
                SQL = new StringBuilder();
                SQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Channel_Product_Rel " + DB_Com_Methods.WRLC());
                SQL.AppendLine(" Where Code= @strcode");


                // Example: Code 42 with two mapping rows deletes both mapping rows, then relation
                // row 42. The transaction commits only if that last delete reports success.
                if (this.oConn.ExecuteSQL(this.SQL.ToString(), oParam))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);

                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);

                    return false;

                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_delete : " + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        internal DataTable DB_duplicheck(ChannelProductColumns ChannelProduct, int Check)
        {
            this.SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[9];

                // Matches rows on every listed field of ChannelProduct except Code, so any
                // returned row is a relation with the same values.
                SQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Channel_Product_Rel " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Channel_Acrynm=  @strchannelacronm ");
                SQL.AppendLine(" and Product= @strproduct ");
                SQL.AppendLine(" and Sub_Product= @subproduct ");
                SQL.AppendLine(" and Product_Acrynm= @product_acrnm ");
                SQL.AppendLine(" and Side= @strside ");
                SQL.AppendLine(" and Rate_type= @strrate ");
                // Check equal to 1 adds the active flag to the match. @stractive is bound in both
                // cases, even when the query does not use it.
                if (Check == 1)
                {
                    SQL.AppendLine(" and Active_y_n= @stractive ");
                }

                SQL.AppendLine(" and Description= @strdescription ");
                SQL.AppendLine(" and Purpose_Code= @strpurposecode ");


                oParam[0] = oConn.GetINParameter("@strchannelacronm", ChannelProduct.Channel_Acrynm, System.Data.DbType.String);
                oParam[1] = oConn.GetINParameter("@strproduct", ChannelProduct.Product, System.Data.DbType.String);
                oParam[2] = oConn.GetINParameter("@subproduct", ChannelProduct.Sub_Product, System.Data.DbType.String);
                oParam[3] = oConn.GetINParameter("@product_acrnm", ChannelProduct.Product_Acrynm, System.Data.DbType.String);
                oParam[4] = oConn.GetINParameter("@strside", ChannelProduct.Side, System.Data.DbType.String);
                oParam[5] = oConn.GetINParameter("@strrate", ChannelProduct.Rate_type, System.Data.DbType.String);
                oParam[6] = oConn.GetINParameter("@stractive", ChannelProduct.Active_y_n.ToString(), System.Data.DbType.String);
                oParam[7] = oConn.GetINParameter("@strdescription", ChannelProduct.Description, System.Data.DbType.String);
                oParam[8] = oConn.GetINParameter("@strpurposecode", ChannelProduct.Purpose_Code.ToString(), System.Data.DbType.String);




                return this.oConn.GetDataTable(this.SQL.ToString(), oParam);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_duplicheck : " + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        internal bool DB_updateactive(ChannelProductColumns ChannelProduct, int Check)
        {
            this.SQL = new StringBuilder();
            DataTable dt = new DataTable();
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[1];
            try
            {
                // The row is found by its field values, not by Code. DB_duplicheck clears oConn
                // and SQL in its finally block, which is why both are assigned afresh below.
                dt = DB_duplicheck(ChannelProduct, Check);
                // When no row matches, false is returned without opening a transaction.
                if (dt.Rows.Count > 0)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    oConn.BeginTransaction(OnErrorAction.RollBack);

                    // Only the exact string "Y" sets the flag to Y; any other value, including a
                    // lowercase "y", sets it to N.
                    if (ChannelProduct.Active_y_n.ToString() == "Y")
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Channel_Product_Rel " + DB_Com_Methods.WRLC() + " set Active_y_n='Y' where Code= @strcode ");
                    }
                    else
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Channel_Product_Rel " + DB_Com_Methods.WRLC() + " set Active_y_n='N' where Code= @strcode ");
                    }

                    // When several rows match, only the first row's Code is updated.
                    oParam[0] = oConn.GetINParameter("@strcode", dt.Rows[0]["Code"].ToString(), System.Data.DbType.String);

                    if (this.oConn.ExecuteSQL(this.SQL.ToString(), oParam))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);

                        return true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);

                        return false;

                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_updateactive : " + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        internal DataTable DB_Getpurposecode(string Side)
        {
            this.SQL = new StringBuilder();

            try
            {
                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[1];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Each item is the purpose code as text, then " - ", then the description; for
                // example, code 10 with description Trade gives "10 - Trade".
                SQL.AppendLine("SELECT CONVERT(NVARCHAR,PURPOSE_CODE) +' - '+ DESCRIPTION AS 'Data_Value' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Purpose_Code " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE  Allow_FWC_YN ='Y' ");
                // With an empty Side, oParam[0] stays unassigned but the array is still passed to
                // GetDataTable. A null Side throws at Length and is caught below.
                if (Side.Length > 0)
                {
                    SQL.AppendLine(" AND (Buy_sell_Purpose = @Side OR Buy_sell_Purpose='BS') ");
                    oParam[0] = oConn.GetINParameter("@Side", Side, System.Data.DbType.String);
                }
                return this.oConn.GetDataTable(this.SQL.ToString(), oParam);

            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Getpurposecode : " + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        internal DataTable DB_fillgrid_edit(string strcode)
        {
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[1];
            this.SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Channel_Product_Rel WITH (NOLOCK) where code=@strcode");
                // strcode is bound as a string parameter and compared with the code column of
                // Channel_Product_Rel.
                oParam[0] = oConn.GetINParameter("@strcode", strcode, System.Data.DbType.String);

                return this.oConn.GetDataTable(this.SQL.ToString(), oParam);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_fillgrid_edit : " + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

    }
}
