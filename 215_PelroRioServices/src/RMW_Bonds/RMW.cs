using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using System.Data;
using System.Xml.Serialization;
using PelroRio.Services.RMW.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.RMW.DB_Provider;
 

namespace PelroRio.Services.RMW_Bonds
{    
    // Named RMW_Bonds (was RMW): 214's service class RMW builds in the same project, and the host opens a service at <part>/<class>.svc.
    public class RMW_Bonds : IRMW_Bonds
    {
        public Currency[] FillCcy()
        {
            DB_RMW objDB_RMW = new DB_RMW();

            try
            {
                return objDB_RMW.DB_FillCcy().ToList<Currency>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }
        // prMonthGraph and prGraph stand nowhere, nor which columns usp_GetPriceGraphData answers with (see README).
#if MISSING_IN_CODE
        public prMonthGraph[] MonthPriceGraph(String month_quarter_week, String note_master_id)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_Month_PriceGraph(month_quarter_week, note_master_id).ToList<prMonthGraph>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }
#endif

        public smartSearchCount SmartSearch(String search_string, String entity_code)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_SmartSearch_count(search_string, entity_code);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }
        public bool PrimaryY_N(String I_strNoteMasterId)
        {
            DB_RMW objDB_RMW = new DB_RMW();

            try
            {
                return objDB_RMW.DB_PrimaryY_N(I_strNoteMasterId);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }
#if MISSING_IN_CODE
        public prGraph[] PriceGraph(String note_master_id)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_PriceGraph(note_master_id).ToList<prGraph>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }
#endif

