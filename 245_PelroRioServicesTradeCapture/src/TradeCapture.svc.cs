/*
 * Exposes trade-capture lookups (dealers, branches, product info, customer names, issue size,
 * tenor days) and order submission as service operations. Each operation forwards its arguments
 * unchanged to the matching DB_TradeCapture method and returns that method's result. Array results
 * are passed through ToList<T>() and then ToArray(), so callers get a plain array of the data
 * contract type. String results come back exactly as the database layer produced them. No fields
 * are shared between operations, so they can be called in any order.
 */
using System;
using PelroRio.Services.TradeCapture.DB_Provider;
using PelroRio.Services.TradeCapture.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.TradeCapture
   {
    /// <summary>
    /// WCF service implementation of ITradeCapture. Each operation creates its own DB_TradeCapture,
    /// so no database state is shared between calls. Any exception is rethrown as a
    /// PelroRioServiceException, so callers receive a service fault rather than a raw database
    /// error.
    /// </summary>
    public class TradeCapture : ITradeCapture
    {
        #region Public Functions

        //Get_Dealer_Details
        public DealerDetails[] GetDealerDetails(string I_strEntityID, string I_strUser,
                                                string I_strCustomerID)
        {
            // The instance is created outside the try block, so an exception thrown by the
            // DB_TradeCapture constructor reaches the caller unwrapped.
            DB_TradeCapture clsDBTradeCapture = new DB_TradeCapture();
            try
            {
                // The customer ID goes third, after the entity ID and user, matching the order of
                // the database method's parameters.
                return clsDBTradeCapture.DB_Fill_Dealer_Details(I_strEntityID, I_strUser, I_strCustomerID).ToList<DealerDetails>().ToArray();
            }
            catch (Exception objException)
            {
                // The caught exception is passed to the service exception as its argument, so any
                // conversion error from ToList or ToArray is wrapped the same way as a database
                // error.
                throw new PelroRioServiceException(objException);
            }
            finally
            {
                // Assigning null only clears this method's local reference; the finally block runs
                // on both the return path and the rethrow path.
                clsDBTradeCapture = null;
            }
        }
        //Get_Branch_Name
        public BranchDetails[] Get_Branch_Name(string I_strDealerID)
        {
            DB_TradeCapture clsDBTradeCapture = new DB_TradeCapture();
            try
            {
                // Branches are looked up by dealer ID alone, so a dealer ID from GetDealerDetails
                // can be fed in directly.
                return clsDBTradeCapture.DB_Get_Branch_Name(I_strDealerID).ToList<BranchDetails>().ToArray();
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
            finally
            {
                clsDBTradeCapture = null;
            }
        }
        //Get_Remaining_Issue_Size
        public string Get_Remaining_Issue_Size(string I_strNoteMasterID)
        {
            DB_TradeCapture clsDBTradeCapture = new DB_TradeCapture();
            try
            {
                // The remaining issue size is returned as text, so any numeric parsing falls to
                // the caller.
                return clsDBTradeCapture.DB_Get_Remaining_Issue_Size(I_strNoteMasterID);  //Return
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
            finally
            {
                clsDBTradeCapture = null;
            }
        }
        //Get_ProductInfo
        public ProductInfo[] Get_ProductInfo(long I_intTemplateID)
        {
            DB_TradeCapture clsDBTradeCapture = new DB_TradeCapture();
            try
            {
                // The template ID is a long, unlike the string identifiers taken by the other
                // lookups.
                return clsDBTradeCapture.DB_Get_ProductInfo(I_intTemplateID).ToList<ProductInfo>().ToArray();  //Return
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
            finally
            {
                clsDBTradeCapture = null;
            }
        }
        //Get_Tenor_Days
        public string Get_Tenor_Days(string I_strNoteMasterID)
        {
            DB_TradeCapture clsDBTradeCapture = new DB_TradeCapture();
            try
            {
                // The tenor is returned as a string, keyed by the same note master ID that
                // Get_Remaining_Issue_Size uses.
                return clsDBTradeCapture.DB_Get_Tenor_Days(I_strNoteMasterID);  //Return
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
            finally
            {
                clsDBTradeCapture = null;
            }
        }
        //Get_Product_Group
        public string Get_Product_Group(string I_strProductGroupCode)
        {
            DB_TradeCapture clsDBTradeCapture = new DB_TradeCapture();
            try
            {
                // A product group code is passed in and a single string comes back.
                return clsDBTradeCapture.DB_Get_Product_Group(I_strProductGroupCode);  //Return
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
            finally
            {
                clsDBTradeCapture = null;
            }
        }
        //Get_Customer_Name
        public string Get_Customer_Name(string I_strCustomerID)
        {
            DB_TradeCapture clsDBTradeCapture = new DB_TradeCapture();
            try
            {
                // Only a customer ID is needed to get a single name string.
                return clsDBTradeCapture.DB_Get_Customer_Name(I_strCustomerID);  //Return
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
            finally
            {
                clsDBTradeCapture = null;
            }
        }

        //GET_CUSTOMERTYPE_PRODUCT_ID
        public GetCustomerType_ProductID[] GET_CUSTOMERTYPE_PRODUCT_ID(string I_strCustomerID, string I_strProductCode)
        {
            DB_TradeCapture clsDBTradeCapture = new DB_TradeCapture();
            try
            {
                // Both the customer ID and the product code go to the database layer, and a
                // possibly multi-row result comes back as an array.
                return clsDBTradeCapture.DB_GET_CUSTOMERTYPE_PRODUCT_ID(I_strCustomerID, I_strProductCode).ToList<GetCustomerType_ProductID>().ToArray();
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
            finally
            {
                clsDBTradeCapture = null;
            }
        }

        //Set_Order_XML
        public string Set_Order_XML(OrderXMLParameters orderxmlparams)
        {
            DB_TradeCapture clsDBTradeCapture = new DB_TradeCapture();
            try
            {
                // The whole OrderXMLParameters object is handed over as one argument, and the
                // string reply from the database layer is returned as is.
                return clsDBTradeCapture.DB_Set_Order_XML(orderxmlparams);
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
            finally
            {
                clsDBTradeCapture = null;
            }
        }

        //Set_Order_XML_For_TrancheOrderEntry
        public string Set_Order_XML_For_TrancheOrderEntry(OrderXMLParameters orderxmlparams)
        {
            DB_TradeCapture clsDBTradeCapture = new DB_TradeCapture();
            try
            {
                // The call matches Set_Order_XML but goes to the tranche order entry variant, with
                // the same parameter type and the same wrapping of exceptions.
                return clsDBTradeCapture.DB_Set_Order_XML_For_TrancheOrderEntry(orderxmlparams);
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
            finally
            {
                clsDBTradeCapture = null;
            }
        }

        #endregion
    }
   }
