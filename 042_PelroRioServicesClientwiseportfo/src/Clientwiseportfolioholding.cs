/*
 * Exposes portfolio, repo, fund allocation, SWIFT tag mapping, reconciliation, document and CRR
 * operations as service calls. Almost every public method creates a fresh
 * DB_ClientWiseportfolioHolding, forwards its arguments unchanged and turns any returned sequence
 * into an array. Failures are rethrown wrapped in PelroRioServiceException, some with
 * LogDestination.DISKFILE or a string tag. The class holds no fields, so calls share no state and
 * can run in any order. calculateCRR reports failures inside a CRRResponse trailer instead, and
 * works in a fixed order: null checks, GetLogger, validateHeader, body checks, then GetUCPXml into
 * SuitabilityCRR.ComputeCRRViaUCP and SuitabilityCRR.GetComputedCRR.
 */
#region Using Directives
#endregion
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ServiceModel.Web;
using System.Xml.Linq;
using System.IO;


//PELRORIOPlatform - BEGIN

using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Util;

//PELRORIOPlatform - END
namespace PelroRio.Services.Clientwiseportfolioholding

{
    /// <summary>
    /// WCF service facade. Each operation creates a new DB_ClientWiseportfolioHolding, delegates to
    /// it, and wraps any exception in PelroRioServiceException so callers receive a service fault.
    /// Operations that pass LOG_INTERNAL_TO_FILE also direct the error to the internal log file.
    /// </summary>
    public class ClientWiseportfolioHolding : IClientWiseportfolioHolding
    {
        /// <summary>
        /// Returns the all-portfolio graph rows for CustID from DB_GetGraphDataForPortfolio. ToList
        /// and ToArray run inside the try, so a failure raised while the returned sequence is
        /// enumerated is wrapped as well. No log destination is passed to the wrapper.
        /// </summary>
        public DC_GetGraphDataForPortfolioAll[] GetGraphDataForPortfolioAll(string CustID)
        {
            var objDBGetGraphDataForPortfolio = new DB_ClientWiseportfolioHolding();

            try
            {
                return objDBGetGraphDataForPortfolio.DB_GetGraphDataForPortfolio(CustID).ToList<DC_GetGraphDataForPortfolioAll>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Runs on both the return and the throw path. Clearing the local does not affect
                // the array already returned.
                objDBGetGraphDataForPortfolio = null;
            }

          
        }

        /// <summary>
        /// Works like GetGraphDataForPortfolioAll but adds Portfolio as a second filter and maps
        /// rows to DC_GetGraphDataForPortfolio. Both strings go through unchanged, so null or empty
        /// values are left to DB_GetGraphDataForPortfolioSPV.
        /// </summary>
        public DC_GetGraphDataForPortfolio[] GetGraphDataForPortfolioSPV(string CustID, string Portfolio)
        {
            var objDBGetGraphDataForPortfolioSPV = new DB_ClientWiseportfolioHolding();

            try
            {
                return objDBGetGraphDataForPortfolioSPV.DB_GetGraphDataForPortfolioSPV(CustID, Portfolio).ToList<DC_GetGraphDataForPortfolio>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBGetGraphDataForPortfolioSPV = null;
            }


        }

        /// <summary>
        /// Takes no arguments and returns the string from DB_GetIframeYesNo as is, with no
        /// interpretation here.
        /// </summary>
        public string GetIframeYesNo()
        {
            var objDBGetIframeYesNo = new DB_ClientWiseportfolioHolding();

            try
            {
                return objDBGetIframeYesNo.DB_GetIframeYesNo();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBGetIframeYesNo = null;
            }

        }

        /// <summary>
        /// Returns business date rows for entityID. The data layer method called is
        /// GetBusinessDateDetails, without the DB_ prefix most calls here use.
        /// </summary>
        public DC_BusinessDate[] GetBusinessDateDetails(string entityID)
        {

            var objGetBusinessDate = new DB_ClientWiseportfolioHolding();
            try
            {
                return objGetBusinessDate.GetBusinessDateDetails(entityID).ToList<DC_BusinessDate>().ToArray();

            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objGetBusinessDate = null;
            }

        }
        /// <summary>
        /// The operation name and the data layer method differ: this calls GetBatchDetails and
        /// copies its rows into a Dc_Commondata array.
        /// </summary>
        public Dc_Commondata[] GetSODBatchDetails()
        {

            var objGetSODBatch = new DB_ClientWiseportfolioHolding();
            try
            {

                return objGetSODBatch.GetBatchDetails().ToList<Dc_Commondata>().ToArray();

            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objGetSODBatch = null;
            }

        }

        /// <summary>
        /// Passes the string from DB_GetSODProcessingPWD back unchanged. The facade neither logs
        /// nor inspects it.
        /// </summary>
        public String GetSODProcessingPWD()
        {
            var objGetSODProcessingPWD = new DB_ClientWiseportfolioHolding();

            try
            {
                return objGetSODProcessingPWD.DB_GetSODProcessingPWD();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objGetSODProcessingPWD = null;
            }
        }

        /// <summary>
        /// Only RepoDataRequest[0] is read, so any later elements are ignored. A null array raises
        /// NullReferenceException and an empty one raises IndexOutOfRangeException; both are
        /// wrapped in PelroRioServiceException.
        /// </summary>
        public RepoData[] GetRepoDetails(RepoDataRequest[] RepoDataRequest)
        {
            var objGetRepoDetails = new DB_ClientWiseportfolioHolding();
            try
            {
                DataTable dt = new DataTable();
                // The eleven fields of the first request are passed positionally, from LongName
                // through PayDayConvention. Their order must match the data layer's parameter
                // list, because no conversion or naming happens here.
                return objGetRepoDetails.GetRepoDetails(RepoDataRequest[0].LongName, RepoDataRequest[0].Portfolio, RepoDataRequest[0].CustID, RepoDataRequest[0].NominalAmt, RepoDataRequest[0].RepoRate, RepoDataRequest[0].Spread, RepoDataRequest[0].Haircut, RepoDataRequest[0].Tenor, RepoDataRequest[0].SettlementType, RepoDataRequest[0].PurchaseDate, RepoDataRequest[0].PayDayConvention).ToList<RepoData>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objGetRepoDetails = null;
            }
        }

