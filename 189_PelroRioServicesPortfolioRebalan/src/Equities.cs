/*
 * Exposes a WCF service for portfolio rebalancing and for client trade, fixing and history
 * lookups, where every operation hands its arguments unchanged to one database-layer object and
 * passes the result back. Results leave in four forms: a raw DataTable, a plain string, an array
 * of data-contract rows built through the ToList extension from the imported library namespace, or
 * a DataTable written out as an XML string. The only state is the database-layer instance held by
 * the service object, and no operation depends on another having been called first. Every catch
 * block rethrows the caught exception, so database errors reach the caller instead of becoming
 * empty results.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.IO;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.PortfolioRebalancing_equities
{
    /// <summary>
    /// Row shape returned by GetPortfolioRebalancing_bonds. Only members marked DataMember are
    /// serialized, and each property name becomes its element name, so renaming a property changes
    /// the contract clients see. The types are mixed: quantities and allocations are float,
    /// Dealer_Price is double, and several amounts, available quantity and limit price are strings.
    /// The dates are non-nullable DateTime, so a row cannot carry a null date through this type.
    /// </summary>
    [DataContract]
    public class DC_RebalancingPortfolioBonds
    {
        [DataMember]
        public string spotAsk_Bid { get; set; }
        [DataMember]
        public string CEHD_Stock_Code { get; set; }
        [DataMember]
        public string CEHD_Available_Qty { get; set; }
        [DataMember]
        public float Current_Allocation { get; set; }
        [DataMember]
        public string RM { get; set; }
        [DataMember]
        public string Customer_ID { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string Portfolio { get; set; }
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public DateTime Created_At { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public double Dealer_Price { get; set; }
        [DataMember]
        public string Entity_Created_At { get; set; }
        [DataMember]
        public DateTime Fixing_Date { get; set; }
        [DataMember]
        public float Ind_Fx_Rate { get; set; }
        [DataMember]
        public DateTime Maturity_Date { get; set; }
        [DataMember]
        public string NA_ACC_No_Secondary { get; set; }
        [DataMember]
        public string NORM_Limit_price { get; set; }
        [DataMember]
        public string Order_Type { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string RM_Employee_ID { get; set; }
        [DataMember]
        public string Remark { get; set; }
        [DataMember]
        public DateTime Start_Date { get; set; }
        [DataMember]
        public DateTime TSOX_Expiry_date { get; set; }
        [DataMember]
        public string TSOX_Time_in_Force { get; set; }
        [DataMember]
        public long TSOX_settlement_type { get; set; }
        [DataMember]
        public DateTime Trade_Date { get; set; }
        [DataMember]
        public string Original_Investment_Amount { get; set; }
        [DataMember]
        public string BuySell { get; set; }
        [DataMember]
        public float Quantity { get; set; }
        [DataMember]
        public float InvAmt { get; set; }
        [DataMember]
        public float tarAllocation { get; set; }
        [DataMember]
        public float Note_Master_Id { get; set; }
        [DataMember]
        public float Minimum_Investment_Amount { get; set; }
        [DataMember]
        public float Denomination { get; set; }
        [DataMember]
        public float NM_Bonds_LTV { get; set; }
        /// <summary>
        /// Held as a long here, whereas Get_InstructionID below returns its value as a string, so
        /// callers comparing the two must convert.
        /// </summary>
        [DataMember]
        public long InstructionID { get; set; }
        [DataMember]
        public string LongName { get; set; }
    }

    /// <summary>
    /// One row shape serves three operations (FX cash, FX structures and OTC trade summaries), so
    /// changing a member here changes all three responses. Every member is a string, including
    /// Trade_Date and Trade_Time, so their formatting is whatever the data layer supplies and
    /// clients must parse them.
    /// </summary>
    [DataContract]
    public class DC_FX_TradeSummary
    {
        [DataMember]
        public string Payoff { get; set; }
        [DataMember]
        public string Underlying { get; set; }
        [DataMember]
        public string Contract_Ccy { get; set; }
        [DataMember]
        public string Contract_Amount { get; set; }
        [DataMember]
        public string Trade_Date { get; set; }
        [DataMember]
        public string Trade_Time { get; set; }
    }
    /// <summary>
    /// One point of the fixing chart returned by Get_FixingValueDate_chartdata. Dates and fixing
    /// values are strings, left for the client to parse.
    /// </summary>
    [DataContract]
    public class DC_Fixingvaluedate
    {
        [DataMember]
        public string Date { get; set; }
        [DataMember]
        public string IH_Fixing_Date { get; set; }
        [DataMember]
        public string IH_Fixing_Value { get; set; }
        
    }

    /// <summary>
    /// Event row shared by GetDocumentHistoryData, which is keyed by note master ID, and
    /// GetDocument_history_by_product_PDF, which is keyed by customer and date range, so an edit
    /// here affects both responses.
    /// </summary>
    [DataContract]
    public class DC_DocumentHistory
    {
        [DataMember]
        public string Date { get; set; }
        [DataMember]
        public string Time { get; set; }
        [DataMember]
        public string Event { get; set; }
        [DataMember]
        public string Classification { get; set; }
        [DataMember]
        public string TradeID { get; set; }
    }

    /// <summary>
    /// Payment history row returned by GetPayment_history_by_product_PDF. A cash amount or an asset
    /// quantity sits in the single string member Amount_Qty, with Ccy_Asset saying which of the two
    /// it is.
    /// </summary>
    [DataContract]
    public class DC_PayHistByProd
    {
        [DataMember]
        public string Date { get; set; }
        [DataMember]
        public string Event { get; set; }
        [DataMember]
        public string Ccy_Asset { get; set; }
        [DataMember]
        public string Amount_Qty { get; set; }
        [DataMember]
        public string Direction { get; set; }
        [DataMember]
        public string Party_Type { get; set; }
        [DataMember]
        public string Party_ID { get; set; }
        [DataMember]
        public string Account_type { get; set; }
        [DataMember]
        public string Account_number { get; set; }
        [DataMember]
        public string Note_Deal_Id { get; set; }
        [DataMember]
        public string Customer_Name { get; set; }

    }

    /// <summary>
    /// Each public method here calls the matching oDB method with the same arguments in the same
    /// order and adds only the conversion of its result. WCF exposes only the methods declared on
    /// Irebalancingequities, so a new operation must be added to the interface as well as here.
    /// </summary>
    public class rebalancingequities : Irebalancingequities
    {

        /// <summary>
        /// Created together with the service object and used by every operation, so all query
        /// logic, parameter handling and connection work sit behind this one instance.
        /// </summary>
        DB_rebalancingequities oDB = new DB_rebalancingequities();
        /// <summary>
        /// Returns the equities rebalancing data as an open DataTable, so clients receive whatever
        /// columns the query yields. rebalanceamount stays a string and is neither parsed nor
        /// range-checked here, and a null table from the data layer is returned as null.
        /// </summary>
        public DataTable GetPortfolioRebalancing_equities(string BuySell, string CustID, string rebalanceamount, string portfolio)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_GetPortfolioRebalancing_equities(BuySell, CustID, rebalanceamount, portfolio);
                return dt;
            }
            catch (Exception ex)
            {
                // Rethrows the same exception object, so the failure propagates and WCF reports it
                // to the client as a fault. The try/catch adds no handling of its own.
                throw ex;
            }
        }


        /// <summary>
        /// Bond counterpart of the equities call with the same four arguments. The table is
        /// converted into DC_RebalancingPortfolioBonds rows, so clients get a fixed typed contract
        /// instead of an open table.
        /// </summary>
        public DC_RebalancingPortfolioBonds[] GetPortfolioRebalancing_bonds(string BuySell, string CustID, string rebalanceamount, string portfolio)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_GetPortfolioRebalancing_bonds(BuySell, CustID, rebalanceamount, portfolio);
                return dt.ToList<DC_RebalancingPortfolioBonds>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Detail for one sharecode within the same buy/sell, customer, amount and portfolio
        /// context as the rebalancing list, returned as a raw table.
        /// </summary>
        public DataTable Get_ShareDetails(string sharecode, string BuySell, string CustID, string rebalanceamount, string portfolio)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_Get_ShareDetails(sharecode, BuySell, CustID, rebalanceamount, portfolio);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Takes the same arguments as Get_ShareDetails but calls the allocation query, again
        /// returning the table unconverted.
        /// </summary>
        public DataTable Get_ShareDetailsAllocation(string sharecode, string BuySell, string CustID, string rebalanceamount, string portfolio)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_Get_ShareDetailsAllocation(sharecode, BuySell, CustID, rebalanceamount, portfolio);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Returns the data layer's string result unchanged. The argument order here (QtyToSell,
        /// CustID, BSDirection) differs from DB_FunctionalValidation2, where direction comes before
        /// the client ID. Because all of them are strings, a positional swap still compiles, so
        /// each call must follow its own method's order.
        /// </summary>
        public string DB_FunctionalValidation1(string QtyToSell, string CustID, string BSDirection, string Portfolio, string Stock_Code, string UnitPrice, string Ccy)
        {
            try
            {
                return oDB.DB_FunctionalValidation1(QtyToSell, CustID, BSDirection, Portfolio, Stock_Code, UnitPrice, Ccy);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Second check on the same order. It takes no unit price or currency and puts BSDirection
        /// before ClientID, unlike the first check.
        /// </summary>
        public string DB_FunctionalValidation2(string QtyToSell, string BSDirection, string ClientID, string Portfolio, string Stock_Code)
        {
            try
            {
                return oDB.DB_FunctionalValidation2(QtyToSell, BSDirection, ClientID, Portfolio, Stock_Code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Bond version of the first validation. It keeps the equity version's argument order,
        /// price and currency included.
        /// </summary>
        public string FunctionalValidation1_bonds(string QtyToSell, string CustID, string BSDirection, string Portfolio, string Stock_Code, string UnitPrice, string Ccy)
        {
            try
            {
                return oDB.DB_FunctionalValidation1_bonds(QtyToSell, CustID, BSDirection, Portfolio, Stock_Code, UnitPrice, Ccy);
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Bond version of the second validation, with direction again before the client ID.
        /// </summary>
        public string FunctionalValidation2_bonds(string QtyToSell, string BSDirection, string ClientID, string Portfolio, string Stock_Code)
        {
            try
            {
                return oDB.DB_FunctionalValidation2_bonds( QtyToSell,  BSDirection,  ClientID, Portfolio, Stock_Code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Fund list converted into DC_RebalancingPortfolio, the same row type Get_FundDetails
        /// returns, so the list and the detail view share one shape.
        /// </summary>
        public DC_RebalancingPortfolio[] GetPortfolioRebalancing_funds(string BuySell, string CustID, string rebalanceamount, string portfolio)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_GetPortfolioRebalancing_Funds(BuySell, CustID, rebalanceamount, portfolio);
                return dt.ToList<DC_RebalancingPortfolio>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DC_RebalancingPortfolio[] Get_FundDetails(string sharecode, string BuySell, string CustID, string rebalanceamount, string portfolio)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_Get_FundDetails(sharecode, BuySell, CustID, rebalanceamount, portfolio);
                return dt.ToList<DC_RebalancingPortfolio>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Unlike Get_FundDetails, rows are converted into DC_RebalancingPortfolioAllocation, a
        /// separate contract type, so allocation columns travel in their own shape.
        /// </summary>
        public DC_RebalancingPortfolioAllocation[] Get_FundDetailsAllocation(string sharecode, string BuySell, string CustID, string rebalanceamount, string portfolio)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_Get_FundDetailsAllocation(sharecode, BuySell, CustID, rebalanceamount, portfolio);
                return dt.ToList<DC_RebalancingPortfolioAllocation>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Gives the decimal precision rows for one currency. The finally block clears dt only
        /// after the return value has been built, so the returned array is unaffected.
        /// </summary>
        public DC_DecimalPlaces[] GetDecimalPlaces(string Currency)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_GetDecimalPlaces(Currency);
                return dt.ToList<DC_DecimalPlaces>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dt = null;
            }

        }

        /// <summary>
        /// This and the next two summaries differ only in which data-layer query they call. All
        /// three convert their rows into DC_FX_TradeSummary.
        /// </summary>
        public DC_FX_TradeSummary[] Get_FXCashTradeSummaryData(string CustomerID)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_FXCashTradeSummaryData(CustomerID);
                return dt.ToList<DC_FX_TradeSummary>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dt = null;
            }
        }
        public DC_FX_TradeSummary[] Get_FXStructuresTradeSummary(string CustomerID)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_FXStructuresTradeSummary(CustomerID);
                return dt.ToList<DC_FX_TradeSummary>().ToArray();
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dt = null;
            }
        }
        public DC_FX_TradeSummary[] Get_OTCTradeSummary(string CustomerID)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_OTCTradeSummaryData(CustomerID);
                return dt.ToList<DC_FX_TradeSummary>().ToArray();
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dt = null;
            }
        }
        /// <summary>
        /// Returns the instruction ID as the string the data layer produces, looked up by customer,
        /// portfolio and currency.
        /// </summary>
        public string Get_InstructionID(string CustomerID, string portfolio, string currency)
        {
            try
            {
                return oDB.DB_Get_InstructionID(CustomerID, portfolio, currency);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FromDate, ToDate and TimePeriod are passed on as uninterpreted strings, so their format
        /// is whatever the data-layer query expects.
        /// </summary>
        public DC_Fixingvaluedate[] Get_FixingValueDate_chartdata(string StockCode, string FromDate, string ToDate, string TimePeriod)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_Get_FixingValueDate_chartdata(StockCode, FromDate, ToDate, TimePeriod);
                return dt.ToList<DC_Fixingvaluedate>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Returns one page of corporate action data, selected by pageNo and the date range, as an
        /// XML string instead of a DataTable.
        /// </summary>
        public string GetcorporateActionDetails(int pageNo, string FromDate, string ToDate)
        {
            System.Data.DataTable DT = null;
            string myDataTableString = "";
            StringWriter myStringWriter = new StringWriter();

            try
            {
                DT = oDB.DB_GetcorporateActionDetails(pageNo, FromDate, ToDate);
                // A null table gives a null string, which is distinct from an empty table: an
                // empty table still serializes to XML carrying its schema.
                if (DT != null)
                {


                    // WriteSchema writes the column definitions and types inline ahead of the
                    // rows, so the receiver can rebuild a DataTable of the same shape with
                    // ReadXml. Without it the values would arrive untyped.
                    DT.WriteXml(myStringWriter, XmlWriteMode.WriteSchema);
                    myDataTableString = myStringWriter.ToString();
                    return myDataTableString;

                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Uses the same three lookup keys as Get_InstructionID but returns the account type string
        /// from a separate query.
        /// </summary>
        public string Get_AccountType(string CustomerID, string portfolio, string currency)
        {
            try
            {
                return oDB.DB_Get_AccountType(CustomerID, portfolio, currency);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       
        /// <summary>
        /// History for one note, keyed by Note_masterID passed as a string.
        /// </summary>
        public DC_DocumentHistory[] GetDocumentHistoryData(string Note_masterID)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_GetDocumentHistoryData(Note_masterID);
                return dt.ToList<DC_DocumentHistory>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dt = null;
            }
        }


        /// <summary>
        /// Offset is forwarded as text with the date filter and range, so any paging or time-offset
        /// meaning is applied by the data layer.
        /// </summary>
        public DC_DocumentHistory[] GetDocument_history_by_product_PDF(string CustomerID, string DateFilter, string FromDate, string ToDate, string Offset)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_Document_history_by_product_PDF(CustomerID, DateFilter, FromDate, ToDate, Offset);
                return dt.ToList<DC_DocumentHistory>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dt = null;
            }
        }


        /// <summary>
        /// Same filter arguments as the document history call, but the rows come from the payment
        /// query and are converted into DC_PayHistByProd.
        /// </summary>
        public DC_PayHistByProd[] GetPayment_history_by_product_PDF(string CustomerID, string DateFilter, string FromDate, string ToDate, string Offset)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_Payment_history_by_product_PDF(CustomerID, DateFilter, FromDate, ToDate, Offset);
                return dt.ToList<DC_PayHistByProd>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dt = null;
            }
        }

    }
    /// <summary>
    /// WCF service contract. Each OperationContract method is exposed under its own name by
    /// default, so renaming a method here or in the class changes the operation name clients call,
    /// including the DB_ prefixed validation names.
    /// </summary>
    [ServiceContract]
    public interface Irebalancingequities
    {
        [OperationContract]
        System.Data.DataTable GetPortfolioRebalancing_equities(string BuySell, string CustID, string rebalanceamount, string portfolio);
        [OperationContract]
        System.Data.DataTable Get_ShareDetails(string sharecode, string BuySell, string CustID, string rebalanceamount, string portfolio);
        [OperationContract]
        System.Data.DataTable Get_ShareDetailsAllocation(string sharecode, string BuySell, string CustID, string rebalanceamount, string portfolio);
        [OperationContract]
        string DB_FunctionalValidation1(string QtyToSell, string CustID, string BSDirection, string Portfolio, string Stock_Code, string UnitPrice, string Ccy);
        [OperationContract]
        string DB_FunctionalValidation2(string QtyToSell, string BSDirection, string ClientID, string Portfolio, string Stock_Code);

        [OperationContract]
        DC_RebalancingPortfolio[] GetPortfolioRebalancing_funds(string BuySell, string CustID, string rebalanceamount, string portfolio);
        [OperationContract]
        DC_RebalancingPortfolio[] Get_FundDetails(string sharecode, string BuySell, string CustID, string rebalanceamount, string portfolio);
        [OperationContract]
        DC_RebalancingPortfolioAllocation[] Get_FundDetailsAllocation(string sharecode, string BuySell, string CustID, string rebalanceamount, string portfolio);
        /// <summary>
        /// The bond operations are declared after the fund ones, but operation order in the
        /// contract has no effect on how clients call them.
        /// </summary>
        [OperationContract]
        DC_RebalancingPortfolioBonds[] GetPortfolioRebalancing_bonds(string BuySell, string CustID, string rebalanceamount, string portfolio);
        [OperationContract]
        string FunctionalValidation1_bonds(string QtyToSell, string CustID, string BSDirection, string Portfolio, string Stock_Code, string UnitPrice, string Ccy);
        [OperationContract]
        string FunctionalValidation2_bonds(string QtyToSell, string BSDirection, string ClientID, string Portfolio, string Stock_Code);

        [OperationContract]
        DC_DecimalPlaces[] GetDecimalPlaces(string Currency);
        [OperationContract]
        DC_FX_TradeSummary[] Get_FXCashTradeSummaryData(string CustomerID);

        [OperationContract]
        DC_FX_TradeSummary[] Get_FXStructuresTradeSummary(string CustomerID);
        [OperationContract]
        DC_FX_TradeSummary[] Get_OTCTradeSummary(string CustomerID);
        [OperationContract]
        string Get_InstructionID(string CustomerID, string portfolio, string currency);

        [OperationContract]
        DC_Fixingvaluedate[] Get_FixingValueDate_chartdata(string StockCode, string FromDate, string ToDate, string TimePeriod);
        [OperationContract]
        string GetcorporateActionDetails(int pageNo, string FromDate, string ToDate);
        [OperationContract]
        string Get_AccountType(string CustomerID, string portfolio, string currency);

        //start for document history

        
        [OperationContract]
        DC_DocumentHistory[] GetDocumentHistoryData(string Note_masterID);

        [OperationContract]
        DC_DocumentHistory[] GetDocument_history_by_product_PDF(string CustomerID, string DateFilter, string FromDate, string ToDate, string Offset);
        [OperationContract]
        DC_PayHistByProd[] GetPayment_history_by_product_PDF(string CustomerID, string DateFilter, string FromDate, string ToDate, string Offset);
        //end for document history
    }
}
