/*
 * Builds one logger from the LOG section of the INI settings when the service is constructed, then
 * hands that same logger to one database-layer object that every operation reuses. Each operation
 * forwards its arguments unchanged to a matching DB_ method. Operations that read rows convert the
 * database result to a list and then to an array for the contract. The audit report is the only
 * operation that can return null. It does so when the database layer gives no table or a table
 * without rows. Because the logger and the database object are instance fields created together,
 * any new operation should use oDB rather than build its own.
 */
using System;
using PelroRio.Services.CurrencyPairGroup.ServiceContract;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;
using PelroRio.Services.CurrencyPairGroup.DB_Provider;
using PelroRio.Services.CurrencyPairGroup.DataContract;
using System.Collections.Generic;

namespace PelroRio.Services.CurrencyPairGroup.Service
{
    /// <summary>
    /// WCF service that fronts DB_CurrencyPairGroup: each operation logs start and end, delegates
    /// to the database layer, and wraps any failure in PelroRioServiceException so callers get one
    /// fault type.
    /// </summary>
    public class CurrencyPairGroup : ICurrencyPairGroup
    {
        /// <summary>
        /// Shared between this class and oDB, which receives it at construction, so service-level
        /// and database-level messages go to the same log.
        /// </summary>
        private Logger OLogger;
        /// <summary>
        /// Created once per service instance in the constructor. Every operation below goes through
        /// it, so none of them create their own database access.
        /// </summary>
        private DB_CurrencyPairGroup oDB;

        public CurrencyPairGroup()
        {
            // The logger has to exist before the next line runs, because DB_CurrencyPairGroup is
            // given OLogger. Reversing the two lines would pass null.
            OLogger = InitializeLogger("CurrencyPairGroup", "SYSTEM");
            oDB = new DB_CurrencyPairGroup(OLogger);
        }

        /// <summary>
        /// Returns a logger for the given entity and login. The first attempt reads the log path,
        /// level and file format from the INI. If anything in that attempt throws, the catch builds
        /// a second logger with the level and format fixed to "DEBUG" and "INTERNAL". The path is
        /// read again there, so only the level and format fall back.
        /// </summary>
        private Logger InitializeLogger(string EntityName, string LoginId)
        {
            Logger l_oLogger;

            try
            {

                // GetDirectoryName keeps only the folder part of the configured ServiceLogPath.
                // For example, a setting of C:\Logs\svc.log yields C:\Logs.
                l_oLogger = new Logger(LoginId, "CurrencyPairGroup", EntityName, System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read(@"LOG", @"ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read(@"LOG", @"LogLevel", ""), PELRORIO_INI_READER.Instance().Read(@"LOG", @"WriteLogFileFormat", ""));
            }
            catch (Exception)
            {
                // The fallback still reads ServiceLogPath from the INI. An exception from that
                // read is not caught here and propagates out of the constructor.
                l_oLogger = new Logger(LoginId, "CurrencyPairGroup", EntityName, System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read(@"LOG", @"ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
            }

            return l_oLogger;
        }

        #region Implement Method ICurrencyPairGroup member
        public CurrencyPairGroup_DTO[] DisplayGridData(string EntityID, string strMode)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method DisplayGridData");
                // The database result is turned into a list and then an array, because the
                // contract returns CurrencyPairGroup_DTO[] rather than a list. No rows simply
                // produce an empty array here, unlike the audit report.
                List<CurrencyPairGroup_DTO> l_CurrencyPairGroup_DTO = oDB.DB_DisplayGridData(EntityID, strMode).ToList<CurrencyPairGroup_DTO>();
                return l_CurrencyPairGroup_DTO.ToArray();
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the log records the root
                // cause's message. The stack trace on the next line is still that of the outer
                // exception.
                OLogger.LogErrorMessage(ex.GetBaseException().Message);
                OLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                // Every operation rethrows as PelroRioServiceException so clients see one fault
                // type whatever went wrong below.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Runs on both the return and the rethrow, so every call logs an end message
                // whether it succeeded or failed.
                OLogger.LogDebugMessage("End of method DisplayGridData");
            }
        }
        /// <summary>
        /// The array is passed as-is. Any validation and the meaning of the returned bool are
        /// decided in DB_InsertUpdateCurrencyPairGroup.
        /// </summary>
        public bool InsertUpdateCurrencyPairGroup(CurrencyPairGroup_DTO[] strAddQueue)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method InsertUpdateCurrencyPairGroup()");

                return oDB.DB_InsertUpdateCurrencyPairGroup(strAddQueue);
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage(ex.GetBaseException().Message);
                OLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method InsertUpdateCurrencyPairGroup()");
            }
        }

        /// <summary>
        /// Both mode strings and the DTO array are forwarded untouched. Which action is taken
        /// depends entirely on the database layer's handling of strMode and strVerifyReject.
        /// </summary>
        public bool VerifyRejectDeleteCurrencyPairGroup(string strMode, string strVerifyReject, CurrencyPairGroup_DTO[] strAddQueue)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method VerifyRejectDeleteCurrencyPairGroup()");

