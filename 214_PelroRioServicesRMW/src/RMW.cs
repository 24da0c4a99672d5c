/*
 * Serves the workbench service calls by handing each one to a new DB_RMW data-access object that
 * shares the instance's logger. Each public method calls one DB_ method and returns its result as
 * a contract array, a bool, a string, a DataTable or an XML string. The logger is built once in
 * the constructor from the LOG section of the INI reader, and a fixed fallback setup is used when
 * reading or parsing those settings throws. Most methods wrap failures in
 * PelroRioServiceException, and a few rethrow the caught exception as it is. Apart from the logger
 * field no state is kept between calls, so the methods can be called in any order.
 */
namespace PelroRio.Services.RMW
{
    #region All Namespaces Being used
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.Services.RMW.DataContract;
    using PelroRio.Services.RMW.DB_Provider;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.SVCLib.Core.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;    
    using Com = PelroRio.NDLib.Core.Com;
    using System.Collections;
    using System.Web;

    #endregion End

    #region RMW Class
    /// <summary>
    /// Implements IRMW and holds only the logger. The constructor builds the logger eagerly, so
    /// creating an RMW already reads the INI LOG settings. If the fallback path inside
    /// InitializeLogger also throws, that exception leaves the constructor and no instance is
    /// created.
    /// </summary>
    public class RMW : IRMW
    {
        #region Global Variable Declaration
        /// <summary>
        /// Handed to every DB_RMW this class creates, so all data-layer logging goes through one
        /// logger configured with login SYSTEM and entity Workbench. InitializeLogger assigns this
        /// field itself, and the constructor then stores the same returned object again.
        /// </summary>
        Com.Logger oLogger = null;
        #endregion Global Variable Declaration

       /// <summary>
       /// Default Constructor with Login for RMW.
       /// </summary>
        public RMW() //Constructor
        {           
            //1. Initialize the Logger
            oLogger = InitializeLogger("Workbench", "SYSTEM");
        }

