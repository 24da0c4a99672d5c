/*
 * Keeps entity and product master lists in static fields, filled from DataTables that APIFunction
 * wrapper calls return, and answers code-to-ID and code-to-name lookups from them.
 * RefreshEntityMasterData has to run before the lookups. If it has not, the list field is null,
 * the lookup throws, and the catch returns 0 or "" instead of failing. SoapMessageLog stands
 * apart: it turns any object into XML text for logging.
 */
namespace PelroRio.Services.DCIAPI
{
    using API.Services.Contracts;
    using PelroRio.Services.DCI.WR_DCDCALC;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>
    /// Gets or Refresh properties
    /// </summary>
    internal static class GlobalInternalMethods
    {
        /// <summary>
        /// Thread sync check
        /// </summary>
        private static object SyncCheck = new object();

        /// <summary>
        /// EntityMaster list
        /// </summary>
        private static List<EntityMaster> EntityInfoDetails;

        /// <summary>
        /// ProductMaster list
        /// </summary>
        private static List<ProductMaster> ProductInfoDetails;

        #region Refresh Entity and Product Master Data
        /// <summary>
        /// Loads Entity and Product master data when not yet loaded
        /// </summary>
        internal static void RefreshEntityMasterData()
        {
            try
            {
                // Serializes refreshes, so two threads arriving at once do not both fill. The
                // second waits, then finds a populated list and skips. The lookup methods read the
                // lists without taking this lock.
                lock (SyncCheck)
                {
                    // A list that is null or empty is reloaded. A failed service call leaves the
                    // list empty, so the next refresh tries the service again rather than keeping
                    // the failure.
                    if (EntityInfoDetails == null || EntityInfoDetails.Count == 0)
                    {
                        FillEntityDetails("");
                    }
                    if (ProductInfoDetails == null || ProductInfoDetails.Count == 0)
                    {
                        // FillProductDetails sends "0" to the service whatever this argument
                        // holds.
                        FillProductDetails("0");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region Get EntityID

        /// <summary>
        /// Get EntityID
        /// </summary>
        /// <param name="EntityCode">EntityCode</param>
        /// <returns>Entity ID</returns>
        internal static int GetEntityID(string EntityCode)
        {
            try
            {
                // Returns the first matching row's ID, so with duplicate codes the first row in
                // service order wins. Equals is an exact, case-sensitive comparison. An unknown
                // code makes ToArray()[0] throw IndexOutOfRangeException, and a list never filled
                // throws NullReferenceException. Both end in the catch, so 0 means "not found".
                return EntityInfoDetails.
                        Where(x => x.EntityCode.Equals(EntityCode)).
                        ToArray()[0].EntityID;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion
        #region Get EntityName
        /// <summary>
        /// Get EntityName
        /// </summary>
        /// <param name="EntityCode">EntityCode</param>
        /// <returns>EntityName</returns>
        internal static string GetEntityName(string EntityCode)
        {
            try
            {
                // Same lookup as GetEntityID, but the name is returned, and "" stands for an
                // unknown code or an unfilled list.
                return EntityInfoDetails.
                        Where(x => x.EntityCode.Equals(EntityCode)).
                        ToArray()[0].EntityName;
            }
            catch (Exception)
            {
                return "";
            }
        }
        #endregion

        #region Get ProductID

        /// <summary>
        /// Get ProductID
        /// </summary>
        /// <param name="ProductCode">ProductCode</param>
        /// <returns>Product ID</returns>
        internal static int GetProductID(string ProductCode)
        {
            try
            {
                // First match by exact ProductCode. An unknown code or an unloaded list yields 0
                // through the catch.
                return ProductInfoDetails.
                        Where(x => x.ProductCode.Equals(ProductCode)).
                        ToArray()[0].ProductID;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion

        #region Get ProductName
        /// <summary>
        /// Get ProductName
        /// </summary>
        /// <param name="ProductCode">ProductCode</param>
        /// <returns>ProductName</returns>
        internal static string GetProductName(string ProductCode)
        {
            try
            {
                // Same as GetProductID, returning the name and "" when nothing matches.
                return ProductInfoDetails.
                        Where(x => x.ProductCode.Equals(ProductCode)).
                        ToArray()[0].ProductName;
            }
            catch (Exception)
            {
                return "";
            }
        }
        #endregion

        #region SOAP MESSAGE LOG

        /// <summary>
        /// LOG SOAP MESSAGES
        /// </summary>
        /// <param name="oMessage">Object</param>
        /// <param name="t">Type of the object</param>
        /// <returns> Returns SOAP MESSAGE 
        /// or <c>Empty String</c>.</returns>
        internal static string SoapMessageLog(object oMessage, Type t)
        {
            XmlSerializer serializer;
            XmlSerializerNamespaces ns;
            StringBuilder builder;
            try
            {
                builder = new StringBuilder();
                serializer = new XmlSerializer(t);
                ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops the serializer from
                // writing the default xsi and xsd declarations on the root element, which keeps
                // the logged XML short.
                ns.Add(string.Empty, string.Empty);
                // The StringWriter writes straight into builder. Disposing it before ToString
                // ensures all output is flushed.
                using (TextWriter writer = new StringWriter(builder))
                {
                    serializer.Serialize(writer, oMessage, ns);
                }
                return builder.ToString();
            }
            catch (FaultException)
            {
                return string.Empty;
            }
            finally
            {
                serializer = null;
                ns = null;
                builder = null;
            }
        }
        #endregion


           
        #region FillEntityDetails
        /// <summary>
        /// Get All Entity Details from the calculation service
        /// </summary>
        /// <param name="LoginID">LoginSessionID</param>
        internal static void FillEntityDetails(string LoginID)
        {
            try 
            {
                APIFunction objlayer = new APIFunction();

                DataTable dtEntity = new DataTable("DTEntity");
                // The list is replaced before the service call. If the call reports failure or
                // throws, the list is left empty rather than null, which the refresh check treats
                // as "reload next time". Readers can also see the list while rows are still being
                // added.
                EntityInfoDetails = new List<EntityMaster>();
                if (objlayer.DB_Get_Entity_DetailsWrapper(LoginID,
                    ref dtEntity) == Database_Transaction_Response.Db_Successful)
                {
                    // Each row must have Entity_ID, Entity_Code and Entity_Name columns. A missing
                    // column or a DBNull Entity_ID throws, the exception is rethrown, and the list
                    // keeps whatever rows were added before it.
                    for (int j = 0; j <= dtEntity.Rows.Count - 1; j++)
                    {
                        EntityMaster e = new EntityMaster();
                        e.EntityID = Convert.ToInt32(dtEntity.Rows[j]["Entity_ID"]);
                        e.EntityCode = Convert.ToString(dtEntity.Rows[j]["Entity_Code"]);
                        e.EntityName = Convert.ToString(dtEntity.Rows[j]["Entity_Name"]);

                        EntityInfoDetails.Add(e);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        #endregion

        #region FillProductDetails
        /// <summary>
        /// Get All Product Details from the calculation service
        /// </summary>
        /// <param name="LoginID">LoginSessionID</param>
        internal static void FillProductDetails(string LoginID)
        {
            try
            {
                APIFunction objlayer = new APIFunction();

                DataTable dtProduct = new DataTable("DTProduct");
                ProductInfoDetails = new List<ProductMaster>();
                // The service is always queried with "0"; the LoginID parameter is not passed on.
                if (objlayer.Get_ProductType_Wrapper("0",
                    ref dtProduct) == Database_Transaction_Response.Db_Successful)
                {
                    // Each row needs Product_ID, Product_Code and Product_Name. A failing row
                    // stops the loop, and the exception propagates with the earlier rows already
                    // in the list.
                    for (int j = 0; j <= dtProduct.Rows.Count - 1; j++)
                    {
                        ProductMaster b = new ProductMaster();
                        b.ProductID = Convert.ToInt32(dtProduct.Rows[j]["Product_ID"]);
                        b.ProductCode = Convert.ToString(dtProduct.Rows[j]["Product_Code"]);
                        b.ProductName = Convert.ToString(dtProduct.Rows[j]["Product_Name"]);

                        ProductInfoDetails.Add(b);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

    }
}
