/*
 * Serves bond order-entry requests as the WCF implementation of IPelroRio_Bond_OrderEntry, handing
 * every operation to a DB_PelroRio_Bond_ORDENT data-layer object. Each public method creates a new
 * data-layer instance in the shared oDB field, makes one call and, in most methods, sets oDB back
 * to null in a finally block, so no data-layer state is carried from one request to the next.
 * Lookups that return a DataTable are turned into typed contract arrays with the ToList extension,
 * and an empty table becomes null rather than an empty array. Scalar, string, bool and
 * single-object results pass straight through. Exceptions are rethrown inside
 * PelroRioServiceException, except in UnlockUserAfterLogOut.
 */
using PelroRio.Bonds.OrderEntry.ServiceContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Bonds.OrderEntry.DataContract;
using PelroRio.Services.Bonds.OrderEntry.DBProvider;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using System.ServiceModel.Activation;

namespace PelroRio.Services.Bonds.OrderEntry.Service
{
    /// <summary>
    /// Allowed lets the service run whether or not the host turns on ASP.NET compatibility mode, so
    /// the same class works under IIS compatibility hosting and without it.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class PelroRio_Bonds_OrderEntry : IPelroRio_Bond_OrderEntry
    {
        /// <summary>
        /// Shared by every operation, but each method overwrites it with a new instance before use
        /// and most clear it afterwards, so a maintainer should not expect a value placed here by
        /// the constructor or an earlier call to survive into a later one.
        /// </summary>
        private DB_PelroRio_Bond_ORDENT oDB;
        /// <summary>
        /// Gives oDB a starting value, but every operation assigns its own new instance before
        /// calling the data layer, so a method never uses this one.
        /// </summary>
        public PelroRio_Bonds_OrderEntry()
        {
            oDB = new DB_PelroRio_Bond_ORDENT();
        }
        /// <summary>
        /// Returns SGX party IDs as an array of contract objects. The steps are: make a fresh
        /// data-layer object, fetch a DataTable, map its rows with ToList, then return the array. A
        /// table with no rows yields null, so callers must check for null rather than for Length ==
        /// 0.
        /// </summary>
        public PelroRio_Bonds_Get_Party_ID_Of_SGX[] DB_Get_Party_ID_Of_SGX()
        {
            // This empty table named "Dummy" is only a starting value, because the data-layer call
            // below replaces the reference. Its name never reaches the caller.
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Party_ID_Of_SGX();
                // The count check decides the null-versus-array contract. Three rows give a
                // three-element array, and zero rows give null, not an empty array.
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Party_ID_Of_SGX>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                // Any failure, whether from the database or from mapping rows to the contract
                // type, reaches the client as PelroRioServiceException built from the original
                // exception, so the WCF fault stays in one consistent type.
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                // Runs after return or throw and drops the reference to the data-layer object. The
                // next call therefore always starts with a new instance.
                oDB = null;
            }
        }
        /// <summary>
        /// Returns currency reference rows mapped to PelroRio_Bonds_Get_CCY_Data. It takes no
        /// input, so every call fetches the full set, and an empty result gives null.
        /// </summary>
        public PelroRio_Bonds_Get_CCY_Data[] Get_CCY_Data()
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_CCY_Data();
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_CCY_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                // Clearing the local as well as the field is a reference reset only. It does not
                // change the array already handed back by the return.
                dtbl = null;
            }
        }
        /// <summary>
        /// Passes the settlement date and note master id to the data layer as raw strings, without
        /// parsing or validating them here, and returns the coupon-dates object exactly as
        /// DB_Update_Next_Last_CouponDate produces it. Note that the data-layer method called
        /// carries an Update name even though this operation reads as a getter. There is no null
        /// check here, so an absent result reaches the caller as whatever the data layer returns.
        /// </summary>
        public PelroRio_Get_Coupon_dates Bonds_Get_Next_Last_CouponDate(string settlmentDate, string Note_master_Id)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Update_Next_Last_CouponDate(settlmentDate, Note_master_Id);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Looks up a currency-level value for one order, identified by RO_ID. The string comes
        /// straight from DB_Get_Currency_Order_Level, so its format and empty-case value are set
        /// entirely by the data layer.
        /// </summary>
        public string Get_Currency_Order_Level(string RO_ID)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Currency_Order_Level(RO_ID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the customer tier list with no filter. Rows map to Get_Customer_Tier, and an
        /// empty table gives null.
        /// </summary>
        public Get_Customer_Tier[] Get_Customer_Tier()
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Customer_Tier();
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<Get_Customer_Tier>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Fetches loan details for a single order number. strOrderNO is forwarded untouched, and
        /// zero matching rows come back as null, not as an error.
        /// </summary>
        public Get_Loan_Details[] Get_Loan_Order_Details(string strOrderNO)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Loan_Order_Details(strOrderNO);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<Get_Loan_Details>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// The generic common-data lookup for a given Data_type reuses the Get_Customer_Tier
        /// contract for its rows. Whatever Data_type is requested, the result columns must
        /// therefore fit that type's properties for ToList to fill them.
        /// </summary>
        public Get_Customer_Tier[] Get_Common_Data_Val(string Data_type)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Common_Data_Val(Data_type);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<Get_Customer_Tier>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns the quanto flag string for a template id as produced by DB_Get_Quanto_YN. The
        /// comparison against a Y or N value is left to the caller.
        /// </summary>
        public string Get_Quanto_YN(string template_id)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Quanto_YN(template_id);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Reads template table values for a template code and serial number pair. Both keys go to
        /// the data layer as strings, and no matching rows yields null.
        /// </summary>
        public PelroRio_Get_TemplateTbl_Values[] Get_App_Tbl_Values(string template_Code, string sr_no)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_App_Tbl_Values(template_Code, sr_no);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Get_TemplateTbl_Values>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Resolves a template id to its template-name rows. The result is an array even when only
        /// one name is expected, so callers typically read element zero after a null check.
        /// </summary>
        public PelroRio_Bonds_Get_Selected_TemplateName[] Get_Selected_TemplateName(string Template_id)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Selected_TemplateName(Template_id);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Selected_TemplateName>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns products for the pricer screen filtered by yield, coupon and maturity ranges
        /// plus a sort key. All seven values stay strings and are forwarded unparsed, so range
        /// parsing and the meaning of strOrderby belong to the data layer. An empty match set gives
        /// null.
        /// </summary>
        public PelroRio_Bonds_GET_Prod_Details_For_Pricer[] GET_Prod_Details_For_Pricer(string yieldfrom, string yieldTo, string couponfrom, string couponTo,
            string strMaturiyfrom, string strMaturiyTo, string strOrderby)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_GET_Prod_Details_For_Pricer(yieldfrom, yieldTo, couponfrom, couponTo, strMaturiyfrom, strMaturiyTo, strOrderby);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_GET_Prod_Details_For_Pricer>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Free-text product search by a column selector and a search text. It reuses the pricer
        /// contract type, so both product lookups return the same shape and can feed the same
        /// client code.
        /// </summary>
        public PelroRio_Bonds_GET_Prod_Details_For_Pricer[] GET_Prod_Details(string search_by, string search_Text)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_GET_Prod_Details(search_by, search_Text);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_GET_Prod_Details_For_Pricer>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns the buy and sell weighted averages for one note as a single object straight from
        /// the data layer. The table declared here is never filled, and no empty-result null
        /// conversion happens in this method.
        /// </summary>
        public PelroRio_Bonds_Get_Avg_Weighted_Price_Buy_Sell Get_Avg_Weighted_Price_Buy_Sell(string note_Master_id)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Avg_Weighted_Price_Buy_Sell(note_Master_id);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Fetches visit and like counters for one note. Rows map to
        /// PelroRio_Bonds_Get_Visit_Likes_Count, and a note with no counter rows returns null
        /// rather than zero counts.
        /// </summary>
        public PelroRio_Bonds_Get_Visit_Likes_Count[] Get_Visit_Likes_Count(string Note_Master_Id)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Visit_Likes_Count(Note_Master_Id);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Visit_Likes_Count>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Lists RM rows for an entity id, user and entity name, passing all three strings through
        /// unchanged. An empty table gives null.
        /// </summary>
        public PelroRio_Bonds_GET_RM[] GET_RM(string I_vntEntity_Id, string I_User, string I_vntEntity_Name)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_GET_RM(I_vntEntity_Id, I_User, I_vntEntity_Name);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_GET_RM>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Fills the input-by list for a login id. A login with no rows gets null, which callers
        /// must treat as an empty list.
        /// </summary>
        public PelroRio_Bonds_FillInputBy[] FillInputBy(string I_strLoginID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_FillInputBy(I_strLoginID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_FillInputBy>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns the active books for a dealer within an entity. Both ids are strings, and null
        /// means no active book was found.
        /// </summary>
        public PelroRio_Bonds_Get_Active_Books[] Get_Active_Books(string DealerId, string Entity_Id)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Active_Books(DealerId, Entity_Id);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Active_Books>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns counterparty details for a home entity id. Rows are mapped to
        /// PelroRio_Bonds_Get_CounterPartyDetails, and no rows gives null.
        /// </summary>
        public PelroRio_Bonds_Get_CounterPartyDetails[] Get_CounterPartyDetails(string HomeEntityEntityID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_CounterPartyDetails(HomeEntityEntityID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_CounterPartyDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Reads a user's saved personal settings, keyed by the three string arguments in the order
        /// the data layer expects. No saved settings gives null.
        /// </summary>
        public PelroRio_Bonds_GetPersonalSettings[] GetPersonalSettings(string strdcdqen, string strloginid, string strentityid)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_GetPersonalSettings(strdcdqen, strloginid, strentityid);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_GetPersonalSettings>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns the deletion-reason reference list with no parameters, mapped row for row. An
        /// empty list gives null.
        /// </summary>
        public PelroRio_Bonds_Get_DeletionReason[] DB_Get_DeletionReason()
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_DeletionReason();
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_DeletionReason>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns customer rules filtered by customer, currency, account type and note. This
        /// shares its output type with Get_CustomerRules_for_Custodian but calls DB_Customer_Rules,
        /// so the two differ only in which data-layer query runs.
        /// </summary>
        public PelroRio_Bonds_Get_Customer_Rules[] Get_Customer_Rules(string cust_id, string ccy, string accType, string Note_Master_ID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Customer_Rules(cust_id, ccy, accType, Note_Master_ID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Customer_Rules>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Custodian variant of the customer-rules lookup. It takes the same four filters and maps
        /// to the same PelroRio_Bonds_Get_Customer_Rules type, but the rows come from
        /// DB_Customer_CustomerRules_for_Custodian.
        /// </summary>
        public PelroRio_Bonds_Get_Customer_Rules[] Get_CustomerRules_for_Custodian(string cust_id, string ccy, string accType, string Note_Master_ID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Customer_CustomerRules_for_Custodian(cust_id, ccy, accType, Note_Master_ID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Customer_Rules>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Lists a customer's accounts with the same four filters as the rules lookups. Rows map to
        /// PelroRio_Bonds_Get_Customer_Accounts, and no accounts gives null.
        /// </summary>
        public PelroRio_Bonds_Get_Customer_Accounts[] Get_Customer_Accounts(string cust_id, string ccy, string accType, string Note_Master_ID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Customer_Accounts(cust_id, ccy, accType, Note_Master_ID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Customer_Accounts>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns dealer details for an entity, user and customer combination. An empty table
        /// gives null.
        /// </summary>
        public PelroRio_Bonds_Fill_Dealer_Details[] Get_Fill_Dealer_Details(string I_Entity_id, string I_User, string I_CustomerID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Fill_Dealer_Details(I_Entity_id, I_User, I_CustomerID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Fill_Dealer_Details>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns the available branch amount for a book, note, direction and entity as one object
        /// built by the data layer. The local table is unused by the call, and there is no null
        /// conversion here.
        /// </summary>
        public PelroRio_Bonds_GetBranchAvailAmt GetBranchAvailAmt(string strBookName, string strNoteMasterId, string BS_Direction, string strEntityId)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_GetBranchAvailAmt(strBookName, strNoteMasterId, BS_Direction, strEntityId);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the sum of orders for a note and buy/sell direction as a double taken directly
        /// from the data layer. Rounding and the value used when there are no orders both come from
        /// DB_Get_Product_Orders_SUM.
        /// </summary>
        public double Get_Product_Orders_SUM(string strNoteMasterId, string BS_Direction)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Product_Orders_SUM(strNoteMasterId, BS_Direction);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Maps a customer id to its name string. Together with Get_Customer_Id it provides the
        /// lookup in both directions.
        /// </summary>
        public string Get_Customer_Name(string strCustomerID)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Customer_Name(strCustomerID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Reverse of Get_Customer_Name: maps a customer name to its id string. Uniqueness of names
        /// is not checked here.
        /// </summary>
        public string Get_Customer_Id(string strCustomer_Name)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Customer_Id(strCustomer_Name);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns bond order details for one order number, mapped to
        /// PelroRio_Bonds_Get_Bond_Order_Details. No rows gives null. DB_Get_Request_Order_Details
        /// returns the same type from a different query.
        /// </summary>
        public PelroRio_Bonds_Get_Bond_Order_Details[] DB_Get_Bond_Order_Details(string strOrderNO)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Bond_Order_Details(strOrderNO);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Bond_Order_Details>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Fetches deal details by deal id. Rows map to PelroRio_Bonds_Get_Bond_Deal_Details, and
        /// an unknown id returns null.
        /// </summary>
        public PelroRio_Bonds_Get_Bond_Deal_Details[] Get_Deal_Details(string strdealid)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Deal_Details(strdealid);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Bond_Deal_Details>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns note master data for one note master id. Get_Note_Master_Data_EQ2 yields the
        /// same contract type, looked up by ticker and exchange instead.
        /// </summary>
        public PelroRio_Bonds_Get_Bond_Note_master_Data[] Get_Note_Master_Data(string I_strNoteMasterID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Note_Master_Data(I_strNoteMasterID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Bond_Note_master_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns the issuer name string for an issuer id, exactly as the data layer supplies it.
        /// </summary>
        public string Get_Issuer_Name(string strIssuerId)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Issuer_Name(strIssuerId);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the note amount a customer can sell for a given note. Rows map to
        /// PelroRio_Bonds_Get_Note_Amount_Sell_Bond, and no holding rows give null.
        /// </summary>
        public PelroRio_Bonds_Get_Note_Amount_Sell_Bond[] Get_Note_Amount_Sell_Bond(string I_strNoteMasterID, string CustID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Note_Amount_Sell_Bond(I_strNoteMasterID, CustID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Note_Amount_Sell_Bond>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns the remaining inventory rows for a note and customer. Null means the query found
        /// no rows, which callers should not read as a zero balance without checking.
        /// </summary>
        public PelroRio_Bonds_Get_Total_Remaining_Inventory_Bond[] Get_Total_Remaining_Inventory_Bond(string I_strNoteMasterID, string CustID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Total_Remaining_Inventory_Bond(I_strNoteMasterID, CustID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Total_Remaining_Inventory_Bond>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns the bank-level inventory sum for a note and direction, mapped to
        /// PelroRio_Bonds_Get_Total_Limit_Inventory. The name and the DB method differ from the
        /// result type's name. An empty table gives null.
        /// </summary>
        public PelroRio_Bonds_Get_Total_Limit_Inventory[] Get_Bank_Sum_Inventory
            (string Note_Master_Id, string BS_Direction)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Bank_Sum_Inventory(Note_Master_Id, BS_Direction);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Total_Limit_Inventory>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns the note's remaining issue size rows. An empty table gives null.
        /// </summary>
        public PelroRio_Bonds_Get_Note_Remaining_Issue_Size[] Get_Note_Remaining_Issue_Size(string Note_Master_Id)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Note_Remaining_Issue_Size(Note_Master_Id);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Note_Remaining_Issue_Size>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }

        /// <summary>
        /// Loads template data by id, name and serial number. All three strings are forwarded, and
        /// null means no template rows matched.
        /// </summary>
        public PelroRio_Bonds_Get_Template_Data[] Get_Template_Data(string template_Id, string TemplateName, string Template_SrNo)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Template_Data(template_Id, TemplateName, Template_SrNo);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Template_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }


        /// <summary>
        /// Saves a new order and returns the string from DB_Save_Order. O_errOut is an ordinary
        /// by-value string parameter, so anything the data layer does with it does not come back to
        /// the caller; only the return value carries the outcome. objSaveXML carries the order
        /// payload.
        /// </summary>
        public string Save_Order(string strCreationMode, string customerID, string TemplateId, string template_SR_No, string AssetType, string Order_Entry_By, string NOTE_MASTER_ID_FOR_NEW_SP_ADDON, string TokenInsertionOrderLevelYN, PelroRio_Bonds_Save_Order objSaveXML, string O_errOut, string enableDirectDeal)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Save_Order(strCreationMode, customerID, TemplateId, template_SR_No, AssetType, Order_Entry_By, NOTE_MASTER_ID_FOR_NEW_SP_ADDON, TokenInsertionOrderLevelYN, objSaveXML, O_errOut, enableDirectDeal);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Reports whether any order exists for a note master id. The bool comes directly from the
        /// data layer, and failures are wrapped, never mapped to false.
        /// </summary>
        public bool Is_Order_Exist_For_Product(string I_strNoteMasterID)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Is_Order_Exist_For_Product(I_strNoteMasterID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns product class rows for a product code. An empty table gives null. Only oDB is
        /// cleared in the finally block here; the local table simply goes out of scope.
        /// </summary>
        public PelroRio_Bonds_Product_Class_Details[] Get_Product_Class_ID(string product_Code)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Product_Class_ID(product_Code);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Product_Class_Details>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }


        /// <summary>
        /// Returns the order alerts as one JSON string built by the data layer. This method neither
        /// parses nor validates it.
        /// </summary>
        public string Get_Order_Alert_JSON()
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Order_Alert_JSON();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns a customer's portfolios, optionally filtered by settlement currency. The default
        /// of null for SICurrency applies only to callers compiled against this signature, and null
        /// is forwarded as is to DB_Cust_Portfolio.
        /// </summary>
        public PelroRio_Bonds_Cust_Portfolio[] Get_Cust_Portfolio(string customerId, string SICurrency = null)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Cust_Portfolio(customerId, SICurrency);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Cust_Portfolio>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }

        /// <summary>
        /// Lists account numbers for a portfolio, customer and settlement currency. The result type
        /// is shared with the default-account and currency lookups below.
        /// </summary>
        public PelroRio_Bonds_Cust_Account_Numbers[] Get_Cust_Portfolio_AccountNumbers(string Portfolio, string customerId, string SICurrency)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Cust_Portfolio_AccountNumbers(Portfolio, customerId, SICurrency);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Cust_Account_Numbers>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }

        /// <summary>
        /// Same inputs and output type as Get_Cust_Portfolio_AccountNumbers, but
        /// DB_Cust_Portfolio_DefaultAccountNumbers runs, returning the default accounts. No rows
        /// gives null.
        /// </summary>
        public PelroRio_Bonds_Cust_Account_Numbers[] Get_Cust_Portfolio_DefaultAccountNumbers(string Portfolio, string customerId, string SICurrency)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Cust_Portfolio_DefaultAccountNumbers(Portfolio, customerId, SICurrency);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Cust_Account_Numbers>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }

        /// <summary>
        /// Looks up account rows by account number within a portfolio and customer, to get the
        /// account currency. Note that the third argument is the account number, not a currency.
        /// </summary>
        public PelroRio_Bonds_Cust_Account_Numbers[] Get_Cust_Portfolio_AccountNumbers_CCY(string Portfolio, string customerId, string AccountNo)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Cust_Portfolio_AccountNumber_ccy(Portfolio, customerId, AccountNo);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Cust_Account_Numbers>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }

        /// <summary>
        /// Submits an order by calling DB_Submit_To_Ammend_Order with the payload, mode, client IP,
        /// template keys, the entering user, the order number and the button id. The bool result is
        /// returned unchanged.
        /// </summary>
        public bool Submit_to_Order(PelroRio_Bonds_Save_Order strXML, string sMode, string strIP, string strTemplateID,
            string strTemplate_SR_No, string Order_Entered_By, string strOrderNo, string ButtonId)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Submit_To_Ammend_Order(strXML, sMode, strIP, strTemplateID, strTemplate_SR_No,
                    Order_Entered_By, strOrderNo, ButtonId);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Amends an existing order identified by Ro_ID through DB_Ammend_Order, passing the
        /// reference note, hold-fund expiry and verify-at values as strings. The bool outcome is
        /// the data layer's.
        /// </summary>
        public bool Amend_Order(string strCreationMode, PelroRio_Bonds_Save_Order strXML, string Login_ID, string Ro_ID, string Reference_Note,
            string HoldFundExpiryDate, string Verify_At,string ButtonId)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Ammend_Order(strCreationMode, strXML, Login_ID, Ro_ID, Reference_Note, HoldFundExpiryDate, Verify_At, ButtonId);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Pushes a workflow token for a button, token and note using the queue procedure named in
        /// sQueuePushSPName. The data-layer method called is pushToken, without the DB_ prefix the
        /// other calls use.
        /// </summary>
        public bool pushToken(string strButtonId, string strTokenId,  string sQueuePushSPName,
             string intNoteMasterID, string UserID, string strRemark, string strMessage)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.pushToken(strButtonId, strTokenId, sQueuePushSPName, intNoteMasterID, UserID, strRemark, strMessage);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns request-order details for an order number, using the same contract type as
        /// DB_Get_Bond_Order_Details but a different query. Only oDB is cleared afterwards.
        /// </summary>
        public PelroRio_Bonds_Get_Bond_Order_Details[] DB_Get_Request_Order_Details(string strOrderNO)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Request_Order_Details(strOrderNO);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Bond_Order_Details>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Combines submit, amend or cancel with a direct token push in one data-layer call. It
        /// takes the order fields of Submit_to_Order and Amend_Order, a direct mode, and the token
        /// fields of pushToken. The order of these seventeen parameters must stay aligned with
        /// DB_Submit_To_Ammend_Cancel_Order_Direct.
        /// </summary>
        public bool Submit_To_Ammend_Cancel_Order_Direct(PelroRio_Bonds_Save_Order strXML, string sMode, string strIP, string strTemplateID, string strTemplate_SR_No, string Order_Entered_By, string strOrderNo, string Reference_Note, string HoldFundExpiryDate, string Verify_At, string sModeDirect,
            string strButtonId, string strTokenId, string sQueuePushSPName,string intNoteMasterID, string strRemark, string strMessage)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Submit_To_Ammend_Cancel_Order_Direct(strXML, sMode, strIP, strTemplateID, strTemplate_SR_No,
                    Order_Entered_By, strOrderNo, Reference_Note, HoldFundExpiryDate, Verify_At,sModeDirect,
                     strButtonId,  strTokenId,  sQueuePushSPName,
                     intNoteMasterID,  strRemark,  strMessage);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the minimum and maximum spread rows for a login. No rows gives null, and only
        /// oDB is cleared in finally.
        /// </summary>
        public PelroRio_Bonds_Get_Spread_Values[] Get_Min_MaxSpread(string strLoginID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Min_MaxSpread(strLoginID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Spread_Values>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Bulk form of Save_Order: the same eleven arguments plus an array of static bulk data,
        /// all forwarded to DB_Save_Order_Bulk. As in Save_Order, O_errOut does not return to the
        /// caller.
        /// </summary>
        public string Save_Order_Bulk(string strCreationMode, string customerID, string TemplateId, string template_SR_No, string AssetType, string Order_Entry_By, string NOTE_MASTER_ID_FOR_NEW_SP_ADDON, string TokenInsertionOrderLevelYN, PelroRio_Bonds_Save_Order objSaveXML, string O_errOut, string enableDirectDeal, PelroRio_Bonds_Staic_Data_bulk[] objStaicBulk)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Save_Order_Bulk(strCreationMode, customerID, TemplateId, template_SR_No, AssetType, Order_Entry_By, NOTE_MASTER_ID_FOR_NEW_SP_ADDON, TokenInsertionOrderLevelYN, objSaveXML, O_errOut, enableDirectDeal, objStaicBulk);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns rounding rules for one currency code. An unknown currency gives null, so callers
        /// need their own fallback precision.
        /// </summary>
        public PelroRio_Bonds_Get_CCY_Rounding[] DB_Get_CCY_Rounding(string CCY)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_CCY_Rounding(CCY);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_CCY_Rounding>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Returns filled and leaves quantity rows for an order. Null means no fill data was found.
        /// </summary>
        public PelroRio_Bonds_Get_Filled_Leaves_QTY[] Get_FilledAmt_LeavesQty(string Ro_Id)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_FilledAmt_LeavesQty(Ro_Id);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Filled_Leaves_QTY>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Releases an order lock for an order, object code and login. The returned string is the
        /// data layer's status text. Chk_LockProduct and Get_LockProduct_Details read the same lock
        /// keys.
        /// </summary>
        public string UnLock_Order(string Ro_Id, string ObjCode, string Login)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Unlock_Orders(Ro_Id, ObjCode, Login);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns lock details for an order and object code, for example to show who holds the
        /// lock. No lock rows gives null.
        /// </summary>
        public PelroRio_LockOrderDetails[] Get_LockProduct_Details(string Ro_Id, string ObjCode)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_LockProduct_Details(Ro_Id, ObjCode);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_LockOrderDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Checks a lock for an order, object code and login, returning the data layer's status
        /// string unchanged.
        /// </summary>
        public string Chk_LockProduct(string Ro_Id, string ObjCode, string Login)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.Chk_LockProduct(Ro_Id, ObjCode, Login);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the default spreads configured for a login. An empty table gives null.
        /// </summary>
        public DefaultSpreads[] Get_DefaultSpreads(string strLoginID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_DefaultSpreads(strLoginID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<DefaultSpreads>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }

        /// <summary>
        /// Returns entity detail rows for an entity id. An empty table gives null.
        /// </summary>
        public Entity_Details[] Get_Entity_Details(string EntityID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Entity_Details(EntityID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<Entity_Details>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Resolves an RFQ id to its note master id and buy/sell direction rows. An empty table
        /// gives null.
        /// </summary>
        public NMID_BSDirection[] Get_NMID_BSDirection(string RFQ_ID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_NMID_BSDirection(RFQ_ID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<NMID_BSDirection>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }

        /// <summary>
        /// Clears a user's locks after logout and returns the data layer's bool. This method has no
        /// try/catch or finally, so exceptions reach the caller unwrapped instead of as
        /// PelroRioServiceException, and oDB keeps the instance afterwards.
        /// </summary>
        public bool UnlockUserAfterLogOut(string userName)
        {
            oDB = new DB_PelroRio_Bond_ORDENT();
            return oDB.DB_UnlockUserAfterLogOut(userName);
        }

        /// <summary>
        /// Returns WTM code rows that decide whether order indicators are shown for a login. No
        /// rows gives null.
        /// </summary>
        public WTM_Codes[] Check_Allow_Show_ORD_Ind(string LoginId)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Check_Allow_Show_ORD_Ind(LoginId);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<WTM_Codes>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }

        /// <summary>
        /// Returns RFQ response detail rows for a response id. An empty table gives null.
        /// </summary>
        public PelroRio_GET_RFQ_Response[] GET_RFQ_Response_Details(string RFQ_Response_ID)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_RFQ_Response_Details(RFQ_Response_ID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_GET_RFQ_Response>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Fills the RM list for a login, narrowed by customer id and name. Rows map to
        /// PelroRio_Bonds_FillRM_usingCustomer, and an empty table gives null.
        /// </summary>
        public PelroRio_Bonds_FillRM_usingCustomer[] FillInputByUsingCustomer(string I_strLoginID, string CustomerId, string CustomerName)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_FillRMByCustomer(I_strLoginID, CustomerId, CustomerName);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_FillRM_usingCustomer>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }

        /// <summary>
        /// Returns the group id string for a customer from DB_Get_GroupId.
        /// </summary>
        public string Get_Customer_GroupId(string CustomerId)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_GroupId(CustomerId);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }

        }
        /// <summary>
        /// Inserts collateral data for an order, template and the user filling it. The bool is
        /// whatever DB_Insert_Collateral_Data reports.
        /// </summary>
        public bool Insert_Collateral_Data(string RO_ID, string Template_Id, string Filled_by)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Insert_Collateral_Data(RO_ID, Template_Id, Filled_by);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }

        }
        /// <summary>
        /// Inserts collateral detail values. Amounts, rate, LTV and units all arrive as strings and
        /// are forwarded unconverted, so the data layer decides their parsing and validity. The
        /// returned string comes from the data layer.
        /// </summary>
        public string Insert_Collateral_Details(string Note_Deal_Id, string ROID, string NoteMasterID, string TemplateId, string User, string Customer_ID, string NominalAmt, string ExchRate, string M_D, string CD_ID, string Order_LTV, string Fund_Type, string NoOfUnits, string bsdirection)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Insert_Collateral_Details(Note_Deal_Id, ROID, NoteMasterID, TemplateId, User, Customer_ID, NominalAmt, ExchRate, M_D, CD_ID, Order_LTV, Fund_Type, NoOfUnits, bsdirection);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }

        }

        /// <summary>
        /// Equity variant of the note master lookup, keyed by ticker and exchange instead of a note
        /// master id. It uses the same contract type, and no rows gives null.
        /// </summary>
        public PelroRio_Bonds_Get_Bond_Note_master_Data[] Get_Note_Master_Data_EQ2(string Ticker, string exchange)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_Note_Master_Data_EQ2(Ticker, exchange);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<PelroRio_Bonds_Get_Bond_Note_master_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Saves an equity order from the payload alone through DB_PelroRio_Equities_Order_Save_API
        /// and returns its string result.
        /// </summary>
        public string Save_Order_Bulk_EQ(PelroRio_Bonds_Save_Order objSaveXML)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_PelroRio_Equities_Order_Save_API(objSaveXML);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Updates and returns the inventory amount for a note, entity, date and book. BS_Direction
        /// defaults to an empty string for callers compiled against this signature, and CurrentDate
        /// is forwarded as text.
        /// </summary>
        public double UpdateInventoryAmt_Bonds(string NoteMaster_Id, string Entity_ID, string CurrentDate, string Book_ID, string BS_Direction = "")
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_UpdateInventoryAmt_Bonds(NoteMaster_Id, Entity_ID, CurrentDate, Book_ID, BS_Direction);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the average cost of a bond holding for a customer, portfolio and ISIN as a
        /// double from the data layer.
        /// </summary>
        public double Get_AverageCost_for_Bond(string Customer_id, string Portfolio, string ISIN)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_AverageCost_for_Bond(Customer_id, Portfolio, ISIN);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns on-screen notification actions for a count, deal type and login. The table is
        /// declared inside try here, and an empty result gives null.
        /// </summary>
        public OnscreenNotificationDetails[] Get_Onscreen_Notification_Action_Details(string count, string dealType, string LoginID)
        {
            try
            {
                DataTable dtbl = new DataTable("Dummy");
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Onscreen_Notification_Action_Details(count, dealType, LoginID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<OnscreenNotificationDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns on-screen notification rows for a login id. The JSON-named data method yields a
        /// DataTable that is mapped to OnScreenNotification, and an empty table gives null.
        /// </summary>
        public OnScreenNotification[] Get_Order_Alert_JSON_OnScreenNotification(string L_ID)
        {
            try
            {
                DataTable dtbl = new DataTable("Dummy");
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Order_Alert_JSON_OnScreenNotification(L_ID);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<OnScreenNotification>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        public bool OnScreenNotification_ClearNotification(string L_ID, string WTM_ID)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                // The data layer receives WTM_ID first and L_ID second, the reverse of this
                // method's parameter order, so the order of these two arguments must match
                // DB_OnScreenNotification_ClearNotification's signature.
                return oDB.DB_OnScreenNotification_ClearNotification(WTM_ID, L_ID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Maps default personal settings straight to an array with no row-count check, so an empty
        /// table returns whatever ToList produces rather than null. There is no finally block, so
        /// oDB keeps this instance after the call.
        /// </summary>
        public PersonalSettings[] DB_Get_DefaultPersonalSettingsInfo(string sObjectName, string I_UserID, string I_EntityID)
        {
            try
            {
                this.oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_DefaultPersonalSettingsInfo(sObjectName, I_UserID, I_EntityID).ToList<PersonalSettings>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        /// <summary>
        /// Returns minimum nominal and increment amount rows, filtered by entity, currency, ISIN,
        /// BBG id, sector and the laddered and auction flags. An empty table gives null.
        /// </summary>
        public MinNominalAndIncrementAmount[] Get_MinNominalAndIncrementAmount(string entity_id, string ccy, string ISIN, string BBG_ID, string IndustrySector, string LadderedYN, string AuctionYN)
        {
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                dtbl = oDB.DB_Get_MinNominalAndIncrementAmount(entity_id, ccy, ISIN, BBG_ID, IndustrySector, LadderedYN, AuctionYN);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl.ToList<MinNominalAndIncrementAmount>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
                dtbl = null;
            }
        }
        /// <summary>
        /// Checks, for a note and retap id, whether market-trade capture applies to an IPO. The
        /// bool is the data layer's.
        /// </summary>
        public bool CheckCaptureMarketTradeForIPO(string NoteMasterID, string RetapId)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_CheckCaptureMarketTradeForIPO(NoteMasterID, RetapId);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Inserts an inventory workflow token for an order and login, returning the data layer's
        /// success flag.
        /// </summary>
        public bool TokenInsertion_Inventory(string Order_id, string login_id)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_TokenInsertion_Inventory(Order_id, login_id);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Finds special spreads matching twenty-one criteria, among them bands, customer and
        /// dealer attributes, book, product, currencies and location. The two bool switches decide
        /// whether product and valid-date-range matching apply. There is no row-count check, so an
        /// empty result does not become null.
        /// </summary>
        public Special_Spread[] DB_Get_SpecialSpread(string I_EntityID, string I_NotionalBand,
            string I_MaturityBand, string I_YieldBand, string I_DeltaBand, string I_CustomerGroup,
            string I_CustomerType, string I_CustomerName, string I_DealerName, string I_BookName, bool bCaptureSpreadsByProduct,
            bool bCaptureSpreadsByValidDateRange, string TradeDate, string I_ProductCode,
            string I_DepoCcy, string I_AltCcy, string I_DealerGroup, string I_CustomerIdType, string I_CustomerRelPckCode, string I_CustomerStaffIndicator, string I_Location)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_SpecialSpread(I_EntityID, I_NotionalBand,
                    I_MaturityBand, I_YieldBand, I_DeltaBand, I_CustomerGroup,
                    I_CustomerType, I_CustomerName, I_DealerName, I_BookName, bCaptureSpreadsByProduct,
                    bCaptureSpreadsByValidDateRange, TradeDate, I_ProductCode,
                    I_DepoCcy, I_AltCcy, I_DealerGroup, I_CustomerIdType, I_CustomerRelPckCode, I_CustomerStaffIndicator, I_Location).ToList<Special_Spread>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns notional bands for a currency, entity and product. Unlike the lookups that
        /// return null when empty, this one converts directly, so an empty result is not turned
        /// into null.
        /// </summary>
        public Notional_Band[] DB_Get_NotionalBand(string I_Ccy, string I_EntityID, string I_ProductCode)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_NotionalBand(I_Ccy, I_EntityID, I_ProductCode).ToList<Notional_Band>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns maturity bands for a deposit currency, entity and product, converted without the
        /// empty-to-null step.
        /// </summary>
        public Maturity_Band[] DB_Get_MaturityBand(string I_DepoCcy, string I_EntityID, string I_ProductCode)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_MaturityBand(I_DepoCcy, I_EntityID, I_ProductCode).ToList<Maturity_Band>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns yield bands for a deposit currency and entity, converted without the
        /// empty-to-null step.
        /// </summary>
        public Yield_Band[] DB_Get_YieldBand(string I_DepoCcy, string I_EntityID)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_YieldBand(I_DepoCcy, I_EntityID).ToList<Yield_Band>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns delta bands for a currency pair, entity, product code and product id. It
        /// converts directly like the other band lookups.
        /// </summary>
        public Delta_Band[] DB_Get_DeltaBand(string I_CcyPair, string I_EntityID, string ProductCode, string ProductID)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_DeltaBand(I_CcyPair, I_EntityID, ProductCode, ProductID).ToList<Delta_Band>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Looks up the customer type string from a customer name. It serves the
        /// DB_Get_SpecialSpread inputs, which include customer type.
        /// </summary>
        public string DB_Get_CustomerType(string I_CustomerName)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_CustomerType(I_CustomerName);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the customer group string for a customer code, another of the spread-matching
        /// inputs.
        /// </summary>
        public string DB_Get_CustomerGroup(string I_CustomerCode)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_CustomerGroup(I_CustomerCode);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the dealer group for a dealer name. This is the one lookup that takes the entity
        /// id as a long rather than a string.
        /// </summary>
        public string DB_Get_DealerGroup(string I_DealerName, long I_EntityID)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_DealerGroup(I_DealerName, I_EntityID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the book name linked to a dealer name. Passing that name to DB_Get_BookId then
        /// gives the book id.
        /// </summary>
        public string DB_Get_Dealer_BookName(string I_DealerName)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Dealer_BookName(I_DealerName);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Maps a book name to its id string.
        /// </summary>
        public string DB_Get_BookId(string I_BookName)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_BookId(I_BookName);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Maps a dealer name to its dealer id string.
        /// </summary>
        public string DB_Get_DealerId(string I_DealerName)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_DealerId(I_DealerName);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns customer status rows for validation. It converts directly, so an empty result is
        /// not replaced with null.
        /// </summary>
        public CustomerStatus[] DB_ValidateCustomerStatus(string CustomerId)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_ValidateCustomerStatus(CustomerId).ToList<CustomerStatus>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the customer's tax status as a string from the data layer.
        /// </summary>
        public string DB_Get_CustomerTaxStatus(string I_CustomerId)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_CustomerTaxStatus(I_CustomerId);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the spot ask rate for a standard currency pair, product and mode as a double.
        /// DB_Get_Spot_Bid_Rate takes the same inputs for the other side of the quote.
        /// </summary>
        public double DB_Get_Spot_Ask_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Spot_Ask_Rate(I_StandardPair, I_ProductCode, I_Mode);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Bid-side counterpart of DB_Get_Spot_Ask_Rate, with the same three inputs passed through.
        /// </summary>
        public double DB_Get_Spot_Bid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Spot_Bid_Rate(I_StandardPair, I_ProductCode, I_Mode);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns dealers available for reassigning a token, for a login and token id. The data
        /// layer's DB_Get_Dealers rows are converted directly.
        /// </summary>
        public ReassignDealers[] Get_Dealers_Reassign(string L_ID, string tokenid)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Dealers(L_ID, tokenid).ToList<ReassignDealers>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Reassigns an order through DB_Reassign_Order using a note master id and retap id,
        /// returning the bool result.
        /// </summary>
        public bool ReassignDealer(string NoteMasterID, string RetapId)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Reassign_Order(NoteMasterID, RetapId);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }

        }
        /// <summary>
        /// Checks whether a dealer may act on a token, returning the data layer's bool.
        /// </summary>
        public bool CheckDealer(string TokenID, string Dealer)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_CheckDealer(TokenID, Dealer);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }

        }
        /// <summary>
        /// Writes a loan id onto an order through DB_Update_NORM_LoanID and returns its success
        /// flag.
        /// </summary>
        public bool fun_Update_NORM_LoanID(string Loan_ID, string RO_ID)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Update_NORM_LoanID(Loan_ID, RO_ID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Sets the IPO order suitability flag for an order. The flag string is stored as given,
        /// without validation here.
        /// </summary>
        public bool update_IPOOrderSuit_Flag(string flag, string ro_id)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();

                return oDB.DB_update_IPOOrderSuit_Flag(flag, ro_id);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Returns the filled amount of an IPO order as a string, leaving numeric parsing to the
        /// caller.
        /// </summary>
        public string get_IPOFilledAmount(string ro_id)
        {
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();

                return oDB.DB_get_IPOFilledAmount(ro_id);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Decides whether a date is a non-working day for a currency by checking the currency's
        /// weekend days first and its holiday calendar second. Both checks go through dtHD, which
        /// the data layer fills by reference. For a Saturday whose weekend query returns a row, the
        /// result is true and the holiday lookup never runs.
        /// </summary>
        public bool checkIfHoliday(DateTime dat, string curr)
        {
            System.Data.DataTable dtHD = new System.Data.DataTable("DataTable1");
            try
            {
                oDB = new DB_PelroRio_Bond_ORDENT();

                // Doubles every single quote in the currency text, which is how a quote is escaped
                // inside a SQL string literal. A null curr throws here and leaves as
                // PelroRioServiceException.
                curr = curr.Replace("'", "''");
                bool isWeekEnd;
                // The day is sent as its English enum name, for example Saturday. The day counts
                // as a weekend only if the call succeeds and returns at least one row; a false
                // return is treated the same as no rows.
                if (oDB.DB_Get_CcyWeekendDetails(curr, ref dtHD, dat.DayOfWeek.ToString()))
                {
                    if (dtHD.Rows.Count > 0)
                    {
                        isWeekEnd = true;
                    }
                    else
                    {
                        isWeekEnd = false;
                    }
                }
                else
                {
                    isWeekEnd = false;
                }
                // Empties the rows left by the weekend query so that they cannot be counted as
                // holiday rows by the second lookup, which reuses the same table.
                dtHD.Clear();
                if (!isWeekEnd)
                {
                    // The date goes as dat.ToString(), which uses the current culture's format and
                    // includes the time. The data layer must therefore accept that form, and
                    // changing the server culture changes the text it receives.
                    if (oDB.DB_Get_HolidayCcyDetails(dat.ToString(), ref dtHD, curr))
                    {
                        if (dtHD.Rows.Count > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // A weekend day counts as a non-working day without consulting the holiday
                    // calendar.
                    return true;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }

        }

        /// <summary>
        /// Returns an order's suitability status rows, converted directly without the empty-to-null
        /// step.
        /// </summary>
        public Get_Ord_Suitability_Status[] get_SuitabilityStatus(string ro_id)
        {
            try
            {
                DataTable dt1 = new DataTable();
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_get_SuitabilityStatus(ro_id).ToList<Get_Ord_Suitability_Status>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }

        }

        /// <summary>
        /// Returns customer callback details for an order, converted directly.
        /// </summary>
        public Get_Cust_Callback_details[] Get_Callback_Cust_Details(string ro_id)
        {
            try
            {
                DataTable dt1 = new DataTable();
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Callback_Cust_Details(ro_id).ToList<Get_Cust_Callback_details>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }

        }

        /// <summary>
        /// Stores callback details for an order and returns the data layer's bool. The
        /// Callback_details object is passed through intact.
        /// </summary>
        public bool Insert_Callback_Ord_Details(string ro_id, Callback_details callbackdetails)
        {
            try
            {
                DataTable dt1 = new DataTable();
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Insert_Callback_Ord_Details(ro_id, callbackdetails);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Reads back the callback details stored for an order by Insert_Callback_Ord_Details,
        /// converted to Callback_details without the empty-to-null step.
        /// </summary>
        public Callback_details[] Get_Callback_Ord_Details(string ro_id)
        {
            try
            {
                DataTable dt1 = new DataTable();
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Callback_Ord_Details(ro_id).ToList<Callback_details>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Resolves a workflow button id from a button caption and product, for use in callback
        /// flows.
        /// </summary>
        public string Get_WFLButtonId_for_callback(string wb_caption, string product)
        {
            try
            {
                DataTable dt1 = new DataTable();
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_WFLButtonId_for_callback(wb_caption, product);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Returns the caller's login details for callbacks, through the data method
        /// DB_Get_Get_Caller_LoginDetails.
        /// </summary>
        public CAller_Clbk_Details[] Get_Caller_LoginDetails(string user_ID)
        {
            try
            {
                DataTable dt1 = new DataTable();
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Get_Caller_LoginDetails(user_ID).ToList<CAller_Clbk_Details>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Returns callback FO detail rows for a reference id, converted directly.
        /// </summary>
        public Callback_FO_Details[] Get_Callback_FO_Details(string ref_id)
        {
            try
            {
                DataTable dt1 = new DataTable();
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Callback_FO_Details(ref_id).ToList<Callback_FO_Details>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the callback reference data for a product, converted directly.
        /// </summary>
        public Callback_commom_data[] Get_Callback_Common_Data(string product)
        {
            try
            {
                DataTable dt1 = new DataTable();
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Get_Callback_Common_Data(product).ToList<Callback_commom_data>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Updates the token queue for a dealer after a failed API response, returning the data
        /// layer's bool.
        /// </summary>
        public bool Update_Queue_After_API_Response_Fail(string TokenID, string Dealer)
        {
            try
            {
                DataTable dt1 = new DataTable();
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Update_Queue_After_API_Response_Fail(TokenID, Dealer);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }

        }
        /// <summary>
        /// Checks, from a nationality code, whether the country is European. Both arguments are
        /// forwarded to DB_Validate_Europen_Country_YN, and the bool is its answer.
        /// </summary>
        public bool Validate_Europen_Country_YN(string Nationality_Code, string Dealer)
        {
            try
            {
                DataTable dt1 = new DataTable();
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_Validate_Europen_Country_YN(Nationality_Code, Dealer);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }

        }

        /// <summary>
        /// Updates IPO suitability status and deal details from one payload object, returning the
        /// data layer's success flag.
        /// </summary>
        public bool IPO_Suita_status_Deal_details_update(IPO_details_for_update objipo_det)
        {
            try
            {
                DataTable dt1 = new DataTable();
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_IPO_Suita_status_Deal_details_update(objipo_det);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }

        }

        /// <summary>
        /// Checks whether a bond has not yet been enriched with BBG data, returning the data
        /// layer's string result for the note master id.
        /// </summary>
        public string checkBond_NotEnrichedBBG(string note_master_ID)
        {

            try
            {
                DataTable dt1 = new DataTable();
                oDB = new DB_PelroRio_Bond_ORDENT();
                return oDB.DB_checkBond_NotEnrichedBBG(note_master_ID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oDB = null;
            }
        }




    }
}
