/*
 * Exposes attach-account operations (deal details, deal product types, settlement instructions,
 * account types, account number lists, settlement data and currencies) by passing each call's
 * arguments unchanged to one DB_AttachAccount instance. Methods that read a DataTable convert its
 * rows into an array of the matching DC_ data-contract type through the ToList extension, or
 * return null when the data layer returns null. Save methods and the settlement-data methods
 * return the data layer's result as is. No call needs another to run first, but the list-returning
 * methods all write to one shared table field.
 */
#region using
using System;
using System.Data;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.AttachAccount.Class;
using PelroRio.Services.AttachAccount.Class.DataContract;
using PelroRio.Services.AttachAccount.Class.DB_Class;

#endregion using

namespace PelroRio.Services.AttachAccount
{
    /// <summary>
    /// Service facade: every method delegates to DB_AttachAccount and converts any exception into a
    /// PelroRioServiceException logged to file, so callers only ever see that one exception type.
    /// </summary>
    public class AttachAccountService : IAttachAccount
    {
        /// <summary>
        /// Working table shared by every list-returning method on this instance; each call
        /// overwrites it before converting, so it holds nothing that outlives a call.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Created once per service instance in the constructor; because it is public, code holding
        /// the service can swap it, and every method then uses the replacement.
        /// </summary>
        public DB_AttachAccount objDB_AttachAccount;
        public AttachAccountService()
        {
            objDB_AttachAccount = new DB_AttachAccount();
        }