        /// <summary>
        /// Takes no filter arguments and returns every row DB Get_RepoTempDetails yields, as a
        /// TempDetails array.
        /// </summary>
        public TempDetails[] Get_RepoTempDetails()
        {
            var objGetRepoTempDetails = new DB_ClientWiseportfolioHolding();
            try
            {
                return objGetRepoTempDetails.Get_RepoTempDetails().ToList<TempDetails>().ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objGetRepoTempDetails = null;
            }
        }
       /// <summary>
       /// Lists portfolios for CustId filtered by Ccy. Unlike the calls above, failures here are
       /// wrapped with LogDestination.DISKFILE.
       /// </summary>
       public DC_GetPortfolios[] GetPortfolios(string CustId,string Ccy)
       {
           
           var objGetPortfolios = new DB_ClientWiseportfolioHolding();

           
           try
           {
               return objGetPortfolios.DB_GetPortfolios(CustId,Ccy).ToList<DC_GetPortfolios>().ToArray();

           }
           catch (Exception ex)
           {
               throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

           }
           finally
           {
               objGetPortfolios = null;
           }
           
             }
      
        /// <summary>
        /// Returns the repo default-value rows with no arguments. Failures are wrapped with
        /// LogDestination.DISKFILE, as in GetPortfolios.
        /// </summary>
        public DC_GetRepodefaultvalues[] Get_RepoDefaultValues()
        {
            var objGetRepoDefaultValues = new DB_ClientWiseportfolioHolding();
            try
            {
                return objGetRepoDefaultValues.DB_GetRepoDefaultvalues().ToList<DC_GetRepodefaultvalues>().ToArray();
            }

            catch (Exception ex)
            {
               
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objGetRepoDefaultValues = null;
            }


           
        }


       

        /// <summary>
        /// Returns the scheme name string that DB_GetSchemeName produces for NotemasterID.
        /// </summary>
        public String GetSchemeName(String NotemasterID)
        {

            var objGetSchemeName = new DB_ClientWiseportfolioHolding();

            try
            {
                return objGetSchemeName.DB_GetSchemeName(NotemasterID);
               
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objGetSchemeName = null;
            }
        }


        /// <summary>
        /// Forwards the four nominal values to DB_NominalAmtvalidation in the order minimum,
        /// incremental, available, actual, and returns its string result. Nothing is parsed here,
        /// so a non-numeric value reaches the data layer unchanged.
        /// </summary>
        public string GetNominalAmtvalidation(string  minimumnominal, string incrementalnominal,string availablenominal,string actualnominal)
        {

            var objNominalAmtvalidation = new DB_ClientWiseportfolioHolding();

            try
            {
                return objNominalAmtvalidation.DB_NominalAmtvalidation(minimumnominal, incrementalnominal, availablenominal, actualnominal);

            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objNominalAmtvalidation = null;
            }
        }

        /// <summary>
        /// Returns the string from DB_Getminimim_nominal for nm_id as is. The value is not parsed
        /// into a number here.
        /// </summary>
        public String Get_minimum_nominal(string nm_id)
        {

            var objminimumnominal = new DB_ClientWiseportfolioHolding();

            try
            {
                return objminimumnominal.DB_Getminimim_nominal(nm_id);

            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objminimumnominal = null;
            }
        }

        /// <summary>
        /// Returns the string from DB_Getincremental_nominal for nm_id without parsing it.
        /// </summary>
        public String Getincremental_nominal(string nm_id)
        {

            var objincreaticalnominal = new DB_ClientWiseportfolioHolding();

            try
            {
                return objincreaticalnominal.DB_Getincremental_nominal(nm_id);

            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objincreaticalnominal = null;
            }
        }

        /// <summary>
        /// Returns fund IPO rows between fromDate and ToDate. Both dates stay strings, so their
        /// format must be one DB_Get_FundIPODetails accepts.
        /// </summary>
        public DC_FundIPODetails[] Get_FundIPODetails(string fromDate, string ToDate)
        {
            var objIPODetails = new DB_ClientWiseportfolioHolding();

            try
            {
                return objIPODetails.DB_Get_FundIPODetails(fromDate, ToDate).ToList<DC_FundIPODetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objIPODetails = null;
            }
        }

        /// <summary>
        /// Returns subscription rows for NotemasterID, TranType and entityID through
        /// DB_GetFundIPOSubscDetails. That method's argument order is note, transaction type, then
        /// entity.
        /// </summary>
        public DC_FundIPOSubscriptionDetails[] Get_FundIPOSubscriptionDetails(string NotemasterID, string TranType ,string entityID)
        {
            var objIPODetails = new DB_ClientWiseportfolioHolding();

            try
            {
                return objIPODetails.DB_GetFundIPOSubscDetails(NotemasterID,TranType ,entityID).ToList<DC_FundIPOSubscriptionDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objIPODetails = null;
            }
        }

        /// <summary>
        /// Returns order rows for NoteMasterID and EntityID. Mode and TranType are passed through
        /// unchanged in that order.
        /// </summary>
        public DC_FundIPOOrderDetails[] Get_FundIPOOrderDetails(string NoteMasterID, string EntityID, string Mode, string TranType)
        {
            var objIPODetails = new DB_ClientWiseportfolioHolding();

            try
            {
                return objIPODetails.DB_Get_FundIPOOrderDetails(NoteMasterID, EntityID, Mode, TranType).ToList<DC_FundIPOOrderDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objIPODetails = null;
            }
        }

