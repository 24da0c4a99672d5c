/*
 * Keeps a shared map from a session id to an object, held in the static
 * StaticMember.DynamicDllLibrary dictionary, so every instance of this cache sees the same
 * entries. The constructor creates that dictionary when it is still null, and the other methods
 * rely on that because they use it without a null check. Adding stores an object only when its id
 * is absent, so the first object stored for a session stays in place. Lookup returns the stored
 * object, or throws when the id is unknown.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Concurrent;

namespace PelroRio.Services.ConfigurableFixMessageGen
{
    class DynamicDllLibraryCache
    {
        #region Private Members

        /// <summary>
        /// Each cache object creates its own lock, so it orders only the adds made through that
        /// object, while the dictionary it guards is shared by all of them.
        /// </summary>
        private readonly Object LockDataInitialization;
        private readonly Logger oLogger;

        #endregion Private Members

        #region Constructors

        public DynamicDllLibraryCache(Logger OLogger)
        {
            oLogger = OLogger;
            LockDataInitialization = new Object();
            // The dictionary is created only when it is null, so entries added through earlier
            // instances are kept.
            if (StaticMember.DynamicDllLibrary == null)
                StaticMember.DynamicDllLibrary = new ConcurrentDictionary<String, Object>();
        }

        #endregion Constructors

        #region Internal Methods

        /// <summary>
        /// Method to add the DynamicDll to the Library.
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="executionRequestClass"></param>
        internal void AddInDynamicDLLToLibrary(String sessionId, object executionRequestClass)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                lock (LockDataInitialization)
                {
                    // A second add for an id that is already stored is ignored rather than
                    // replacing the entry, and TryAdd would also leave an existing entry alone.
                    if (!IsDynamicDLLPresentInLibrary(sessionId))
                    {
                        StaticMember.DynamicDllLibrary.TryAdd(sessionId, executionRequestClass);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Method to check Dynamic DLL is present in Library or Not
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        internal Boolean IsDynamicDLLPresentInLibrary(String sessionId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                if (StaticMember.DynamicDllLibrary.ContainsKey(sessionId))
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Method to return the DynamicDll from the Library
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        internal object GetDynamicDLLFromLibrary(String sessionId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                Object executionClass;

                if (StaticMember.DynamicDllLibrary.TryGetValue(sessionId, out executionClass))
                {
                    return executionClass;
                }

                // An unknown id is reported as an exception, not as a null result, so a caller
                // that wants a plain check calls IsDynamicDLLPresentInLibrary first.
                throw new Exception("There is no DynamicDll present in Library for " + sessionId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion Internal Methods
    }
}
