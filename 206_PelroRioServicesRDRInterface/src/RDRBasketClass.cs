/*
 * Turns RDR basket records into rows for one table-valued parameter and saves them with a single
 * stored-procedure call inside a transaction. For each basket with one to six underlyings, and for
 * each of its markets, the underlying codes are resolved against the asset definitions. A
 * basket-market pair is added only when every underlying maps to exactly one returned row; other
 * pairs are logged and skipped. The asset lookups run before the transaction begins; only the save
 * itself is rolled back on failure.
 */
using PelroRio.DataContracts.RDRInterface;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Data;

namespace PelroRio.Services.RDRInterface
{
    /// <summary>
    /// One basket as read from input; every entry in MARKETS produces its own row.
    /// </summary>
    public class RDRBasketRecords
    {
        public string BASKET_CODE { get; set; }
        public string BASKET_NAME { get; set; }
        public List<MARKETS> MARKETS { get; set; }
        public string[] UNDERLYINGS { get; set; }
    }
    public class MARKETS
    {
        public string MARKET { get; set; }
        public string CURRENCY { get; set; }
    }

    public class DB_RDR_Basket
    {

        /// <summary>
        /// Returns success after the commit; every failure is rethrown after the rollback. oLogger
        /// is used without a null check, so callers must pass a logger.
        /// </summary>
        internal static PelroRioActionResponse SaveDataInJsonTable(List<RDRBasketRecords> records, InterfaceLogger oLogger)
        {
            IFINIQDBAccess oConn = null;
            PelroRioTransaction oTransaction = null;
            try
            {
                System.Data.DataTable tableJsonData = new System.Data.DataTable("RDRBasket");

                // Rows are added by position at the Rows.Add call below, so this column order must
                // match both that call and the table type that SP_SaveBasketArrayData expects.
                tableJsonData.Columns.Add("Basket_ID", typeof(long));
                tableJsonData.Columns.Add("Basket_Name", typeof(string));
                tableJsonData.Columns.Add("Underlying_1", typeof(string));
                tableJsonData.Columns.Add("Underlying_2", typeof(string));
                tableJsonData.Columns.Add("Underlying_3", typeof(string));
                tableJsonData.Columns.Add("Underlying_4", typeof(string));
                tableJsonData.Columns.Add("Underlying_5", typeof(string));
                tableJsonData.Columns.Add("Underlying_6", typeof(string));
                tableJsonData.Columns.Add("Basket_Componenets", typeof(string));
                tableJsonData.Columns.Add("Market", typeof(string));
                tableJsonData.Columns.Add("Created_By", typeof(string));
                tableJsonData.Columns.Add("Created_At", typeof(DateTime));
                tableJsonData.Columns.Add("Updated_By", typeof(string));
                tableJsonData.Columns.Add("Updated_At", typeof(DateTime));
                tableJsonData.Columns.Add("Basket_Name_Req", typeof(string));
                tableJsonData.Columns.Add("Basket_Code", typeof(string));
                tableJsonData.Columns.Add("Basket_Market", typeof(string));
                tableJsonData.AcceptChanges();

                int RDR_BasketRecordsProcessed = 0;

                foreach (RDRBasketRecords f in records)
                {
                    // Only six underlying columns exist, so baskets with more than six, or with
                    // none, are skipped; both cases get the same log message.
                    if (f.UNDERLYINGS.Length <= 6 && f.UNDERLYINGS.Length != 0)
                    {
                        foreach (MARKETS m in f.MARKETS)
                        {
                            string Underlying = "";
                            string Basket_Componenets = "";
                            // Builds one placeholder per underlying; three underlyings give
                            // "@MurexCode0,@MurexCode1,@MurexCode2" for the IN list.
                            for (int Arrcounter = 0; Arrcounter < f.UNDERLYINGS.Length; Arrcounter++)
                            {
                                if (f.UNDERLYINGS[Arrcounter] != null || f.UNDERLYINGS[Arrcounter] != "")
                                {
                                    if (Underlying == "")
                                    {
                                        Underlying += "@MurexCode" + Arrcounter;
                                    }
                                    else
                                    {
                                        Underlying += ",@MurexCode" + Arrcounter;
                                    }
                                }
                            }
                            IFINIQDBAccess oConn1 = null;
                            System.Data.DataTable tableBasketdata = new System.Data.DataTable();
                            List<IDbDataParameter> Parameters = new List<IDbDataParameter>();
                            StringBuilder strSQL = null;
                            strSQL = new StringBuilder();

                            strSQL.AppendLine(" Select Code ");
                            strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Assetdef WITH(NOLOCK) ");
                            // The underlying values go in as parameters, never as SQL text. Assets
                            // whose Variation is '1' are excluded, and NOLOCK reads without
                            // waiting on locks.
                            strSQL.AppendLine(" WHERE MurexCode IN (" + Underlying + ") AND ISNULL(Variation,'') <> '1' ");

                            // A new accessor and query run for each basket-market pair, so a
                            // basket with two markets is looked up twice.
                            oConn1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            for (int Arrcounter = 0; Arrcounter < f.UNDERLYINGS.Length; Arrcounter++)
                            {
                                // A null underlying is sent as an empty string, which keeps the
                                // parameter count equal to the placeholder count.
                                Parameters.Add(oConn1.GetINParameter("@MurexCode" + Arrcounter, f.UNDERLYINGS[Arrcounter] ?? "", DbType.String));
                            }
                            tableBasketdata = oConn1.GetDataTable(strSQL.ToString(), Parameters.ToArray());

                            // An exact count match is needed: if three underlyings return only two
                            // rows, because one code is missing or excluded, this market is
                            // skipped and logged.
                            if (f.UNDERLYINGS.Length == tableBasketdata.Rows.Count)
                            {
                                if (tableBasketdata != null && tableBasketdata.Rows.Count > 0)
                                {
                                    foreach (DataRow row in tableBasketdata.Rows)
                                    {
                                        // Joins the asset codes with commas in the order the query
                                        // returns them; the query has no ORDER BY.
                                        if (Basket_Componenets == "")
                                        {
                                            Basket_Componenets = Basket_Componenets + row["Code"];
                                        }
                                        else
                                        {
                                            Basket_Componenets = Basket_Componenets + "," + row["Code"];
                                        }
                                    }
                                }
                                if (tableBasketdata != null && tableBasketdata.Rows.Count == 0)
                                {
                                    Basket_Componenets = "";
                                }
                                RDR_BasketRecordsProcessed++;

                                // Basket_ID is sent as 0, Market takes the currency and
                                // Basket_Market takes the market name, and underlyings beyond the
                                // basket's count become null.
                                tableJsonData.Rows.Add(0, f.BASKET_NAME, f.UNDERLYINGS.ElementAtOrDefault(0), f.UNDERLYINGS.ElementAtOrDefault(1),
                                f.UNDERLYINGS.ElementAtOrDefault(2), f.UNDERLYINGS.ElementAtOrDefault(3),
                                f.UNDERLYINGS.ElementAtOrDefault(4), f.UNDERLYINGS.ElementAtOrDefault(5), Basket_Componenets, m.CURRENCY, "", DateTime.Now, "",
                                null,"", f.BASKET_CODE, m.MARKET);
                            }
                            else
                            {
                                oLogger.LogInformationMessage(string.Format("RDR Baskets :: Data not saved for {0} BASKET_CODE, All UNDERLYINGS doesn't exist in Asset Def." + Environment.NewLine,
                                    f.BASKET_CODE));
                            }
                        }
                    }
                    else
                    {
                        oLogger.LogInformationMessage(string.Format("RDR Baskets :: Data not saved for {0} BASKET_CODE, UNDERLYINGS length is greater than six." + Environment.NewLine,
                            f.BASKET_CODE));
                    }

                }


                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] procParams;
                procParams = new IDbDataParameter[1];
                procParams[0] = new SqlParameter("@UDT_SP_Baskets", tableJsonData);


                // The transaction covers only the stored-procedure call; if it throws before the
                // commit, the catch block rolls it back.
                oTransaction = oConn.BeginTransaction(OnErrorAction.RollBack);
                oConn.ExecuteStoredProc("SP_SaveBasketArrayData", procParams);
                oConn.CommitTransaction(OnErrorAction.RollBack, true);

                return new PelroRioActionResponse()
                {
                    Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful,
                    ResponseMessage = string.Empty
                };
            }
            catch (Exception)
            {
                if (oTransaction != null && oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
                throw;
            }

        }

    }
}