        /// <summary>
        /// Returns the bool from DB_UpdatefundManualAllocation as is. AllocatedAmt stays a string
        /// here. A false result is passed back, while an exception is wrapped without a log
        /// destination.
        /// </summary>
        public bool UpdatefundManualAllocation(string NoteDealID, string AllocatedAmt, string CounterPartyNotedealID)
        {
            var objDB = new DB_ClientWiseportfolioHolding();
            try
            {
                return objDB.DB_UpdatefundManualAllocation(NoteDealID, AllocatedAmt, CounterPartyNotedealID);
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
            finally
            {
                objDB = null;
            }
        }

        /// <summary>
        /// Takes no arguments and returns the fund house rows for the allocation blotter. Failures
        /// are wrapped with LogDestination.DISKFILE.
        /// </summary>
        public DC_FundHouse[] GetFundHouse_AllocBlotter()
        {
            var objFundAlloc = new DB_ClientWiseportfolioHolding();

            try
            {
                return objFundAlloc.DB_GetFundHouse_AllocBlotter().ToList<DC_FundHouse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objFundAlloc = null;
            }
        }
        /// <summary>
        /// Passes the whole objdealdetails array and LoginID to DB_updatefilled_status. The array
        /// is not checked here, so a null or empty array reaches the data layer unchanged.
        /// </summary>
        public bool updatefilled_status(DC_DealconfirmationDetails[] objdealdetails, string LoginID)
        {
           
            DB_ClientWiseportfolioHolding objClientwiseFundOrderConfimation = new DB_ClientWiseportfolioHolding();

            try
            {
                return objClientwiseFundOrderConfimation.DB_updatefilled_status(objdealdetails, LoginID);
                
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                objClientwiseFundOrderConfimation = null;
            }

        }

        /// <summary>
        /// Returns subscription unit rows for a note, entity and transaction type. It shares its
        /// three-string parameter list with GetFundAllocClientQty and Get_FundAllocsub_CP_details.
        /// </summary>
        public DC_FundAllocSubscriptionUnits[] GetFundAllocSubscriptionUnits(string NotemasterID, string EntityID, string TranType)
        {
            var objFundAllocSubscriptionUnits = new DB_ClientWiseportfolioHolding();

            try
            {
                return objFundAllocSubscriptionUnits.DB_GetFundAllocSubscriptionUnits(NotemasterID, EntityID, TranType).ToList<DC_FundAllocSubscriptionUnits>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objFundAllocSubscriptionUnits = null;
            }
        }

        /// <summary>
        /// Returns client quantity rows as DC_Qty for the same NotemasterID, EntityID and TranType
        /// triple.
        /// </summary>
        public DC_Qty[] GetFundAllocClientQty(string NotemasterID, string EntityID, string TranType)
        {
            var objFundAllocClientQty = new DB_ClientWiseportfolioHolding();

            try
            {
                return objFundAllocClientQty.DB_GetFundAllocClientQty(NotemasterID, EntityID, TranType).ToList<DC_Qty>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objFundAllocClientQty = null;
            }
        }

        /// <summary>
        /// Returns the counterparty subscription detail rows for the triple, through
        /// DB_Get_FundAllocsub_CP_details.
        /// </summary>
        public DC_FundAllocSubdetails[] Get_FundAllocsub_CP_details(string NotemasterID, string EntityID, string TranType)
        {
            var objFundAllocsubCPdetails = new DB_ClientWiseportfolioHolding();

            try
            {
                return objFundAllocsubCPdetails.DB_Get_FundAllocsub_CP_details(NotemasterID, EntityID, TranType).ToList<DC_FundAllocSubdetails>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objFundAllocsubCPdetails = null;
            }
        }
        /// <summary>
        /// this method used get the fifo allocation data. based on date and amount.
        /// </summary>
        /// <param name="notemasterID"></param>
        /// <param name="loginid"></param>
        /// <param name="counterpartynoteDealID"></param>
        /// <returns></returns>
        public bool Get_FIFO_Allocation_Funds(string notemasterID, string loginid, string counterpartynoteDealID)
        {
            // Returns the bool from DB_FIFO_Allocation_Funds for the three strings, which are
            // passed unchanged. Failures are wrapped with LogDestination.DISKFILE.
            var objFundAlloc = new DB_ClientWiseportfolioHolding();
            try
            {
                return objFundAlloc.DB_FIFO_Allocation_Funds(notemasterID, loginid, counterpartynoteDealID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                objFundAlloc = null;
            }
        }
        /// <summary>
        /// this method is used to approve the allocation given by the fund admin.
        /// </summary>
        /// <param name="objdealdetails"></param>
        /// <param name="entityID"></param>
        /// <param name="LoginID"></param>
        /// <param name="notemasterID"></param>
        /// <param name="counterpartynoteDealID"></param>
        /// <returns></returns>
        public bool ApproveAllocation(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID)
        {
            var objFundAlloc = new DB_ClientWiseportfolioHolding();
            try
            {
                // All five arguments go unchanged to DB_ApproveAllocation. ApproveAllocation,
                // RejectAllocation and ResetAllocation share this parameter list, so the same deal
                // array and identifiers can be sent to any of them.
                return objFundAlloc.DB_ApproveAllocation(objdealdetails, entityID, LoginID, notemasterID, counterpartynoteDealID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                objFundAlloc = null;
            }
        }
        /// <summary>
        /// this method is used to reject the allocation which is given by the fund admin.
        /// </summary>
        /// <param name="objdealdetails"></param>
        /// <param name="entityID"></param>
        /// <param name="LoginID"></param>
        /// <param name="notemasterID"></param>
        /// <param name="counterpartynoteDealID"></param>
        /// <returns></returns>
        public bool RejectAllocation(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID)
        {
            var objDB = new DB_ClientWiseportfolioHolding();
            try
            {
                // Forwards the same five arguments to DB_RejectAllocation and returns its bool.
                return objDB.DB_RejectAllocation(objdealdetails, entityID, LoginID, notemasterID, counterpartynoteDealID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                objDB = null;
            }
        }

        /// <summary>
        /// Returns the string from DB_Allow_ApproveReject_Allocation for the deal array, loginID
        /// and counterparty deal. The string is passed back without interpretation.
        /// </summary>
        public String Allow_ApproveReject_Allocation(DC_DealconfirmationDetails[] objdealdetails, String loginID, String counterpartynoteDealID)
        {
            var objDB = new DB_ClientWiseportfolioHolding();
            try
            {
                return objDB.DB_Allow_ApproveReject_Allocation(objdealdetails, loginID, counterpartynoteDealID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                objDB = null;
            }
        }

        /// <summary>
        /// Returns the DC_Deals rows that DB_ValidationPendingRO_ID yields for the deal array.
        /// Failures are wrapped with LogDestination.DISKFILE.
        /// </summary>
        public DC_Deals[] ValidationPendingRO_ID(DC_DealconfirmationDetails[] objdealdetails, string LoginID, string counterpartynoteDealID )
        {

            var objVPRID = new DB_ClientWiseportfolioHolding();
            try
            {
                return objVPRID.DB_ValidationPendingRO_ID(objdealdetails, LoginID, counterpartynoteDealID).ToList<DC_Deals>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objVPRID = null;
            }

        }
        /// <summary>
        /// Despite its DB_ prefix, this is a service operation. It takes DC_DealCreationDetails
        /// rather than the confirmation type used by the allocation calls, and forwards Mode and
        /// notemasterID unchanged.
        /// </summary>
        public bool DB_CustomerDealAndUpdateOrder(DC_DealCreationDetails[] objdealdetails, string LoginID, string counterpartynoteDealID, string Mode, string notemasterID)
        {
            var objVPRID = new DB_ClientWiseportfolioHolding();
            try
            {
                return objVPRID.DB_CustomerDealAndUpdateOrder(objdealdetails, LoginID, counterpartynoteDealID, Mode, notemasterID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objVPRID = null;
            }

        }

        /// <summary>
        /// Single-deal form of ValidationPendingRO_ID that takes one note_deal_id and returns a
        /// bool. The data layer method it calls has no DB_ prefix.
        /// </summary>
        public bool ValidationPendingRO_ID_row(string note_deal_id, string LoginID, string notemasterID, string counterpartynoteDealID)
        {
           
           var objVPRID = new DB_ClientWiseportfolioHolding();
            try
            {
                return objVPRID.ValidationPendingRO_ID_row(note_deal_id, LoginID, notemasterID, counterpartynoteDealID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objVPRID = null;
            }

        }

        /// <summary>
        /// this method clear allocation for the above ordered based on users selection.
        /// </summary>
        /// <param name="objdealdetails"></param>
        /// <param name="entityID"></param>
        /// <param name="LoginID"></param>
        /// <param name="notemasterID"></param>
        /// <param name="counterpartynoteDealID"></param>
        /// <returns></returns>
        public bool ResetAllocation(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID)
        {
            var objFundAlloc = new DB_ClientWiseportfolioHolding();
            try
            {
                // Forwards to DB_ResetAllocation with the same five arguments as ApproveAllocation
                // and returns its bool.
                return objFundAlloc.DB_ResetAllocation(objdealdetails, entityID, LoginID, notemasterID, counterpartynoteDealID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                objFundAlloc = null;
            }
        }
        /// <summary>
        /// Get the privateListProduct
        /// </summary>
        /// <param name="I_strListName">PrivateList name</param>
        /// <param name="I_strLoginId">login id</param>
        /// <returns></returns>
        public DC_PrivatelistProduct[] GetPrivateListProduct(string I_strListName, string I_strLoginId)
        {
            // Returns product rows for the list name I_strListName and login I_strLoginId.
            // Failures are wrapped with LogDestination.DISKFILE.
            var objProduct = new DB_ClientWiseportfolioHolding();
            try
            {
                return objProduct.DB_GetPrivateListProduct(I_strListName, I_strLoginId).ToList<DC_PrivatelistProduct>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objProduct = null;
            }


        }

        /// <summary>
        /// Returns the SWIFT SSI tag mapping rows for BrokerId. The result is an array, empty or
        /// not, as the data layer produces it.
        /// </summary>
        public DC_SwiftSSITagmapping[] GetSwiftSSITagMapping(string BrokerId)
        {

            var objSwiftSSITagMapping = new DB_ClientWiseportfolioHolding();
            try
            {
                return objSwiftSSITagMapping.DB_GetSwiftSSITagMapping(BrokerId).ToList<DC_SwiftSSITagmapping>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objSwiftSSITagMapping = null;
            }


        }

        ///    <summary>
        ///        Saves SwiftSSITagmapping
        ///    </summary>    
        public bool SaveSwiftSSITagmapping(DC_SaveSwiftSSITagMapping[] SaveSwiftSSITagMapping, string Mode)
        {
            DB_ClientWiseportfolioHolding objDB = new DB_ClientWiseportfolioHolding();

            try
            {
                // Passes the mapping array and Mode to the data layer's SaveSwiftSSITagmapping.
                // This method does not call CHKDuplicateSwiftSSITagmapping itself, so any
                // duplicate check must be made by the caller or by the data layer.
                return objDB.SaveSwiftSSITagmapping(SaveSwiftSSITagMapping, Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objDB = null;
            }
        }

        ///    <summary>
        ///        Deletes SwiftSSITagmapping
        ///    </summary>    
        public bool DeleteSwiftSSITagmapping(string BrokerId, String StrTagValue)
        {
            DB_ClientWiseportfolioHolding objDB = new DB_ClientWiseportfolioHolding();

            try
            {
                // Deletes by the BrokerId and StrTagValue pair and returns the data layer's bool.
                return objDB.DeleteSwiftSSITagmapping(BrokerId, StrTagValue);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objDB = null;
            }
        }

        ///    <summary>
        ///        CHKDuplicates SwiftSSITagmapping
        ///    </summary>    
        public bool CHKDuplicateSwiftSSITagmapping(string BrokerId, String StrTagValue)
        {
            DB_ClientWiseportfolioHolding objDB = new DB_ClientWiseportfolioHolding();

            try
            {
                // Returns the data layer's bool for the same BrokerId and StrTagValue pair used by
                // the delete.
                return objDB.CHKDuplicateSwiftSSITagmapping(BrokerId, StrTagValue);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objDB = null;
            }
        }

        /// <summary>
        /// Returns batch rows for ReconDate, custodian and mode. This method has no finally block,
        /// and failures are wrapped without a log destination.
        /// </summary>
        public DC_AllfundsBatchNo[] GetReconTotalBatches(string ReconDate, string custodian, string mode)
        {
            var objFundAllocClientQty = new DB_ClientWiseportfolioHolding();

            try
            {
                return objFundAllocClientQty.DB_GetReconTotalBatches(ReconDate, custodian, mode).ToList<DC_AllfundsBatchNo>().ToArray();
            }
            catch (Exception ex)
            {
               
                throw new PelroRioServiceException(ex);

            }
           
        }

        /// <summary>
        /// Despite the DB_ prefix, this is a service operation with no parameters. It returns
        /// custodian rows and wraps failures without a log destination.
        /// </summary>
        public DC_CustodianDetails[] DB_USP_GetCustodian()
        {
            var objFundAlloc = new DB_ClientWiseportfolioHolding();

            try
            {
                return objFundAlloc.DB_USP_GetCustodian().ToList<DC_CustodianDetails>().ToArray();
            }
            catch (Exception ex)
            {
               
                throw new PelroRioServiceException(ex);

            }
          
        }

        /// <summary>
        /// Forwards byteData to DB_SaveCustProposalDocument along with the document type, login,
        /// proposal and customer. No size or null check happens here.
        /// </summary>
        public bool SaveCustProposalDocument(byte[] byteData, string Doctype, string Login, string ProposalID,string customerId)
        {
            var objDB = new DB_ClientWiseportfolioHolding();
            try
            {
                return objDB.DB_SaveCustProposalDocument(byteData, Doctype, Login, ProposalID, customerId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                objDB = null;
            }
        }

        /// <summary>
        /// Turns a CRRErrorCode into a finished failure response. It reuses oresp, or creates one
        /// when oresp is null, and copies hdr only when it is non-null so an existing header
        /// survives. It always replaces the trailer. Example: a null request reaches here with hdr
        /// and oLogger both null, so only the trailer is set and nothing is logged.
        /// </summary>
        CRRResponse FailedResponseForCalculateCRR(CRRResponse oresp, Header hdr, CRRErrorCode errCD, Logger oLogger)
        {
            if (oresp == null)
                oresp = new CRRResponse();

            if (hdr != null)
                oresp.PelroRioResponseHeader = hdr;

            // Overwrites any earlier trailer, so the caller sees only the error code passed in
            // this call.
            oresp.PelroRioResponseTrailer = new Trailer(CRRAPIErrorDictionary.GetErrorInfo(errCD));

            // The whole response, header included, is serialized to JSON for the error log, so the
            // log matches exactly what is returned.
            if (oLogger != null)
                oLogger.LogErrorMessage(string.Format("Failure response JSON:- {0}", SuitabilityCRR.ToJSONString<CRRResponse>(oresp)));

            return oresp;
        }//end of FailedResponseForCalculateCRR method

        /// <summary>
        /// Flattens the request dictionary into an XML string for ComputeCRRViaUCP. Each key
        /// becomes a child element of NoteMasterDetails, with its value as text and in the
        /// dictionary's enumeration order. Example: keys Tenor and Ccy holding 12 and USD yield two
        /// children, Tenor and Ccy. XElement escapes characters such as ampersand in values. A null
        /// dictionary gives an empty string.
        /// </summary>
        string GetUCPXml(Dictionary<string, string> cRRCalculationRequest, Logger oLogger)
        {
            if (cRRCalculationRequest == null)
            {
                return string.Empty;
            }

            if (oLogger != null)
                oLogger.LogDebugMessage("Creating UCP XML");

            // Keys become XML element names. XElement throws on a key that is not a valid XML
            // name, and calculateCRR reports that as PelroRio_Exception.
            var ucpXml = new XElement("NoteMasterDetails",
                from keyValue in cRRCalculationRequest
                select new XElement(keyValue.Key, keyValue.Value));

            if (oLogger != null)
                oLogger.LogInformationMessage("UCP XML genearted : " + Environment.NewLine + ucpXml.ToString());

            return ucpXml.ToString();
        }//end of GetUCPXml method

        /// <summary>
        /// Builds the per-request Logger from the Log section of the INI, filling blanks with
        /// defaults: user NOUSR, API CRR_API, level INFO, format INTERNAL, and the temp directory
        /// for the log path. If any step throws, the catch builds a logger from fixed values
        /// instead, with RequestID UNKNOWN.
        /// </summary>
        Logger GetLogger(string RequestID, string APIIdentifier, string UserID)
        {
            Logger oLogger = null;
            try
            {
                // These defaults replace only null or empty values. A whitespace-only UserID or
                // APIIdentifier is kept as given.
                if (string.IsNullOrEmpty(UserID))
                    UserID = "NOUSR";

                if (string.IsNullOrEmpty(APIIdentifier))
                    APIIdentifier = "CRR_API";

                if (string.IsNullOrEmpty(RequestID))
                    RequestID = "";

                string strLogLevel = string.Empty, strWriteLogFileFormat = string.Empty;
                string strServiceLogPath = string.Empty;

                strLogLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "INFO");

                strWriteLogFileFormat = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "INTERNAL");

                // Read gets the temp path as its default, but the Directory.Exists check below
                // also replaces a configured path that does not exist.
                strServiceLogPath = PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", Path.GetTempPath());

                if (string.IsNullOrEmpty(strLogLevel))
                    strLogLevel = "INFO";

                if (string.IsNullOrEmpty(strWriteLogFileFormat))
                    strWriteLogFileFormat = "INTERNAL";

                // Directory.Exists returns false for null or empty input, so a blank setting also
                // falls back to the temp path.
                if (!Directory.Exists(strServiceLogPath))
                    strServiceLogPath = Path.GetTempPath();

                //Log file grown control
                bool bControlLogSize = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES").Trim().ToUpper().StartsWith("Y");
                // Size control is on only when the trimmed, upper-cased ControlLogFileGrowth value
                // starts with Y. YES, yes or y enable it, while NO or an empty value disable it.
                int nLogFileSize = 1024; //Default size is 1 MB

                // TryParse sets nLogFileSize to 0 when it fails, which is why 1024 is assigned
                // again. Example: the text 2k fails and yields 1024, while 4096 is kept. Any value
                // that parses, including zero or a negative number, is passed on as is.
                if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out nLogFileSize))
                    nLogFileSize = 1024;//Default size is 1 MB

                //PELRORIOPlatform - BEGIN
                oLogger = new Logger(UserID, APIIdentifier, RequestID,
                    strServiceLogPath, strLogLevel, strWriteLogFileFormat);

                oLogger.SetLogSizeControlParams(bControlLogSize, nLogFileSize);
                //PELRORIOPlatform - END
            }
            catch (Exception)
            {

                // The fallback logger uses fixed values and size control on at 1024, so
                // calculateCRR gets a logger even when the INI reads fail.
                oLogger = new Logger("NOUSR", "CRR_API", "UNKNOWN",
                    Path.GetTempPath(), "INFO", "INTERNAL");

                oLogger.SetLogSizeControlParams(true, 1024);
            }

            return oLogger;
        }//end of GetLogger method

        /// <summary>
        /// Checks header fields in a fixed order and returns the code for the first failure.
        /// Example: a header missing both EntityCode and LoginID reports only
        /// Entity_Code_null_or_blank, and an EntityID of 0 or -5 gives Entity_ID_null_or_blank.
        /// After all fields pass, the per-entity CRRCalculation_EnableAuthentication setting
        /// decides whether the token is verified. When that setting is off, Success is returned
        /// without reading Token.
        /// </summary>
        CRRErrorCode validateHeader(Header header, Logger oLogger)
        {
            try
            {
                if (oLogger != null)
                    oLogger.LogDebugMessage("Begin - validateHeader");

                if (string.IsNullOrEmpty(header.EntityCode))
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("[EntityCode] in request header is null/empty");

                    return CRRErrorCode.Entity_Code_null_or_blank;
                }

                if (header.EntityID <= 0)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("[EntityID] in request header is zero/negative number");

                    return CRRErrorCode.Entity_ID_null_or_blank;
                }

                if (string.IsNullOrEmpty(header.ExternalRequestID))
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("[ExternalRequestID] in request header is null/empty");

                    return CRRErrorCode.External_Request_ID_null_or_blank;
                }

                if (string.IsNullOrEmpty(header.LoginID))
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("[LoginID] in request header is null/empty");

                    return CRRErrorCode.LoginID_null_or_blank;
                }

                if (string.IsNullOrEmpty(header.SourceSystem))
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("[SourceSystem] in request header is null/empty");

                    return CRRErrorCode.SourceSystem_null_or_blank;
                }

                // EntityID is known to be positive at this point. Convert.ToInt64 widens it for
                // the entity-keyed config lookup.
                bool enabledAuthentication = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CRRCalculation_EnableAuthentication"
                                                                                                , System.Convert.ToInt64(header.EntityID), "");

                if (enabledAuthentication)
                {
                    try
                    {
                        if (oLogger != null)
                            oLogger.LogDebugMessage("CRRCalculation_EnableAuthentication: " + enabledAuthentication);

                        // The code from verifyToken is returned as is, so a rejected token yields
                        // whatever CRRErrorCode SuitabilityCRR returns.
                        return SuitabilityCRR.verifyToken(header.Token, System.Convert.ToInt64(header.EntityID)
                                                        , header.ExternalRequestID, oLogger);
                    }
                    catch (Exception ex)
                    {
                        if (oLogger != null)
                            oLogger.LogErrorMessage("Error occurred while verifying request header token. " + ex.ToString());

                        // Only exceptions from verifyToken become Error_in_Token_verification. An
                        // exception from the config lookup above escapes to the outer catch and
                        // reaches calculateCRR, which reports PelroRio_Exception.
                        return CRRErrorCode.Error_in_Token_verification;
                    }
                }
                else
                {
                    return CRRErrorCode.Success;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every return, early failures included, so each Begin log line has a
                // matching End.
                if (oLogger != null)
                    oLogger.LogDebugMessage("End - validateHeader");
            }
        }//end of validateHeader method

        /// <summary>
        /// Logs the exception through PelroRioServiceException's constructor to the internal file,
        /// tagged "calculateCRR", without throwing it. Any error while logging is swallowed so
        /// calculateCRR can still return its failure response.
        /// </summary>
        void LogServiceException(string LoginID, Exception ex)
        {
            try
            {
                //datalog - BEGIN
                if (!string.IsNullOrEmpty(LoginID))
                {
                    // With a LoginID, the four-argument overload tags the entry with it. Otherwise
                    // the three-argument form is used. Either object is discarded, not thrown.
                    new PelroRioServiceException(ex, LogDestination.DISKFILE, "calculateCRR", LoginID);
                }
                else
                {
                    new PelroRioServiceException(ex, LogDestination.DISKFILE, "calculateCRR");
                }
                //datalog - END
            }
            catch (Exception) { }
        }//end of LogServiceException method

        /// <summary>
        /// Validates a CRR request and computes the rate. It checks the header through
        /// validateHeader, then requires a non-empty CRRCalculationRequest dictionary, which
        /// GetUCPXml turns into XML for ComputeCRRViaUCP. That step yields a noteDealID, and
        /// GetComputedCRR reads the rate back for it, so the two calls must stay in this order.
        /// Example: a valid header with an empty dictionary returns No_Data_in_Request_Body before
        /// any XML is built.
        /// </summary>
        public CRRResponse calculateCRR(CRRRequest Request)
        {
            CRRResponse oresp = null;
            Logger oLogger = null;
            try
            {
                // The response is created before any check, so every failure path has an object to
                // fill.
                oresp = new CRRResponse();

                if (Request == null)
                {
                    // No logger exists yet, so the first two failures are neither logged nor given
                    // a header.
                    return FailedResponseForCalculateCRR(oresp, null, CRRErrorCode.No_content_in_request, null);
                }

                if (Request.PelroRioRequestHeader == null)
                {
                    return FailedResponseForCalculateCRR(oresp, null, CRRErrorCode.Header_not_found, null);
                }

                var rpHdr = Request.PelroRioRequestHeader;

                // From here on the request header is echoed in the response, later failures
                // included.
                oresp.PelroRioResponseHeader = rpHdr;

                // The logger is keyed by ExternalRequestID and LoginID under the name CRRCalc. The
                // header is not validated yet, so GetLogger substitutes defaults for any blank
                // values.
                oLogger = GetLogger(rpHdr.ExternalRequestID, "CRRCalc", rpHdr.LoginID);

                if (oLogger != null)
                    oLogger.LogDebugMessage("Start - calculateCRR with parameter as " + SuitabilityCRR.ToJSONString<CRRRequest>(Request));

                // Header and token checks run before the body is examined, so a bad header is
                // reported even when the body is also missing.
                var headerErrorCode = validateHeader(Request.PelroRioRequestHeader, oLogger);
                if (headerErrorCode != CRRErrorCode.Success)
                {
                    return FailedResponseForCalculateCRR(oresp, rpHdr, headerErrorCode, oLogger);
                }

                if (Request.CRRCalculationRequest == null)
                {
                    return FailedResponseForCalculateCRR(oresp, rpHdr, CRRErrorCode.No_Request_Body, oLogger);
                }

                // A dictionary with zero keys gets its own code, distinct from the code for a null
                // body.
                if (Request.CRRCalculationRequest.Keys.Count == 0)
                {
                    return FailedResponseForCalculateCRR(oresp, rpHdr, CRRErrorCode.No_Data_in_Request_Body, oLogger);
                }

                //Log all request details
                if (oLogger != null)
                {
                    // RequestAt and MachineIP are logged here but are not among the fields
                    // validateHeader checks.
                    oLogger.LogDebugMessage("Request Details " +
                        "ExternalRequestID :" + Request.PelroRioRequestHeader.ExternalRequestID +
                        ", Entity Code :" + Request.PelroRioRequestHeader.EntityCode +
                        ", Entity ID :" + Request.PelroRioRequestHeader.EntityID.ToString() +
                        ", Requested At :" + Request.PelroRioRequestHeader.RequestAt.ToString() +
                        ", LoginID :" + Request.PelroRioRequestHeader.LoginID +
                        ", Source System :" + Request.PelroRioRequestHeader.SourceSystem +
                        ", Machine IP :" + Request.PelroRioRequestHeader.MachineIP);
                }

                int noteDealID;
                // GetUCPXml runs inside this call's argument list, so an invalid key name throws
                // here and lands in the catch. noteDealID is used only after the returned code is
                // Success.
                var ucpErrorCode = SuitabilityCRR.ComputeCRRViaUCP(GetUCPXml(Request.CRRCalculationRequest, oLogger), Request.PelroRioRequestHeader.LoginID
                    , Request.PelroRioRequestHeader.EntityID, oLogger, out noteDealID);

                if (ucpErrorCode != CRRErrorCode.Success)
                {
                    return FailedResponseForCalculateCRR(oresp, rpHdr, ucpErrorCode, oLogger);
                }

                string crr = string.Empty;
                // The rate comes back as a string and is returned unchanged, with no parsing or
                // formatting here.
                var errorCode = SuitabilityCRR.GetComputedCRR(oLogger, noteDealID, out crr);
                if (errorCode != CRRErrorCode.Success)
                {
                    return FailedResponseForCalculateCRR(oresp, rpHdr, errorCode, oLogger);
                }

                // The deal ID created by the UCP step is returned to the caller as PelroRioRefID
                // so the calculation can be traced.
                oresp.CRRCalculationResponse.PelroRioRefID = noteDealID.ToString();
                oresp.CRRCalculationResponse.CRR = crr;

                // The Success trailer is set last, after both fields. If filling them throws, the
                // catch returns PelroRio_Exception instead.
                oresp.PelroRioResponseTrailer = new Trailer(CRRAPIErrorDictionary.GetErrorInfo(CRRErrorCode.Success));


                return oresp;
            }
            catch (Exception ex)
            {

                // An exception is written to the request logger when one exists. Before GetLogger
                // has run, it goes through LogServiceException with the LoginID if a header was
                // present.
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error occurred in calculateCRR. " + ex.ToString());
                }
                else
                {
                    string loginId = String.Empty;

                    if (Request != null && Request.PelroRioRequestHeader != null)
                        loginId = Request.PelroRioRequestHeader.LoginID;

                    LogServiceException(loginId, ex);
                }

                // The header is read again from the request here, because rpHdr from the try block
                // is out of scope in the catch.
                Header rpHdr = null;
                if (Request != null && Request.PelroRioRequestHeader != null)
                    rpHdr = Request.PelroRioRequestHeader;

                // An unexpected exception is turned into a PelroRio_Exception response rather than
                // a WCF fault, so callers handle every failure through the trailer.
                return FailedResponseForCalculateCRR(oresp, rpHdr, CRRErrorCode.PelroRio_Exception, oLogger);
            }//end of catch
            finally
            {
                // Logs the end of the call on success, on failure returns and after the catch.
                if (oLogger != null)
                    oLogger.LogDebugMessage("End - calculateCRR");
            }
        }//end of calculateCRR method

