/*
 * Reads and writes zoom master detail rows by forwarding to one data-layer object. The rows are
 * queried by two blotter values and a button caption. The class also returns blotter id lists,
 * button id lists, blotter columns and common data for a template code. The constructor hands all
 * setup to MPG_ZoomMaster_Main, and after that every method uses the logger and data object it
 * created. Most methods write begin and end debug markers and wrap failures in
 * PelroRioServiceException. BOProcessing_CommonData instead reports failures as a WCF
 * FaultException that carries only the innermost message.
 */
using System;
using PelroRio.SVCLib.Core.Com;
using System.Data;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;


namespace PelroRio.Service.MPG_Master
{
    public class MPG_ZoomMaster : IMPG_ZoomMaster
    {

        #region Variable Initialization
        /// <summary>
        /// Data-layer object created in MPG_ZoomMaster_Main; every public method depends on it
        /// having been set there.
        /// </summary>
        private DB_MPG_ZoomMaster oDB;

        /// <summary>
        /// Logger created in MPG_ZoomMaster_Main and passed to the data object; it is used for the
        /// markers and error messages of all methods except BOProcessing_CommonData.
        /// </summary>
        private NDLib.Core.Com.Logger oLogger;
        #endregion

        #region Constructor

        public MPG_ZoomMaster()
        {
            // All setup happens in MPG_ZoomMaster_Main, so a failure there makes construction
            // itself throw.
            MPG_ZoomMaster_Main();
        }
        /// <summary>
        /// Unlike the other services, a failure while building the logger or the data object
        /// surfaces here as PelroRioServiceException.
        /// </summary>
        private void MPG_ZoomMaster_Main()
        {
            try
            {
                // The logger has to exist before the data object is built with it on the next
                // lines.
                oLogger = CommonLogger.InitializeClassObject(oLogger);
                if (oDB == null)
                {
                    oDB = new DB_MPG_ZoomMaster(oLogger);
                }

            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }


        }
        #endregion

        /// <summary>
        /// The three arguments reach the data layer unchanged, and the returned table is converted
        /// into DC_MPGZoomMasterDetails contracts.
        /// </summary>
        public DC_MPGZoomMasterDetails[] GetMPGZoomMasterDetails(string blotterLeft, string blotterRight, string Button_Caption)
        {

            System.Data.DataTable Dt_Blotter = new System.Data.DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                Dt_Blotter = oDB.DB_GetMPGZoomMasterDetails(blotterLeft, blotterRight, Button_Caption);
                return Dt_Blotter.ToList<DC_MPGZoomMasterDetails>().ToArray();
            }
            catch (Exception oEx)
            {

                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetMPGZoomMasterDetails' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }



        }

        public DC_BlotterBCMIds[] GetBlotterBCMId()
        {

            System.Data.DataTable Dt_Blotter = new System.Data.DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Takes no input and converts the data layer's result into DC_BlotterBCMIds
                // contracts.
                return oDB.DB_GetBlotterBCMId().ToList<DC_BlotterBCMIds>().ToArray();
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetBlotterBCMId' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_MPGButtonIds[] GetZoomBtnId()
        {

            System.Data.DataTable Dt_Blotter = new System.Data.DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Takes no input and converts the data layer's result into DC_MPGButtonIds
                // contracts.
                return oDB.DB_GetZoomBtnId().ToList<DC_MPGButtonIds>().ToArray();
            }
            catch (Exception oEx)
            {

                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetZoomBtnId' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The id is passed as a string, without parsing.
        /// </summary>
        public DC_BlotterColumns[] GetBlotterColumnFromBCMId(string BCM_Id)
        {

            System.Data.DataTable Dt_Blotter = new System.Data.DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_GetBlotterColumnFromBCMId(BCM_Id).ToList<DC_BlotterColumns>().ToArray();
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetBlotterColumnFromBCMId' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Saves the whole array in one data-layer call and returns its boolean; no per-item checks
        /// are made here.
        /// </summary>
        public bool SaveMPGZoomMasterDetails(DC_MPGZoomMasterDetails[] MPGZoomMasterDetails)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_SaveMPGZoomMasterDetails(MPGZoomMasterDetails);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'SaveMPGZoomMasterDetails' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same single-call pass-through as the save method, but calling the update method.
        /// </summary>
        public bool UpdateMPGZoomMasterDetails(DC_MPGZoomMasterDetails[] MPGZoomMasterDetails)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_UpdateMPGZoomMasterDetails(MPGZoomMasterDetails);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'UpdateMPGZoomMasterDetails' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Both ids are passed as strings, exactly as received, without splitting or parsing.
        /// </summary>
        public bool DeleteMPGZoomMasterDetails(string zoomIDs, string zoomBtnID)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_DeleteMPGZoomMasterDetails(zoomIDs, zoomBtnID);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'DeleteMPGZoomMasterDetails' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /* * Common Data * */
        public Read_Common_Data[] BOProcessing_CommonData(string template_code)
        {

            DataTable dt = new DataTable("dt_CommonData");
            try
            {
                // Unlike the other methods, this one writes no debug markers and no error log.
                return oDB.DB_BOProcessing_CommonData(template_code).ToList<Read_Common_Data>().ToArray();
            }
            catch (Exception oEx)
            {
                // GetBaseException returns the innermost exception, so the client receives only
                // that message in a FaultException, without the outer messages or the stack trace.
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
            }
        }
    }
}