        #region Public Methods
        /// <summary>
        /// Returns the deal's rows as DC_Get_Deal_Details, filtered by the entity ids passed as one
        /// comma-separated string, which is forwarded unparsed.
        /// </summary>
        public DC_Get_Deal_Details[] Get_Deal_Details(long lngDealNo, string g_EntityIdListCSVString)
        {
            try
            {
                dt = new DataTable("DUMMY");
                dt = objDB_AttachAccount.Get_Deal_Details(lngDealNo, g_EntityIdListCSVString);
                // A null table from the data layer comes back as null, not as an empty array, so
                // callers must check for null before indexing or looping.
                if (dt != null)
                    return dt.ToList<DC_Get_Deal_Details>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                // The original exception is wrapped rather than rethrown, so callers catch
                // PelroRioServiceException, not database or conversion exceptions.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Takes the deal number as a string, unlike Get_Deal_Details, which takes a long; the
        /// value goes to the data layer unconverted.
        /// </summary>
        public DC_Get_DealsProdType[] Get_DealsProdType(string I_strDealNo)
        {
            try
            {
                dt = new DataTable("DUMMY");
                dt = objDB_AttachAccount.Get_DealsProdType(I_strDealNo);
                if (dt != null)
                    return dt.ToList<DC_Get_DealsProdType>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Receives six current account type and number pairs, then the six previous pairs, then
        /// the login id; all are positional strings, so swapping any two arguments silently saves
        /// the wrong accounts.
        /// </summary>
        public bool Save_AttAcc_Details(long lngDealNo, string strACCType1, string strACCNo1, string strACCType2, string strACCNo2, string strACCType3, string strACCNo3, string strACCType4, string strACCNo4, string strACCType5, string strACCNo5, string strACCType6, string strACCNo6, string old_strACCType1, string old_strACCNo1, string old_strACCType2, string old_strACCNo2, string old_strACCType3, string old_strACCNo3, string old_strACCType4, string old_strACCNo4, string old_strACCType5, string old_strACCNo5, string old_strACCType6, string old_strACCNo6, string strLoginID)
        {
            try
            {
                // The boolean comes straight from the data layer; this method adds no check of its
                // own on the pairs.
                return objDB_AttachAccount.Save_AttAcc_Details(lngDealNo, strACCType1, strACCNo1, strACCType2, strACCNo2, strACCType3, strACCNo3, strACCType4, strACCNo4, strACCType5, strACCNo5, strACCType6, strACCNo6, old_strACCType1, old_strACCNo1, old_strACCType2, old_strACCNo2, old_strACCType3, old_strACCNo3, old_strACCType4, old_strACCNo4, old_strACCType5, old_strACCNo5, old_strACCType6, old_strACCNo6, strLoginID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Looks up settlement instruction rows for a customer, filtered by product, direction,
        /// currency, default flag and account type, and maps them to DC_Get_SI_Details.
        /// </summary>
        public DC_Get_SI_Details[] Get_SI_Details(long I_lngCustomerID, string I_strProduct, string I_strDirection, string I_strCurrency, string I_strDefault, string I_strAcType)
        {
            try
            {
                dt = new DataTable("DUMMY");
                dt = objDB_AttachAccount.Get_SI_Details(I_lngCustomerID, I_strProduct, I_strDirection, I_strCurrency, I_strDefault, I_strAcType);
                if (dt != null)
                    return dt.ToList<DC_Get_SI_Details>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Passes the visibility pattern string, entity id and account-code source unchanged and
        /// maps the result rows to DC_Get_ACType_By_Visibility_Bitmap.
        /// </summary>
        public DC_Get_ACType_By_Visibility_Bitmap[] Get_ACType_By_Visibility_Bitmap(string strVisibilityPattern, long lngEntityID, string ACCodeSource)
        {
            try
            {
                dt = new DataTable("DUMMY");
                dt = objDB_AttachAccount.Get_ACType_By_Visibility_Bitmap(strVisibilityPattern, lngEntityID, ACCodeSource);
                if (dt != null)
                    return dt.ToList<DC_Get_ACType_By_Visibility_Bitmap>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Returns the account numbers for the dropdown as DC_getAccountNos, built from the
        /// customer, an account number and the SIRule value.
        /// </summary>
        public DC_getAccountNos[] Fill_AC_No_DropDown(string mCustomer, string strAcNo, string SIRule)
        {
            try
            {
                dt = new DataTable("DUMMY");
                dt = objDB_AttachAccount.Fill_AC_No_DropDown(mCustomer, strAcNo, SIRule);
                if (dt != null)
                    return dt.ToList<DC_getAccountNos>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Unlike Save_AttAcc_Details, takes all its values in one DC_Save_DealsAccounts object and
        /// hands that object to the data layer as is.
        /// </summary>
        public bool DB_Save_DealsAccounts(DC_Save_DealsAccounts objDC)
        {
            try
            {
                return objDB_AttachAccount.DB_Save_DealsAccounts(objDC);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        #region DC_SSI_Data
        /// <summary>
        /// The flag parameters come in a different order here than in the four Get_CcyCr methods
        /// below: AllowPopup, DefFound, the editable string, then CCYFound. Check the order when
        /// editing calls, because two bool arguments swapped by mistake still compile.
        /// </summary>
        public DC_SSI_Data_With_Flags get_CcyDr_Data(string strCustomerID, string ccyPair, string strAllowIndividualSettlementInfoVerification, bool AllowPopup, bool DefFound, string strAllowDefaultSSIEditable, bool CCYFound)
        {
            try
            {
                return objDB_AttachAccount.get_CcyDr_Data(strCustomerID, ccyPair, strAllowIndividualSettlementInfoVerification, AllowPopup, DefFound, strAllowDefaultSSIEditable, CCYFound);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// This method and the three below share one signature and pass it through in the same
        /// order: the editable string, then AllowPopup, CCYFound, DefFound; they differ only in
        /// which data-layer method they call.
        /// </summary>
        public DC_SSI_Data_With_Flags Get_CcyCrOr_Data(string strCustomerID, string mProductType, string SettlementType, string OptinType, string Ccypair, string strAllowIndividualSettlementInfoVerification, string strAllowDefaultSSIEditable, bool AllowPopup, bool CCYFound, bool DefFound)
        {
            try
            {
                return objDB_AttachAccount.Get_CcyCrOr_Data(strCustomerID, mProductType, SettlementType, OptinType, Ccypair, strAllowIndividualSettlementInfoVerification, strAllowDefaultSSIEditable, AllowPopup, CCYFound, DefFound);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        public DC_SSI_Data_With_Flags Get_CcyCrAlt_Data(string strCustomerID, string mProductType, string SettlementType, string OptinType, string Ccypair, string strAllowIndividualSettlementInfoVerification, string strAllowDefaultSSIEditable, bool AllowPopup, bool CCYFound, bool DefFound)
        {
            try
            {
                return objDB_AttachAccount.Get_CcyCrAlt_Data(strCustomerID, mProductType, SettlementType, OptinType, Ccypair, strAllowIndividualSettlementInfoVerification, strAllowDefaultSSIEditable, AllowPopup, CCYFound, DefFound);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        public DC_SSI_Data_With_Flags Get_CcyCrAltInt_Data(string strCustomerID, string mProductType, string SettlementType, string OptinType, string Ccypair, string strAllowIndividualSettlementInfoVerification, string strAllowDefaultSSIEditable, bool AllowPopup, bool CCYFound, bool DefFound)
        {
            try
            {
                return objDB_AttachAccount.Get_CcyCrAltInt_Data(strCustomerID, mProductType, SettlementType, OptinType, Ccypair, strAllowIndividualSettlementInfoVerification, strAllowDefaultSSIEditable, AllowPopup, CCYFound, DefFound);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        public DC_SSI_Data_With_Flags Get_CcyCrAltOddInt_Data(string strCustomerID, string mProductType, string SettlementType, string OptinType, string Ccypair, string strAllowIndividualSettlementInfoVerification, string strAllowDefaultSSIEditable, bool AllowPopup, bool CCYFound, bool DefFound)
        {
            try
            {
                return objDB_AttachAccount.Get_CcyCrAltOddInt_Data(strCustomerID, mProductType, SettlementType, OptinType, Ccypair, strAllowIndividualSettlementInfoVerification, strAllowDefaultSSIEditable, AllowPopup, CCYFound, DefFound);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        #endregion

        /// <summary>
        /// Returns the data layer's string for the customer and the given account numbers, passed
        /// as one string; this method neither parses nor checks its format.
        /// </summary>
        public string GetCurrencies(string strCustomerID, string strACNos)
        {
            try
            {
                return objDB_AttachAccount.GetCurrencies(strCustomerID, strACNos);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        #endregion Public Methods
    }
}