        /// <summary>
        /// Returns the string from DB_GetcashReconDetails for the date and batch. There is no
        /// finally block, and failures are wrapped without a log destination.
        /// </summary>
        public string GetCashReconDetails(string ReconDate, string ReconBatch)
        {
            DB_ClientWiseportfolioHolding objRecon = new DB_ClientWiseportfolioHolding();
            try
            {
                return objRecon.DB_GetcashReconDetails(ReconDate, ReconBatch);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the closing balance string for ReconDate and ReconBatch unchanged. Failures are
        /// wrapped with LogDestination.DISKFILE.
        /// </summary>
        public string GetCashREconClosingBalance(string ReconDate, string ReconBatch)
        {
            DB_ClientWiseportfolioHolding objCRC = new DB_ClientWiseportfolioHolding();
            try
            {
                return objCRC.GetCashREconClosingBalance(ReconDate, ReconBatch);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                objCRC = null;
            }
        }
        /// <summary>
        /// Counterpart of the closing balance call for the opening balance, with the same
        /// parameters and wrapping.
        /// </summary>
        public string GetCashREconOpeningBalance(string ReconDate, string ReconBatch)
        {
            DB_ClientWiseportfolioHolding objCRO = new DB_ClientWiseportfolioHolding();
            try
            {
                return objCRO.GetCashREconOpeningBalance(ReconDate, ReconBatch);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                objCRO = null;
            }
        }

        /// <summary>
        /// Returns opening balance rows by currency for the same date and batch pair. Failures are
        /// wrapped without a log destination.
        /// </summary>
        public DC_OpeningBalCcy[] Get_OpeningBalCcy(string ReconDate, string ReconBatch)
        {
            DB_ClientWiseportfolioHolding objOpeningBalance = new DB_ClientWiseportfolioHolding();

            try
            {
                return objOpeningBalance.Get_OpeningBalCcy(ReconDate, ReconBatch).ToList<DC_OpeningBalCcy>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Forwards all seven filters unchanged, including ProductRef as a double, and returns the
        /// matching DC_ProductEvtmapping rows.
        /// </summary>
        public DC_ProductEvtmapping[] GetMandatoryDocument(string LoginUser, string Template, string segment, string OrderPlacementMode, string TransactionType, double ProductRef, string MiscConditions)
        {
            var objDC_ProductEvtmapping = new DB_ClientWiseportfolioHolding();

            try
            {


             return objDC_ProductEvtmapping.GetMandatoryDocument(LoginUser, Template, segment, OrderPlacementMode, TransactionType, ProductRef, MiscConditions).ToList<DC_ProductEvtmapping>().ToArray();

            }


            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns uploaded document rows for the user, template and NotemasterID through the data
        /// layer's GetUploadedDocuments.
        /// </summary>
        public DC_uploadedDocDetails[] GetUploadedDocuments(string LoginUser, string Template, string NotemasterID)
        {
            var objuploadedDocDetails = new DB_ClientWiseportfolioHolding();

            try
            {


                return objuploadedDocDetails.GetUploadedDocuments(LoginUser, Template, NotemasterID).ToList<DC_uploadedDocDetails>().ToArray();

            }


            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the document event rows for LoginUser as DC_EventMaster.
        /// </summary>
        public DC_EventMaster[] GetDocumentEvent(string LoginUser)
        {
            var objDocumentEvent = new DB_ClientWiseportfolioHolding();

            try
            {


                return objDocumentEvent.GetDocumentEvent(LoginUser).ToList<DC_EventMaster>().ToArray();

            }


            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns product detail rows for strNoteMasterId and strMINo through
        /// DB_USP_GetCDProdDetails.
        /// </summary>
        public DC_CDProdDetails[] GetCDRedempProdDetails(string strNoteMasterId, string strMINo)
        {
            var objProdDetails = new DB_ClientWiseportfolioHolding();

            try
            {


                return objProdDetails.DB_USP_GetCDProdDetails(strNoteMasterId, strMINo).ToList<DC_CDProdDetails>().ToArray();

            }


            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns template rows matching riskprofile and invobjective, both passed through
        /// unchanged.
        /// </summary>
        public DC_TemplateList[] GetTemplateList(string riskprofile, string invobjective)
        {
            var objTemplateList = new DB_ClientWiseportfolioHolding();

            try
            {


                return objTemplateList.GetTemplateList(riskprofile, invobjective).ToList<DC_TemplateList>().ToArray();

            }


            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns deal detail rows for strDealID as DC_CDDealDetails.
        /// </summary>
        public DC_CDDealDetails[] GetCDDealDetails(string strDealID)
        {
            var objCDDealDetails = new DB_ClientWiseportfolioHolding();

            try
            {


                return objCDDealDetails.DB_GetCDDealDetails(strDealID).ToList<DC_CDDealDetails>().ToArray();

            }


            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the bool from DB_CancelOrderCD for NoteDealID and Remark. Failures are wrapped
        /// without a log destination.
        /// </summary>
        public bool CancelOrderCD(string NoteDealID, string Remark)
        {
            var objCancelOrder = new DB_ClientWiseportfolioHolding();

            try
            {


                return objCancelOrder.DB_CancelOrderCD(NoteDealID, Remark);

            }


            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCancelOrder = null;
            }
        }
        /// <summary>
        /// Returns the bool from the data layer's InsertCustomerHodling, with UserId and
        /// GlobalServerDate passed through. Failures are wrapped without a log destination.
        /// </summary>
        public bool InsertCustomerHodling(string UserId, string EntityName, string GlobalServerDate)
        {
            var objUserBrowser = new DB_ClientWiseportfolioHolding();

            try
            {


                return objUserBrowser.InsertCustomerHodling(UserId,"",GlobalServerDate);

            }


            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns expiry order rows for EntityID and TemplateCode through GetFundsExpiryOrders.
        /// </summary>
        public DC_FundOrderExpiry[] GetFundExpiryOrders(string EntityID, string TemplateCode)
        {

            var objIPODetails = new DB_ClientWiseportfolioHolding();

            try
            {
                return objIPODetails.GetFundsExpiryOrders(EntityID, TemplateCode).ToList<DC_FundOrderExpiry>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);

            }
        }

        /// <summary>
        /// Returns the data layer's bool for expiring NoteDealID, with the entity, user and
        /// template passed through unchanged.
        /// </summary>
        public bool ExpiredFundOrder(string EntityID, string LoginUser, string TemplateCode, string NoteDealID)
        {
            var objDB = new DB_ClientWiseportfolioHolding();
            try
            {
                return objDB.ExpiredFundOrder(EntityID, LoginUser, TemplateCode,NoteDealID);
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
        }




        /// <summary>
        /// Returns rows for TypeAsset. Failures are wrapped with a string tag instead of a
        /// LogDestination.
        /// </summary>
        public DC_GenericDataContract[] GetSecuritiesList(string TypeAsset)
        {
            var objSecuritiesList = new DB_ClientWiseportfolioHolding();

            try
            {



                return objSecuritiesList.DB_GetSecuritiesList(TypeAsset).ToList<DC_GenericDataContract>().ToArray();

            }


            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetSecuritiesList");
            }
        }

        /// <summary>
        /// Despite the DB_ prefix, this is a service operation. It returns rows for LoginID,
        /// userprofileCond and mode.
        /// </summary>
        public DC_RMUpload[] DB_GetRMDetails(string LoginID, string userprofileCond, string mode)
        {
            var objDB = new DB_ClientWiseportfolioHolding();
            try
            {
                return objDB.DB_GetRMDetails(LoginID, userprofileCond, mode).ToList<DC_RMUpload>().ToArray();
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
        }
        /// <summary>
        /// Passes the whole upload array and loginID to DB_SaveRMUpload and returns its result rows
        /// as an array. The upload array is not checked here.
        /// </summary>
        public DC_RMuploadresult[] SaveRMUpload(DC_RMUpload[] DC_RMUpload, string loginID)
        {
            var objDB = new DB_ClientWiseportfolioHolding();
            try
            {
                return objDB.DB_SaveRMUpload(DC_RMUpload, loginID).ToList<DC_RMuploadresult>().ToArray();
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
        }

        /// <summary>
        /// Returns order rows for notemasterID and templateCode through DB_FillOrderDetails.
        /// </summary>
        public DC_TransferOrderDetails[] FillOrderDetails(string notemasterID, string templateCode)
        {
            var objDB = new DB_ClientWiseportfolioHolding();
            try
            {
                return objDB.DB_FillOrderDetails(notemasterID, templateCode).ToList<DC_TransferOrderDetails>().ToArray();
            }
            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException);
            }
        }

        /// <summary>
        /// Returns the bool from DB_CanceltransferTrade for TradeId, Remark and LoginID. Failures
        /// are wrapped with a string tag.
        /// </summary>
        public bool CancelTransferTrade(string TradeId, string Remark, string LoginID)
        {

            DB_ClientWiseportfolioHolding objCancelTradeDetails = new DB_ClientWiseportfolioHolding();
            try
            {

                return objCancelTradeDetails.DB_CanceltransferTrade(TradeId, Remark, LoginID);

            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, "GetTradeDetails");
            }
        }

        /// <summary>
        /// Returns the data layer's bool for NoterefID, eventcode and DGI_ID. Failures are wrapped
        /// with a string tag.
        /// </summary>
        public bool DeleteDoc_UploadDoc(string NoterefID, string eventcode, string DGI_ID)
        {

            var objDB = new DB_ClientWiseportfolioHolding();
            try
            {
                return objDB.DB_DeleteDoc_UploadDoc(NoterefID, eventcode, DGI_ID);
            }

            catch (Exception objException)
            {
                throw new PelroRioServiceException(objException, "GetTradeDetails");
            }
        }

        /// <summary>
        /// Returns deal detail rows for strDealID as DC_TBillDealDetails.
        /// </summary>
        public DC_TBillDealDetails[] GetTBillDealDetails(string strDealID)
        {
            var objTBillDealDetails = new DB_ClientWiseportfolioHolding();
            try
            {
                return objTBillDealDetails.DB_GetTBillDealDetails(strDealID).ToList<DC_TBillDealDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the bool from DB_CancelOrderTBill for NoteDealID and Remark.
        /// </summary>
        public bool CancelOrderTBill(string NoteDealID, string Remark)
        {
            var objCancelOrder = new DB_ClientWiseportfolioHolding();

            try
            {


                return objCancelOrder.DB_CancelOrderTBill(NoteDealID, Remark);

            }


            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCancelOrder = null;
            }
        }

        /// <summary>
        /// Passes LoginID, Custodian and the whole HoldingReconDataArray to
        /// DB_HoldingReconInsertUpdate and returns its bool. The array is not checked here, so null
        /// or empty input reaches the data layer.
        /// </summary>
        public bool HoldingReconInsertUpdate(string LoginID, string Custodian, HoldingReconInsertUpdateDTO[] HoldingReconDataArray)
        {
            var oDB = new DB_ClientWiseportfolioHolding();

            try
            {
                return oDB.DB_HoldingReconInsertUpdate(LoginID, Custodian, HoldingReconDataArray);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }
    }


}
