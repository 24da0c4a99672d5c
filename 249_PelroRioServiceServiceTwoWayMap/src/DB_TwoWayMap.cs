/*
 * Reads and writes rows of the Two_Way_Map table in the common database, and supplies the value
 * lists used to filter and edit them. The read methods build SQL text, get an accessor from
 * PELRORIO_DB_FACTORY, fill a DataTable and return it. FillValuesInGrid puts its filter values
 * straight into the query after EscapeSql doubles their quotes. The insert and update methods pass
 * every value as a string parameter to a stored procedure and return its success flag. All methods
 * share the dbConn field: each assigns it before use, and most set it back to null in finally.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;

namespace PelroRio.Service.Service_TwoWayMap
{
    class DB_TwoWayMap
    {
        /// <summary>
        /// Accessor for the common database, assigned at the start of each method. Because it is an
        /// instance field, calls running at the same time on one instance share it.
        /// </summary>
        IFINIQDBAccess dbConn;
        /// <summary>
        /// Logger given to the constructor; the error paths of the read methods write to it.
        /// </summary>
        Logger oLogger;
        internal DB_TwoWayMap(Logger pLogger)
        {
            oLogger = pLogger;
        }

        #region "private methods"

        /// <summary>
        /// Doubles every single quote so the value stays inside a '...' SQL literal; for example
        /// O'Neil becomes O''Neil. Null comes back as null, so the IsNullOrEmpty checks that follow
        /// still treat it as missing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        /// <summary>
        /// Returns Two_Way_Map rows ordered by id, filtered by whichever of the three arguments are
        /// non-empty. Each row also carries the template name as Product_Name and the issuer entity
        /// name as Entity_Name. The left joins keep map rows that have no matching template or
        /// entity; in those rows the joined names are null.
        /// </summary>
        public DataTable FillValuesInGrid(Logger PLogger, string Price_Provider, string Buyer_Entity, string Product)
        {
            DataTable dtGrid = new DataTable();
            string qry = string.Empty;

            try
            {
                // Escaping runs before the emptiness checks. It only doubles quotes, so an empty
                // or null value stays empty or null, and a non-empty one stays non-empty.
                Price_Provider = EscapeSql(Price_Provider);
                Buyer_Entity = EscapeSql(Buyer_Entity);
                Product = EscapeSql(Product);

                // With no filter at all the query has no WHERE clause and returns every map row.
                if (string.IsNullOrEmpty(Product) && string.IsNullOrEmpty(Price_Provider) && string.IsNullOrEmpty(Buyer_Entity))
                {
                    qry = "select * , t2.Template_name as Product_Name, em.entity_name as Entity_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map twm " +
                      " with (NOLOCk) left Outer join " + PELRORIO_DBN.Instance().CommonDBName + "..template_master as t2 with (NOLOCK) on twm.product = " +
                      "t2.template_code ";
                    qry = qry + "left Outer join " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_master em with (NOLOCK) on twm.issuer_entity_id = em.entity_id ";
                }
                else
                {
                    qry = "select * , t2.Template_name as Product_Name, em.entity_name as Entity_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map twm " +
                        " with (NOLOCk) left Outer join " + PELRORIO_DBN.Instance().CommonDBName + "..template_master as t2 with (NOLOCK) on twm.product = " +
                        "t2.template_code ";
                    // The WHERE keyword is added here, so each branch below must add at least one
                    // condition to it.
                    qry = qry + "left Outer join " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_master em with (NOLOCK) on twm.issuer_entity_id = em.entity_id where ";
                    // Every supplied value adds one condition, joined with AND. For example,
                    // Product 'P1', an empty Price_Provider and Buyer_Entity 'B1' take the inner
                    // else branch and give WHERE Product='P1' AND Buyer_Entity='B1'.
                    if (!string.IsNullOrEmpty(Product) && !string.IsNullOrEmpty(Buyer_Entity))
                    {
                        if (!string.IsNullOrEmpty(Price_Provider))
                        {
                            qry = qry + " Product='" + Product + "'";
                            qry = qry + " AND Price_Provider='" + Price_Provider + "'";
                            qry = qry + " AND Buyer_Entity='" + Buyer_Entity + "'";
                        }
                        else
                        {
                            qry = qry + " Product='" + Product + "'";
                            qry = qry + " AND Buyer_Entity='" + Buyer_Entity + "'";
                        }
                    }
                    else if (!string.IsNullOrEmpty(Product) && !string.IsNullOrEmpty(Price_Provider))
                    {
                        qry = qry + " Product='" + Product + "'";
                        qry = qry + " AND Price_Provider='" + Price_Provider + "'";
                    }
                    else if (!string.IsNullOrEmpty(Product))
                    {
                        qry = qry + " Product='" + Product + "'";
                    }
                    else if (!string.IsNullOrEmpty(Price_Provider) && !string.IsNullOrEmpty(Buyer_Entity))
                    {
                        qry = qry + "Price_Provider='" + Price_Provider + "'";
                        qry = qry + " AND Buyer_Entity='" + Buyer_Entity + "'";
                    }
                    else if (!string.IsNullOrEmpty(Price_Provider))
                    {
                        qry = qry + "Price_Provider='" + Price_Provider + "'";
                    }
                    else if (!string.IsNullOrEmpty(Buyer_Entity))
                    {
                        qry = qry + "Buyer_Entity='" + Buyer_Entity + "'";
                    }
                    else
                    {
                        qry = "select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with (NOLOCK) ";
                    }
                }
                // Added to whichever query was built, so every variant comes back sorted by id.
                qry = qry + " order by id";

                // A new accessor is fetched on every call and held only in the shared dbConn field
                // until the finally block clears it.
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtGrid = dbConn.GetDataTable(qry.ToString());

                if (dtGrid.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception exp)
            {
                // The log gets the inner exception's text when there is one, otherwise the
                // exception's own text.
                oLogger.LogErrorMessage("Error in function 'FillValuesInGrid' in DB_TwoWayMap.cs" + (exp.InnerException ?? exp).ToString());
                // The caller receives a new plain Exception carrying only the original message;
                // the original type and stack trace appear only in the log.
                throw new Exception(exp.Message);
            }
            finally
            {
                dbConn = null;
                qry = string.Empty;
            }
            return dtGrid;
        }

        /// <summary>
        /// Returns template names as Product and template codes as Product_Code from
        /// Template_Master, with no blank entry. DISTINCT covers both columns despite the
        /// parentheses, so one name with two codes yields two rows.
        /// </summary>
        public DataTable FillDdlProductNames(Logger PLogger)
        {
            DataTable dtProductNames = new DataTable();
            string qry = string.Empty;

            try
            {
                qry = "select  distinct(Template_Name) As Product, template_code As Product_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master with (NOLOCK)";

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtProductNames = dbConn.GetDataTable(qry.ToString());

                if (dtProductNames.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'FillDdlProductNames' in DB_TwoWayMap.cs" + (exp.InnerException ?? exp).ToString());
                throw new Exception(exp.Message);
            }
            finally
            {
                dbConn = null;
                qry = string.Empty;
            }
            return dtProductNames;
        }

        /// <summary>
        /// Returns the distinct names of entities whose entity_alias is 'Buyer', in the single
        /// column Buyer_Entity.
        /// </summary>
        public DataTable FillDdlBuyerEntity(Logger PLogger)
        {
            DataTable dtBuyerEntity = new DataTable();
            string qry = string.Empty;

            try
            {
                qry = "select distinct(entity_name) as Buyer_Entity from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master with (NOLOCK) where entity_alias = 'Buyer' ";

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtBuyerEntity = dbConn.GetDataTable(qry.ToString());

                if (dtBuyerEntity.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'FillDdlBuyerEntity' in DB_TwoWayMap.cs" + (exp.InnerException ?? exp).ToString());
                throw new Exception(exp.Message);
            }
            finally
            {
                dbConn = null;
                qry = string.Empty;
            }
            return dtBuyerEntity;
        }

        /// <summary>
        /// Returns each distinct PP_Code from the Price_Provider table as the column
        /// Price_Provider.
        /// </summary>
        public DataTable FillDdlPriceProvider(Logger PLogger)
        {
            DataTable dtPriceProvider = new DataTable();
            string qry = string.Empty;

            try
            {
                qry = "select distinct(PP_Code) As Price_Provider from " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider with (NOLOCK)";

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtPriceProvider = dbConn.GetDataTable(qry.ToString());

                if (dtPriceProvider.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'FillDdlPriceProvider' in DB_TwoWayMap.cs" + (exp.InnerException ?? exp).ToString());
                throw new Exception(exp.Message);
            }
            finally
            {
                dbConn = null;
                qry = string.Empty;
            }
            return dtPriceProvider;
        }

        /// <summary>
        /// Same product list as FillDdlProductNames plus one row whose Product and Product_Code are
        /// empty strings. UNION also drops duplicate rows, and with no ORDER BY the query does not
        /// fix where the blank row appears.
        /// </summary>
        public DataTable FillDdlGrd_ProductNames(Logger PLogger)
        {
            DataTable dtProductNames = new DataTable();
            string qry = string.Empty;

            try
            {
                qry = "select '' As Product,'' As Product_Code " +
                        " union " +
                        "Select  distinct(Template_Name) As Product, template_code As Product_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master with (NOLOCK)";

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtProductNames = dbConn.GetDataTable(qry.ToString());

                if (dtProductNames.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'FillDdlGrd_ProductNames' in DB_TwoWayMap.cs" + (exp.InnerException ?? exp).ToString());
                throw new Exception(exp.Message);
            }
            finally
            {
                dbConn = null;
                qry = string.Empty;
            }
            return dtProductNames;
        }

        /// <summary>
        /// Buyer list as in FillDdlBuyerEntity, plus one empty-string row added through UNION.
        /// </summary>
        public DataTable FillDdlGrd_BuyerEntity(Logger PLogger)
        {
            DataTable dtBuyerEntity = new DataTable();
            string qry = string.Empty;

            try
            {
                qry = "select '' As Buyer_Entity " +
                        " union " +
                        "select distinct(entity_name) as Buyer_Entity from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master with (NOLOCK) where entity_alias = 'Buyer' ";

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtBuyerEntity = dbConn.GetDataTable(qry.ToString());

                if (dtBuyerEntity.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'FillDdlGrd_BuyerEntity' in DB_TwoWayMap.cs" + (exp.InnerException ?? exp).ToString());
                throw new Exception(exp.Message);
            }
            finally
            {
                dbConn = null;
                qry = string.Empty;
            }
            return dtBuyerEntity;
        }

        /// <summary>
        /// Price provider list as in FillDdlPriceProvider, plus one empty-string row added through
        /// UNION.
        /// </summary>
        public DataTable FillDdlGrd_PriceProvider(Logger PLogger)
        {
            DataTable dtPriceProvider = new DataTable();
            string qry = string.Empty;

            try
            {
                qry = "select '' As Price_Provider " +
                                    " union " +
                                    "select distinct(PP_Code) As Price_Provider from " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider with (NOLOCK)";

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtPriceProvider = dbConn.GetDataTable(qry.ToString());

                if (dtPriceProvider.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'FillDdlGrd_PriceProvider' in DB_TwoWayMap.cs" + (exp.InnerException ?? exp).ToString());
                throw new Exception(exp.Message);
            }
            finally
            {
                dbConn = null;
                qry = string.Empty;
            }
            return dtPriceProvider;
        }

        /// <summary>
        /// Inserts one map row by calling usp_Insert_TwoWayMap in the common database and returns
        /// the procedure's success flag. Every value is trimmed and sent as a DbType.String
        /// parameter. That includes the two long IDs, which are turned into text first; for
        /// example, BuyerEntityID 42 is sent as "42".
        /// </summary>
        internal Boolean DB_Insert_Data(string PriceProvider, string BuyerEntity, string Product, string IssuerYN, string BuyerYN, long BuyerEntityID, long IssuerEntityID, string StartTime, string EndTime, string WindowYN, string SendRFQ, string ModeOfCommunication, string Priority)
        {
            string LastUserTypeID = string.Empty;
            
            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable dt = new DataTable();
                List<IDbDataParameter> objDataParam = new List<IDbDataParameter>();

                // A null string argument makes ToString throw NullReferenceException here, before
                // the procedure runs. The catch block then rethrows that same exception object.
                objDataParam.Add(dbConn.GetINParameter("@PriceProvider", PriceProvider.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@BuyerEntity", BuyerEntity.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@Product", Product.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@IssuerYN", IssuerYN.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@BuyerYN", BuyerYN.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@BuyerEntityID", BuyerEntityID.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@IssuerEntityID", IssuerEntityID.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@StartTime", StartTime.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@EndTime", EndTime.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@WindowYN", WindowYN.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@SendRfqToCp", SendRFQ.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@ModeOfComm", ModeOfCommunication.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@Priority", Priority.ToString().Trim(), DbType.String));
                
                // The procedure name is prefixed with the common database name from PELRORIO_DBN.
                // The method returns true when ExecuteStoredProc reports success and false
                // otherwise.
                if (dbConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_TwoWayMap", objDataParam.ToArray()))
                {
                    return true;
                }

                return false;
            }
            catch (Exception exp)
            {
                // Nothing is logged here; Service_TwoWayMap.Insert_Data logs the error and wraps
                // it.
                throw exp;
            }
            finally
            {
                LastUserTypeID = string.Empty;
            }
        }

        internal Boolean DB_Update_Data(long ID, string PriceProvider, string BuyerEntity, string Product, string IssuerYN, string BuyerYN, long BuyerEntityID, long IssuerEntityID, string StartTime, string EndTime, string WindowYN, string SendRFQ, string ModeOfCommunication, string Priority, string UpdatedAt, string UpdatedBy)
        {
            string LastUserTypeID = string.Empty;

            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable dt = new DataTable();
                List<IDbDataParameter> objDataParam = new List<IDbDataParameter>();

                objDataParam.Add(dbConn.GetINParameter("@ID", ID.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@PriceProvider", PriceProvider.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@BuyerEntity", BuyerEntity.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@Product", Product.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@IssuerYN", IssuerYN.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@BuyerYN", BuyerYN.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@BuyerEntityID", BuyerEntityID.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@IssuerEntityID", IssuerEntityID.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@StartTime", StartTime.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@EndTime", EndTime.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@WindowYN", WindowYN.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@SendRfqToCp", SendRFQ.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@ModeOfComm", ModeOfCommunication.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@Priority", Priority.ToString().Trim(), DbType.String));
                objDataParam.Add(dbConn.GetINParameter("@UpdatedAt", "", DbType.String));
                // UpdatedBy is trimmed like the other values, so a null value throws
                // NullReferenceException before the procedure runs.
                objDataParam.Add(dbConn.GetINParameter("@UpdatedBy", UpdatedBy.ToString().Trim(), DbType.String));

                if (dbConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Update_TwoWayMap", objDataParam.ToArray()))
                {
                    return true;
                }

                return false;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                LastUserTypeID = string.Empty;
                // Unlike DB_Insert_Data, this method also clears the shared dbConn field.
                dbConn = null;
            }
        }
    }
}
