/*
 * Serves the fixing screens: maturity dates, pending, preview and processed grids, pivoted and
 * user-defined field data, reference index values and locked deals, plus the status, rate and
 * product calls behind them. Every method forwards its arguments to one DB_UCP_Fixing held in the
 * private oDB property, which the constructor fills, so all calls share that provider for the life
 * of the service object. Methods that return rows convert the provider's result to a contract
 * array with the ToList extension, while flag and string methods return the provider's value as it
 * is. Failures from the provider or from the conversion are wrapped in PelroRioServiceException.
 */
using System;
using System.Collections;
using System.Data;
using PelroRio.DataContracts.UCP_Fixing;
using PelroRio.DataContracts.UCPCTRL_Saving_DataContract;
using PelroRio.DB_Provider.UCP_Fixing;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.UCP_Fixing;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.UCP_Fixing
{
    /// <summary>
    /// Service facade over DB_UCP_Fixing; every failure is wrapped in PelroRioServiceException.
    /// </summary>
    public class UCP_Fixing : IUCP_Fixing
    {

        /// <summary>
        /// This is a private auto-property rather than a field, so nothing outside the class can
        /// replace the provider after construction.
        /// </summary>
        private DB_UCP_Fixing oDB { set; get; }

        public UCP_Fixing()
        {
            oDB = new DB_UCP_Fixing();
        }

        public PelroRio.DataContracts.UCP_Fixing.Trade_Maturity_Date[] Get_Trade_Maturity_Date_Fixing(string sNMId)
        {
            DataTable dt;
            try
            {
                dt = new DataTable();
                return oDB.DB_Get_Trade_Maturity_Date(sNMId).ToList<PelroRio.DataContracts.UCP_Fixing.Trade_Maturity_Date>().ToArray();


            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The pending, preview and processed grids take the same request and look-and-feel scheme
        /// and return the same UCP_Fixing_data contract; they differ only in which provider query
        /// they call.
        /// </summary>
        public PelroRio.DataContracts.UCP_Fixing.UCP_Fixing_data[] Get_Pending_Grid_Data(Input_RequestData oReq, string ShowLookAndFeelScheme)
        {
            DataTable dt;
            try
            {
                dt = new DataTable();
                return oDB.DB_Get_Pending_Grid_Data(oReq, ShowLookAndFeelScheme).ToList<PelroRio.DataContracts.UCP_Fixing.UCP_Fixing_data>().ToArray(); ;


            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public PelroRio.DataContracts.UCP_Fixing.UCP_Fixing_data[] Get_Preview_Grid_Data(Input_RequestData oReq, string ShowLookAndFeelScheme)
        {
            DataTable dt;
            try
            {
                dt = new DataTable();
                return oDB.DB_Get_Preview_Grid_Data(oReq, ShowLookAndFeelScheme).ToList<PelroRio.DataContracts.UCP_Fixing.UCP_Fixing_data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        //processed_data
        public PelroRio.DataContracts.UCP_Fixing.UCP_Fixing_data[] Get_Processed_Grid_Data(Input_RequestData oReq, string ShowLookAndFeelScheme)
        {
            try
            {

                DataTable dt = new DataTable();
                return oDB.DB_Get_Processed_Grid_Data(oReq, ShowLookAndFeelScheme).ToList<PelroRio.DataContracts.UCP_Fixing.UCP_Fixing_data>().ToArray();


            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);

            }

        }
        /// <summary>
        /// The three ArrayLists are forwarded without any checks, so nothing here verifies that
        /// chklist, List_name and List_dataType line up or are non-null.
        /// </summary>
        public PelroRio.DataContracts.UCP_Fixing.UCP_Pivotedata[] Get_Pivotedata(string tablename, string temp_ID, string srno, ArrayList chklist, ArrayList List_name, ArrayList List_dataType)
        {

            try
            {
                DataTable lDT_Pivotdata;
                lDT_Pivotdata = new DataTable();
                return oDB.DB_Get_Pivotedata(tablename, temp_ID, srno, chklist, List_name, List_dataType).ToList<PelroRio.DataContracts.UCP_Fixing.UCP_Pivotedata>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);

            }

        }

        /// <summary>
        /// Returns the provider's flag unchanged. A false result is not turned into an exception,
        /// so callers must test it.
        /// </summary>
        public Boolean UpdateStatus(string strRSId, string strMode)
        {
            try
            {
                return oDB.DB_UpdateStatus(strRSId, strMode);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// PelroRio_Update_DCF_For_Rule and USP_Update_DCF_For_Rule_ACCRUAL take identical
        /// arguments, with the fixing date and events passed as strings. No parsing happens here,
        /// so the provider receives the text exactly as sent.
        /// </summary>
        public Boolean PelroRio_Update_DCF_For_Rule(String Note_Master_ID, String strfixingdate, String StrEvents, string ShowLookAndFeelScheme)
        {
            Boolean ind_falg;
            try
            {
                ind_falg = oDB.PelroRio_Update_DCF_For_Rule(Note_Master_ID, strfixingdate, StrEvents, ShowLookAndFeelScheme);
                return ind_falg;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);

            }
        }

        public Boolean USP_Update_DCF_For_Rule_ACCRUAL(String Note_Master_ID, String strfixingdate, String StrEvents, string ShowLookAndFeelScheme)
        {
            Boolean ind_falg;
            try
            {
                ind_falg = oDB.USP_Update_DCF_For_Rule_ACCRUAL(Note_Master_ID, strfixingdate, StrEvents, ShowLookAndFeelScheme);
                return ind_falg;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);

            }
        }

        /// <summary>
        /// The empty initial value never reaches a caller through a failure, because the catch
        /// always throws. The returned string is whatever the provider gave back, null included.
        /// </summary>
        public String Get_productID(string dealNo)
        {
            String msProductID="";
            try
            {
                msProductID = oDB.Get_productID(dealNo);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            return msProductID;
        }

        /// <summary>
        /// On success the provider's answer replaces the false default. On failure the catch
        /// throws, so the default is never returned. Eventdate stays a string throughout.
        /// </summary>
        public Boolean DB_USP_IRS_Interpolate_Rate_For_Stub_Period(string Note_Master_id, string Template_code, string Eventdate)
        {
            Boolean lInd_RetValue = false;
            try
            {
                lInd_RetValue = oDB.DB_USP_IRS_Interpolate_Rate_For_Stub_Period(Note_Master_id, Template_code, Eventdate);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            return lInd_RetValue;
        }
        /// <summary>
        /// Unlike its neighbours, this method returns from inside the try, but the outcome is the
        /// same: the provider's flag on success and a wrapped exception otherwise.
        /// </summary>
        public Boolean DB_Update_DealRate_DealsFX(string strNoteMasterID, string strTempCode)
        {
            Boolean lInd_RetValue = false;
            try
            {
                lInd_RetValue = oDB.DB_Update_DealRate_DealsFX(strNoteMasterID, strTempCode);
                return lInd_RetValue;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        public bool DB_GetKO(string strNoteMasterID, string strTempCode)
        {
            Boolean lInd_RetValue = false;
            try
            {
                lInd_RetValue = oDB.DB_GetKO(strNoteMasterID, strTempCode);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            return lInd_RetValue;
        }
        /// <summary>
        /// tablenam is passed through unchanged alongside the request, and the result is converted
        /// to the same UCP_Pivotedata contract that Get_Pivotedata returns.
        /// </summary>
        public PelroRio.DataContracts.UCP_Fixing.UCP_Pivotedata[] Get_UDFdata(Input_RequestData oReq, String tablenam)
        {
            DataTable lDT_Pivotdata;
            try
            {
                lDT_Pivotdata = new DataTable();
                return oDB.DB_Get_UDFdata(oReq, tablenam).ToList<PelroRio.DataContracts.UCP_Fixing.UCP_Pivotedata>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);

            }

        }

        /// <summary>
        /// Forwards chklist to the provider together with the note id and a date string, and
        /// converts the result into Index_Value rows.
        /// </summary>
        public PelroRio.DataContracts.UCP_Fixing.Index_Value[] Get_reference(string note_ID, string strdate, ArrayList chklist)
        {
            try
            {
                DataTable lDT_reference;
                lDT_reference = new DataTable();
                return oDB.DB_Get_reference(note_ID, strdate, chklist).ToList<PelroRio.DataContracts.UCP_Fixing.Index_Value>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);

            }
        }

        /// <summary>
        /// Takes only a note master id. As in the other list methods, a conversion failure is
        /// wrapped in the same way as a query failure.
        /// </summary>
        public PelroRio.DataContracts.UCP_Fixing.Fixing_Note_Deals[] Get_Lock_Deal_Details(string NoteMasterID)
        {
            try
            {
                DataTable lDT_reference;
                lDT_reference = new DataTable();
                return oDB.DB_Get_Lock_Deal_Details(NoteMasterID).ToList<PelroRio.DataContracts.UCP_Fixing.Fixing_Note_Deals>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);

            }

        }
    }
}
