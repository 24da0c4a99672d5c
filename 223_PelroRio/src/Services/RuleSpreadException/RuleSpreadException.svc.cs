/*
 * Serves rule-exception lookup and maintenance operations as a WCF service, with every operation
 * forwarding its arguments unchanged to one shared data-provider object. Read operations take the
 * DataTable the provider returns and turn it into an array of data-contract objects through the
 * ToList extension. Some of them return null both for a null table and for a table with no rows,
 * some only for a null table, and some hand the table to ToList with no check at all. The three
 * write operations pass a grid row plus setting strings and flags to the provider and return its
 * bool result. Every operation turns any exception into a FaultException carrying the innermost
 * exception's message, and none depends on another having been called first.
 */
using System;

using System.Data;
using System.ServiceModel.Activation;
using System.ServiceModel;


using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.RuleSpreadException;
using PelroRio.Services.RuleSpread.DataContract;
namespace PelroRio.Services.RuleSpreadException
{
    /// <summary>
    /// Implements the IException service contract; the provider field is the only state, so
    /// operations share nothing beyond that provider object.
    /// </summary>
    public class RuleSpreadException : IException
    {
        #region Code To Connect to Data Provider
        /// <summary>
        /// Created together with the service object and used by every operation below; all database
        /// access in this class goes through this one instance.
        /// </summary>
        private PelroRio.Services.RuleSpread.DB_Provider.DB_Exception.DB_Exception oDB_Exception = new PelroRio.Services.RuleSpread.DB_Provider.DB_Exception.DB_Exception();
        #endregion

        #region Methods For Exception.

