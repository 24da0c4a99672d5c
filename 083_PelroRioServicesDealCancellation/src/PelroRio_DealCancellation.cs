/*
 * Exposes deal-cancellation lookups and one delete operation as a WCF service, and implements each
 * operation by passing its arguments straight to a DB_DealCancellation object and returning the
 * rows as an array. The two fields, oLogger and oDB, are shared by every operation and are set up
 * once when an instance is constructed. The logger has to exist before the DB object because it is
 * handed to that object's constructor. The first five operations log failures and wrap them in
 * PelroRioServiceException. The last three log nothing and instead raise a FaultException carrying
 * the innermost exception's message.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.IO;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.DealCancellation
{
    /// <summary>
    /// Each of the eight methods carries OperationContract, so each one is exposed as a service
    /// operation, and the class below implements all of them.
    /// </summary>
    [ServiceContract]
    internal interface IPelroRio_DealCancellation
    {
        [OperationContract]
        DC_DealDetails[] Get_DealDetails(string DealNo, string Deal_Type, string Entity_ID, string FromDate, string ToDate);

        [OperationContract]
        string Get_Days_ForDepoCcy(string I_strDepCcy);

        [OperationContract]
        DC_DeletionReason[] Get_FXO_Deletion_Reason(DC_DeletionReasonParam oDC_DeletionReasonParam);
        [OperationContract]
        DC_EventOffsetDaySetting[] Read_Meta_Config_EventOffset_DaySetting(string Transaction_Type, string TRANSACTION_Mode, string strEntityId, string UseEntityBasedMetaData);

        /// <summary>
        /// The empty-string and zero defaults are passed unchanged to DB_GetHolidayCcyPairs by the
        /// implementation.
        /// </summary>
        [OperationContract]
        DC_HolidayCcyPairs[] GetHolidayCcyPairs(string strCondition = "", string strFromDate = "", int intTenorDays = 0);

        [OperationContract]
        ReadAttachedACDetailsDLADataContract[] DB_Read_Attached_AC_Details_DLA(ReadAttachedACDetailsDLADataContract[] ReadAttachedACDetailsDLADataContract);

        [OperationContract]
        bool ProcessDCDDL(ParameterForDeleteDataContract oParameterForDeleteDataContract, ReadAttachedACDetailsDLADataContract[] ReadAttachedACDetailsDLADataContract, ConfigsDataContract oConfigsDataContract);

        [OperationContract]
        DC_PenaltyApplicable[] Get_Penalty_Applicable();
    }

    /// <summary>
    /// Each instance builds its own logger and DB access object in the constructor. A failure there
    /// surfaces as PelroRioServiceException before any operation runs.
    /// </summary>
    class PelroRio_DealCancellation : IPelroRio_DealCancellation
    {
        /// <summary>
        /// Assigned only in InitializeClassObject; every operation dereferences it without a null
        /// check, so it relies on the constructor having succeeded.
        /// </summary>
        private DB_DealCancellation oDB;
        /// <summary>
        /// Also handed to the DB_DealCancellation constructor, which is why it is built first.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger oLogger;
        public PelroRio_DealCancellation()
        {
            this.DealCancellation_Main();
        }

        /// <summary>
        /// Any exception from initialization, including one from the fallback logger path, is
        /// rethrown wrapped, so a half-built instance is never returned.
        /// </summary>
        private void DealCancellation_Main()
        {
            try
            {
                this.InitializeClassObject();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The null checks only matter if this is called again, in which case existing objects are
        /// kept. If reading LogLevel or WriteLogFileFormat throws, or the first logger constructor
        /// throws, the catch builds a logger with fixed DEBUG level and INTERNAL format instead.
        /// The fallback still reads ServiceLogPath, so a failure there escapes to
        /// DealCancellation_Main.
        /// </summary>
        private void InitializeClassObject()
        {
            if (oLogger == null)
            {
                try
                {
                    // Path.GetDirectoryName keeps only the folder of the configured value; for
                    // example "logs\service.log" gives "logs".
                    this.oLogger = new NDLib.Core.Com.Logger(string.Empty, "DealCancellation", string.Empty,
                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                }
                catch (Exception)
                {
                    this.oLogger = new NDLib.Core.Com.Logger(string.Empty, "DealCancellation", string.Empty,
                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        false, "DEBUG", "INTERNAL");
                }
            }
            if (oDB == null)
            {
                oDB = new DB_DealCancellation(oLogger);
            }
        }

        /// <summary>
        /// The end symbol is written in finally, so it is logged whether the query returns or
        /// throws. ToList then ToArray turns whatever sequence the DB layer returns into the array
        /// type the contract declares.
        /// </summary>
        public DC_DealDetails[] Get_DealDetails(string DealNo, string Deal_Type, string Entity_ID, string FromDate, string ToDate)
        {
            DataTable dtDealDetails = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_DealDetails(DealNo, Deal_Type, Entity_ID, FromDate, ToDate).ToList<DC_DealDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'Get_DealDetails' " + Ex.Message);
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// No begin/end debug logging here. Errors are logged and rethrown as
        /// PelroRioServiceException.
        /// </summary>
        public string Get_Days_ForDepoCcy(string I_strDepCcy)
        {
            try
            {
                return oDB.DB_Get_Days_ForDepoCcy(I_strDepCcy);
            }
            catch (Exception Ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'Get_BookbasedFixingDate' " + Ex.Message);
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Forwards the parameter object unchanged; the begin, error and end logging follow the
        /// same pattern as Get_DealDetails.
        /// </summary>
        public DC_DeletionReason[] Get_FXO_Deletion_Reason(DC_DeletionReasonParam oDC_DeletionReasonParam)
        {
            DataTable dtDealDetails = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Get_FXO_Deletion_Reason(oDC_DeletionReasonParam).ToList<DC_DeletionReason>().ToArray();
            }
            catch (Exception Ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DC_DeletionReason' " + Ex.Message);
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// All four strings go to the DB layer as given; no defaulting or validation happens here.
        /// </summary>
        public DC_EventOffsetDaySetting[] Read_Meta_Config_EventOffset_DaySetting(string Transaction_Type, string TRANSACTION_Mode, string strEntityId, string UseEntityBasedMetaData)
        {
            DataTable dtDealDetails = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Read_Meta_Config_EventOffset_DaySetting(Transaction_Type, TRANSACTION_Mode, strEntityId, UseEntityBasedMetaData).ToList<DC_EventOffsetDaySetting>().ToArray();
            }
            catch (Exception Ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'Read_Meta_Config_EventOffset_DaySetting' " + Ex.Message);
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_HolidayCcyPairs[] GetHolidayCcyPairs(string strCondition = "", string strFromDate = "", int intTenorDays = 0)
        {
            DataTable dtDealDetails = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_GetHolidayCcyPairs(strCondition, strFromDate, intTenorDays).ToList<DC_HolidayCcyPairs>().ToArray();
            }
            catch (Exception Ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetHolidayCcyPairs' " + Ex.Message);
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Receives and returns the same contract type, so the caller's records go to the DB layer
        /// and the result comes back as a new array. GetBaseException walks InnerException to the
        /// innermost one, so the client sees only that message and nothing is written to oLogger.
        /// </summary>
        public ReadAttachedACDetailsDLADataContract[] DB_Read_Attached_AC_Details_DLA(ReadAttachedACDetailsDLADataContract[] ReadAttachedACDetailsDLADataContract)
        {
            try
            {
                return oDB.DB_Read_Attached_AC_Details_DLA(ReadAttachedACDetailsDLADataContract).ToList<ReadAttachedACDetailsDLADataContract>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// bReturn only mirrors the DB call's result, true when it returns true and false
        /// otherwise. A thrown exception surfaces to the client as a FaultException rather than as
        /// a false return.
        /// </summary>
        public bool ProcessDCDDL(ParameterForDeleteDataContract oParameterForDeleteDataContract, ReadAttachedACDetailsDLADataContract[] ReadAttachedACDetailsDLADataContract, ConfigsDataContract oConfigsDataContract)
        {
            Boolean bReturn = false;

            try
            {
                if (this.oDB.ProcessDCDDL(oParameterForDeleteDataContract, ReadAttachedACDetailsDLADataContract, oConfigsDataContract) == true)
                {
                    bReturn = true;
                }
                else
                {
                    bReturn = false;
                }

                return bReturn;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no input and reports failure the same way as the two operations above, without
        /// logging.
        /// </summary>
        public DC_PenaltyApplicable[] Get_Penalty_Applicable()
        {
            try
            {
                return oDB.DB_Get_Penalty_Applicable().ToList<DC_PenaltyApplicable>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
    }

}