                return oDB.DB_VerifyRejectDeleteCurrencyPairGroup(strMode, strVerifyReject, strAddQueue);
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage(ex.GetBaseException().Message);
                OLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method VerifyRejectDeleteCurrencyPairGroup()");
            }
        }

        /// <summary>
        /// Returns the database layer's answer directly, with no further interpretation in this
        /// class.
        /// </summary>
        public bool CheckDuplicate(string ID, string EntityID, string CurrencyPairGroups)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method CheckDuplicate()");

                return oDB.DB_CheckDuplicate(ID, EntityID, CurrencyPairGroups);
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage(ex.GetBaseException().Message);
                OLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method CheckDuplicate()");
            }
        }
        /// <summary>
        /// Takes no arguments and converts the database rows to CurrencyGrpCcyPair_DTO[] in the
        /// same way as DisplayGridData.
        /// </summary>
        public CurrencyGrpCcyPair_DTO[] GetCurrencyPairGroupCurrencyPair()
        {
            try
            {
                OLogger.LogDebugMessage("Start of method GetCurrencyPairGroupCurrencyPair()");
                List<CurrencyGrpCcyPair_DTO> l_CurrencyPairGroupCurrencyPair_DTO = oDB.DB_CurrencyPairGroupCurrencyPair().ToList<CurrencyGrpCcyPair_DTO>();
                return l_CurrencyPairGroupCurrencyPair_DTO.ToArray();
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage(ex.GetBaseException().Message);
                OLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method GetCurrencyPairGroupCurrencyPair()");
            }
        }

        #region CurrencyPairGroup Audit Report
        /// <summary>
        /// The date bounds arrive as strings and are passed through unparsed. The five flags are
        /// forwarded unchanged to DB_CurrrencyPairGroup_Rpt, which selects what the report
        /// contains.
        /// </summary>
        public CurrencyPairGroupLog_DTO[] CurrencyPairGroup_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, Boolean I_blnDateFlag,
            Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag)
        {
            DataTable l_CurrencyPairGroupRptTable = null;

            try
            {
                OLogger.LogDebugMessage("Start of method CurrencyPairGroup_Rpt()");
                l_CurrencyPairGroupRptTable = new DataTable("dtCurrencyPairGroupRpt");
                l_CurrencyPairGroupRptTable = oDB.DB_CurrrencyPairGroup_Rpt(I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);


                // Both a null table and a table with zero rows return null, never an empty array.
                // Callers must therefore check for null. For example, a result of 0 rows gives
                // null, while 3 rows give a 3-element CurrencyPairGroupLog_DTO[].
                if (l_CurrencyPairGroupRptTable != null)
                {
                    if (l_CurrencyPairGroupRptTable.Rows.Count > 0)
                    {
                        List<CurrencyPairGroupLog_DTO> l_CurrencyPairGroup_DTO = l_CurrencyPairGroupRptTable.ToList<CurrencyPairGroupLog_DTO>();
                        return l_CurrencyPairGroup_DTO.ToArray();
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
                OLogger.LogErrorMessage(ex.GetBaseException().Message);
                OLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method CurrencyPairGroup_Rpt()");
            }


        }
        #endregion

        /// <summary>
        /// Returns the same DTO type as GetCurrencyPairGroupCurrencyPair but reads it through a
        /// different database method, DB_CurrrencyPairGroupCcy.
        /// </summary>
        public CurrencyGrpCcyPair_DTO[] GetCurrencyPairGroupCcy()
        {
            try
            {
                OLogger.LogDebugMessage("Start of method GetCurrencyPairGroupCcy()");

                List<CurrencyGrpCcyPair_DTO> l_CurrencyPairGroupCurrencyPair_DTO = oDB.DB_CurrrencyPairGroupCcy().ToList<CurrencyGrpCcyPair_DTO>();
                return l_CurrencyPairGroupCurrencyPair_DTO.ToArray();
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage(ex.GetBaseException().Message);
                OLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method GetCurrencyPairGroupCcy()");
            }
        }


        /// <summary>
        /// Mode, EntityID and strID are forwarded together to the mapping-details query. The rows
        /// come back as DC_CurrencyPairGroup[].
        /// </summary>
        public DC_CurrencyPairGroup[] GetCurrencyPairGroupMappingDetails(string Mode, string EntityID, string strID)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method GetCurrencyPairGroupMappingDetails()");
                DataTable l_dtGetPriceMapDetailsResult = new DataTable();

                List<DC_CurrencyPairGroup> l_CurrencyPairGroup_DTO = oDB.DB_GetCurrrencyPairGroupMappingDetails(Mode, EntityID, strID).ToList<DC_CurrencyPairGroup>();
                return l_CurrencyPairGroup_DTO.ToArray();
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage(ex.GetBaseException().Message);
                OLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method GetCurrencyPairGroupMappingDetails()");
            }
        }
        /// <summary>
        /// All five arguments, including the IUDFlag string and the mapping array, go unchanged to
        /// the database layer, which returns the bool.
        /// </summary>
        public bool InsertUpdateCurrencyPairMappingDetails(string Mode, string EntityID, string UserID, string IUDFlag, DC_CurrencyPairGroup[] CurrencyPairGroupMapData)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method InsertUpdateCurrencyPairMappingDetails()");

                return oDB.DB_InsertUpdateCurrrencyPairGroupMappingDetails(Mode, EntityID, UserID, IUDFlag, CurrencyPairGroupMapData);
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage(ex.GetBaseException().Message);
                OLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method InsertUpdateCurrencyPairMappingDetails()");
            }
        }
        /// <summary>
        /// The array of mapping ids is forwarded as-is along with both mode strings. An empty or
        /// null array reaches the database layer unchecked.
        /// </summary>
        public bool VerifyRejectCurrencyPairGroupMappingDetails(string Mode, string VerifyRejectMode, string EntityID, string UserID, string[] MappingID)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method VerifyRejectCurrencyPairGroupMappingDetails()");

                return oDB.DB_VerifyRejectCurrencyPairGroupMappingDetails(Mode, VerifyRejectMode, EntityID, UserID, MappingID);
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage(ex.GetBaseException().Message);
                OLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method VerifyRejectCurrencyPairGroupMappingDetails()");
            }
        }
        #endregion
    }
}