        /// <summary>
        /// //This method returns the Logger
        /// </summary>
        /// <param name="EntityName">Entity Name</param>
        /// <param name="LoginId">Login Id</param>
        /// <returns>Logger</returns>
        private Com.Logger InitializeLogger(string EntityName, string LoginId)
        {
            // The whole primary setup sits in one try. If any INI read, Path.GetDirectoryName or
            // the size conversion fails, the partly configured logger is dropped and the catch
            // builds a replacement with fixed level and format values.
            try
            {
                // Path.GetDirectoryName keeps only the directory part of ServiceLogPath. A value
                // of C:\Logs\Service.log yields C:\Logs, while C:\Logs with no trailing separator
                // yields C:\, so the setting should name a file inside the intended folder.
                // LogLevel and WriteLogFileFormat are passed on exactly as read.
                oLogger = new Com.Logger(LoginId, "Workbench", EntityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                //Control Log file size growth based on a flag setting = "ControlLogFileGrowth".
                //Check for ini value = "YES" or "Y" and accordingly flag the setting to logging class
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // Convert.ToInt32 throws FormatException for a non-numeric value such as 1MB,
                    // and OverflowException for a value beyond Int32 range. Either one sends
                    // control to the catch, which then forces the DEBUG level even when LogLevel
                    // itself was valid. A value of 2048 passes 2048 as the kilobyte limit.
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }

                // Returns the object already stored in the field, so the constructor's assignment
                // and this return refer to the same logger.
                return oLogger;
            }
            catch (Exception)
            {
                // The fallback logger keeps the same login, entity and log directory but forces
                // the DEBUG level and the INTERNAL format. ServiceLogPath is read again outside
                // any try, so if that read or GetDirectoryName was the original failure, the
                // exception now propagates out of the constructor.
                oLogger = new Com.Logger(LoginId, "Workbench", EntityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");

                //Control Log file size growth based on a flag setting = "ControlLogFileGrowth".
                //Check for ini value = "YES" or "Y" and accordingly flag the setting to logging class
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // Unlike the primary path, the size limit here goes through int.TryParse, so a
                    // malformed value cannot throw a second time: abc gives 1024 and 512 gives
                    // 512. The YES or Y test is an exact, case-sensitive string comparison in both
                    // paths, so yes or y leave size control switched off.
                    oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }

                // Whichever path ran, the returned logger is also the one left in the field.
                return oLogger;
            }
        }
        #region  Fill Currency
        /// <summary>
        /// Method to Fill Currency
        /// </summary>        
        /// <returns> Fill Currency </returns>               
        public Currency[] FillCcy()
        {
            // A fresh DB_RMW is built for each call and receives the shared logger, so no
            // data-access object is reused between requests. Almost every method below follows
            // this same pattern.
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // ToList<Currency>() followed by ToArray() fully materialises the rows before the
                // method returns, so the caller gets a plain array that is detached from the
                // data-layer result.
                return dbrmwObj.DB_FillCcy().ToList<Currency>().ToArray();
            }
            catch (Exception ex)
            {
                // Any failure, including one raised during the list or array conversion, is
                // rethrown as PelroRioServiceException built from the original exception. Service
                // callers therefore see one exception type for every data error.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region  Fill  Exchange
        /// <summary>
        /// Method to Fill Exchange
        /// </summary>
        /// <param name="strLoginID">Login Id</param>
        ///  <param name="strLoginFavourite">Param which has login favourite</param>
        /// <returns> Fill Exchange </returns>               
        public Exchange[] FillExchange(string strLoginID, string strLoginFavourite)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Login id comes first and favourite second, and both are forwarded without
                // validation. A null or empty value reaches DB_FillExchange exactly as the caller
                // sent it.
                return dbrmwObj.DB_FillExchange(strLoginID, strLoginFavourite).ToList<Exchange>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region  Fill Issuer Schemes
        /// <summary>
        /// Method to Fill Schemes
        /// </summary>
        /// <param name="strLoginID">Login Id</param>
        ///  <param name="strLoginFavourite">Param which has login favourite</param>
        /// <returns> Fill Schemes </returns>               
        public Scheme[] FillSchemes(string strLoginID, string strLoginFavourite)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Has the same shape and argument order as FillExchange, but the rows are mapped
                // onto Scheme. FillIssuerDetails below takes the same two values in the opposite
                // order.
                return dbrmwObj.DB_FillSchemes(strLoginID, strLoginFavourite).ToList<Scheme>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Fill Product ID
        /// <summary>
        /// Method to Fill Product ID
        /// </summary>
        /// <param name="strSchemeCode">Scheme Code</param>
        /// <returns> Fill Product ID </returns>               
        public DataContract.Product[] FillProductID(string strSchemeCode)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Only the scheme code is forwarded. The result is typed with the qualified name
                // DataContract.Product, and any change to that contract alters the shape this
                // method returns.
                return dbrmwObj.DB_FillProductID(strSchemeCode).ToList<DataContract.Product>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Fill Templates
        /// <summary>
        /// Method to Fill Templates
        /// </summary>
        /// <param name="strLoginID">Login Id</param>
        /// <param name="strLoginFavourite">Param which has login favourite</param>
        /// <returns> Fill Templates </returns>               
        public Templates[] FillTemplates(string strLoginID, string strLoginFavourite, string strSchemeID)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // The scheme id is declared third and also forwarded third, after login and
                // favourite. The doc comment above lists only the first two parameters.
                return dbrmwObj.DB_FillTemplates(strLoginID, strLoginFavourite, strSchemeID).ToList<Templates>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Fill Customer Tiers
        /// <summary>
        /// Method to Fill Customer Tiers
        /// </summary>
        /// <returns> Fill Customer Tiers </returns>                     
        public CustomerTiers[] FillCustomerTiers()
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Takes no arguments, so every caller receives the same list from
                // DB_FillCustomerTiers.
                return dbrmwObj.DB_FillCustomerTiers().ToList<CustomerTiers>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Fill Issuer Details
        /// <summary>
        /// Method to Fill Issuer Details 
        /// </summary>
        /// <param name="strLoginFav">login favourite</param>
        ///  <param name="strLoginID">Login Id</param>
        /// <returns> Fill Issuer Details </returns>               
        public Issuers[] FillIssuerDetails(string strLoginFav, string strLoginID)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // The parameter order is favourite first, then login id, which is reversed from
                // FillExchange and FillSchemes. A caller that swaps them compiles without error
                // because both are strings.
                return dbrmwObj.DB_Get_IssuerDetails(strLoginFav, strLoginID).ToList<Issuers>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Fill Asset Classes
        /// <summary>
        /// Method to Fill Asset Classes
        /// </summary>
        /// <returns> Fill Asset Classes </returns>                     
        public CustomerTiers[] FillAssetClasses()
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Asset class rows are mapped onto the CustomerTiers contract, the same element
                // type that FillCustomerTiers returns. Changing CustomerTiers therefore changes
                // the shape of both results.
                return dbrmwObj.DB_Get_AssetClasses().ToList<CustomerTiers>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get_Product_Details
        /// <summary>
        /// Methode to get Product Details
        /// </summary>
        /// <returns>Product Details</returns>
        public ProductDetails[] Get_Product_Details(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string str_ShowMaturedProducts_YN, string I_strWorkflowType, string strView,string strrollover="",string strDealNo="",string WhereClause="")
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // All arguments are positional strings. After strView come strrollover, strDealNo
                // and WhereClause, then a literal empty string as the final argument. These three
                // parameters default to empty strings, so a call that supplies only the first
                // eleven values sends three empty strings plus the literal one.
                return dbrmwObj.DB_Get_Product_Details(strEntityID, strLogin, strShowMyLikes, strCustomerID,
                    strProductFolder, strFilterCriteria, strPagingValue, strCurrentPage,
                        str_ShowMaturedProducts_YN, I_strWorkflowType, strView,strrollover,strDealNo,WhereClause, "").ToList<ProductDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get_Product_Details_Generic
        /// <summary>
        /// Methode to get Generic Product Details
        /// </summary>
        /// <returns>Product Details as XML</returns>
        public string Get_Product_Details_Generic(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string str_ShowMaturedProducts_YN, string I_strWorkflowType, string strView,string TemplateID,string WhereClause,string strrollover = "", string strDealNo = "")
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            System.Data.DataSet ds = null;
            
            try
            {
                // In this call TemplateID and WhereClause come before strrollover and strDealNo,
                // and a literal empty string is again appended last. This order differs from
                // Get_Product_Details above, and since every argument is a string, a swapped
                // position still compiles.
                ds = dbrmwObj.DB_Get_Product_Details_Generic(strEntityID, strLogin, strShowMyLikes, strCustomerID,
                    strProductFolder, strFilterCriteria, strPagingValue, strCurrentPage,
                        str_ShowMaturedProducts_YN,I_strWorkflowType, strView,TemplateID,WhereClause, strrollover, strDealNo, "");
                // A null DataSet gives a null return instead of an empty XML document, so callers
                // must test for null before parsing.
                if (ds != null)
                {
                    StringWriter writer = new StringWriter();
                    // WriteXml with a TextWriter and no mode writes only the data, without an
                    // inline schema. A consumer that reads this string back with ReadXml gets
                    // inferred column types rather than declared ones, unlike the WriteSchema
                    // output of GetNoteMasterDetails.
                    ds.WriteXml(writer);                   
                    return writer.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region GetSelfLikes
        /// <summary>
        /// Methode to get Self Likes
        /// </summary>
        /// <param name="strnotemasterid">strnotemasterid</param>
        /// <param name="strLoginId">strLoginId</param>
        /// <returns>Self Likes</returns>
        public SelfLikes[] GetSelfLikes(string strnotemasterid, string strLoginId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Forwards the note master id and login id in the declared order and maps the rows
                // onto SelfLikes.
                return dbrmwObj.DB_Get_SelfLikes(strnotemasterid, strLoginId).ToList<SelfLikes>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region LikeProduct
        /// <summary>
        /// Methode to Like Product
        /// </summary>
        /// <param name="strnotemasterid">strnotemasterid</param>
        /// <param name="strLoginId">strLoginId</param>
        /// <param name="isin">isin</param>
        /// <returns>true or false</returns>
        public bool LikeProduct(string strnotemasterid, string strLoginId, string isin)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Returns the data layer's boolean unchanged. A false result comes back as false,
                // and only an exception becomes PelroRioServiceException.
                return dbrmwObj.DB_Like_Product(strnotemasterid, strLoginId, isin);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region DisLikeProduct
        /// <summary>
        /// Methode to DisLike Product
        /// </summary>
        /// <param name="strnotemasterid">strnotemasterid</param>
        /// <param name="strLoginId">strLoginId</param>
        /// <param name="isin">isin</param>
        /// <returns>true or false</returns>
        public bool DisLikeProduct(string strnotemasterid, string strLoginId, string isin)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Takes the same three arguments in the same order as LikeProduct, so only the
                // data-layer method that receives them differs between the two.
                return dbrmwObj.DB_DisLike_Product(strnotemasterid, strLoginId, isin);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get_Visit_Likes_Count
        /// <summary>
        /// Methode to Get Visit and Likes Count
        /// </summary>
        /// <param name="strnotemasterid">strnotemasterid</param>        
        public VisitLikesCount[] Get_Visit_Likes_Count(string strnotemasterid)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Needs only the note master id, with no login. Every caller asking about the same
                // note receives the same counts.
                return dbrmwObj.DB_Get_Visit_Likes_Count(strnotemasterid).ToList<VisitLikesCount>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Check Liked / Dislike Products
        /// <summary>
        /// Methode to Check Like / Dislike Products
        /// </summary>
        /// <param name="strnotemasterid">strnotemasterid</param>
        /// <param name="strLoginId">strLoginId</param>
        /// <returns>Check_AlreadyLiked_NotLiked_Products[]</returns>
        public Check_AlreadyLiked_NotLiked_Products[] ChkLike_Dislike_Products(string strnotemasterid, string strLoginId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Takes note master id and login id in the same order as GetSelfLikes, and maps
                // the rows onto Check_AlreadyLiked_NotLiked_Products.
                return dbrmwObj.DB_ChkLike_Dislike_Products(strnotemasterid, strLoginId).ToList<Check_AlreadyLiked_NotLiked_Products>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get Notional Bands
        /// <summary>
        /// Methode to Get Notional Bands
        /// </summary>
        /// <returns>Notional Bands</returns>        
        public DataContract.NotionalBands[] GetNotionalBands()
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Takes no arguments, and the result is typed with the qualified name
                // DataContract.NotionalBands.
                return dbrmwObj.DB_GetNotionalBands().ToList<DataContract.NotionalBands>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Price Discovery Region
        #region Get_Product_Details_ForAllScheme
        /// <summary>
        /// Method to get Price Discovery view
        /// </summary>        
        /// <returns>Price Inquiry</returns>               
        public PriceEnquiry[] Get_Product_Details_ForAllScheme(string strSchemeName, string strEntityId, string I_strLogin, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string str_ShowMaturedProducts_YN, string strPagingValue, string strCurrentPage, string strFilterCriteria, string strFrom, string strTo)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);

            try
            {

                // Forwards all seventeen string arguments in their declared order. Yield, price
                // and tenor bounds stay strings here, so a value such as 5.5, an empty string or a
                // non-number reaches the data layer unparsed.
                return dbrmwObj.DB_Get_Product_Details_ForAllScheme(strSchemeName, strEntityId, I_strLogin, I_strYieldfrom, I_strYieldTo, I_strPriceFrom, I_strPriceTo, I_strTenorDays, strIncludeUpsizedProducts_YN, I_strTemplateID, I_str_Customer_Tier, str_ShowMaturedProducts_YN, strPagingValue, strCurrentPage, strFilterCriteria, strFrom, strTo).ToList<PriceEnquiry>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get_New_Product_Details_ELNRELN
        /// <summary>
        /// Method to get new ELN/RELN products
        /// </summary>
        /// <returns>Get New ELNRELN products</returns>    
        public PriceEnquiry[] Get_New_Product_Details_ELNRELN(string strDate, string strSchemeName, string strEntityId, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string strPagingValue, string strCurrentPage, string strFilterCriteria)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);

            try
            {

                // Takes fourteen strings. Compared with the all-scheme query, strDate is added at
                // the front, and the login, the matured-products flag and the strFrom and strTo
                // pair are absent. The remaining filters keep their relative order.
                return dbrmwObj.DB_Get_New_Product_Details_ELNRELN(strDate, strSchemeName, strEntityId, I_strYieldfrom, I_strYieldTo, I_strPriceFrom, I_strPriceTo, I_strTenorDays, strIncludeUpsizedProducts_YN, I_strTemplateID, I_str_Customer_Tier, strPagingValue, strCurrentPage, strFilterCriteria).ToList<PriceEnquiry>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion
        #endregion

        #region Get Saved Filters
        /// <summary>
        /// Methode to Get Saved Filters
        /// </summary>
        /// <param name="I_strLoginID">I_strLoginID</param>
        /// <param name="I_strFileName">I_strFileName</param>
        /// <returns>Saved Filters</returns>
        public GetSavedFilters[] Get_Saved_Filters(string I_strLoginID, string I_strFileName)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Takes the login id and a file name, which is how saved filters are fetched.
                // Check_Duplicate_Filters and Delete_Saved_Filters below take only a name.
                return dbrmwObj.DB_Get_Saved_Filters(I_strLoginID, I_strFileName).ToList<GetSavedFilters>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Save Filters To XML Table
        /// <summary>
        /// Method to Save Filters
        /// </summary>
        /// <param name="I_strLoginID">Login Id</param>
        ///  <param name="I_strXMLFilters">Filter</param>
        /// <returns>true or false</returns>               
        public bool Fill_Filters_XML(string I_strLoginID, string I_strXMLFilters, string I_strFilterName)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // The filter XML is forwarded as an opaque string and is not parsed here.
                // Malformed XML can only fail inside DB_Fill_Filters_XML, and that failure comes
                // back wrapped in PelroRioServiceException.
                return dbrmwObj.DB_Fill_Filters_XML(I_strLoginID, I_strXMLFilters, I_strFilterName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get Folders
        /// <summary>
        /// Method to Get Folders
        /// </summary>
        /// <param name="I_strEntityID">Entity Id</param>
        /// <param name="I_strLoginId">Login Id</param>
        /// <returns>Folders</returns>    
        public GetFolders[] Get_Folders(string I_strEntityID, string I_strLoginId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Entity id comes first and login id second, and the rows are mapped onto
                // GetFolders.
                return dbrmwObj.DB_Get_Folders(I_strEntityID, I_strLoginId).ToList<GetFolders>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Check Duplicate Folder
        /// <summary>
        /// Method to Check Duplicate Product Folders
        /// </summary>
        /// <param name="I_strNoteMasterID">NoteMasterId</param>
        ///  <param name="I_strFolderName">Folder Name</param>
        /// <returns>true or false</returns>  
        public bool Check_Duplicate_Product_Folders(string I_strNoteMasterID, string I_strFolderName)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Returns the data layer's boolean for the given note master id and folder name
                // pair. The argument order is note first, then folder.
                return dbrmwObj.DB_Check_Duplicate_Product_Folders(I_strNoteMasterID, I_strFolderName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Save Product To Folder
        /// <summary>
        /// Method to Save Product To Folder
        /// </summary>
        /// <returns>true or false</returns>               
        public bool Save_ProductToFolders(string I_strFolderName, string I_strNoteMasterID, string I_strCustomerID, string I_strEntityID, string I_strUser)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // The folder name is declared first here, before the note master id, which is the
                // reverse of Check_Duplicate_Product_Folders. The five strings are forwarded in
                // the declared order.
                return dbrmwObj.DB_Save_ProductToFolders(I_strFolderName, I_strNoteMasterID, I_strCustomerID, I_strEntityID, I_strUser);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region DocGen DB Function
        /// <summary>
        /// Methode to Get DocGen PDF Functions
        /// </summary>
        /// <param name="I_strNoteMasterID">I_strNoteMasterID</param>
        /// <returns>DataTable</returns>        
        public DataTable Get_DocGen_PDFFiles(string I_strNoteMasterID)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Returns the data layer's DataTable as it is, without mapping or disposing it, so
                // the caller becomes responsible for the table.
                return dbrmwObj.DB_Get_DocGen_PDFFiles(I_strNoteMasterID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get NAV
        /// <summary>
        /// Methode to Get NAV
        /// </summary>
        /// <param name="I_strFundCurrencyPair">I_strFundCurrencyPair</param>
        /// <returns>NAV value</returns>        
        public string Get_NAV(string I_strFundCurrencyPair)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Forwards the fund and currency pair string and returns whatever string value the
                // data layer produces.
                return dbrmwObj.DB_Get_NAV(I_strFundCurrencyPair);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get Template Name
        /// <summary>
        /// Method to Get Template Name
        /// </summary>
        /// <param name="strNoteMasterId">strNoteMasterId</param>
        /// <returns>Template Name</returns>        
        public string DB_GetTemplateName(string strNoteMasterId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // This public method carries the DB_ prefix and calls the data-layer method of the
                // same name on dbrmwObj. The two are separate methods on different classes.
                return dbrmwObj.DB_GetTemplateName(strNoteMasterId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get Customer Details
        /// 
        /// Method to get Customer details
        /// 
        public GetCustomerDetails[] Get_CustomerDetails(string I_strCustomerId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Takes only the customer id and maps the rows onto GetCustomerDetails.
                return dbrmwObj.DB_GetCustomerDetails(I_strCustomerId).ToList<GetCustomerDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get Customer Facility Descriptions
        /// <summary>
        /// Method to Get Customer Facility Description
        /// </summary>
        /// <param name="I_strCustomerId">Customer ID</param>
        /// <returns> CustomerFacility Description </returns>  
        public GetFacilityDescDetails[] Get_CustomerFacilityDesc(string I_strCustomerId, string I_strCcy)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // The three facility queries all map onto GetFacilityDescDetails, and each one
                // adds an argument. Here currency is the second argument, while the type and
                // account lookups put currency third.
                return dbrmwObj.DB_GetCustomerFacilityDesc(I_strCustomerId, I_strCcy).ToList<GetFacilityDescDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get Customer Facility Types
        /// <summary>
        /// Method to Get Customer Facility Type
        /// </summary>
        /// <param name="I_strCustomerId">Customer ID</param>
        /// <returns> CustomerFacility Type </returns>                     
        public GetFacilityDescDetails[] Get_CustomerFacilityType(string I_strCustomerId,string I_FacilityDesc,string I_Currency)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Forwards customer id, facility description and currency in that order. The same
                // three values open the account-number lookup below.
                return dbrmwObj.DB_GetCustomerFacilityType(I_strCustomerId,I_FacilityDesc,I_Currency).ToList<GetFacilityDescDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get Customer Account Number
        /// <summary>
        /// Method to Get Customer Account Number
        /// </summary>
        /// <param name="I_strCustomerId">Customer ID</param>
        /// <returns> Customer Account Number </returns>                     
        public GetFacilityDescDetails[] Get_CustomerAccountNo(string I_strCustomerId, string I_FacilityDesc, string I_Currency,string I_Rule)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Adds the rule as a fourth argument after the same three values used by
                // Get_CustomerFacilityType.
                return dbrmwObj.DB_CustomerAccountNumber(I_strCustomerId, I_FacilityDesc, I_Currency, I_Rule).ToList<GetFacilityDescDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get Product Remarks
        /// 
        /// Method to get Product Remarks
        /// 
        public GetProductRemark[] GetProductRemark(string strNoteMasterId)
        {
            
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Takes only the note master id. The method and its element type share the name
                // GetProductRemark.
                return dbrmwObj.DB_GetProductRemark(strNoteMasterId).ToList<GetProductRemark>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }

        #endregion

        #region Get Current Server Date
        /// 
        /// Method to get Current Server Date
        /// 
        public string GetCurrentServerDate()
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // The date comes back as the data layer's string with no parsing or culture
                // conversion here, so its format is whatever DB_GetCurrentServerDate produces.
                return dbrmwObj.DB_GetCurrentServerDate();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }

        #endregion

        #region Get Cut off Time From Common Data
        /// 
        /// Method to get Cut off Time From Common Data
        /// 
        public string GetCutOffTimeFromCommonData()
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Takes no arguments and returns the cut-off time string exactly as read.
                return dbrmwObj.DB_GetCutOffTimeFromCommonData();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }

        #endregion

        #region Get Fund Balance And Holding
        /// 
        /// Method to Get Fund Balance And Holding
        /// 
        public GetFundBalanceAndHolding[] GetFundBalanceAndHolding(string strCurrency, string I_strAccountNo, string I_strFacilityCode, string strFundCode)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // The order is currency, account number, facility code, then fund code. All four
                // are strings, so a misordered call still compiles.
                return dbrmwObj.DB_GetFundBalanceAndHolding(strCurrency, I_strAccountNo, I_strFacilityCode, strFundCode).ToList<GetFundBalanceAndHolding>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get Customer Account Details
        /// 
        /// Method to Get Customer Account Details
        /// 
        public GetCustomerAccountDetails[] GetCustomerAccountDetails(string I_strCustomerId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Takes only the customer id and maps the rows onto GetCustomerAccountDetails.
                return dbrmwObj.DB_GetCustomerAccountDetails(I_strCustomerId).ToList<GetCustomerAccountDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get NoteMaster Details
        /// <summary>
        /// Method to Get NoteMaster Details
        /// </summary>
        ///  <param name="strNoteMasterId">NoteMasterId</param>
        /// <returns> NoteMaster Details as XML </returns>               
        public string GetNoteMasterDetails(string strNoteMasterId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            DataTable dt = new DataTable();

            StringWriter writer = new StringWriter();
            try
            {
                // The table returned by the data layer replaces the empty one created above, and
                // that returned table is the one the row check and XML output use.
                dt = dbrmwObj.DB_GetNoteMasterDetails(strNoteMasterId);

                // Zero rows gives null instead of an empty XML document, so callers can treat null
                // as "nothing found" without parsing anything.
                if (dt.Rows.Count > 0)
                {
                    // WriteSchema places the table's XSD ahead of the rows, so a consumer can
                    // rebuild a typed DataTable with ReadXml. A one-row result produces the schema
                    // followed by a single row element.
                    dt.WriteXml(writer, XmlWriteMode.WriteSchema);
                    return writer.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Update NAV
        /// <summary>
        /// Method to Update NAV
        /// </summary>
        /// <param name="strNAV">strNAV</param>
        /// <returns>true or false</returns>        
        public bool UpdateNAV(string strNAV, string TranType,string strSRNO,string strUnits)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Forwards four strings in the order NAV, transaction type, serial number and
                // units. No numeric parsing happens here.
                return dbrmwObj.DB_UpdateNAV(strNAV, TranType, strSRNO, strUnits);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get Workflow Note Deal Details
        /// <summary>
        /// Method to Get Workflow Note Deal Details
        /// </summary>
        /// <param name="strNoteDealId">strNoteDealId</param>
        /// <returns>Note Deal Details as XML</returns>        
        public string GetWflNoteDealDetails(string strNoteDealId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            DataTable dt = new DataTable();

            StringWriter writer = new StringWriter();

            try
            {
                // Works the same way as GetNoteMasterDetails: the returned table replaces the
                // empty one and is serialised with its schema.
                dt = dbrmwObj.DB_GetWflNoteDealDetails(strNoteDealId);

                // An empty result gives null rather than an XML string.
                if (dt.Rows.Count > 0)
                {
                    dt.WriteXml(writer, XmlWriteMode.WriteSchema);
                    return writer.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Update Rollover flag
        /// <summary>
        /// Method for Rollover flag update
        /// </summary>
        /// <param name="strRolloveredDealId">strRolloveredDealId</param>
        /// <returns>true/false</returns>        
        public bool UpdateRolloverflag(string strRolloveredDealId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Forwards only the rolled-over deal id and returns the data layer's boolean.
                return dbrmwObj.DB_UpdateRolloverflag(strRolloveredDealId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region GetDealRollover flag

        /// <summary>
        /// Method to get rollover flag
        /// </summary>
        /// <param name="strRolloverDealId">strRolloverDealId</param>
        /// <returns>Rollover flag</returns> 
        public DataTable GetDealRolloverFlag(string strRolloverDealId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Returns the DataTable undisposed, so the caller owns it.
                return dbrmwObj.DB_GetDealRolloverFlag(strRolloverDealId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get RMW Metadata Fields

        /// 
        /// Method to get RMW Metadata Fields Details
        /// 
        public RMWMetadataFields[] GetRMWMetadataFields(string strTemplateId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            System.Data.DataTable oDS = null;
            
            try
            {
                // The table is held in a local so that finally can dispose it once the result
                // array has been built.
                oDS = dbrmwObj.DB_GetRMWMetadataFields(strTemplateId);
                // The array is fully built before finally disposes the table.
                return oDS.ToList<RMWMetadataFields>().ToArray();               
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                // The null check covers the case where DB_GetRMWMetadataFields throws before oDS
                // is assigned, so finally does not call Dispose on null.
                if (oDS != null)
                {
                    oDS.Dispose();
                }
            }
        }
        #endregion

        #region Check Notes Present For Customer
        /// 
        /// Method to Check Notes Present For Customer
        /// 
        public GetNotesPresent[] Check_Notes_Present_For_Customer(string CustID, string strNoteMasterID)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Customer id comes first and note master id second, and the rows are mapped onto
                // GetNotesPresent.
                return dbrmwObj.DB_Check_Notes_Present_For_Customer(CustID, strNoteMasterID).ToList<GetNotesPresent>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region UPDATE NOTES_REMARKS IN CALL_HISTORY
        /// <summary>
        /// DB to Update the Notes_Correction column in Call_History
        /// </summary>
        /// <param name="I_strNoteMasterID"></param>
        /// <param name="I_Notes_Remarks"></param>
        /// <returns>TRUE / FALSE</returns>
        public bool DB_Update_Notes_Remarks(string I_strNoteMasterID, string I_Notes_Remarks, string I_Customer_Name, string I_LoginID, string I_strCallDuration, string FollowUp,string CallPriority,string CallDirection,string I_strPhoneNumber, string I_CustID,string I_CallDirection)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Eleven strings are forwarded in the declared order. CallDirection and
                // I_CallDirection are separate parameters and both are passed, in the eighth and
                // eleventh positions.
                return dbrmwObj.DB_Update_Notes_Remarks(I_strNoteMasterID, I_Notes_Remarks, I_Customer_Name, I_LoginID, I_strCallDuration,FollowUp,CallPriority,CallDirection,I_strPhoneNumber,I_CustID,I_CallDirection);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region CALL HISTORY - GET CELL NO

        /// <summary>
        /// Method to Get Cell Number
        /// </summary>
        /// <param name="CustID">CifID</param>
        /// <returns>CellNumber</returns>
        public string DB_GetCellNoFromCallHistoy(string CustID)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Forwards the customer id and returns the data layer's string unchanged.
                return dbrmwObj.DB_GetCellNoFromCallHistoy(CustID);
             
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Check Duplicate Filters
        /// <summary>
        /// Method to Check Duplicate Filters
        /// </summary>
        /// <param name="I_strFileName">I_strFileName</param>    
        /// <returns>true or false</returns>
        public bool Check_Duplicate_Filters(string I_strFileName)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Only the filter name is passed, with no login id, unlike Get_Saved_Filters,
                // which takes both.
                return dbrmwObj.DB_Check_Duplicate_Filters(I_strFileName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Delete Saved Filters
        /// <summary>
        /// Method to Delete Saved Filters
        /// </summary>
        /// <param name="I_strFilterName">Filter Name</param>    
        /// <returns>true or false</returns>
        public bool Delete_Saved_Filters(string I_strFilterName)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Deletes by filter name alone and returns the data layer's boolean.
                return dbrmwObj.DB_Delete_Saved_Filters(I_strFilterName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get_Max_Values
        /// 
        /// Method to Get_Max_Values
        /// 
        public Get_Max_Values[] Get_Max_Values()
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Takes no arguments. The method and its element type are both named
                // Get_Max_Values.
                return dbrmwObj.DB_Get_Max_Values().ToList<Get_Max_Values>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get_Rating_Codes

        /// 
        /// Method to GetRatingCodes
        /// 
        public GetRatingCodes[] GetRatingCodes(string I_strRatingCombination, string I_strAgencyCode)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Rating combination comes first and agency code second.
                return dbrmwObj.DB_GetRatingCodes(I_strRatingCombination, I_strAgencyCode).ToList<GetRatingCodes>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region GetMinimumHoldingCriteria
        /// 
        /// Method to GetMinimumHoldingCriteria
        /// 
        public double GetMinimumHoldingCriteria(string NoteMasterID)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Returns the data layer's double as it is, with no rounding or range check here.
                return dbrmwObj.DB_GetMinimumHoldingCriteria(NoteMasterID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region DataContract for Silverlight Clients

        #region GetFundsDetails
        /// <summary>
        /// Get the Funds Details based on Fund names
        /// </summary>
        /// <param name="inputFundName"></param>
        /// <returns></returns>
        public DC_GetFundsDetails[] GetFundsDetails(string inputFundName)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Passes Fund_Setup as the fixed second argument, so GetFundsDetails(x) behaves
                // the same as GetFundsDetailsGeneric(x, "Fund_Setup").
                return dbrmwObj.DB_GetFundsDetails(inputFundName,"Fund_Setup").ToList<DC_GetFundsDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region GetFundsDetailsGeneric
        /// <summary>
        /// Get the Funds Details based on Fund names
        /// </summary>
        /// <param name="inputFundName"></param>
        /// <returns></returns>
        public DC_GetFundsDetails[] GetFundsDetailsGeneric(string inputFundName,string templatecode)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // The caller picks the template code here instead of the fixed Fund_Setup used
                // above.
                return dbrmwObj.DB_GetFundsDetails(inputFundName, templatecode).ToList<DC_GetFundsDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region GetAmountValidationFields
        /// 
        /// Method to GetAmountValidationFields
        /// 
        public DC_GetAmountValidationFields[] GetAmountValidationFields(string NoteMasterID)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            System.Data.DataTable oDS = null;

            try
            {
                // The table is kept in a local so that finally can dispose it after the array has
                // been built. The null check in finally covers a throw before it is assigned.
                oDS = dbrmwObj.DB_GetAmountValidationFields(NoteMasterID);
                return oDS.ToList<DC_GetAmountValidationFields>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (oDS != null)
                {
                    oDS.Dispose();
                }
            }
        }
        #endregion

        #region GetRMWFiltersMetadataFields

        /// 
        /// Method to Get the RMW Filter Fields specific to the Template
        /// 
        public DC_GetRMWFiltersMetadataFields[] GetRMWFiltersMetadataFields(string TemplateId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            System.Data.DataTable oDS = null;

            try
            {
                // Template id is the only argument. The array is built before the finally block
                // disposes the table.
                oDS = dbrmwObj.DB_GetRMWFiltersMetadataFields(TemplateId);
                return oDS.ToList<DC_GetRMWFiltersMetadataFields>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (oDS != null)
                {
                    oDS.Dispose();
                }
            }
        }
        #endregion


        #region GetRMWSortingMetadataFields

        /// 
        /// Method to Get the RMW Page sorting Fields specific to the Template
        /// 
        public DC_GetRMWSortingMetadataFields[] GetRMWSortingMetadataFields(string TemplateId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            System.Data.DataTable oDS = null;

            try
            {
                // Follows the same pattern as the filter fields method above, but calls the
                // sorting query.
                oDS = dbrmwObj.DB_GetRMWSortingMetadataFields(TemplateId);
                return oDS.ToList<DC_GetRMWSortingMetadataFields>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (oDS != null)
                {
                    oDS.Dispose();
                }
            }
        }
        #endregion

        #region GenericSQLToFillDropdown
        /// <summary>
        /// Get the dropdown values for the given function
        /// </summary>
        /// <param name="FunctionName">Function Name</param>
        /// <returns>Dropdown values</returns>
        public DC_GenericFieldsForDropdown[] GenericSQLToFillDropdown(string FunctionName)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            System.Data.DataTable oDS = null;

            try
            {
                // The function name picks which dropdown data comes back. It is forwarded as a
                // plain string and the rows are mapped onto DC_GenericFieldsForDropdown.
                oDS = dbrmwObj.DB_GenericSQLToFillDropdown(FunctionName);
                return oDS.ToList<DC_GenericFieldsForDropdown>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (oDS != null)
                {
                    oDS.Dispose();
                }
            }
        }
        #endregion

        #endregion

        #region Workbench - Get Bracnh
        /// <summary>
        /// Method to Fill Branch
        /// </summary>
        public Branch[] FillBranch(string strLoginID,string check)
        {
            System.Data.DataTable ds = null;
            try
            {
                // Here DB_RMW is created inside the try, so a failure while constructing it is
                // wrapped as well. The exception carries the label FillBranch() through the
                // two-argument constructor.
                DB_RMW dbrmwObj = new DB_RMW(oLogger);
                ds = dbrmwObj.DB_FillBranch(strLoginID, check);
                // A null table gives a null return instead of an empty array, so callers must test
                // for null.
                if (ds != null)
                {
                    return ds.ToList<Branch>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Passes the method name as a second argument to PelroRioServiceException, unlike
                // most methods, which pass only the exception.
                throw new PelroRioServiceException(ex, "FillBranch()");
            }
            finally
            {
                if (ds != null)
                {
                    ds.Dispose();
                }
            }
        }

        /// <summary>
        /// Method to Search the Logged in user branch mapping
        /// </summary>
        public string BranchEntity(string branchId)
        {
           
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Returns the string that DB_FillBranchEntity produces for the branch id.
                return dbrmwObj.DB_FillBranchEntity(branchId);
               
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "BranchEntity()");
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Workbench - GetProductsShowInList
        /// <summary>
        /// Method to GetProductsShowInList
        /// </summary>
        public GetQueueList[] GetProductsShowInList(string strGroup,string I_strWorkflowType)
        {
             System.Data.DataTable ds = null;
            try
            {
                DB_RMW dbrmwObj = new DB_RMW(oLogger);
                // Forwards the group and the workflow type in that order.
                ds = dbrmwObj.DB_GetProductsShowInList(strGroup, I_strWorkflowType);
                // A null table gives a null return, the same as in FillBranch.
                if (ds != null)
                {
                    return ds.ToList<GetQueueList>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetProductsShowInList()");
            }
            finally
            {
                if (ds != null)
                {
                    ds.Dispose();
                }
            }
        }
        #endregion

        #region Get Path For RMW Load
        /// <summary>
        /// Method to Get Path
        /// </summary>
        public string GetPath(string strentity,string currency,string type,string code)
        {
          
            try
            {
                DB_RMW dbrmwObj = new DB_RMW(oLogger);
                    // The order is entity, currency, type, then code, all strings, and the
                    // resulting path string is returned unchanged.
                    return dbrmwObj.DB_GetPath(strentity,currency,type,code);
                   
               
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetPath()");
            }
            finally
            {
                
            }
        }

        /// <summary>
        /// Method to Get Branches
        /// </summary>
        public string GetBranches(string strEntity)
        {

            try
            {
                DB_RMW dbrmwObj = new DB_RMW(oLogger);
                // Returns the data layer's string for the entity, and failures carry the
                // GetBranches() label.
                return dbrmwObj.DB_GetBranches(strEntity);


            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetBranches()");
            }
            finally
            {

            }
        }
        #endregion

        #region JSON Input Output for All Other Layouts
        /// <summary>
        /// Method to Get RMW Actions Data
        /// </summary>        
        public DC_RMWActionsResponse[] GetRMWActionsData(DC_RMWActionsRequest oDC_RMWActionsRequest)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                

                // Parse the input to JSON message
                GlobalInternalStaticMethods.ParseToJSONMessage(oDC_RMWActionsRequest, typeof(DC_RMWActionsRequest));
                DataTable Dt = new DataTable();
                // The whole request object goes to the data layer after the JSON step above. A
                // throw from either step is wrapped in PelroRioServiceException.
                return dbrmwObj.DB_GetRMWActionsData(oDC_RMWActionsRequest).ToList<DC_RMWActionsResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }

        /// <summary>
        /// Method to Get RMW Action Links Metadata Fields
        /// </summary>        
        public RMWActionLinksMetadataFields[] GetRMWActionLinksMetadataFields(string TemplateId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            DataTable DS = null;
            try
            {
                // Besides TemplateId, the literal values N, an empty string, All and RM are
                // passed. Every caller of this method gets the same fixed values, so changing them
                // affects all callers.
                DS = dbrmwObj.DB_GetRMWActionLinksMetadataFields(TemplateId, "N","", "All", "RM");
                return DS.ToList<RMWActionLinksMetadataFields>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (DS != null)
                {
                    DS.Dispose();
                }
            }
        }

        /// <summary>
        /// Method to Get Source Data for the Currency/Customer
        /// </summary>        
        public GetSourceData[] GetSourceData(string FunctionName)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            DataTable DS = null;
            try
            {
                // The function name picks the source data. The rows are mapped onto GetSourceData
                // before the table is disposed.
                DS = dbrmwObj.DB_GetSourceData(FunctionName);
                return DS.ToList<GetSourceData>().ToArray();
                
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (DS != null)
                {
                    DS.Dispose();
                }
            }
        }

        /// <summary>
        /// Method to Get the Datatypes for the Additional fields from the DB Table
        /// </summary>        
        public RMWAdditionalDataTypeInfo[] GetRMWAdditionalDataTypeInfo(string TemplateId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            DataTable DS = null;
            try
            {
                // Template id is the only argument. The table is disposed once the
                // RMWAdditionalDataTypeInfo array has been built.
                DS = dbrmwObj.DB_GetRMWAdditionalDataTypeInfo(TemplateId);
                return DS.ToList<RMWAdditionalDataTypeInfo>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (DS != null)
                {
                    DS.Dispose();
                }
            }
        }

        /// <summary>
        /// Method to Get Chart Fields
        /// </summary>        
        public ChartFields[] GetChartFields(string TemplateId,string ChartType)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            DataTable DS = null;
            try
            {
                // Template id comes first and chart type second. The array is built before the
                // table is disposed.
                DS = dbrmwObj.DB_GetChartFields(TemplateId, ChartType);
                return DS.ToList<ChartFields>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (DS != null)
                {
                    DS.Dispose();
                }
            }
        }
        #endregion


        #region Get Timeline Date Fields

        /// 
        /// Method to Get Timeline Date Fields
        /// 
        public DataTable GetTimeLineDateData(string strNoteMasterId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            System.Data.DataTable oDS = null;

            try
            {
                // Returns the data-layer table itself instead of mapping it to a contract array.
                oDS = dbrmwObj.DB_GetTimeLineDateFields(strNoteMasterId);
                return oDS;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (oDS != null)
                {
                    oDS.Dispose();
                }
            }
        }
        #endregion

        #region Get Document Details

        /// 
        /// Method to Get Document Details
        /// 
        public GetDocumentDetails[] GetDocumentDetails(string NoteMasterID, string DocType)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            DataTable DS = null;
            try
            {
                // Note master id comes first and document type second, and the rows are mapped
                // onto GetDocumentDetails.
                DS = dbrmwObj.DB_GetDocumentDetails(NoteMasterID, DocType);
                return DS.ToList<GetDocumentDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (DS != null)
                {
                    DS.Dispose();
                }
            }
        }
        #endregion

        #region GetFundName
        /// <summary>
        /// Method to Get Fund Name
        /// </summary>
        /// <param name="sFundCode">fundcode</param>
        /// <returns>Fund Details</returns>
        public DC_FundDetails[] GetFundName(string sFundCode)
        {
            System.Data.DataTable ds = new System.Data.DataTable();
            try
            {
                DB_RMW dbrmwObj = new DB_RMW(oLogger);
                // Failures carry the GetFundName() label. The fund code is forwarded unchanged.
                return dbrmwObj.DB_GetFundName(sFundCode).ToList<DC_FundDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetFundName()");
            }
            finally
            {
            }
        }
        #endregion
        #region Get_Product_Details_CALDANO
        /// <summary>
        /// Method to Get_Product_Details_CALDANO
        /// </summary>
        public ProductDetails[] Get_Product_Details_CALDANO(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string str_ShowMaturedProducts_YN)
        {
            
            try
            {
                DB_RMW dbrmwObj = new DB_RMW(oLogger);
                // Takes the same first nine arguments as Get_Product_Details in the same order,
                // and has no view, workflow or rollover arguments.
                return dbrmwObj.DB_Get_Product_Details_CALDANO(strEntityID, strLogin, strShowMyLikes, strCustomerID,
                    strProductFolder, strFilterCriteria, strPagingValue, strCurrentPage,
                        str_ShowMaturedProducts_YN).ToList<ProductDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
               
            }
        }
        #endregion

        #region BookDetails
        /// <summary>
        /// Get Active Books from CFG Met Tables
        /// </summary>
        /// <param name="DealerId">Dealer Id</param>
        /// <param name="Entity_Id">Entity Id</param>
        /// <returns>Active Books</returns>
        public BookDetails[] GetActiveBooks(string DealerId,string Entity_Id)
        { 
            DB_RMW dbrmwObj = new DB_RMW(oLogger);

            try
            {
                // Dealer id comes first and entity id second, and the rows are mapped onto
                // BookDetails.
                return dbrmwObj.DB_Get_Active_Books(DealerId, Entity_Id).ToList<BookDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Public List
        /// <summary>
        /// Method to get Public List
        /// </summary>        
        /// <returns>Public List</returns>               
        public GetPublicList[] GetPublicList(string I_strListName,string I_strLoginId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);

            try
            {
                // List name comes first and login id second.
                return dbrmwObj.DB_GetPublicList(I_strListName, I_strLoginId).ToList<GetPublicList>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get Scheme Name
        /// <summary>
        /// Method to get Scheme Name
        /// </summary>        
        /// <returns>Scheme Name</returns>               
        public string GetSchemeName(string TemplateCode)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);

            try
            {
                // Returns the scheme name string for the template code as it is.
                return dbrmwObj.DB_GetSchemeName(TemplateCode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion


        #region get wbt groups admin 

                #region getWBTGroupsForLogin
                /// <summary>
                /// To Load Groups based on login id of the user 
                /// </summary>
                /// <param name="login">Login Id</param>
                /// <returns>Groups</returns>
                public WBTGroups[] getWBTGroupsForLogin(string login)
                {
                    WBTGroups[] groupsJson  = null;
                    try
                    {
                        DB_RMW dbRMWObj = new DB_RMW(oLogger);
                        // An empty string is passed as the fixed second argument of
                        // DB_getWBTGroupsFromLoginGroup.
                        groupsJson = dbRMWObj.DB_getWBTGroupsFromLoginGroup(login, "").ToList<WBTGroups>().ToArray();
                    }
                    catch (Exception ex)
                    {
                        // The caught exception is rethrown as it is instead of being wrapped, so
                        // callers of this method see the data layer's own exception type.
                        throw ex;
                    }
                    // Reached only when the query succeeded, so the array returned here is always
                    // the one that was just built.
                    return groupsJson;
                }
                #endregion

                #region getWBTgroupMembers
                /// <summary>
                /// To Load Members of the selected group based on login id of the user 
                /// </summary>
                /// <param name="groupCode">Group Code</param>
                /// <param name="login">Login Id</param>
                /// <returns>Group Members</returns>
                public WBTMembers[] getWBTgroupMembers(string groupCode, string login)
                {
                    WBTMembers[] groupMembersJson = null;
                    try
                    {
                        DB_RMW dbRMWObj = new DB_RMW(oLogger);
                        // Group code comes first and login second, and they are forwarded in that
                        // order.
                        groupMembersJson = dbRMWObj.DB_getWBTGroupMembers(groupCode, login).ToList<WBTMembers>().ToArray();
                    }
                    catch (Exception ex)
                    {
                        // Like getWBTGroupsForLogin, this rethrows the original exception without
                        // wrapping it.
                        throw ex;
                    }
                    return groupMembersJson;
                }
                #endregion

                #region GetRMWLayoutCodes
                /// <summary>
                /// To Load Layout Code
                /// </summary>
                /// <returns>Layout Codes</returns>
                public RMWLayoutCodes[] GetRMWLayoutCodes()
                {
                    RMWLayoutCodes[] layoutCodesJson = null;
                    DataTable oDS = null;
                    try {
                        DB_RMW dbRMWObj = new DB_RMW(oLogger);
                        oDS = dbRMWObj.DB_GetRMWLayoutCodes();
                        // The array is built before finally disposes the table. The return
                        // statement sits after the finally block, so disposal happens before the
                        // value is handed back.
                        layoutCodesJson = oDS.ToList<RMWLayoutCodes>().ToArray();
                    }
                    catch (Exception ex) {
                        // Rethrows without wrapping, unlike most methods in this class.
                        throw ex;
                    }
                    finally {
                        if (oDS != null)
                        {
                            oDS.Dispose();
                        }
                        
                    }
                return layoutCodesJson;
                }
                #endregion

        #endregion

        #region GetFolderInfo
        /// Method to Utility Page - Get Folder Details
        public FolderInfo[] GetFolderInfo_Reco()
        {
            DataTable oDS = null;
            try {

                DB_RMW dbRMWObj = new DB_RMW(oLogger);
                oDS = dbRMWObj.DB_GetFolderInfo_Reco();
                // Takes no arguments, and the table is disposed after the FolderInfo array has
                // been built.
                return oDS.ToList<FolderInfo>().ToArray();
            }
            catch (Exception ex) {
                // Rethrows the original exception as it is.
                throw ex;
            }
            finally {
                if (oDS != null)
                {
                    oDS.Dispose();
                }
            }
        }

        /// Method to Utility Page - Get Folder Details
        public FolderInfo[] GetFolderInfo_Popular()
        {
            DataTable oDS = null;
            try {

                DB_RMW dbRMWObj = new DB_RMW(oLogger);
                oDS = dbRMWObj.DB_GetFolderInfo_Popular();
                // Has the same shape as GetFolderInfo_Reco but calls the popular-folders query.
                return oDS.ToList<FolderInfo>().ToArray();
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                if (oDS != null)
                {
                    oDS.Dispose();
                }
            }
        }
        #endregion

        #region Work Bench Filter Details

        /// <summary>
        /// Forwards the filter text unchanged and maps the rows onto Workbench_filter_details.
        /// </summary>
        public Workbench_filter_details[] GetWorkbenchfilter_details(string filter_text)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                return dbrmwObj.DB_GetWorkbenchfilter_details(filter_text).ToList<Workbench_filter_details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }

        #region Filter Maps
        /// <summary>
        /// Method to Get Filter Template Map
        /// </summary>
        /// <returns>Filter Template Map</returns>        
        public RMW_TemplateMap_Filter[] Get_FilterTemplateMap()
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Takes no arguments and returns the template map rows as RMW_TemplateMap_Filter.
                return dbrmwObj.DB_Get_FilterTemplateMap().ToList<RMW_TemplateMap_Filter>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }

        /// <summary>
        /// Method to Insert or Update Filter Template Map
        /// </summary>
        /// <returns>true or false</returns>        
        public bool Insert_update_FilterTemplateMap(string template_name,string template_code, string template_keywords, string insert_update,string WTM_ID)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Forwards name, code, keywords, the insert_update value and WTM_ID in that order,
                // and returns the data layer's boolean.
                return dbrmwObj.DB_Insert_update_FilterTemplateMap(template_name, template_code, template_keywords, insert_update, WTM_ID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }

        /// <summary>
        /// Method to Get Filter Fields Map
        /// </summary>
        /// <returns>Filter Fields Map</returns>        
        public RMW_FieldsMap_Filter[] Get_FilterFieldsMap()
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Takes no arguments and returns the field map rows as RMW_FieldsMap_Filter.
                return dbrmwObj.DB_Get_FilterFieldsMap().ToList<RMW_FieldsMap_Filter>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }

        /// <summary>
        /// Method to Insert or Update Filter Fields Map
        /// </summary>
        /// <returns>true or false</returns>        
        public bool Insert_update_FilterFieldsMap(string filter_name, string filter_keywords, string filter_type, string insert_update,string ID)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Forwards name, keywords, type, the insert_update value and ID in that order. The
                // id comes last here, as it does in the template map method.
                return dbrmwObj.DB_Insert_update_FilterFieldsMap(filter_name, filter_keywords, filter_type, insert_update, ID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }

        /// <summary>
        /// Method to Get Filter Template Fields Map
        /// </summary>
        /// <returns>Filter Template Fields Map</returns>        
        public RMW_TemplateFieldsMap_Filter[] Get_FilterTemplateFieldsMap()
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Takes no arguments and returns the rows as RMW_TemplateFieldsMap_Filter.
                return dbrmwObj.DB_Get_FilterTemplateFieldsMap().ToList<RMW_TemplateFieldsMap_Filter>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }

        /// <summary>
        /// Method to Insert or Update Filter Template Fields Map
        /// </summary>
        /// <returns>true or false</returns>        
        public bool Insert_update_FilterTemplateFieldsMap(RMW_TemplateFieldsMap_Filter input, string insert_update)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Passes a whole RMW_TemplateFieldsMap_Filter object instead of separate strings,
                // with the insert_update value second.
                return dbrmwObj.DB_Insert_update_FilterTemplateFieldsMap(input, insert_update);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }

        /// <summary>
        /// Method to Delete Filter Map
        /// </summary>
        /// <returns>true or false</returns>        
        public bool Delete_FilterMap(string map_type, string id)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // The map type and the id are forwarded as given, and the data layer's boolean is
                // returned.
                return dbrmwObj.DB_Delete_FilterMap(map_type, id);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion
        #endregion


        #region Get Business Date
        /// <summary>
        /// Method for Getting BusinessDate
        /// </summary>
        /// <param name="EntityId">Entity Id</param>
        /// <returns>BusinessDate</returns>        
        public DataContract.GetBusinessDate[] GetBusinessDate(string EntityId)
        {
            DataTable oDS = null;            
            try
            {
                DB_RMW dbRMWObj = new DB_RMW(oLogger);
                // DB_RMW is created inside the try, and the table is disposed in finally after
                // mapping.
                oDS = dbRMWObj.DB_GetBusinessDate(EntityId);
                return oDS.ToList<GetBusinessDate>().ToArray();
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception without wrapping it in PelroRioServiceException.
                throw ex;
            }
            finally
            {
                if (oDS != null)
                {
                    oDS.Dispose();
                }
            }
        }
        #endregion

        #region GetRMWTemplatesList
        /// <summary>
        /// Method to Get Templates based on customer risk profile and Inv obj
        /// </summary>        
        /// <returns> Templates List </returns>               
        public GetRMWTemplatesList[] GetRMWTemplatesList(string RiskProfile, string InvObj)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            System.Data.DataTable oDS = null;
            try
            {
                // Risk profile comes first and investment objective second. The table is disposed
                // once the array has been built.
                oDS = dbrmwObj.DB_GetRMWTemplatesList(RiskProfile, InvObj);
                return oDS.ToList<GetRMWTemplatesList>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (oDS != null)
                {
                    oDS.Dispose();
                }
            }
        }
        #endregion

        #region Get Template Ids
        /// 
        /// Method to Get TemplateIds from Names
        /// 
        public string GetTemplateIdsFromNames(string TemplateList)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);

            try
            {
                // Forwards the template list string and returns the data layer's string of ids
                // unchanged.
                return dbrmwObj.DB_GetTemplateIdsFromNames(TemplateList);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion
        
        #region Get_Customer_Risk_Rating
        /// 
        /// Method to Get_Customer_Risk_Rating
        /// 
        public GetCustomerRiskRating[] GetCustomerRiskRating(string RiskProfile)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            System.Data.DataTable oDS = null;

            try
            {
                // Takes only the risk profile and maps the rows onto GetCustomerRiskRating.
                oDS = dbrmwObj.DB_GetCustomerRiskRating(RiskProfile);
                return oDS.ToList<GetCustomerRiskRating>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (oDS != null)
                {
                    oDS.Dispose();
                }
            }
        }
        #endregion

        #region Get_PRR_Allocation_Data
        /// <summary>
        /// Method to Get PRR Allocation Data
        /// </summary>
        /// <param name="custId">Customer ID</param>
        /// <param name="BankBaseCcy">Bank Base Currency</param>
        /// <returns> PRR Allocation Data </returns>             
        public GetPRRAllocation[] GetPRRAllocationData(string custId,string BankBaseCcy)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            System.Data.DataTable oDS = null;
            try
            {
                // Customer id comes first and bank base currency second. The table is disposed in
                // finally.
                oDS = dbrmwObj.DB_Get_PRRAllocationData(custId,BankBaseCcy);
                return oDS.ToList<GetPRRAllocation>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (oDS != null)
                {
                    oDS.Dispose();
                }
            }
        }
        #endregion

        #region ProductWatch - Get NM
        /// 
        /// Method to ProductWatch - Get NM Details
        /// 
        public DataContract.GetProductWatchNMDetails[] ProductWatch_GetNMDetails(string NoteMasterId)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            System.Data.DataTable oDS = null;

            try
            {
                // Takes only the note master id and maps the rows onto GetProductWatchNMDetails.
                oDS = dbrmwObj.DB_ProductWatch_GetNMDetails(NoteMasterId);
                return oDS.ToList<GetProductWatchNMDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                if (oDS != null)
                {
                    oDS.Dispose();
                }
            }
        }
        #endregion

        #region ProductWatch - Save/Update
        /// <summary>
        /// Method to Insert or Update DB for OverriddenRecords
        /// </summary>
        /// <param name="I_strNoteMasterID">NoteMasterID</param>
        /// <param name="I_strCustomerID">CustomerID</param>
        /// <returns>DB Result</returns>        
        public bool Insert_Update_Product_Watch_Record(string I_strNoteMasterID, string I_strCustomerID, string I_AlertDirection, string I_AlertPC, string I_strPNL_Current_PC, string I_strUser, string I_strMktPrice, string I_strAvgPrice, string I_strRemark, string I_strAlertMessage, string I_strActiveYN, string I_strProduct, string I_strCustomer)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Thirteen strings are forwarded in the declared order, from note master id
                // through customer name. Prices and percentages stay as strings and are not parsed
                // here.
                return dbrmwObj.DB_Insert_Update_Product_Watch_Record(I_strNoteMasterID, I_strCustomerID, I_AlertDirection, I_AlertPC, I_strPNL_Current_PC,I_strUser, I_strMktPrice,I_strAvgPrice,I_strRemark,I_strAlertMessage, I_strActiveYN,I_strProduct,I_strCustomer);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get_ActionLink_MappedUserGroups
        /// <summary>
        /// Method to Fetch MappedUserGroups from [RMW_ACTIONLINKS_USER_MAP]
        /// </summary>
        /// <param name="LinkId">LinkId</param>
        /// <returns>MappedUserGroups</returns>                
        public string Get_ActionLink_MappedUserGroups(string LinkId) {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try {
                // Returns the mapped user groups for the link id as a single string from the data
                // layer.
                return dbrmwObj.DB_Get_ActionLink_MappedUserGroups(LinkId);
            }
            catch (Exception ex) {
                throw new PelroRioServiceException(ex);
            }
            finally {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Insert_ActionLink_UsersMap
        /// <summary>
        /// Method to Insert the User Group mapping into [RMW_ACTIONLINKS_USER_MAP]
        /// </summary>
        /// <param name="LinkId">LinkId</param>
        /// <returns>true or false</returns>                
        public bool Insert_ActionLink_UsersMap(String CreatedBy, DataContract.UserGrpID[] UserGrpId, String LinkId, Boolean MappingFlag)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try
            {
                // Passes the creator, the UserGrpID array, the link id and the MappingFlag boolean
                // in that order, and returns the data layer's boolean.
                return dbrmwObj.DB_Insert_ActionLink_UsersMap(CreatedBy, UserGrpId, LinkId, MappingFlag);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
            }
        }
        #endregion

        #region Get_ActionLink_MappedQueueStatus
        /// <summary>
        /// Method to Fetch MappedQueueStatus from [RMW_ACTIONLINKS_STATUS_MAP]
        /// </summary>
        /// <param name="LinkId">LinkId</param>
        /// <returns>MappedQueueStatus</returns>                
        public string Get_ActionLink_MappedQueueStatus(string LinkId) {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            try {
                // Returns the mapped queue statuses for the link id as a single string.
                return dbrmwObj.DB_Get_ActionLink_MappedQueueStatus(LinkId);
            }
            catch (Exception ex) {
                throw new PelroRioServiceException(ex);
            }
            finally {
                dbrmwObj = null;
            }
        }

        /// <summary>
        /// Method to Fetch Mapped Queue Status based on User Group
        /// </summary>
        /// <param name="UserGroup">User Group</param>
        /// <param name="QueueName">Queue Name</param>
        /// <returns>Queue Status</returns>                
        public DataContract.QueueStatus[] Get_QueueStatus(string UserGroup, string QueueName)
        {
            DB_RMW dbrmwObj = new DB_RMW(oLogger);
            DataTable oDT = null;
            try
            {
                oDT = new DataTable("QueueStatus");
                oDT = dbrmwObj.DB_Get_QueueStatus(UserGroup, QueueName);
                // The rows are mapped onto DataContract.QueueStatus before finally disposes the
                // table.
                return oDT.ToList<DataContract.QueueStatus>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbrmwObj = null;
                oDT.Dispose();
            }
        }
        #endregion

       
    }
    #endregion
}
