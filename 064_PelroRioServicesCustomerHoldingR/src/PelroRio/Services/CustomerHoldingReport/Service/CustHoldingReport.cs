/*
 * Exposes customer holding report queries as a service. Every public method builds a fresh
 * DB_CustHoldingReport, passes its arguments unchanged and in order to one provider method, and
 * hands back the result. Most holding queries share four arguments (entity, customer CIF, customer
 * name, account number), while the lookups take one or two keys. Some results go back as the
 * provider produced them: typed arrays, strings, DataTable or DataSet objects. Others are mapped
 * to contract arrays with the ToList extension, and Get_AccountNo_ForCIF reshapes its table into a
 * string array. The class has no fields, so calls share no state and need no particular order.
 */
using System;
using System.Linq;
using System.Data;


using PelroRio.NDLib.Core.ExtendedMethods;

using PelroRio.Services.CustomerHoldingReport.DB_Provider;
using PelroRio.Services.CustomerHoldingReport.DataContract;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.CustomerHoldingReport.Service
{
    /// <summary>
    /// Service facade that hands each request to a new DB_CustHoldingReport and returns its result.
    /// Every method creates its own provider instance, so no provider state is shared between calls
    /// or threads. Every failure leaves as a PelroRioServiceException rather than as the raw
    /// provider exception.
    /// </summary>
    public class CustHoldingReport : ICustHoldingReport
    {
        /// <summary>
        /// The typed array from the provider is returned untouched, so whatever it yields,
        /// including an empty array or null, reaches the caller as is.
        /// </summary>
        public PelroRio.Services.CustomerHoldingReport.DataContract.DC_get_CustSDData[] get_CustSDData(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            // Construction sits before the try in every method here, so the wrapping catch only
            // sees exceptions raised inside the try block: the provider call and any conversion of
            // its result.
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                // The finally block runs after this return expression has been evaluated, so
                // clearing the local there does not change the value handed back.
                return db_custholdingreport.DB_get_CustSDData(Entity, CustomerCif, customer_name, accountNo);
            }
            catch (Exception e)
            {
                // Any exception type is caught, including a PelroRioServiceException the provider
                // may already have thrown, and it is wrapped again with the original passed in.
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        
        /// <summary>
        /// Despite its DB_ prefix this is the service-side entry point; it forwards to the provider
        /// method of the same name with the four standard arguments.
        /// </summary>
        public PelroRio.Services.CustomerHoldingReport.DataContract.DC_GetUTData[] DB_get_UT(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_get_UT(Entity, CustomerCif, customer_name, accountNo);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        
        /// <summary>
        /// Same four-argument forwarding as the other holding queries; the provider method carries
        /// this method's own name.
        /// </summary>
        public PelroRio.Services.CustomerHoldingReport.DataContract.DC_Get_CASA_Data[] DB_Get_CASA_Data(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_Get_CASA_Data(Entity, CustomerCif, customer_name, accountNo);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        
        /// <summary>
        /// The service name Get_GTDData pairs with the provider's DB_Get_GTDData, so search for
        /// that name when tracing the query behind this call.
        /// </summary>
        public PelroRio.Services.CustomerHoldingReport.DataContract.DC_Get_GTD_Data[] Get_GTDData(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_Get_GTDData(Entity, CustomerCif, customer_name, accountNo);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        
        /// <summary>
        /// Pairs with the provider's DB_get_CustELNData; the typed array comes back without
        /// conversion.
        /// </summary>
        public PelroRio.Services.CustomerHoldingReport.DataContract.DC_get_CustELNData[] get_CustELNData(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_get_CustELNData(Entity, CustomerCif, customer_name, accountNo);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        
        /// <summary>
        /// Pairs with the provider's DB_get_CustMax_YieldData, forwarding the same four arguments
        /// in the same order.
        /// </summary>
        public PelroRio.Services.CustomerHoldingReport.DataContract.DC_CustMax_YieldData[] get_CustMax_YieldData(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_get_CustMax_YieldData(Entity, CustomerCif, customer_name, accountNo);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        
        /// <summary>
        /// Pairs with the provider's DB_get_Cust_Bond_Details_dData; the result is already an array
        /// of the contract type.
        /// </summary>
        public PelroRio.Services.CustomerHoldingReport.DataContract.DC_Cust_Bond_Details[] get_Cust_Bond_Details_dData(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_get_Cust_Bond_Details_dData(Entity, CustomerCif, customer_name, accountNo);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        
        /// <summary>
        /// Pairs with the provider's DB_get_Cust_Structured_Notes_Data; nothing is filtered or
        /// reordered in this layer.
        /// </summary>
        public PelroRio.Services.CustomerHoldingReport.DataContract.DC_Cust_Structured_Notes[] get_Cust_Structured_Notes_Data(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_get_Cust_Structured_Notes_Data(Entity, CustomerCif, customer_name, accountNo);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        
        /// <summary>
        /// Pairs with the provider's DB_get_Cust_Shares_Data; the caller receives exactly the array
        /// the provider built.
        /// </summary>
        public PelroRio.Services.CustomerHoldingReport.DataContract.DC_Cust_Shares[] get_Cust_Shares_Data(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_get_Cust_Shares_Data(Entity, CustomerCif, customer_name, accountNo);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        
        /// <summary>
        /// Unlike the customer queries, this takes only the entity ID. The provider returns a
        /// DataTable, which is mapped to contract objects here instead of arriving as a typed
        /// array.
        /// </summary>
        public PelroRio.Services.CustomerHoldingReport.DataContract.DC_Get_Portfolio_Summary_Headers[] Get_Portfolio_Summary_Headers(string strEntityID)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                DataTable dt = new DataTable("dt");
                dt = db_custholdingreport.DB_Get_Portfolio_Summary_Headers(strEntityID);
                // The mapping runs inside the try, so any exception the ToList extension raises
                // while converting rows is wrapped just like a database failure.
                return dt.ToList<PelroRio.Services.CustomerHoldingReport.DataContract.DC_Get_Portfolio_Summary_Headers>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        
        /// <summary>
        /// Forwards to the provider's Get_Insurance_Data, which, unlike most provider methods here,
        /// has no DB_ prefix.
        /// </summary>
        public PelroRio.Services.CustomerHoldingReport.DataContract.DC_Get_Insurance[] Get_Insurance_Data(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.Get_Insurance_Data(Entity, CustomerCif, customer_name, accountNo);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

      
        
        /// <summary>
        /// The provider's string is returned unchecked, so a null or empty value for an unknown CIF
        /// passes straight to the caller.
        /// </summary>
        public string GetCustIDfromCIF(string CifNO)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_GetCustIDfromCIF(CifNO);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        /// <summary>
        /// The provider result is turned into a list of the contract type and then into an array,
        /// both steps inside the try.
        /// </summary>
        public DC_GetGraphDataForAllocation[] GetGraphDataForAllocation(string CIFNO)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return (db_custholdingreport.DB_GetGraphDataForAllocation(CIFNO).ToList<PelroRio.Services.CustomerHoldingReport.DataContract.DC_GetGraphDataForAllocation>()).ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }


        /// <summary>
        /// benchmark and investmentobjective are passed on exactly as given; this layer neither
        /// validates nor defaults them.
        /// </summary>
        public DC_GetChartsData[] GetChartData(string CIFNO, string benchmark, string investmentobjective)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return (db_custholdingreport.DB_GetChartData(CIFNO, benchmark, investmentobjective).ToList<PelroRio.Services.CustomerHoldingReport.DataContract.DC_GetChartsData>()).ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        /// <summary>
        /// The provider's DataTable is returned directly, so callers bind to whatever columns the
        /// provider query produces, with no contract type in between.
        /// </summary>
        public DataTable GetCompound_AR(string strCustomerId, string strInvObjective)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_GetCompound_AR(strCustomerId, strInvObjective);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        /// <summary>
        /// Same pass-through shape as GetCompound_AR, with the same two arguments in the same
        /// order.
        /// </summary>
        public DataTable GetCalendar_YR(string strCustomerId, string strInvObjective)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_GetCalendar_YR(strCustomerId, strInvObjective);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        /// <summary>
        /// Takes customer ID first and entity ID second, the reverse of the entity-first Get_PRR.
        /// It forwards to the provider's DB_Alert_Feed.
        /// </summary>
        public DataTable GetAlertFeed(string strCustomerId,string strEntityId)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_Alert_Feed(strCustomerId,strEntityId);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }



        /// <summary>
        /// datatype is forwarded unchanged, and the result is mapped to DC_GetCommonData whatever
        /// value it carries.
        /// </summary>
        public DC_GetCommonData[] GetCommonData(string datatype)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return (db_custholdingreport.DB_GetCommonData(datatype).ToList<DC_GetCommonData>()).ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }


        /// <summary>
        /// Forwards to the provider's DB_GetExpectedReturn and takes the same three arguments as
        /// GetChartData, in the same order.
        /// </summary>
        public DataTable GetExpRet(string CIFNO, string benchmark, string investmentobjective)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();

            try
            {
                return db_custholdingreport.DB_GetExpectedReturn(CIFNO, benchmark, investmentobjective);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        /// <summary>
        /// fromDate and toDate stay strings here; any date parsing or format rule lies with the
        /// provider.
        /// </summary>
        public DataTable Get_AUM1(string CustomerID, string fromDate, string toDate)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_Get_AUM1(CustomerID, fromDate, toDate);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        /// <summary>
        /// Yields one account number per provider row, in row order. When the table is null or has
        /// no rows it returns null, never a zero-length array.
        /// </summary>
        public string[] Get_AccountNo_ForCIF(string CIFNo)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            // This table is replaced by the provider's result inside the try, before anything
            // reads it.
            DataTable dt = new DataTable();
            try
            {
                dt = db_custholdingreport.DB_Get_AccountNo_ForCIF(CIFNo);
                // The null test comes first, so Rows is never read on a null table; the
                // short-circuit && depends on this order.
                if (dt!=null && dt.Rows.Count>0)
                {
                    // OfType<DataRow> turns the non-generic Rows collection into a typed sequence.
                    // The string cast needs every AccountNo cell to hold text: a DBNull cell
                    // throws InvalidCastException, and a missing AccountNo column throws from the
                    // indexer. Both are wrapped below. Example: two rows holding A100 and B200
                    // give the array [A100, B200].
                    return dt.Rows.OfType<DataRow>().Select(dr => (string)dr["AccountNo"]).ToList().ToArray();
                }
                // Callers must test for null, because a customer with no accounts comes back this
                // way rather than as an empty array.
                return null;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        /// <summary>
        /// Forwards the customer ID and returns the provider's DataTable unchanged.
        /// </summary>
        public DataTable GetCustomerInvestObjective(string CustomerID)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_GetCustomerInvestObjective(CustomerID);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        /// <summary>
        /// Single-argument form; the dated variant is Get_AUM1 above, which calls a different
        /// provider method.
        /// </summary>
        public DataTable Get_AUM(string strCustomerId)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_Get_AUM(strCustomerId);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        /// <summary>
        /// Takes the four standard holding-query arguments but returns a raw DataTable instead of a
        /// contract array.
        /// </summary>
        public DataTable Get_PRR(string strEntityID, string strCustomerId, string strCustName, string strAccNo)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_Get_PRR(strEntityID, strCustomerId, strCustName, strAccNo);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        /// <summary>
        /// Returns the provider's string as is; an ID with no match is not turned into an error
        /// here.
        /// </summary>
        public string GetCustNameFromID(string CustomerID)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_GetCustNameFromID(CustomerID);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        /// <summary>
        /// Forwards the customer ID to DB_Get_Benchmark and returns its string unchanged.
        /// </summary>
        public string Get_Benchmark(string CustomerID)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_Get_Benchmark(CustomerID);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }


        /// <summary>
        /// The only method here that returns a DataSet, which can hold more than one table. The
        /// asset class comes before the customer ID in the argument list.
        /// </summary>
        public DataSet Get_StockSector_Chart_Data(string assetclass, string CustomerID)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_Get_StockSector_Chart_Data(assetclass, CustomerID);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
        /// <summary>
        /// The only lookup here that takes the customer ID as an int; the other ID-based methods
        /// pass it as a string.
        /// </summary>
        public string GetCIF(int CustomerID)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return db_custholdingreport.DB_GetCIF(CustomerID);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        /// <summary>
        /// Filters by customer name instead of CIF or ID, with the two date strings first. It
        /// forwards to DB_Get_OtherTransationsData and maps the result to DC_OtherTransactions.
        /// </summary>
        public  DC_OtherTransactions[] Get_OtherTransationsData(string FromDate, string ToDate, string customer_name)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return (db_custholdingreport.DB_Get_OtherTransationsData(FromDate, ToDate, customer_name).ToList<PelroRio.Services.CustomerHoldingReport.DataContract.DC_OtherTransactions>()).ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        /// <summary>
        /// Uses the four standard holding-query arguments; the provider result is mapped to
        /// DC_XAUGold and returned as an array.
        /// </summary>
        public  DC_XAUGold[] Get_XAUGold_Data(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return (db_custholdingreport.DB_Get_XAUGold_Data(Entity, CustomerCif, customer_name, accountNo).ToList<PelroRio.Services.CustomerHoldingReport.DataContract.DC_XAUGold>()).ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        /// <summary>
        /// Takes only the customer ID; the provider result is mapped to DC_ModelPortfolio inside
        /// the try.
        /// </summary>
        public DC_ModelPortfolio[] Get_ModelPortfolioDetails(string strCustomerId)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                return (db_custholdingreport.DB_GetModelPortfolioDetails(strCustomerId).ToList<DC_ModelPortfolio>()).ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        public  string GetportfolioName(string Customer_ID, string InvestmentObj)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                // Forwards customer ID then investment objective, in that order, to
                // DB_GetPortfolioName.
                return db_custholdingreport.DB_GetPortfolioName(Customer_ID, InvestmentObj);
            }
            catch (Exception e)
            {
                // This method, along with GetGroupIDForCustomer and Get_Configvalue, passes
                // LogDestination.DISKFILE when wrapping the exception. All other methods use the
                // constructor's default destination.
                throw new PelroRioServiceException(e, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        public string GetGroupIDForCustomer(string Customer_ID)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                // Returns the provider's group ID string unchanged, with no check for null or
                // empty values.
                return db_custholdingreport.DB_GetGroupIDForCustomer(Customer_ID);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }

        public string Get_Configvalue(string configName)
        {
            // The local has a different name from the other methods but goes through the same
            // steps: create, forward, wrap and clear.
            DB_CustHoldingReport databseObj = new DB_CustHoldingReport();
            try
            {
                // Forwards to the provider's Get_Configvalue, which has no DB_ prefix, passing
                // configName unchanged.
                return databseObj.Get_Configvalue(configName);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally
            {
                databseObj = null;
            }
        }


        public  DC_KYCFeedbackdetails[] Get_KYCFeedbackdetails(string FeedbackID)
        {
            DB_CustHoldingReport db_custholdingreport = new DB_CustHoldingReport();
            try
            {
                // FeedbackID is the only key; the provider's Get_KYCFeedbackdetails result is
                // mapped to DC_KYCFeedbackdetails and returned as an array.
                return (db_custholdingreport.Get_KYCFeedbackdetails(FeedbackID).ToList<DC_KYCFeedbackdetails>()).ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                db_custholdingreport = null;
            }
        }
    }
}
