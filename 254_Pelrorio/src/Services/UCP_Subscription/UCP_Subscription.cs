/*
 * Exposes subscription-related reads and updates by forwarding every call to a single DB provider
 * object that the constructor creates, so all methods share that one oDB instance. Each read
 * method takes the provider's result, turns it into a list of contract objects with ToList<T>, and
 * returns that list as an array. The subscription update goes the other way: it turns the incoming
 * array into a DataTable with ToDataTable, then hands the table to the provider and returns the
 * provider's bool. Read failures reach clients as PelroRioServiceException, while the update
 * methods rethrow the caught exception instead.
 */
using PelroRio.SVCLib.Core.Com;
using System;
using System.Linq;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using Pelrorio.DataContract.UCP_Subscription;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace Pelrorio.Services.UCP_Subscription
{
    /// <summary>
    /// Holds no logic of its own beyond mapping results and handling exceptions; each public member
    /// is a thin pass-through to the matching oDB method.
    /// </summary>
    public class UCP_Subscription : IUCP_Subscription
    {
        /// <summary>
        /// The constructor sets this field, so every method can use it without a null check.
        /// </summary>
        private Pelrorio.DB_Provider.UCP_Subscription.DB_UCP_Subscription oDB;
        public UCP_Subscription()
        {
            oDB = new DB_Provider.UCP_Subscription.DB_UCP_Subscription();
        }

        /// <summary>
        /// Read methods wrap any failure, including a failure in the mapping, in
        /// PelroRioServiceException, so clients see a single fault type.
        /// </summary>
        public Get_RM_Group_Login[] DB_Get_RM_Group_From_Login(string strEntityID, string UserID)
        {
            try
            {
                DataTable dtRMgrouping = new DataTable();               
                // The provider's result is converted with ToList<Get_RM_Group_Login>, and ToArray
                // then gives the array type that the contract method returns.
                return oDB.DB_Get_RM_Group_From_Login(strEntityID, UserID).ToList<Get_RM_Group_Login>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public GET_Dealers_Book_Name[] DB_GET_Dealers_Book_Name(string DealerID, string EntityId, string strAllowCrossEntityLRMapping)
        {
            try
            {
                DataTable dtdealerbookname = new DataTable();
                // The cross-entity mapping flag is a string, and it goes to the provider unchanged
                // as the third argument.
                return oDB.DB_GET_Dealers_Book_Name(DealerID, EntityId, strAllowCrossEntityLRMapping).ToList<GET_Dealers_Book_Name>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool DB_Update_Subscription(SubscriptionData[] oUCPSub,string Note_Master_Id)
        {
            DataTable dt = new DataTable();
            try
            {
                // Any exception from this conversion goes to the same catch as a failure in the
                // provider call below, so neither one is wrapped.
                dt = oUCPSub.ToDataTable();
            // Returns the provider's bool as it is, and Note_Master_Id goes with the whole table
            // as a single argument.
            return oDB.DB_Update_Subscription(dt, Note_Master_Id);

            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace and passes the raw exception
                // through, not wrapped in PelroRioServiceException as the read methods do.
                throw ex;
            }
        }
        /// <summary>
        /// Parameter order differs from the provider call: TemplateId is second here, but the
        /// provider receives Mode second and TemplateId third.
        /// </summary>
        public SubscriptionData[] DB_Get_Subscription_Parameter_Details(string Note_Master_Id, string TemplateId, string Mode)
        {
            
            try
            {


                DataTable dt = null;
                // Arguments are reordered on purpose to match the provider's signature
                // (Note_Master_Id, Mode, TemplateId).
                dt = oDB.DB_Get_Subscription_Parameter_Details(Note_Master_Id, Mode, TemplateId);
                // If the provider returns null, reading dt.Rows throws, and the catch below wraps
                // that exception like any other read failure.
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<SubscriptionData>().ToArray();
                }
                else
                {
                    // With zero rows, for example an unknown Note_Master_Id, callers get null
                    // rather than an empty array, so they must check for null before indexing.
                    return null;
                }
                
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
          
        }   
        /// <summary>
        /// Takes no filter, so the whole result set from the provider is mapped and returned.
        /// </summary>
        public Product_Group[] DB_Get_Product_Group()
        {
            try
            {
                DataTable dtproductgroup = new DataTable();
                return oDB.DB_Get_Product_Group().ToList<Product_Group>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public Note_Issuer[] Db_Get_Issuer_Master_Details()
        {
            try
            {
                DataTable dtissuerdetails = new DataTable();
                return oDB.Db_Get_Issuer_Master_Details().ToList<Note_Issuer>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public Asset_Class[] DB_GetAssetClass_Details()
        {
            try
            {
                DataTable dtassetclassdetails = new DataTable();
                return oDB.DB_GetAssetClass_Details().ToList<Asset_Class>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The request object goes to the provider as it is, and any filtering it drives happens
        /// there.
        /// </summary>
        public Customer_Segment[] DB_GetCustomerSegment(ReqCustomerSegment oReq)
        {
            try
            {
                DataTable oDtCustomerSegmentResult = new DataTable();
                return oDB.DB_GetCustomerSegment(oReq).ToList<Customer_Segment>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public RMClass_Mapping[] DB_GetRMClass()
        {
            try
            {
                DataTable oDtCustomerSegmentResult = new DataTable();
                return oDB.DB_GetRMClass().ToList<RMClass_Mapping>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Like DB_GetRMClass but scoped to one note master ID, and it maps to the same
        /// RMClass_Mapping contract type.
        /// </summary>
        public RMClass_Mapping[] DB_GetRMClassByNoteMasterID(string noteMasterID)
        {
            try
            {
                DataTable oDtCustomerSegmentResult = new DataTable();
                return oDB.DB_GetRMClassByNoteMasterID(noteMasterID).ToList<RMClass_Mapping>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Like DB_GetCustomerSegment, but the key is a note master ID string rather than a request
        /// object.
        /// </summary>
        public Customer_Segment[] DB_GetCustomerSegmentByNoteMasterID(string NoteMasterID)
        {
            try
            {
                DataTable oDtCustomerSegmentResult = new DataTable();
                return oDB.DB_GetCustomerSegmentByNoteMasterID(NoteMasterID).ToList<Customer_Segment>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }    
        /// <summary>
        /// Failures are not wrapped in PelroRioServiceException here, as in DB_Update_Subscription.
        /// </summary>
        public bool DB_UpdateRMMapping(string NoteMasterID, string RMName)
        {
            try
            {
                return oDB.DB_UpdateRMMapping(NoteMasterID, RMName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool DB_UpdateCustomerSegment(string NoteMasterID, string RMName)
        {

            try
            {
                // The value named RMName is passed as the second argument to the provider's
                // customer-segment update.
                return oDB.DB_UpdateCustomerSegment(NoteMasterID, RMName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// The service method name drops the DB_ prefix that the provider method has, and
        /// TemplateID is a long here.
        /// </summary>
        public SubScriptionDefaultData[] GetDefaultSubscriptionParam(long TemplateID)
        {
            try
            {
                DataTable dtReqBaseAssetDetails = new DataTable();
                return oDB.DB_GetDefaultSubscriptionParam(TemplateID).ToList<SubScriptionDefaultData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes no parameters, and every row the provider returns is mapped to RiskProfile.
        /// </summary>
        public RiskProfile[] GetProductRisk()
        {
            try
            {
                DataTable dtproductrisk = new DataTable();
                return oDB.DB_GetProductRisk().ToList<RiskProfile>().ToArray();                           
            }
            catch(Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Same pattern as GetProductRisk: an unfiltered provider read, mapped to
        /// CustomerTradability, with any failure wrapped.
        /// </summary>
        public CustomerTradability[] GetCustomerTradability()
        {
            try
            {
                DataTable dtcustomertrad = new DataTable();
                return oDB.DB_GetCustomerTradability().ToList<CustomerTradability>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

    }
}
