/*
 * Serves the calls declared by ISSIVerification by passing each one to the DB_SSIVerification
 * object created in the constructor. Query methods turn the returned DataTable into a typed array
 * through the ToList<T> extension from ExtendedMethods and then ToArray. The two update methods
 * return the data layer's bool unchanged. Any exception from the data layer or the conversion is
 * wrapped in PelroRioServiceException, with LogDestination.DISKFILE everywhere except
 * DB_Get_Customer_Details. Nothing is validated here, so arguments reach the SQL builder exactly
 * as the caller sent them.
 */
using System;
using System.Linq;
using PelroRio.Services.SSIVerification.Class.DataContract;
using PelroRio.Services.SSIVerification.Class.DB_Class;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.SSIVerification.Class.Service
{
    class SSIVerification : ISSIVerification
    {
        /// <summary>
        /// Data-access object set in the constructor; every method routes through it.
        /// </summary>
        public DB_SSIVerification ObjDB_SSIVerification;
        public SSIVerification()
        {
            ObjDB_SSIVerification = new DB_SSIVerification();
        }
        public DC__Get_VerifiedSSI_Cust_Records[] Get_VerifiedSSI_Cust_Records(string I_Cust_Status, string I_EntityID)
        {
           
            try
            {
                // The status is passed through untouched; the data layer builds a query only for
                // the exact trimmed values "Verified" and "Unverified".
                return ObjDB_SSIVerification.Get_VerifiedSSI_Cust_Records(I_Cust_Status, I_EntityID).ToList<DC__Get_VerifiedSSI_Cust_Records>().ToArray();

            }
            catch (Exception ex)
            {
                // Every failure, including SQL errors the data layer rethrows, is wrapped before
                // it leaves the service.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        public DC__Get_Asset[] Get_Asset()
        {

            try
            {
                // When no FX code is active, Get_Asset gives null rather than an empty table, and
                // that null is what reaches ToList here; the same holds for the product,
                // account-type, customer-name and securities lookups below.
                return ObjDB_SSIVerification.Get_Asset().ToList<DC__Get_Asset>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        public DC__Fill_ProductCode[] Fill_ProductCode()
        {

            try
            {
                return ObjDB_SSIVerification.Fill_ProductCode().ToList<DC__Fill_ProductCode>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        public DC__Fill_AccType[] DB_Get_Account_Type(string I_Acc_Source, string I_EntityID)
        {

            try
            {
                // With I_Acc_Source "OLD" the data layer reads the lookup table, which supplies no
                // Visibility_Map column.
                return ObjDB_SSIVerification.DB_Get_Account_Type(I_Acc_Source, I_EntityID).ToList<DC__Fill_AccType>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        public DC__Get_Verified_Unverified_SSI_Details[] DB_Get_Verified_Unverified_SSI_Details(string I_CustomerId, string I_Currency, string I_Product, string I_Direction, string I_Active, string I_VerifySI, string I_strVerifyFlag, bool Chk_Rejected)
        {

            try
            {
                // Empty or "ALL" switches off the currency, product and direction filters, and
                // "-1" the activation filter; the data layer trims every string argument, so a
                // null one throws there before any query runs.
                return ObjDB_SSIVerification.DB_Get_Verified_Unverified_SSI_Details(I_CustomerId, I_Currency, I_Product, I_Direction, I_Active, I_VerifySI, I_strVerifyFlag, Chk_Rejected).ToList<DC__Get_Verified_Unverified_SSI_Details>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        public DC__Get_CustomerName[] DB_Get_CustomerName(string Customer_ID)
        {

            try
            {
                return ObjDB_SSIVerification.DB_Get_CustomerName(Customer_ID).ToList<DC__Get_CustomerName>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        public DC__FillSecurities[] Get_Securities()
        {

            try
            {
                return ObjDB_SSIVerification.Get_Securities().ToList<DC__FillSecurities>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        public bool Update_SSIVerify(string strID, string strAppUser, string strverify)
        {
            try
            {
                // The data layer updates by InstructionID and returns ExecuteSQL's bool, which is
                // passed on as is.
                if (ObjDB_SSIVerification.Update_SSIVerify(strID, strAppUser, strverify))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }


        public bool Update_SSIReject(string strID, string strAppUser, string strRejectedYN, string strRejectedReason)
        {
            try
            {
                // Verified_YN stays as it was; the instruction still leaves the unverified
                // customer list, because that query requires rejected_yn to be NULL.
                if (ObjDB_SSIVerification.Update_SSIReject(strID, strAppUser, strRejectedYN, strRejectedReason))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }


        public Get_Customer_Details[] DB_Get_Customer_Details(string I_CustomerID, string I_EntityID)
        {

            try
            {
                // Here the data layer returns the table even when it has no rows.
                return ObjDB_SSIVerification.DB_Get_Customer_Details(I_CustomerID, I_EntityID).ToList<Get_Customer_Details>().ToArray();

            }
            catch (Exception ex)
            {
                // Uses the constructor without a LogDestination, unlike the other methods of this
                // class.
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