        /// <summary>
        /// Forwards all eleven arguments to the provider in the same order, so the provider's
        /// parameter list must be changed in step with this one. Returns null only when the
        /// provider returns a null table; a table with zero rows still goes to ToList, unlike
        /// FillCustomerControl, which maps an empty table to null.
        /// </summary>
        public DC_Select_Exception[] SelectException(string strCustomerLoadForNonLRC, string Entity_ID, string I_ProductCode, string I_DealerCode, string I_DepCcy, string I_BkCode, string I_BandMode, string strEnableAdvancedSpreadRulesFeature, string strValidateAccreditedInvestorStatusDuringDealBooking, string strValidateCustomerDormancyPeriod, bool p_blnColExists)
        {

            DataTable dtblRecObj = null;
            try
            {

                dtblRecObj = oDB_Exception.DB_Select_Exception(strCustomerLoadForNonLRC, Entity_ID, I_ProductCode, I_DealerCode, I_DepCcy, I_BkCode, I_BandMode, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strValidateCustomerDormancyPeriod, p_blnColExists);

                if (dtblRecObj != null)
                {
                    int iCount = dtblRecObj.Rows.Count;

                    // ToList maps each row of the table to a DC_Select_Exception, and ToArray
                    // turns that into the array the contract returns.
                    return dtblRecObj.ToList<DC_Select_Exception>().ToArray();
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                // GetBaseException follows the InnerException chain to its innermost exception, so
                // a database error wrapped in another exception reaches the client as the database
                // error's own message; only that message text becomes the fault reason, not the
                // exception type or stack trace.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Has three outcomes: a null table gives null, a table with zero rows also gives null, and
        /// only a table with at least one row gives an array. Callers therefore test for null
        /// rather than for an empty array.
        /// </summary>
        public DC_FillCustomerControl[] FillCustomerControl(long I_vntEntity_Id)
        {
            DataTable dtblRecObj = null;

            try
            {

                dtblRecObj = oDB_Exception.DB_FillCustomerControl(I_vntEntity_Id);
                if (dtblRecObj != null)
                {
                    if (dtblRecObj.Rows.Count > 0)
                    {
                        return dtblRecObj.ToList<DC_FillCustomerControl>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                // Same fault wrapping as SelectException: the client receives only the innermost
                // exception's message.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Uses the same null handling as SelectException: null only when the provider's table is
        /// null, while an empty table still goes to ToList.
        /// </summary>
        public DC_FillAssetsPairControl[] FillAssetsPairControl(string Code)
        {
            DataTable dtblRecObj = null;

            try
            {

                dtblRecObj = oDB_Exception.DB_FillAssetsPairControl(Code);

                if (dtblRecObj != null)
                {

                    int iCount = dtblRecObj.Rows.Count;

                    // Each row becomes one DC_FillAssetsPairControl, in the order the provider's
                    // table lists them.
                    return dtblRecObj.ToList<DC_FillAssetsPairControl>().ToArray();

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Uses the same three-way result as FillCustomerControl: null for a missing table or one
        /// with no rows, otherwise one contract object per row.
        /// </summary>
        public DC_GetAll_CustomerGroup[] GetAllCustomerGroup(long I_vntEntity_Id)
        {
            DataTable dtblRecObj = null;

            try
            {

                dtblRecObj = oDB_Exception.DB_GetAll_CustomerGroup(I_vntEntity_Id);
                if (dtblRecObj != null)
                {
                    if (dtblRecObj.Rows.Count > 0)
                    {
                        return dtblRecObj.ToList<DC_GetAll_CustomerGroup>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes the entity id as a string here, not a long, and passes the product-based tier
        /// setting through as a string for the provider to read. The table goes straight to ToList
        /// with no null or row-count check.
        /// </summary>
        public DC_FillNotionalband[] FillNotionalband(string I_vntEntity_Id, string strproduct, string strUseProductBasedNotionalTier)
        {
            try
            {

                DataTable dblRecObj = oDB_Exception.DB_FillNotionalband(I_vntEntity_Id, strproduct, strUseProductBasedNotionalTier);
                // Conversion runs inside the try, so any exception raised while mapping rows is
                // also returned to the client as a fault.
                return dblRecObj.ToList<DC_FillNotionalband>().ToArray();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Works like FillNotionalband, with the maturity tier setting in place of the notional
        /// tier setting, and it too has no null or empty check before ToList.
        /// </summary>
        public DC_FillMaturityBand[] FillMaturityBand(string I_vntEntity_Id, string strProduct, string strUseProductBasedMaturityTier)
        {
            try
            {
                DataTable dblRecObj = oDB_Exception.DB_FillMaturityBand(I_vntEntity_Id, strProduct, strUseProductBasedMaturityTier);
                return dblRecObj.ToList<DC_FillMaturityBand>().ToArray();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Fills the user list for one entity, returning null when the provider gives no table or a
        /// table with no rows.
        /// </summary>
        public DC_Fill_User_Combo[] FillUserCombo(long l_EntityID)
        {
            DataTable dtblRecObj = null;

            try
            {

                dtblRecObj = oDB_Exception.DB_Fill_User_Combo(l_EntityID);
                if (dtblRecObj != null)
                {
                    if (dtblRecObj.Rows.Count > 0)
                    {
                        return dtblRecObj.ToList<DC_Fill_User_Combo>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Counterparty list for the given entity id, using the same null-on-empty rule as
        /// FillUserCombo.
        /// </summary>
        public DC_Fill_CounterParty_Combo[] FillCounterPartyCombo(long l_EntityID)
        {
            DataTable dtblRecObj = null;

            try
            {

                dtblRecObj = oDB_Exception.DB_Fill_CounterParty_Combo(l_EntityID);
                if (dtblRecObj != null)
                {
                    if (dtblRecObj.Rows.Count > 0)
                    {
                        return dtblRecObj.ToList<DC_Fill_CounterParty_Combo>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// User-group list for one entity; as with the other combo fills, an empty result arrives
        /// as null, not as an empty array.
        /// </summary>
        public DC_Fill_UserGroup_Combo[] FillUserGroup_Combo(long l_EntityID)
        {
            DataTable dtblRecObj = null;

            try
            {

                dtblRecObj = oDB_Exception.DB_Fill_UserGroup_Combo(l_EntityID);
                if (dtblRecObj != null)
                {
                    if (dtblRecObj.Rows.Count > 0)
                    {
                        return dtblRecObj.ToList<DC_Fill_UserGroup_Combo>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Trader list for the entity; follows the same pattern of null for a missing or empty
        /// table.
        /// </summary>
        public DC_FillTrader_Combo[] FillTraderCombo(long l_EntityID)
        {
            DataTable dtblRecObj = null;

            try
            {

                dtblRecObj = oDB_Exception.DB_FillTrader_Combo(l_EntityID);
                if (dtblRecObj != null)
                {
                    if (dtblRecObj.Rows.Count > 0)
                    {
                        return dtblRecObj.ToList<DC_FillTrader_Combo>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Trader-group list for the entity, handled exactly like FillTraderCombo apart from the
        /// provider call and the contract type.
        /// </summary>
        public DC_FillTraderGroup_Combo[] FillTraderGroupCombo(long l_EntityID)
        {
            DataTable dtblRecObj = null;

            try
            {

                dtblRecObj = oDB_Exception.DB_FillTraderGroup_Combo(l_EntityID);
                if (dtblRecObj != null)
                {
                    if (dtblRecObj.Rows.Count > 0)
                    {
                        return dtblRecObj.ToList<DC_FillTraderGroup_Combo>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Login users for the entity; returns null when there are no rows, so a client that loops
        /// over the result must check for null first.
        /// </summary>
        public DC_FillLoginUser[] FillLoginUser(long l_EntityID)
        {
            DataTable dtblRecObj = null;

            try
            {

                dtblRecObj = oDB_Exception.DB_FillLoginUser(l_EntityID);
                if (dtblRecObj != null)
                {
                    if (dtblRecObj.Rows.Count > 0)
                    {
                        return dtblRecObj.ToList<DC_FillLoginUser>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Login user groups for the entity, with the same null-on-empty rule as FillLoginUser.
        /// </summary>
        public DC_FillLoginUserGroup[] FillLoginUserGroup(long l_EntityID)
        {
            DataTable dtblRecObj = null;

            try
            {

                dtblRecObj = oDB_Exception.DB_FillLoginUserGroup(l_EntityID);
                if (dtblRecObj != null)
                {
                    if (dtblRecObj.Rows.Count > 0)
                    {
                        return dtblRecObj.ToList<DC_FillLoginUserGroup>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Takes both the entity id and the book key as strings; returns null for a missing table
        /// or zero rows, otherwise one DC_FillTradeBookCode per row.
        /// </summary>
        public DC_FillTradeBookCode[] FillTradeBookCode(string I_vntEntity_Id, string I_BookKey)
        {
            DataTable dtblRecObj = null;

            try
            {

                dtblRecObj = oDB_Exception.DB_FillTradeBookCode(I_vntEntity_Id, I_BookKey);
                if (dtblRecObj != null)
                {
                    if (dtblRecObj.Rows.Count > 0)
                    {
                        return dtblRecObj.ToList<DC_FillTradeBookCode>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Looks up product codes for the given product string and converts the provider's table
        /// with no null or row-count check.
        /// </summary>
        public DC_Get_ProductCode[] GetProductCode(string strProduct)
        {
            try
            {

                DataTable dblRecObj = oDB_Exception.DB_Get_ProductCode(strProduct);
                return dblRecObj.ToList<DC_Get_ProductCode>().ToArray();

            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes the location name through unchanged; as in GetProductCode, the table goes
        /// straight to ToList.
        /// </summary>
        public DC_Get_LocationName[] Get_LocationName(string strLocationName)
        {
            try
            {

                DataTable dblRecObj = oDB_Exception.DB_Get_LocationName(strLocationName);
                return dblRecObj.ToList<DC_Get_LocationName>().ToArray();

            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no arguments, so its result depends only on what the provider reads, not on any
        /// entity or product filter.
        /// </summary>
        public DC_Get_RateSet_Details[] GetRateSetDetails()
        {
            try
            {

                DataTable dblRecObj = oDB_Exception.DB_Get_RateSet_Details();
                return dblRecObj.ToList<DC_Get_RateSet_Details>().ToArray();

            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Takes the entity id as a long, unlike FillNotionalband and FillMaturityBand, which take
        /// it as a string, and it does not check for a null or empty table.
        /// </summary>
        public DC_FillDeltaBand[] FillDeltaBand(long I_vntEntity_Id, string strproduct)
        {
            try
            {
                DataTable dblRecObj = oDB_Exception.DB_FillDeltaBand(I_vntEntity_Id, strproduct);
                return dblRecObj.ToList<DC_FillDeltaBand>().ToArray();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Filters only by entity id; there is no product argument, unlike the delta, notional and
        /// maturity band fills.
        /// </summary>
        public DC_FillTimeBand[] FillTimeBand(long I_vntEntity_Id)
        {
            try
            {

                DataTable dblRecObj = oDB_Exception.DB_FillTimeBand(I_vntEntity_Id);
                return dblRecObj.ToList<DC_FillTimeBand>().ToArray();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Hands the grid row, band mode, entity, product code and three setting strings to the
        /// provider and returns its bool exactly as given. What false means is decided by the
        /// provider, since a failure that throws arrives here as a fault, not as false.
        /// </summary>
        public bool ExceptionInsertQuoteValidityTimeData(GrdExeptionInsertUpdateColumn drproduct, string I_BandMode, long l_EntityID, string strProductCode, string strEnableAdvancedSpreadRulesFeature, string strValidateAccreditedInvestorStatusDuringDealBooking, string strShowRoutetoDealerOnRuleException)
        {
            try
            {
                bool blnReturn = oDB_Exception.DB_Exception_Insert_QuoteValidityTime_Data(drproduct, I_BandMode, l_EntityID, strProductCode, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strShowRoutetoDealerOnRuleException);

                // The provider's result is returned unchanged, so a client treats false as a
                // reported non-success and a fault as an error.
                return blnReturn;


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }




        /// <summary>
        /// I_RuleId picks the existing rule to update. The two bool flags, about whether the
        /// counterparty id and the column exist, are passed through for the provider to act on, and
        /// the argument order must match the provider's signature because several adjacent
        /// parameters share a type.
        /// </summary>
        public bool ExceptionUpdateQuoteValidityTimeData(GrdExeptionInsertUpdateColumn drproduct, int I_RuleId, string I_BandMode, long L_EntityId, string strProduct, string strEnableAdvancedSpreadRulesFeature, string strValidateAccreditedInvestorStatusDuringDealBooking, bool p_blnCouterpartyIdExists, bool p_blnColExists, string strShowRoutetoDealerOnRuleException)
        {
            try
            {
                bool blnReturn = oDB_Exception.DB_Exception_Update_QuoteValidityTime_Data(drproduct, I_RuleId, I_BandMode, L_EntityId, strProduct, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, p_blnCouterpartyIdExists, p_blnColExists, strShowRoutetoDealerOnRuleException);
                return blnReturn;


            }
            catch (Exception ex)
            {
                // Provider errors raised during the update reach the client only as the innermost
                // message, so nothing here tells a partial update apart from one that never began.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }




        /// <summary>
        /// Identifies the row to delete by the string I_QVTID along with the grid row and band
        /// mode, and returns the provider's bool unchanged.
        /// </summary>
        public bool DeleteExceptionQuoteValidityTime(GrdExeptionInsertUpdateColumn drproduct, long l_EntityId, string I_QVTID, string I_BandMode)
        {
            try
            {

                bool blnReturn = oDB_Exception.DB_Delete_Exception_QuoteValidityTime(drproduct, l_EntityId, I_QVTID, I_BandMode);
                return blnReturn;


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no arguments; returns null when the provider gives no table or a table with no
        /// rows, otherwise one DC_FillAssetsControl per row.
        /// </summary>
        public DC_FillAssetsControl[] FillAssetsControl()
        {
            DataTable dtblRecObj = null;

            try
            {

                dtblRecObj = oDB_Exception.DB_FillAssetsControl();
                if (dtblRecObj != null)
                {
                    if (dtblRecObj.Rows.Count > 0)
                    {
                        return dtblRecObj.ToList<DC_FillAssetsControl>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Calls the provider method named DB_DealerType, whose name does not follow the DB_Fill
        /// prefix, and returns null for a missing or empty table.
        /// </summary>
        public DC_FillDealerType[] FillDealerType()
        {
            DataTable dtblRecObj = null;

            try
            {

                dtblRecObj = oDB_Exception.DB_DealerType();
                if (dtblRecObj != null)
                {
                    if (dtblRecObj.Rows.Count > 0)
                    {
                        // Only reached when the table has at least one row, so a non-null result
                        // from this operation is never an empty array.
                        return dtblRecObj.ToList<DC_FillDealerType>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion

    }
}
