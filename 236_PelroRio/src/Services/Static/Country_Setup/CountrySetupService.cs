using PelroRio.Services.Static.CustomerAccount.DB_Provider;
using System.ServiceModel;
using PelroRio.DataContracts.Static.Country_Setup;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Data;
using System.Linq;

namespace PelroRio.Services.Static.Country_Setup
{
    /// <summary>
    /// The service used to communicate Country Service related methods
    /// </summary>
    public class CountrySetupService : ICountrySetup
    {
        /// <summary>
        /// Data Base Objects
        /// </summary>
        DB_Provider.CountrySetup objDB;
        #region Constructor
        /// <summary>
        /// Country setup service
        /// </summary>
        public CountrySetupService()
        {
            this.objDB = new DB_Provider.CountrySetup();
        }
        #endregion
        #region DB_Get_Country_Detail
        /// <summary>
        /// This will read all Country details 
        /// </summary>
        /// <returns>PelroRio_Country_Details[]</returns>
        public PelroRio_Country_Details[] DB_Get_Country_Master()
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Get_Country_Master();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return DataExtendedMethods.ToList<PelroRio_Country_Details>(dt).ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region DB_Insert_Update_Country_Details
        /// <summary>
        /// This is used to update the country details
        /// </summary>
        /// <param name="I_UdtCountryMaster"></param>
        /// <param name="I_udtOption"></param>
        /// <param name="strActive"></param>
        /// <returns>True-Success,False-failure</returns>
        public bool DB_Insert_Update_Country_Details(DataContracts.Static.CustomerAccount.InsertUpdateOptions I_udtOption, PelroRio_Country_Details I_UdtCountryMaster, String strActive, String CaptureCountryIdInCountrySetup)
        {
            try
            {
                return objDB.DB_Insert_Update_Country_Details(I_udtOption, I_UdtCountryMaster, strActive, CaptureCountryIdInCountrySetup);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion
    }

}