        public Exchange[] FillExchange(String strLoginID, String strLoginFavourite)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_FillExchange(strLoginID, strLoginFavourite).ToList<Exchange>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public Scheme[] FillSchemes(String strLoginID, String strLoginFavourite)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_FillSchemes(strLoginID, strLoginFavourite).ToList<Scheme>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public Templates[] FillTemplates(String strLoginID, String strLoginFavourite, String strSchemeID)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_FillTemplates(strLoginID, strLoginFavourite, strSchemeID).ToList<Templates>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public CustomerTiers[] FillCustomerTiers()
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_FillCustomerTiers().ToList<CustomerTiers>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public Issuers[] FillIssuerDetails(String strLoginFav, String strLoginID, String strSearch, String strRowsPerPage, String strCurrentPage)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_Get_IssuerDetails(strLoginFav, strLoginID, strSearch, strRowsPerPage, strCurrentPage).ToList<Issuers>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public CustomerTiers[] FillAssetClasses()
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_Get_AssetClasses().ToList<CustomerTiers>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public ProductDetails[] Get_Product_Details(String strEntityID, String strLogin, String strShowMyLikes, String strCustomerID, String strProductFolder, String strFilterCriteria, String strPagingValue, String strCurrentPage, String WhereClause)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_Get_Product_Details(strEntityID, strLogin, strShowMyLikes, strCustomerID, strProductFolder, strFilterCriteria, strPagingValue, strCurrentPage, WhereClause).ToList<ProductDetails>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public SelfLikes[] GetSelfLikes(String strnotemasterid, String strLoginId)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_Get_SelfLikes(strnotemasterid, strLoginId).ToList<SelfLikes>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public bool LikeProduct(String strnotemasterid, String strLoginId)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            
            try
            {
                return objDB_RMW.DB_Like_Product(strnotemasterid, strLoginId);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public bool DisLikeProduct(String strnotemasterid, String strLoginId)
        {
            DB_RMW objDB_RMW = new DB_RMW();

            try
            {
                return objDB_RMW.DB_DisLike_Product(strnotemasterid, strLoginId);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public VisitLikesCount[] Get_Visit_Likes_Count(String strnotemasterid)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_Get_Visit_Likes_Count(strnotemasterid).ToList<VisitLikesCount>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public Check_AlreadyLiked_NotLiked_Products[] ChkLike_Dislike_Products(String strnotemasterid, String strLoginId)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_ChkLike_Dislike_Products(strnotemasterid, strLoginId).ToList<Check_AlreadyLiked_NotLiked_Products>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }
        
        public NotionalBands[] GetNotionalBands()
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_GetNotionalBands().ToList<NotionalBands>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public PriceEnquiry[] Get_Product_Details_ForAllScheme(String strSchemeName, String strEntityId, String I_strLogin, String I_strYieldfrom, String I_strYieldTo, String I_strPriceFrom, String I_strPriceTo, String I_strTenorDays, String strIncludeUpsizedProducts_YN,
            String I_strTemplateID, String I_str_Customer_Tier, String str_ShowMaturedProducts_YN, String strPagingValue, String strCurrentPage, String strFilterCriteria, String strFrom, string strTo)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_Get_Product_Details_ForAllScheme(strSchemeName, strEntityId, I_strLogin, I_strYieldfrom, I_strYieldTo, I_strPriceFrom, I_strPriceTo, I_strTenorDays, strIncludeUpsizedProducts_YN, I_strTemplateID, I_str_Customer_Tier,
                    str_ShowMaturedProducts_YN, strPagingValue, strCurrentPage, strFilterCriteria, strFrom, strTo).ToList<PriceEnquiry>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public PriceEnquiry[] Get_New_Product_Details_ELNRELN(String strDate, String strSchemeName, String strEntityId, String I_strYieldfrom, String I_strYieldTo, String I_strPriceFrom, String I_strPriceTo, String I_strTenorDays, String strIncludeUpsizedProducts_YN,
            String I_strTemplateID, String I_str_Customer_Tier, String strPagingValue, String strCurrentPage, String strFilterCriteria)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                
                return objDB_RMW.DB_Get_New_Product_Details_ELNRELN(strDate, strSchemeName, strEntityId, I_strYieldfrom, I_strYieldTo, I_strPriceFrom, I_strPriceTo, I_strTenorDays, strIncludeUpsizedProducts_YN,
                    I_strTemplateID, I_str_Customer_Tier, strPagingValue, strCurrentPage, strFilterCriteria).ToList<PriceEnquiry>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public GetSavedFilters[] Get_Saved_Filters(String I_strLoginID, String I_strFileName)
        {
            DB_RMW objDB_RMW = new DB_RMW();

            try
            {
                return objDB_RMW.DB_Get_Saved_Filters(I_strLoginID, I_strFileName).ToList<GetSavedFilters>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public bool Fill_Filters_XML(String I_strLoginID, String I_strXMLFilters, String I_strFilterName)
        {
            DB_RMW objDB_RMW = new DB_RMW();

            try
            {
                return objDB_RMW.DB_Fill_Filters_XML(I_strLoginID, I_strXMLFilters, I_strFilterName);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public GetFolders[] Get_Folders(String I_strEntityID, String I_strLoginId)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_Get_Folders(I_strEntityID, I_strLoginId).ToList<GetFolders>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public bool Check_Duplicate_Product_Folders(String I_strNoteMasterID, String I_strFolderName, String I_strListType, String I_strEntityID, String I_strUser)
        {
            DB_RMW objDB_RMW = new DB_RMW();

            try
            {
                return objDB_RMW.DB_Check_Duplicate_Product_Folders(I_strNoteMasterID, I_strFolderName, I_strListType, I_strEntityID, I_strUser);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public bool Save_ProductToFolders(String I_strFolderName, String I_strNoteMasterID, String I_strCustomerID, String I_strEntityID, String I_strUser, String I_strListType)
        {
            DB_RMW objDB_RMW = new DB_RMW();

            try
            {
                return objDB_RMW.DB_Save_ProductToFolders(I_strFolderName, I_strNoteMasterID, I_strCustomerID, I_strEntityID, I_strUser, I_strListType);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public DataTable Get_DocGen_PDFFiles(String I_strNoteMasterID)
        {
            DB_RMW objDB_RMW = new DB_RMW();

            try
            {
                return objDB_RMW.DB_Get_DocGen_PDFFiles(I_strNoteMasterID);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public GetBondList[] GetBondList(String I_strListName, String I_strLoginId)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_GetBondList(I_strListName, I_strLoginId).ToList<GetBondList>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public bool RemoveBondFromList(String I_strListName, String I_strNoteMasterId, String I_strListType)
        {
            DB_RMW objDB_RMW = new DB_RMW();

            try
            {
                return objDB_RMW.DB_RemoveBondFromList(I_strListName, I_strNoteMasterId, I_strListType);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public GetRatingCodes[] GetRatingCodes(String I_strRatingCombination, String I_strAgencyCode)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_GetRatingCodes(I_strRatingCombination, I_strAgencyCode).ToList<GetRatingCodes>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public GetNews[] GetNews(String I_strNoteMasterId)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_GetNews(I_strNoteMasterId).ToList<GetNews>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public Get_Max_Values[] Get_Max_Values()
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_Get_Max_Values().ToList<Get_Max_Values>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public bool Delete_Saved_Filters(String I_strFilterName)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_Delete_Saved_Filters(I_strFilterName);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public string DB_GetUID(String Login_ID)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_GetUID(Login_ID);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public bool Check_Duplicate_Filters(String I_strFileName)
        {
            DB_RMW objDB_RMW = new DB_RMW();

            try
            {
                return objDB_RMW.DB_Check_Duplicate_Filters(I_strFileName);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public ProductDetailsExcel[] Get_Product_Details_ForExcel(String strEntityID, String strLogin, String strShowMyLikes, String strCustomerID, String strProductFolder, String strFilterCriteria, String strPagingValue, String strCurrentPage, String WhereClause)
        {
            DB_RMW objDB_RMW = new DB_RMW();

            try
            {
                return objDB_RMW.DB_Get_Product_Details_ForExcel(strEntityID, strLogin, strShowMyLikes, strCustomerID, strProductFolder, strFilterCriteria, strPagingValue, strCurrentPage, WhereClause).ToList<ProductDetailsExcel>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public ProductDetailsCount[] Get_Product_Details_Count(String strEntityID, String strLogin, String strShowMyLikes, String strCustomerID, String strProductFolder, String strFilterCriteria, String strPagingValue, String strCurrentPage, String WhereClause)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.DB_Get_Product_Details_Count(strEntityID, strLogin, strShowMyLikes, strCustomerID, strProductFolder, strFilterCriteria, strPagingValue, strCurrentPage, WhereClause).ToList<ProductDetailsCount>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }

        public bool Check_Duplicate_List_Folder(String I_strNoteMasterID, String I_strFolderName, String I_strListType, String I_strEntityID, String I_strUser)
        {
            DB_RMW objDB_RMW = new DB_RMW();
            try
            {
                return objDB_RMW.Check_Duplicate_List_Folder(I_strNoteMasterID, I_strFolderName, I_strListType, I_strEntityID, I_strUser);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                objDB_RMW = null;
            }
        }
    }
}
