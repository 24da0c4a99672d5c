using PelroRio.BO.LSS;
using PelroRio.DataContracts;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.ServiceModel;
using static PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY;



namespace PelroRio.Services.LSS
{
     public class LSSLicensingService : ILSSLicensingService
    {
        #region Constructor_and_Destructor
        public LSSLicensingService()
        {

        }
        #endregion

        /// <summary>
        /// Resets the stored licence key to the default value and maps the database result to a
        /// common response. ErrMsg is filled by the data layer only on failure paths, so it stays
        /// empty on success.
        /// </summary>
        public PelroRio.DataContracts.Common.PelroRioCommonResponse UpdateLicensePath()
        {
            string ErrMsg = string.Empty;
            try
            {
                 
                LicenseDB objLicenseServ = new LicenseDB();

                PelroRio.DataContracts.Common.PelroRioCommonResponse objRes =  GetFCRFromDTR(objLicenseServ.DB_UpdateLiceseInformation(ref ErrMsg));
                objRes.ResponseMessage = ErrMsg;
                return objRes;

            }
            catch (Exception _Er)
            {
               
                // Every failure, including those already given a message by the data layer,
                // reaches the client as PelroRioServiceException rather than as a response.
                throw new PelroRioServiceException(_Er, LogDestination.DISKFILE);
            }

        }
        /// <summary>
        /// Maps a data-layer result to a service status. Deletion_Successful and Execution_Failure
        /// leave Status at its default value, so callers get whatever PelroRioCommonResponse
        /// initialises it to.
        /// </summary>
        private PelroRio.DataContracts.Common.PelroRioCommonResponse GetFCRFromDTR(Database_Transaction_Response  DTR)
        {
            PelroRio.DataContracts.Common.PelroRioCommonResponse objRes = new PelroRio.DataContracts.Common.PelroRioCommonResponse();
            switch (DTR)
            {
                case Database_Transaction_Response.Db_No_Data:
                    objRes.Status = PelroRioProcessStatus.Failed;
                    break;
                // DB_UpdateLiceseInformation returns Data_Exists after the new key row is
                // committed, so this is the success result.
                case Database_Transaction_Response.Data_Exists:
                    objRes.Status = PelroRioProcessStatus.Success;
                    break;
                case Database_Transaction_Response.DB_Unsuccessful:
                    objRes.Status = PelroRioProcessStatus.Failed;
                    break;
                case Database_Transaction_Response.Db_Successful:
                    break;
                default:
                    objRes.Status = PelroRioProcessStatus.Failed;
                    break;
            }
            return objRes;
        }

    }
}
