/*
 * Reads currency rates and pricing-band rules from two databases, using accessors obtained from
 * PELRORIO_DB_FACTORY. GetCrossRate finds a rate between two currencies by chaining three rows of
 * RatesSpotRates through two intermediate currencies. It tries three join shapes in turn and
 * inverts a leg wherever that leg is quoted the other way round. The band methods return
 * BandMaturity, bandyield or banddelta rows, narrowed to the entity only when the table has an
 * entity column. DB_Get_SpecialSpread assembles a filter over SpecialSpread from per-entity config
 * flags and caller values, and returns the matching rules by priority. Every method assigns the
 * class-level SQL and oConn fields and sets them back to null in its finally block, so each call
 * overwrites whatever another call left there.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
    partial class PelroRio_DB_DCI_Market_Data
    {
        /// <summary>
        /// Each join shape links three spot rows A, C and B so that A.AlternateCurrency equals
        /// C.DepositCurrency, and C's other currency meets B. A shape is used only when its
        /// existence query returns at least one row. The first shape found wins; if none match, the
        /// method returns 0. Every path therefore needs three legs, and a pair quoted directly in a
        /// single row is not looked up here.
        /// </summary>
        public double GetCrossRate(string I_DepoCcy, string I_AltCcy)
        {
            // asrate, csrate and bsrate hold the A, C and B legs of the chain. They are multiplied
            // in chain order A, C, B, inverting whichever leg runs backwards for the shape that
            // matched.
            double asrate, bsrate, csrate;

            // Each query gets its own freshly built pair of IN parameters, twelve arrays in all.
            // No parameter object is passed to more than one GetDataTable call.
            System.Data.IDbDataParameter[] oDCIMRParamD = new System.Data.IDbDataParameter[2];
            System.Data.IDbDataParameter[] oDCIMRParamD1 = new System.Data.IDbDataParameter[2];
            System.Data.IDbDataParameter[] oDCIMRParamD2 = new System.Data.IDbDataParameter[2];
            System.Data.IDbDataParameter[] oDCIMRParamD3 = new System.Data.IDbDataParameter[2];


            System.Data.IDbDataParameter[] oDCIMRParamd = new System.Data.IDbDataParameter[2];
            System.Data.IDbDataParameter[] oDCIMRParamd1 = new System.Data.IDbDataParameter[2];
            System.Data.IDbDataParameter[] oDCIMRParamd2 = new System.Data.IDbDataParameter[2];
            System.Data.IDbDataParameter[] oDCIMRParamd3 = new System.Data.IDbDataParameter[2];

            System.Data.IDbDataParameter[] oDCIMRParamf = new System.Data.IDbDataParameter[2];
            System.Data.IDbDataParameter[] oDCIMRParamf1 = new System.Data.IDbDataParameter[2];
            System.Data.IDbDataParameter[] oDCIMRParamf2 = new System.Data.IDbDataParameter[2];
            System.Data.IDbDataParameter[] oDCIMRParamf3 = new System.Data.IDbDataParameter[2];

            try
            {
                SQL = new StringBuilder();
                // Rates come from the database named by DBN.RatesDBName, while the band and spread
                // methods below use DCDDBName.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName);
                // This first query only tests whether the shape exists; of its result, just
                // Rows.Count is read. AppendLine ends every fragment with a newline, so the
                // clauses never run together in the SQL text.
                SQL.AppendLine(" SELECT A.SpotRateId,A.CurrencyPairId,A.CurrencySpotRate,A.CurrencyDate,A.CurrencyTime,A.DepositCurrency,A.AlternateCurrency,A.CurrencyPairMnemonic,A.Retail_Mid,A.LastRate,A.PerDiff ");
                // Shape one is DepoCcy → A.AlternateCurrency = C.DepositCurrency →
                // C.AlternateCurrency = B.DepositCurrency → AltCcy. Each leg is quoted in the
                // direction of travel.
                SQL.AppendLine("  FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON  A.AlternateCurrency = C.DepositCurrency ");
                SQL.AppendLine("  INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                SQL.AppendLine("  Where A.DepositCurrency = @I_DepoCcy ");
                SQL.AppendLine("  And B.AlternateCurrency = @I_AltCcy ");
                oDCIMRParamD[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                oDCIMRParamD[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, System.Data.DbType.String);
                if (oConn.GetDataTable(SQL.ToString(), oDCIMRParamD).Rows.Count > 0)
                {
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine("  SELECT A.CurrencySpotRate as ASpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    // Each leg's rate comes from its own query, and all three queries use the
                    // same ordering over the spotRateIds of A, C and B. So the three values are
                    // taken from the same join row.
                    SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");

                    oDCIMRParamD1[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                    oDCIMRParamD1[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, System.Data.DbType.String);

                    // Rows[0] is the row with the highest A.spotRateId, then the highest C, then
                    // the highest B. That is the newest combination if the ids grow with
                    // insertion. The existence check above used the same joins and filters, so
                    // this query has at least one row to read.
                    asrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDCIMRParamD1).Rows[0]["ASpotRate"].ToString());
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine("  Select B.CurrencySpotRate as BSpotRate From  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");

                    oDCIMRParamD2[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                    oDCIMRParamD2[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, System.Data.DbType.String);
                    bsrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDCIMRParamD2).Rows[0]["BSpotRate"].ToString());

                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine("  Select C.CurrencySpotRate as CSpotRate From RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                    oDCIMRParamD3[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                    oDCIMRParamD3[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, System.Data.DbType.String);

                    csrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDCIMRParamD3).Rows[0]["CSpotRate"].ToString());

                    // No division happens here, so no zero guard is needed. For example, legs of
                    // 2, 3 and 0.5 give 2 × 3 × 0.5 = 3.
                    return (asrate * csrate * bsrate);

                }
                else
                {

                    // Shape two is reached only when shape one found nothing. SQL is replaced with
                    // a new builder before each query so that no earlier text carries over.
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT A.SpotRateId,A.CurrencyPairId,A.CurrencySpotRate,A.CurrencyDate,A.CurrencyTime,A.DepositCurrency,A.AlternateCurrency,A.CurrencyPairMnemonic,A.Retail_Mid,A.LastRate,A.PerDiff ");
                    // Here B is joined on its AlternateCurrency, and the filter puts AltCcy in
                    // B.DepositCurrency. So the last leg is quoted from AltCcy toward the
                    // intermediate currency and must be inverted.
                    SQL.AppendLine("  FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.AlternateCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.DepositCurrency =  @I_AltCcy ");
                    oDCIMRParamd[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                    oDCIMRParamd[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, System.Data.DbType.String);
                    if (oConn.GetDataTable(SQL.ToString(), oDCIMRParamd).Rows.Count > 0)
                    {
                        SQL = null;
                        SQL = new StringBuilder();
                        SQL.AppendLine("  SELECT A.CurrencySpotRate as ASpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.AlternateCurrency ");
                        SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                        SQL.AppendLine("  AND B.DepositCurrency = @I_AltCcy ");
                        SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                        oDCIMRParamd1[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                        oDCIMRParamd1[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, System.Data.DbType.String);
                        // The same three-key descending order as in shape one keeps asrate, bsrate
                        // and csrate on one join row.
                        asrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDCIMRParamd1).Rows[0]["ASpotRate"].ToString());

                        SQL = null;
                        SQL = new StringBuilder();
                        SQL.AppendLine("  Select B.CurrencySpotRate as BSpotRate From  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.AlternateCurrency ");
                        SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                        SQL.AppendLine("  AND B.DepositCurrency = @I_AltCcy ");
                        SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                        oDCIMRParamd2[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                        oDCIMRParamd2[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, System.Data.DbType.String);

                        bsrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDCIMRParamd2).Rows[0]["BSpotRate"].ToString());

                        SQL = null;
                        SQL = new StringBuilder();
                        SQL.AppendLine("  Select C.CurrencySpotRate as CSpotRate From RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.AlternateCurrency ");
                        SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                        SQL.AppendLine("  AND B.DepositCurrency = @I_AltCcy ");
                        SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                        oDCIMRParamd3[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                        oDCIMRParamd3[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, System.Data.DbType.String);
                        csrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDCIMRParamd3).Rows[0]["CSpotRate"].ToString());
                        // The B leg is inverted because it is quoted backwards. For example, a =
                        // 2, c = 3 and b = 4 give 2 × 3 × 0.25 = 1.5. A zero B rate returns 0
                        // instead of an infinite result.
                        if (bsrate != 0)
                        { return (asrate * csrate * (1 / bsrate)); }
                        else
                        { return (0); }

                    }
                    else
                    {

                        // Shape three is tried last. Its joins match shape one, but the filter
                        // puts DepoCcy in A.AlternateCurrency, so the first leg is quoted toward
                        // DepoCcy. When no row matches, the method returns 0 and no rate queries
                        // run.
                        SQL = null;
                        SQL = new StringBuilder();
                        SQL.AppendLine(" SELECT A.SpotRateId,A.CurrencyPairId,A.CurrencySpotRate,A.CurrencyDate,A.CurrencyTime,A.DepositCurrency,A.AlternateCurrency,A.CurrencyPairMnemonic,A.Retail_Mid,A.LastRate,A.PerDiff ");
                        SQL.AppendLine("  From RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                        SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                        SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                        oDCIMRParamf[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                        oDCIMRParamf[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, System.Data.DbType.String);
                        if (oConn.GetDataTable(SQL.ToString(), oDCIMRParamf).Rows.Count > 0)
                        {
                            SQL = null;
                            SQL = new StringBuilder();
                            SQL.AppendLine("  SELECT A.CurrencySpotRate as ASpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                            SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                            SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                            SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                            oDCIMRParamf1[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                            oDCIMRParamf1[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, System.Data.DbType.String);
                            // All three legs come from the top row of the same three-key
                            // descending order used by the other shapes.
                            asrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDCIMRParamf1).Rows[0]["ASpotRate"].ToString());

                            SQL = null;
                            SQL = new StringBuilder();
                            SQL.AppendLine("  Select B.CurrencySpotRate as BSpotRate From  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                            SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                            SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                            SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                            oDCIMRParamf2[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                            oDCIMRParamf2[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, System.Data.DbType.String);
                            bsrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDCIMRParamf2).Rows[0]["BSpotRate"].ToString());

                            SQL = null;
                            SQL = new StringBuilder();
                            SQL.AppendLine("  Select C.CurrencySpotRate as CSpotRate From RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                            SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                            SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                            SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                            oDCIMRParamf3[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                            oDCIMRParamf3[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, System.Data.DbType.String);
                            csrate = double.Parse(oConn.GetDataTable(SQL.ToString(), oDCIMRParamf3).Rows[0]["CSpotRate"].ToString());
                            // The A leg is inverted because it runs backwards. For example, a = 4,
                            // b = 3 and c = 2 give 0.25 × 3 × 2 = 1.5. A zero A rate returns 0.
                            if (asrate != 0)
                            { return ((1 / asrate) * bsrate * csrate); }
                            else { return (0); }
                        }
                        else
                        { return (0); }
                    }
                }
            }
            catch (Exception exp)
            {
                // Any failure goes back to the caller, whether from a query, from Rows[0] on an
                // empty result, or from double.Parse on text that is not a number. The finally
                // block below still runs.
                throw exp;

            }
            finally
            {
                // This runs on every exit path, including the returns inside try, so the shared
                // fields are null after each call.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns BandMaturity rows. They are narrowed to the entity only when the BM_Entity_Id
        /// column exists in the database, and to the product only when the entity's
        /// UseProductBasedMaturityTier flag is on. Convert.ToInt32 throws FormatException when
        /// I_EntityID is not numeric. A null I_EntityID converts to 0, but the ToString call
        /// further down then throws.
        /// </summary>
        public DataTable DB_Get_MaturityBand(string I_DepoCcy, string I_EntityID, string I_ProductCode)
        {
            System.Data.IDbDataParameter[] oDCIMRParam = new System.Data.IDbDataParameter[3];

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName);
                SQL.AppendLine("  SELECT ID,BandCode,BandDescription,LowerBound,UpperBound,ProductCcy,DenominationMat,BM_Entity_Id,ProductCcyPair,DenominationDelta,Product_Code ");
                SQL.AppendLine("  FROM BandMaturity (NOLOCK) ");
                // The constant 1 = 1 lets every optional clause begin with AND, whichever of them
                // end up appended.
                SQL.AppendLine("  WHERE 1 = 1 ");
                // The entity filter depends on the schema, checked at run time, not on a config
                // flag. A database without the column returns the rows of all entities.
                if (oConn.ColumnExists("BandMaturity", "BM_Entity_Id"))
                {
                    SQL.AppendLine(" AND BM_Entity_Id = @I_EntityID ");
                }

                // The flag is looked up for the entity given as an integer. The empty third
                // argument is passed exactly as the other config lookups in this file pass it.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseProductBasedMaturityTier", Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine(" AND Product_Code = @I_ProductCode ");
                    
                }
                
                oDCIMRParam[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                oDCIMRParam[1] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                oDCIMRParam[2] = oConn.GetINParameter("@I_ProductCode", I_ProductCode, System.Data.DbType.String);

                // All three parameters are bound whether or not the text refers to them. Only the
                // clauses appended above filter the rows.
                return oConn.GetDataTable(SQL.ToString(), oDCIMRParam);

            }
            catch (Exception exp)
            {
                throw exp;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }


        }

        /// <summary>
        /// Returns bandyield rows. They are narrowed only by BY_Entity_Id, and only when that
        /// column exists. A schema without it yields the whole table.
        /// </summary>
        public DataTable DB_Get_YieldBand(string I_DepoCcy, string I_EntityID)
        {
            System.Data.IDbDataParameter[] oDCIMRParam = new System.Data.IDbDataParameter[2];

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName);
                SQL.AppendLine("  SELECT ID,BandCode,BandDescription,LowerBound,UpperBound,ProductCcy,DenominationYield,BY_Entity_Id ");
                SQL.AppendLine("  FROM bandyield (NOLOCK) ");
                SQL.AppendLine("  WHERE 1 = 1 ");
                if (oConn.ColumnExists("bandyield", "BY_Entity_Id"))
                {
                    SQL.AppendLine(" AND BY_Entity_Id = @I_EntityID ");
                }
                oDCIMRParam[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                oDCIMRParam[1] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), System.Data.DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oDCIMRParam);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the banddelta rows for one currency pair and product code. The entity filter is
        /// added only when BD_Entity_Id exists, but the pair and product filters are always
        /// applied.
        /// </summary>
        public DataTable DB_Get_DeltaBand(string I_CcyPair, string I_EntityID,string ProductCode,string ProductID)
        {
            System.Data.IDbDataParameter[] oDCIMRParam = new System.Data.IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName);
                SQL.AppendLine("  SELECT ID,BandCode,BandDescription,LowerBound,UpperBound,ProductCcyPair,DenominationDelta,BD_Entity_Id,product_code ");
                SQL.AppendLine("  FROM banddelta (NOLOCK) ");
                SQL.AppendLine("  WHERE ProductCcyPair = @I_CcyPair ");
                if (oConn.ColumnExists("banddelta", "BD_Entity_Id"))
                {
                    SQL.AppendLine(" AND BD_Entity_Id = @I_EntityID ");
                }
                // Product_Code is compared with plain equality, so a row matches only when its
                // code equals ProductCode exactly. No 'Default' fallback applies here.
                SQL.AppendLine("  AND Product_Code=@ProductCode");

                oDCIMRParam[0] = oConn.GetINParameter("@I_CcyPair", I_CcyPair, System.Data.DbType.String);
                oDCIMRParam[1] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                oDCIMRParam[2] = oConn.GetINParameter("@ProductCode", ProductCode, System.Data.DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oDCIMRParam);

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// DB_Get_SpecialSpread
        /// </summary>
        public DataTable DB_Get_SpecialSpread(string I_EntityID, string I_NotionalBand, string I_MaturityBand, string I_YieldBand,
                                               string I_DeltaBand, string I_CustomerGroup, string I_CustomerType,
                                               string I_CustomerName, string I_DealerName, string I_BookName,bool bCaptureSpreadsByProduct,bool bCaptureSpreadsByValidDateRange,
            string TradeDate, string I_ProductCode,string I_DepoCcy, string I_AltCcy,string I_DealerGroup,string I_CustomerIdType,
               string I_CustomerRelPckCode,string I_CustomerStaffIndicator,string I_Location)
        {
            // Finds the SpecialSpread rules that apply to one deal. Most criterion columns match
            // either the wildcard 'Default' or 'Ignore', or the caller's own value, so a rule can
            // leave any criterion open. Rows come back ordered by ManualPriority, then
            // SystemPriority, both descending, so the highest-priority rule is first. The selected
            // columns depend on entity flags, so a caller must check the same flags before reading
            // Max_Spread_Percentage or Spread_Type.
            try
            {
                // All nineteen parameters are bound every time, even when the flags leave their
                // clauses out of the text.
                System.Data.IDbDataParameter[] oDCIMRParamSS = new System.Data.IDbDataParameter[19];
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName);

                SQL.AppendLine("   SELECT SalesSpread, ManualPriority, SystemPriority ");
                // EnableAdvancedSpreadRulesFeature is read twice. Here it adds three selected
                // columns, and further down it adds the DealerGroup, CustomerID_Type and
                // Relationship_Package_Code filters. Each lookup converts I_EntityID with
                // Convert.ToInt32 again.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAdvancedSpreadRulesFeature", Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("   ,Max_Spread_Percentage, Min_Spread_Percentage, Max_Deal_Notional ");
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("SpecialSpreadBasedOnType", Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("   ,Spread_Type "); //For getting specialspread by type
                }
                 
                    // Remarks is selected whatever the flags, so it is always the last column of
                    // the result.
                    SQL.AppendLine("     , Remarks ");
                
                SQL.AppendLine("     FROM  SpecialSpread with (nolock) ");
                // The notional and maturity band arguments may carry several values. Each is
                // passed with ',' to the ParmsToList function in the common database, and a rule's
                // band must be among the value column it returns. The database name is joined into
                // the SQL text, while the bands themselves stay parameters.
                SQL.AppendLine(" WHERE (NotionalBand in ('Default', 'Ignore') OR NotionalBand in (select value from " + PELRORIO_DBN.Instance().CommonDBName + "..ParmsToList(@I_NotionalBand,',') ))");
                SQL.AppendLine(" AND  (MaturityBand in ('Default', 'Ignore') OR MaturityBand in (select value from " + PELRORIO_DBN.Instance().CommonDBName + "..ParmsToList(@I_MaturityBand,',') ))");
                // Yield and delta bands take a single value each, compared with plain equality.
                SQL.AppendLine("     AND (YieldBand IN ('Default', 'Ignore') OR YieldBand = @I_YieldBand ) ");
                SQL.AppendLine("     AND (DeltaBand IN ('Default', 'Ignore') OR DeltaBand = @I_DeltaBand ) ");
                // CustomerKey decides which caller value CustomerCode is compared with. A rule
                // with CustomerKey 'Type' and CustomerCode X matches only when I_CustomerType is
                // X, whatever the group or name.
                SQL.AppendLine("     AND ((CustomerKey IN ('Default', 'Ignore')) OR (CustomerKey ='Group' AND CustomerCode = @I_CustomerGroup) " +
                    " OR (CustomerKey ='Type' AND CustomerCode = @I_CustomerType ) " +
                    " OR (CustomerKey ='Customer' AND CustomerCode = @I_CustomerName ))  ");
           
                SQL.AppendLine("     AND ((DealerKey IN ('Default', 'Ignore'))  OR (DealerKey ='Dealer' AND DealerCode = @I_DealerName  ))  ");
                SQL.AppendLine("     AND ((BookKey IN ('Default', 'Ignore'))   OR (BookKey ='Book' AND BookCode = @I_BookName ))  ");

                // With product capture on, a rule's Product must be a wildcard or the caller's
                // product code. Otherwise only wildcard rules and rules for the fixed product
                // 'DCD' qualify.
                if (bCaptureSpreadsByProduct)
                {
                    SQL.AppendLine("   AND (Product IN ('Default', 'Ignore', @I_ProductCode  ) ) ");
                }
                else
                {
                    SQL.AppendLine("     AND (Product IN ('Default', 'Ignore','DCD') )   ");
                }
                // When this flag is on, a rule's DepositCurrency may name either side of the pair.
                // When it is off, only the deposit currency matches.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("RuleCurrencyAppliesToAlternateCurrency", Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("   AND (DepositCurrency IN ('Default', 'Ignore',  @I_DepoCcy ,  @I_AltCcy  ) ) ");
                }
                else
                {
                    SQL.AppendLine("     AND (DepositCurrency IN ('Default', 'Ignore', @I_DepoCcy ) )   ");
                }
                // The pair key is built in SQL as deposit, space, hyphen, space, alternate. USD
                // and JPY therefore give 'USD - JPY', and rules must store CurrencyPair in exactly
                // that form to match.
                SQL.AppendLine("     AND (CurrencyPair IN ('Default', 'Ignore',  @I_DepoCcy   + ' - ' +  @I_AltCcy  ) )   ");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAdvancedSpreadRulesFeature", Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("     AND (DealerGroup in ('Default', 'Ignore', @I_DealerGroup  ) )  ");
                    SQL.AppendLine("     AND (CustomerID_Type in ('Default', 'Ignore', @I_CustomerIdType ) ) ");
                    SQL.AppendLine("     AND (Relationship_Package_Code in ('Default', 'Ignore', @I_CustomerRelPckCode  ) ) ");
                }
                // The staff filter needs both the config flag and the BANK_STAFF_YN column, so
                // databases without that column skip it even when the flag is on.
                if ((PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseSpecialSpreadForBankStaff", Convert.ToInt32(I_EntityID), "")) &&
                    (oConn.ColumnExists("SpecialSpread", "BANK_STAFF_YN")))
                {
                    SQL.AppendLine("   AND ( (BANK_STAFF_YN IN ('Default', 'Ignore') ) OR ( BANK_STAFF_YN =  @I_CustomerStaffIndicator ) ) ");
                }
                // Unlike the band methods, which key the entity filter on column existence, this
                // filter depends on the EnableMultientity flag. With the flag off, rules of every
                // entity are candidates.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMultientity", Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("     AND Spread_Entity_Id = @I_EntityID  ");
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseLocationInSpecialSpread", Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("     AND (Booklocation in ('Default', 'Ignore', @I_Location  ) )  ");
                }
                if (bCaptureSpreadsByValidDateRange)
                {
                    // Each datetime is cast to NVARCHAR(11) and back, which keeps only the date
                    // part. BETWEEN is inclusive at both ends, so a trade at any hour of the
                    // validfrom or validto day still matches. SQL Server converts TradeDate from
                    // its string form.
                    SQL.AppendLine(" AND  CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, @TradeDate))) between " +
                    "CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, validfrom))) AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, validto))) ");
                }

                SQL.AppendLine("     ORDER BY ManualPriority DESC,SystemPriority DESC  ");
                oDCIMRParamSS[0] = oConn.GetINParameter("@I_NotionalBand", I_NotionalBand, System.Data.DbType.String);
                oDCIMRParamSS[1] = oConn.GetINParameter("@I_MaturityBand", I_MaturityBand, System.Data.DbType.String);
                oDCIMRParamSS[2] = oConn.GetINParameter("@I_YieldBand", I_YieldBand, System.Data.DbType.String);
                oDCIMRParamSS[3] = oConn.GetINParameter("@I_DeltaBand", I_DeltaBand, System.Data.DbType.String);
                oDCIMRParamSS[4] = oConn.GetINParameter("@I_CustomerGroup", I_CustomerGroup, System.Data.DbType.String);
                oDCIMRParamSS[5] = oConn.GetINParameter("@I_CustomerType", I_CustomerType, System.Data.DbType.String);
                // Only the customer name passes through gFixSQLString before binding; every other
                // value is bound as given.
                oDCIMRParamSS[6] = oConn.GetINParameter("@I_CustomerName", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_CustomerName), System.Data.DbType.String);
                oDCIMRParamSS[7] = oConn.GetINParameter("@I_DealerName", I_DealerName, System.Data.DbType.String);
                oDCIMRParamSS[8] = oConn.GetINParameter("@I_BookName", I_BookName, System.Data.DbType.String);
                oDCIMRParamSS[9] = oConn.GetINParameter("@I_ProductCode", I_ProductCode, System.Data.DbType.String);
                oDCIMRParamSS[10] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, System.Data.DbType.String);
                oDCIMRParamSS[11] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, System.Data.DbType.String);
                oDCIMRParamSS[12] = oConn.GetINParameter("@I_DealerGroup", I_DealerGroup, System.Data.DbType.String);
                oDCIMRParamSS[13] = oConn.GetINParameter("@I_CustomerIdType", I_CustomerIdType, System.Data.DbType.String);
                oDCIMRParamSS[14] = oConn.GetINParameter("@I_CustomerRelPckCode", I_CustomerRelPckCode, System.Data.DbType.String);
                oDCIMRParamSS[15] = oConn.GetINParameter("@I_CustomerStaffIndicator", I_CustomerStaffIndicator, System.Data.DbType.String);
                oDCIMRParamSS[16] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                // ToString is called on I_Location even when the location flag is off, so a null
                // I_Location throws before the query runs.
                oDCIMRParamSS[17] = oConn.GetINParameter("@I_Location", I_Location.ToString(), System.Data.DbType.String);
                oDCIMRParamSS[18] = oConn.GetINParameter("@TradeDate", TradeDate, System.Data.DbType.String);
                // The caller receives every matching rule, not only the top one. Choosing among
                // them by the priority order above is left to the caller.
                return oConn.GetDataTable(SQL.ToString(), oDCIMRParamSS);

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }


    }
}
