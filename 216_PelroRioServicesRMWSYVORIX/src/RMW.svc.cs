/*
 * Each operation is a thin WCF wrapper over a call on a DB_RMW provider. Arguments go unchanged to
 * the provider method of matching name. When the provider returns a DataTable, it is mapped into a
 * typed contract array through the ToList<T> extension. The template-record operations instead
 * serialize a DataSet or DataTable to an XML string, and string and bool results pass straight
 * through. The only shared state is the logger field set in the constructor and handed to each
 * provider, so operations need no call order and keep nothing between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;
using System.Data.SqlClient;


using PelroRio.Services.RMW_SYVORIX.DB_Provider;
using PelroRio.Services.RMW_SYVORIX.DataContract;
using PelroRio.NDLib.Core.Com;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;



namespace PelroRio.Services.RMW_SYVORIX
{
    /// <summary>
    /// Service entry point. Every operation creates its own provider, converts any failure into a
    /// PelroRioServiceException tagged with the method name, and returns null rather than an empty
    /// array when the provider gives back no table.
    /// </summary>
    public class RMW : IRMW
    {
        /// <summary>
        /// Passed to every DB_RMW this instance creates; it is the only field, so separate calls on
        /// one instance share nothing else.
        /// </summary>
        Logger oLogger;
        public RMW()
        {
            // The field is still null at this point and is replaced by whatever CommonLogger
            // returns; each operation passes it to its provider, so this must run first.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
        }
        public string BranchEntity(string branchId)
        {
            // The provider is built before the try, so an exception from its constructor reaches
            // the caller without the PelroRioServiceException wrapper, unlike operations that
            // construct inside the try.
            DB_RMW oDB_RMW = new DB_RMW(oLogger);
            try
            {
                return oDB_RMW.DB_FillBranchEntity(branchId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "BranchEntity()");
            }
            finally
            {
                // Setting null only drops the local reference; DB_RMW is not disposed anywhere in
                // this class.
                oDB_RMW = null;
            }
        }

        public Branch[] FillBranch(string strLoginID, string check)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Both arguments go to the provider unchanged; what check changes in the result is
                // decided by the provider.
                dt = oDB_RMW.DB_FillBranch(strLoginID, check);
                if (dt != null)
                {
                    // ToArray builds the whole array inside the try, so the return value exists
                    // before the finally block disposes the table it came from.
                    return dt.ToList<Branch>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                // Catches everything in the try, including errors from the ToList mapping, so a
                // mismatch between table and contract is also reported under this tag.
                throw new PelroRioServiceException(ex, "FillBranch()");
            }
            finally
            {
                if (dt != null)
                {
                    // dt stays null if the provider call throws, so the guard lets the finally
                    // block run cleanly on the failure path as well as after a return.
                    dt.Dispose();
                }
            }
        }

        public Currency[] FillCcy()
        {
            DataTable dt = null;
            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // No arguments are passed; the currency list depends only on what the provider
                // returns.
                dt = oDB_RMW.DB_FillCcy();
                if (dt != null)
                {
                    return dt.ToList<Currency>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "FillCcy()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        public Exchange[] FillExchange(string strLoginID, string strLoginFavourite)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Login ID and favourite flag are forwarded unchanged; FillSchemes and
                // FillTemplates pass the same pair in the same order.
                dt = oDB_RMW.DB_FillExchange(strLoginID, strLoginFavourite);
                if (dt != null)
                {
                    return dt.ToList<Exchange>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "FillExchange()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        public Scheme[] FillSchemes(string strLoginID, string strLoginFavourite)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Same login and favourite pair as FillExchange, with rows mapped into Scheme.
                dt = oDB_RMW.DB_FillSchemes(strLoginID, strLoginFavourite);
                if (dt != null)
                {
                    return dt.ToList<Scheme>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "FillSchemes()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        public Templates[] FillTemplates(string strLoginID, string strLoginFavourite, string strSchemeID, string strRMWMode)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Adds scheme ID and RMW mode to the login pair; none of the four is validated
                // here, so any value, empty or null, reaches the provider as given.
                dt = oDB_RMW.DB_FillTemplates(strLoginID, strLoginFavourite, strSchemeID, strRMWMode);
                if (dt != null)
                {
                    return dt.ToList<Templates>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "FillTemplates()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        public CustomerTiers[] FillCustomerTiers()
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Parameterless; the tier list comes entirely from the provider.
                dt = oDB_RMW.DB_FillCustomerTiers();
                if (dt != null)
                {
                    return dt.ToList<CustomerTiers>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "FillCustomerTiers()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }


        public Issuers[] FillIssuerDetails(string strProd)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // The provider method is named DB_Get_IssuerDetails rather than after this
                // operation, and strProd is its only filter.
                dt = oDB_RMW.DB_Get_IssuerDetails(strProd);
                if (dt != null)
                {
                    return dt.ToList<Issuers>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "FillIssuerDetails()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        public CustomerTiers[] FillAssetClasses()
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // The result shares the CustomerTiers contract with FillCustomerTiers, so changing
                // that contract affects both operations.
                dt = oDB_RMW.DB_Get_AssetClasses();
                if (dt != null)
                {
                    return dt.ToList<CustomerTiers>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "FillAssetClasses()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        #region ProductDetailsAndLikes

        /// <summary>
        /// All filters, paging and view options are passed to the provider unchanged as strings; no
        /// parsing or range checking is done here, so bad paging values surface as provider errors
        /// wrapped in PelroRioServiceException.
        /// </summary>
        public ProductDetails[] Get_Product_Details(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string str_ShowMaturedProducts_YN, string I_strWorkflowType, string strView)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                dt = oDB_RMW.DB_Get_Product_Details(strEntityID, strLogin, strShowMyLikes, strCustomerID, strProductFolder, strFilterCriteria, strPagingValue, strCurrentPage, str_ShowMaturedProducts_YN, I_strWorkflowType, strView);
                if (dt != null)
                {
                    // Any paging happens in the provider; this method converts whatever rows come
                    // back without slicing or counting them.
                    return dt.ToList<ProductDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Get_Product_Details()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        public SelfLikes[] GetSelfLikes(string strnotemasterid, string strLoginId)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // The same two arguments, in the same order, are passed by LikeProduct,
                // DisLikeProduct and ChkLike_Dislike_Products.
                dt = oDB_RMW.DB_Get_SelfLikes(strnotemasterid, strLoginId);
                if (dt != null)
                {
                    return dt.ToList<SelfLikes>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetSelfLikes()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        public bool LikeProduct(string strnotemasterid, string strLoginId)
        {
            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // The provider's bool is returned unchanged; there is no table, so the empty
                // finally block has nothing to release.
                return oDB_RMW.DB_Like_Product(strnotemasterid, strLoginId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "LikeProduct()");
            }
            finally
            {

            }
        }

        public bool DisLikeProduct(string strnotemasterid, string strLoginId)
        {
            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Calls the provider's dislike method with the same argument pair as LikeProduct;
                // no prior state is checked here before the call.
                return oDB_RMW.DB_DisLike_Product(strnotemasterid, strLoginId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "DisLikeProduct()");
            }
            finally
            {

            }
        }

        public VisitLikesCount[] Get_Visit_Likes_Count(string strnotemasterid)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Takes only the note-master ID, unlike the like operations, which also pass a
                // login ID.
                dt = oDB_RMW.DB_Get_Visit_Likes_Count(strnotemasterid);
                if (dt != null)
                {
                    return dt.ToList<VisitLikesCount>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Get_Visit_Likes_Count()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        public Check_AlreadyLiked_NotLiked_Products[] ChkLike_Dislike_Products(string strnotemasterid, string strLoginId)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                dt = oDB_RMW.DB_ChkLike_Dislike_Products(strnotemasterid, strLoginId);
                if (dt != null)
                {
                    // Returns mapped rows rather than a bool, so callers read the answer from the
                    // Check_AlreadyLiked_NotLiked_Products elements.
                    return dt.ToList<Check_AlreadyLiked_NotLiked_Products>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "ChkLike_Dislike_Products()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        #endregion

        #region PriceEnquiryProductsGrid

        public NotionalBands[] GetNotionalBands()
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Parameterless lookup whose rows map into NotionalBands.
                dt = oDB_RMW.DB_GetNotionalBands();
                if (dt != null)
                {
                    return dt.ToList<NotionalBands>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetNotionalBands()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        public PriceEnquiry[] Get_Product_Details_ForAllScheme(string strSchemeName, string strEntityId, string I_strLogin, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string str_ShowMaturedProducts_YN, string strPagingValue, string strCurrentPage, string strFilterCriteria, string strFrom, string strTo)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Seventeen string arguments go to the provider by position; swapping two of them
                // still compiles but changes what the provider receives, so keep this call in step
                // with the provider signature.
                dt = oDB_RMW.DB_Get_Product_Details_ForAllScheme(strSchemeName, strEntityId, I_strLogin, I_strYieldfrom, I_strYieldTo, I_strPriceFrom, I_strPriceTo, I_strTenorDays, strIncludeUpsizedProducts_YN, I_strTemplateID, I_str_Customer_Tier, str_ShowMaturedProducts_YN, strPagingValue, strCurrentPage, strFilterCriteria, strFrom, strTo);
                if (dt != null)
                {
                    // Yield, price and tenor bounds stay strings; no numeric parsing or
                    // from-before-to check happens before the provider call.
                    return dt.ToList<PriceEnquiry>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Get_Product_Details_ForAllScheme()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        #region RELN Market

        public PriceEnquiry[] Get_New_Product_Details_ELNRELN(string strDate, string strSchemeName, string strEntityId, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string strPagingValue, string strCurrentPage, string strFilterCriteria)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Fourteen arguments: compared with Get_Product_Details_ForAllScheme this adds
                // strDate and drops the login, the matured-products flag and the strFrom/strTo
                // pair, yet maps into the same PriceEnquiry contract.
                dt = oDB_RMW.DB_Get_New_Product_Details_ELNRELN(strDate, strSchemeName, strEntityId, I_strYieldfrom, I_strYieldTo, I_strPriceFrom, I_strPriceTo, I_strTenorDays, strIncludeUpsizedProducts_YN, I_strTemplateID, I_str_Customer_Tier, strPagingValue, strCurrentPage, strFilterCriteria);
                if (dt != null)
                {
                    return dt.ToList<PriceEnquiry>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Get_New_Product_Details_ELNRELN()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        #endregion 

        #region PriceEnquiryFilters
        public GetSavedFilters[] Get_Saved_Filters(string I_strLoginID, string I_strFileName)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Looks up by login and file name; rows map into GetSavedFilters.
                dt = oDB_RMW.DB_Get_Saved_Filters(I_strLoginID, I_strFileName);
                if (dt != null)
                {
                    return dt.ToList<GetSavedFilters>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Get_Saved_Filters()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        public bool Fill_Filters_XML(string I_strLoginID, string I_strXMLFilters, string I_strFilterName)
        {
            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // The filter XML travels as a plain string and is neither parsed nor checked for
                // well-formedness here, so malformed input only fails if the provider rejects it.
                return oDB_RMW.DB_Fill_Filters_XML(I_strLoginID, I_strXMLFilters, I_strFilterName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Fill_Filters_XML()");
            }
            finally
            {

            }
        }

        public GetFolders[] Get_Folders(string I_strEntityID)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Folders are looked up by entity ID alone, with no login filter applied here.
                dt = oDB_RMW.DB_Get_Folders(I_strEntityID);
                if (dt != null)
                {
                    return dt.ToList<GetFolders>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Get_Folders()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        public bool Check_Duplicate_Product_Folders(string I_strNoteMasterID, string I_strFolderName)
        {
            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // The provider's bool is returned as is; this method gives true or false no
                // meaning of its own, so check the provider before relying on either.
                return oDB_RMW.DB_Check_Duplicate_Product_Folders(I_strNoteMasterID, I_strFolderName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Check_Duplicate_Product_Folders()");
            }
            finally
            {

            }
        }

        public bool Save_ProductToFolders(string I_strFolderName, string I_strNoteMasterID, string I_strCustomerID, string I_strEntityID, string I_strUser)
        {
            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Folder name comes first here but note-master ID comes first in
                // Check_Duplicate_Product_Folders; keep both orders straight when editing either
                // call.
                return oDB_RMW.DB_Save_ProductToFolders(I_strFolderName, I_strNoteMasterID, I_strCustomerID, I_strEntityID, I_strUser);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Save_ProductToFolders()");
            }
            finally
            {

            }
        }

        public DataTable Get_DocGen_PDFFiles(string I_strNoteMasterID, string strBtnCaption)
        {
            try
            {                
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // The provider's DataTable is returned and not disposed here, because disposing it
                // in finally would hand the caller a disposed table; ownership passes to the
                // caller.
                return oDB_RMW.DB_Get_DocGen_PDFFiles(I_strNoteMasterID, strBtnCaption);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Get_DocGen_PDFFiles()");
            }
            finally
            {
            }
        }
        #endregion 

        #endregion

        #region Japan - Deal List Screen

        public GetQueueList[] GetProductsShowInList(string strGroup, string I_strWorkflowType)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Group and workflow type are forwarded unchanged; rows map into GetQueueList.
                dt = oDB_RMW.DB_GetProductsShowInList(strGroup, I_strWorkflowType);
                if (dt != null)
                {
                    return dt.ToList<GetQueueList>().ToArray();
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
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        #endregion
        #region Japan - ELI region start
        public string DB_GetTemplateName(string strNoteMasterId)
        {
            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // The operation keeps the provider's DB_ prefix in its own name and returns the
                // provider's string unchanged, null included.
                return oDB_RMW.DB_GetTemplateName(strNoteMasterId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "DB_GetTemplateName()");
            }
            finally
            {

            }
        }
        public string GetAppTableRecords(string strTemplateCode)
        {
            // Declared before the try so the finally block can reach all three whichever branch
            // ran.
            DB_RMW oDB_RMW = null;
            DataTable dt = null;
            DataSet dsTemplateCodes = null;
            try
            {
                oDB_RMW = new DB_RMW(oLogger);
                // An empty template code selects the provider's DataSet call; any other value,
                // null included, goes to the single-template call, since null is not equal to
                // string.Empty.
                if (strTemplateCode == string.Empty)
                {
                    dsTemplateCodes = new DataSet();
                    dsTemplateCodes = oDB_RMW.DB_GetAppTableRecords_New();
                    if (dsTemplateCodes != null)
                    {
                        using (StringWriter oStringWriter = new StringWriter())
                        {
                            // WriteXml with a TextWriter writes data without an inline schema, so
                            // the caller must already know the column layout; ToString captures
                            // the text before the using block disposes the writer.
                            dsTemplateCodes.WriteXml(oStringWriter);
                            return oStringWriter.ToString();
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {

                    dt = new DataTable();
                    dt = oDB_RMW.DB_GetAppTableRecords(strTemplateCode);
                    if (dt != null)
                    {
                        using (StringWriter oStringWriter = new StringWriter())
                        {
                            // DataTable.WriteXml throws when the table has no name, so the
                            // provider's table must carry one or the call fails and is wrapped
                            // below.
                            dt.WriteXml(oStringWriter);
                            return oStringWriter.ToString();
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetAppTableRecords()");
            }
            finally
            {
                // The returned string does not depend on dt or dsTemplateCodes, so disposing them
                // here does not affect what the caller receives.
                oDB_RMW = null;
                if (dt != null)
                {
                    dt.Dispose();
                }

                if (dsTemplateCodes != null)
                {
                    dsTemplateCodes.Dispose();
                }
            }
        }

        public string GetELIAppTableRecords()
        {
            DataSet dsTemplateCodes = null;
            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                dsTemplateCodes = new DataSet();
                // Same serialization as the empty-code branch of GetAppTableRecords, but from the
                // provider's ELI call, with no parameter to pick a template.
                dsTemplateCodes = oDB_RMW.DB_GetELIAppTableRecords();
                if (dsTemplateCodes != null)
                {
                    using (StringWriter oStringWriter = new StringWriter())
                    {
                        dsTemplateCodes.WriteXml(oStringWriter);
                        return oStringWriter.ToString();
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetELIAppTableRecords()");
            }
            finally
            {
                if (dsTemplateCodes != null)
                {
                    dsTemplateCodes.Dispose();
                }
            }
        }
        #endregion
        #region Japan - ELI region end
        #region Get_ProductRemark
        public GetProductRemark[] GetProductRemark(string strNoteMasterId)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                dt = oDB_RMW.DB_GetProductRemark(strNoteMasterId);
                if (dt != null)
                {
                    // The contract type shares this method's name; as a type argument and return
                    // type, GetProductRemark resolves to the type, not the method.
                    return dt.ToList<GetProductRemark>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetProductRemark()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        #endregion
        #endregion

        #region GetUnderlyings
        public GetUnderlyings[] GetUnderlyings()
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Parameterless, mapped into the GetUnderlyings contract, which like
                // GetProductRemark shares the method's name.
                dt = oDB_RMW.DB_GetUnderlyings();
                if (dt != null)
                {
                    return dt.ToList<GetUnderlyings>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetUnderlyings()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        #endregion
        #region GetDocumentOutputPath
        public GetDocumentOutputPath[] GetDocumentOutputPath(string I_strNoteMasterId)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Only the note-master ID is forwarded; any path text comes from the provider's
                // rows and is neither checked nor combined with a root here.
                dt = oDB_RMW.DB_GetDocumentOutputPath(I_strNoteMasterId);
                if (dt != null)
                {
                    return dt.ToList<GetDocumentOutputPath>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetDocumentOutputPath()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        #endregion

        public GetMinMaxValuesForRMWSliderFilters[] GetMinMaxValuesForRMWSliderFilters()
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // No parameters; the rows are handed to callers as mapped, with no numeric
                // conversion or min-below-max check done here.
                dt = oDB_RMW.DB_GetMinMaxValuesForRMWSliderFilters();
                if (dt != null)
                {
                    return dt.ToList<GetMinMaxValuesForRMWSliderFilters>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetMinMaxValuesForRMWSliderFilters()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        public string GetPath(string strentity, string currency, string type, string code)
        {
            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // All four strings go to the provider by position and its string comes back
                // unchanged; no check on the returned path happens here.
                return oDB_RMW.DB_GetPath(strentity, currency, type, code);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetPath()");
            }
            finally
            {
            }
        }

        public string GetEntities(string strLogin)
        {
            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Returns the provider's string as is; no table mapping is involved, so the format
                // is whatever the provider builds.
                return oDB_RMW.DB_GetEntities(strLogin);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetEntities()");
            }
            finally
            {
            }
        }

        public string GetBranches(string strEntity)
        {
            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // Keyed by entity rather than login, and returns a string, not a Branch array as
                // FillBranch and GetBranch_NM do.
                return oDB_RMW.DB_GetBranches(strEntity);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetBranches()");
            }
            finally
            {
            }
        }

        public Branch[] GetBranch_NM(string Order_Id, char mode)
        {
            DataTable dt = null;

            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // mode is a single char passed straight through; this method puts no limit on
                // which characters are accepted.
                dt = oDB_RMW.DB_GetBranch_NM(Order_Id, mode);
                if (dt != null)
                {
                    return dt.ToList<Branch>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetBranch_NM()");
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        public string GetCDMisc2(string entityid)
        {
            try
            {
                DB_RMW oDB_RMW = new DB_RMW(oLogger);
                // The entity ID is the only input, and the provider's string is returned
                // unchanged.
                return oDB_RMW.DB_GetCDMisc2(entityid);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetCDMisc2()");
            }
            finally
            {
            }
        }
    }
}
