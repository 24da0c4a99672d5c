/*
 * Exposes special-spread data to service callers by forwarding each request to one DB_Spreads
 * instance and turning its DataTable results into typed arrays. Read methods call the matching
 * DB_Spreads method, then map rows with the ToList extension into contract objects. Write methods
 * return the bool from DB_Spreads unchanged. Every public method catches any exception and
 * rethrows a FaultException carrying only the innermost exception's message, so callers see a
 * fault instead of the raw error. Flag strings such as the advanced-rules and bank-staff settings
 * are never read here, only passed along, and direct and maker-checker variants of insert, update
 * and delete sit side by side.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System.Linq;
using PelroRio.DataContracts.RuleSpread.SpecialSpreadContract;
using PelroRio.DataContract.RulesAndSpread.Rules_And_Spreads;
using PelroRio.Services.RuleSpread.SpecialSpread;
using PelroRio.Services.RuleSpread.SpecialSpread.DB_Provider;
using System.ServiceModel;

namespace PelroRio.Services.RuleSpread.SpecialSpread
{
    /// <summary>
    /// Implements ISpreads and holds no state besides the data-access object, so each call depends
    /// only on its own arguments and on DB_Spreads.
    /// </summary>
    public class Spreads : ISpreads
    {
        /// <summary>
        /// Set once in the constructor and used by every method. It is never reassigned afterward,
        /// so all calls on one Spreads object go through the same DB_Spreads instance.
        /// </summary>
        private DB_Spreads ODB;

        /// <summary>
        /// Builds the data-access object up front, so no method needs to check ODB for null before
        /// using it.
        /// </summary>
        public Spreads()
        {
            ODB = new DB_Spreads();
        }

        /// <summary>
        /// Returns special-spread rows filtered by the optional I_EntityId, I_ProductCode,
        /// I_DealerCode, I_DepCcy, I_BkCode and I_CustCode values, each defaulting to an empty
        /// string when omitted. The four leading flag strings and the three RULSPR flags go to
        /// DB_Spreads in the same order they arrive. Unlike DB_Get_CustomerIDType, a non-null table
        /// with zero rows is still mapped rather than turned into null.
        /// </summary>
        public DB_Get_SplSpread_Data[] DB_Get_SplSpread_Data(string I_strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string I_EntityId = "", string I_ProductCode = "", string I_DealerCode = "", string I_DepCcy = "", string I_BkCode = "", string I_CustCode = "", string strRULSPR_ShowAdditionalColumn = "", string strRULSPR_ShowCustDirection = "", string strRULSPR_HideBidAskSpread = "")
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_SplSpread_Data(I_strEnableAdvancedSpreadRulesFeature, strSpecialSpreadBasedOnType, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, I_EntityId, I_ProductCode, I_DealerCode, I_DepCcy, I_BkCode, I_CustCode, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread);
                if (dt != null)
                {
                    int rowCount = dt.Rows.Count;
                    return dt.ToList<DB_Get_SplSpread_Data>().ToArray();
                }
                else
                {
                    return dt.ToList<DB_Get_SplSpread_Data>().ToArray();
                }
            }
            catch (Exception ex)
            {
                // GetBaseException walks InnerException down to the innermost exception. If a
                // SqlException were wrapped in another exception, the fault text would be the
                // SqlException message. The original exception type and stack trace are not sent
                // to the caller; only the message string is.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Lists customer ID types for one entity. Both a null table and a table with zero rows
        /// produce null, so callers must null-check instead of testing for an empty array. For
        /// example, an entity with no matching rows yields null, not a zero-length array.
        /// </summary>
        public DB_Get_CustomerIDType[] DB_Get_CustomerIDType(long I_lngEntityId)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_CustomerIDType(I_lngEntityId);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DB_Get_CustomerIDType>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Follows the same null-on-empty rule as DB_Get_CustomerIDType, mapping dealer-group rows
        /// for the given entity.
        /// </summary>
        public DB_Get_DealerGroup[] DB_Get_DealerGroup(long I_lngEntityId)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_DealerGroup(I_lngEntityId);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DB_Get_DealerGroup>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Maps RelPackageCode rows for the entity. When the table is non-null, the array is built
        /// even from zero rows, so this method, unlike DB_Get_DealerGroup, does not turn an empty
        /// result into null.
        /// </summary>
        public DB_Get_RelPackageCode[] DB_Get_RelPackageCode(long I_lngEntityId)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_RelPackageCode(I_lngEntityId);
                if (dt != null)
                {
                    int rowCount = dt.Rows.Count;
                    return dt.ToList<DB_Get_RelPackageCode>().ToArray();
                }
                else
                {
                    return dt.ToList<DB_Get_RelPackageCode>().ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Direct insert path: the bool comes straight from DB_Spreads.DB_Insert_SpecialSpread.
        /// Nearly every argument is a string, so the order here must match the DB_Spreads signature
        /// exactly, because swapping two flag arguments would still compile. strUser and strIPAdd
        /// are forwarded with the rest.
        /// </summary>
        public bool DB_Insert_SpecialSpread(long l_EntityID, SpreadDetails drproduct, string strproductcode, string strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strUser, string strIPAdd, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            try
            {
                return ODB.DB_Insert_SpecialSpread(l_EntityID, drproduct, strproductcode, strEnableAdvancedSpreadRulesFeature, strSpecialSpreadBasedOnType, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Updates the spread identified by I_SpreadID. The entity is passed both as l_EntityId (a
        /// long) and as strEntityID (a string), and neither is checked against the other here.
        /// </summary>
        public bool DB_Update_SpecialSpread(SpreadDetails drproduct, int I_SpreadID, long l_EntityId, string strproductCode, string strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strUser, string strIPAdd, string strEntityID, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            try
            {
                return ODB.DB_Update_SpecialSpread(drproduct, I_SpreadID, l_EntityId, strproductCode, strEnableAdvancedSpreadRulesFeature, strSpecialSpreadBasedOnType, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, strEntityID, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// The argument order differs here: strSpecialSpreadBasedOnType comes before
        /// strEnableAdvancedSpreadRulesFeature, the reverse of insert and update, and it is
        /// forwarded in that same order. Callers copying an insert call must therefore reorder
        /// these two strings.
        /// </summary>
        public bool DB_Delete_SpecialSpread(int I_SpreadID, long l_EntityId, SpreadDetails drproduct, string strUser, string strIPAdd, string strSpecialSpreadBasedOnType, string strEnableAdvancedSpreadRulesFeature, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            try
            {
                return ODB.DB_Delete_SpecialSpread(I_SpreadID, l_EntityId, drproduct, strUser, strIPAdd, strSpecialSpreadBasedOnType, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Takes no arguments and returns GetDataVal rows mapped from the table. It returns null
        /// only when DB_Spreads returns no table; a table with zero rows is mapped rather than
        /// replaced by null.
        /// </summary>
        public GetDataVal[] DB_GetAuthSign()
        {
            DataTable dt = new DataTable("dtAuthSign");
            try
            {
                dt = ODB.DB_GetAuthSign();
                if (dt != null)
                {
                    int rowCount = dt.Rows.Count;
                    return dt.ToList<GetDataVal>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Fills the asset or pair control. The ShowOnlyCurrencyOnSpecialSpread setting is passed
        /// through as a string and not checked here. A null table and a table with zero rows both
        /// give null.
        /// </summary>
        public FillAssetsPairControlResponse[] DB_FillAssetsControl(string ShowOnlyCurrencyOnSpecialSpread)
        {
            DataTable dt = new DataTable("dtCode");
            try
            {
                dt = ODB.DB_FillAssetsControl(ShowOnlyCurrencyOnSpecialSpread);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<FillAssetsPairControlResponse>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Reads customer types for an entity and the i_strACType value, returning null for a null
        /// table or zero rows. The parameter is named I_intEntityId but is a long, matching the
        /// other entity lookups.
        /// </summary>
        public misc[] DB_Read_Customer_Types(long I_intEntityId, string i_strACType)
        {
            DataTable dt = new DataTable("dtMisc");
            try
            {
                dt = ODB.DB_Read_Customer_Types(I_intEntityId, i_strACType);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<misc>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Asks DB_Spreads whether ColumnName exists in TableName within the database chosen by the
        /// DBN value, and returns the answer as-is. A failing lookup raises a fault rather than
        /// returning false.
        /// </summary>
        public bool IsColumnExist(string TableName, string ColumnName, DBN DbName)
        {
            try
            {
                return ODB.IsColumnExist(TableName, ColumnName, DbName);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Lists product codes and names for the given mode. A null table or zero rows give null,
        /// the same as the other lookup lists.
        /// </summary>
        public Product_code_name[] DB_ProductCode_Mode_based(string mode)
        {
            DataTable Pcode = new DataTable();
            try
            {
                Pcode = ODB.DB_ProductCode_Mode_based(mode);
                if (Pcode != null)
                {
                    if (Pcode.Rows.Count > 0)
                    {
                        return Pcode.ToList<Product_code_name>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Takes the same arguments in the same order as DB_Get_SplSpread_Data and maps to the same
        /// row type. It reads through DB_GetSpreadData_ModeBased_CommonData instead, so which rows
        /// come back depends on that data-access method.
        /// </summary>
        public DB_Get_SplSpread_Data[] DB_GetSpreadData_ModeBased_CommonData(string I_strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string I_EntityId = "", string I_ProductCode = "", string I_DealerCode = "", string I_DepCcy = "", string I_BkCode = "", string I_CustCode = "", string strRULSPR_ShowAdditionalColumn = "", string strRULSPR_ShowCustDirection = "", string strRULSPR_HideBidAskSpread = "")
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_GetSpreadData_ModeBased_CommonData(I_strEnableAdvancedSpreadRulesFeature, strSpecialSpreadBasedOnType, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, I_EntityId, I_ProductCode, I_DealerCode, I_DepCcy, I_BkCode, I_CustCode, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread);
                if (dt != null)
                {
                    int rowCount = dt.Rows.Count;
                    return dt.ToList<DB_Get_SplSpread_Data>().ToArray();
                }
                else
                {
                    return dt.ToList<DB_Get_SplSpread_Data>().ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Maker-checker insert: takes the same arguments in the same order as
        /// DB_Insert_SpecialSpread and forwards them to the maker-checker insert in DB_Spreads. The
        /// returned bool is passed back unchanged.
        /// </summary>
        public bool DB_Insert_SpecialSpread_MakerChecker(long l_EntityID, SpreadDetails drproduct, string strproductcode, string strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strUser, string strIPAdd, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            try
            {
                return ODB.DB_Insert_SpecialSpread_MakerChecker(l_EntityID, drproduct, strproductcode, strEnableAdvancedSpreadRulesFeature, strSpecialSpreadBasedOnType, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Unlike DB_Update_SpecialSpread, this method takes no spread ID, so DB_Spreads must
        /// choose the row to change from the SpreadDetails and entity values alone.
        /// </summary>
        public bool DB_Update_SpecialSpread_MakerChecker(SpreadDetails drproduct, long l_EntityId, string strproductCode, string strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strUser, string strIPAdd, string strEntityID, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            try
            {
                return ODB.DB_Update_SpecialSpread_MakerChecker(drproduct, l_EntityId, strproductCode, strEnableAdvancedSpreadRulesFeature, strSpecialSpreadBasedOnType, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, strEntityID, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Reads maker-checker audit rows for one entity and product code into the same
        /// DB_Get_SplSpread_Data shape as the main read. The entity ID here is an int, while most
        /// other methods take a long.
        /// </summary>
        public DB_Get_SplSpread_Data[] DB_Get_Spread_Audit_Details_Makerchecker(int entity_ID, string product_code)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_Spread_Audit_Details_Makerchecker(entity_ID, product_code);
                if (dt != null)
                {
                    int rowCount = dt.Rows.Count;
                    return dt.ToList<DB_Get_SplSpread_Data>().ToArray();
                }
                else
                {
                    return dt.ToList<DB_Get_SplSpread_Data>().ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Reject and approve take an array of SpreadDetails rather than one record, so a single
        /// call covers several records. The array, including its length, is handed to DB_Spreads
        /// without inspection.
        /// </summary>
        public bool DB_Reject_status_MakerChecker(SpreadDetails[] drproduct, long l_EntityId, string strproductCode, string strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strUser, string strIPAdd, string strEntityID, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            try
            {
                return ODB.DB_Reject_status_MakerChecker(drproduct, l_EntityId, strproductCode, strEnableAdvancedSpreadRulesFeature, strSpecialSpreadBasedOnType, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, strEntityID, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Mirrors DB_Reject_status_MakerChecker argument for argument; only the DB_Spreads method
        /// it calls differs.
        /// </summary>
        public bool DB_Approve_Status_MakerChecker(SpreadDetails[] drproduct, long l_EntityId, string strproductCode, string strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strUser, string strIPAdd, string strEntityID, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            try
            {
                return ODB.DB_Approve_Status_MakerChecker(drproduct, l_EntityId, strproductCode, strEnableAdvancedSpreadRulesFeature, strSpecialSpreadBasedOnType, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, strEntityID, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Keeps the same argument order as DB_Delete_SpecialSpread, with the based-on type before
        /// the advanced-rules flag, and forwards the arguments to the maker-checker delete in
        /// DB_Spreads.
        /// </summary>
        public bool DB_Delete_SpecialSpread_MakerChecker(int I_SpreadID, long l_EntityId, SpreadDetails drproduct, string strUser, string strIPAdd, string strSpecialSpreadBasedOnType, string strEnableAdvancedSpreadRulesFeature, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            try
            {
                return ODB.DB_Delete_SpecialSpread_MakerChecker(I_SpreadID, l_EntityId, drproduct, strUser, strIPAdd, strSpecialSpreadBasedOnType, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
