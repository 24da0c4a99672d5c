/*
 * Exposes parent-level master operations by handing each call to one data-layer object built in
 * the constructor. The operations are a lookup by long name, insert, update and delete, two child
 * checks, bulk activation changes, a duplicate-code check, existence checks for a named view,
 * stored procedure or function, and an export query. Every method uses the same two fields, the
 * logger and the data object, so the constructor must have set both before any call. No other
 * state is kept between calls. List results are converted from the data layer's output into arrays
 * of contract objects.
 */
using System;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// Service-layer facade over DB_MPG_ParentLevelMaster. Every public method logs begin and end
    /// debug markers, forwards to the data layer and wraps any failure in PelroRioServiceException
    /// so callers only ever see service faults.
    /// </summary>
    internal class MPG_ParentLevelMaster : I_MPG_ParentLevelMaster
    {
        /// <summary>
        /// Data-layer object that every method forwards to; one is created per service instance and
        /// is given this instance's logger.
        /// </summary>
        DB_MPG_ParentLevelMaster oDB;

        /// <summary>
        /// Logger used by all methods for the begin and end debug markers and for error messages;
        /// it is also handed to the data object when that object is built.
        /// </summary>
        private NDLib.Core.Com.Logger oLogger;

        #region Constructor
        public MPG_ParentLevelMaster()
        {
            // The logger must be initialized first because the data object below is constructed
            // with it; swapping these two steps would pass the still-null field instead.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            // In a new instance oDB is still null at this point, so the branch runs and each
            // service instance gets its own data object.
            if (oDB == null)
            {
                oDB = new DB_MPG_ParentLevelMaster(oLogger);
            }
        }
        #endregion
        public DC_MPGParentLevelMaster[] GetParentLevelData(string BPLM_Long_Name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The data layer's result is converted into DC_MPGParentLevelMaster contracts with
                // the ToList<T> extension and then copied into an array for the caller.
                return oDB.DB_GetParentLevelData(BPLM_Long_Name).ToList<DC_MPGParentLevelMaster>().ToArray();
            }
            catch (Exception oEx)
            {
                // Only the inner exception is logged, and only when there is one; an exception
                // without an inner exception is wrapped and rethrown with no error entry written
                // here.
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetParentLevelData' " + oEx.InnerException.ToString());
                // The original exception goes into the service exception, so callers see one
                // exception type whatever failed below.
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                // The end marker is written on success and on failure alike, so begin and end
                // markers stay paired in the log.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// No checks are made on objUpdate here; it reaches the data layer as is, null included,
        /// and the data layer's boolean is returned unchanged.
        /// </summary>
        public bool UpdateParentLevelMaster(DC_MPGParentLevelMaster objUpdate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_UpdateParentLevelMaster(objUpdate);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'UpdateParentLevelMaster' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Same pass-through as the update method, but it calls the insert method on the data
        /// layer; the parameter keeps the name objUpdate.
        /// </summary>
        public bool InsertParentLevelMaster(DC_MPGParentLevelMaster objUpdate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_InsertParentLevelMaster(objUpdate);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'InsertParentLevelMaster' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Deletes by the numeric id given and returns the data layer's boolean unchanged.
        /// </summary>
        public bool DeleteParentLevelMaster(int BPLM_id)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_DeleteParentLevelMaster(BPLM_id);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'DeleteParentLevelMaster' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the data layer's answer for the given parent-level id; nothing is cached, so
        /// every call goes to the data layer again.
        /// </summary>
        public bool CheckIfChildrenExists(int BCM_Parent_level_id)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_CheckIfChildrenExists(BCM_Parent_level_id);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'CheckIfChildrenExists' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Sends the same kind of parent-level id to DB_CheckIfChildrenActiveN and returns its
        /// result as is.
        /// </summary>
        public bool CheckIfChildrenActiveN(int BCM_Parent_level_id)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_CheckIfChildrenActiveN(BCM_Parent_level_id);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'CheckIfChildrenActiveN' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The whole array goes to the data layer in a single call; an empty or null array is
        /// passed through without any check here.
        /// </summary>
        public bool ActivateDeactivateParent(DC_MPGActiveYN[] activate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_ActivateDeactivateParent(activate);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ActivateDeactivateParent' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Forwards the code to DB_CheckDuplicate. The service name differs from the data-layer
        /// name, so search for both when tracing this call.
        /// </summary>
        public bool CheckDuplicate_Parent(string code)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_CheckDuplicate(code);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'CheckDuplicate_Parent' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Passes the view name to the data layer without checking or altering it, and returns the
        /// boolean result.
        /// </summary>
        public bool Check_View_Exists(string View)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Check_View_Exists(View);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Check_View_Exists' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Same pass-through as Check_View_Exists, but for a stored procedure name.
        /// </summary>
        public bool Check_SP_Exists(string SP)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Check_SP_Exists(SP);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Check_SP_Exists' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same pass-through as Check_View_Exists, but for a function name.
        /// </summary>
        public bool Check_Function_Exists(string strFunction)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_Check_Function_Exists(strFunction);
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Check_Function_Exists' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Takes a long name and returns its export rows as DC_MPGDataForExp contracts, converted
        /// the same way as in GetParentLevelData.
        /// </summary>
        public DC_MPGDataForExp[] GetMPGDataForExp(string BCM_Long_Name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_GetMPGDataForExp(BCM_Long_Name).ToList<DC_MPGDataForExp>().ToArray();
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'GetMPGDataForExp' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
