/*
 * Caches data per WCF service URL for the whole process, reached through one shared instance:
 * endpoint lists grouped by a string key, and CompilerResults. Both ConcurrentDictionary fields
 * are static, so every caller shares the same cache. Set adds or replaces the entry for a URL. Get
 * returns that entry, or null if the URL was never set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using System.ServiceModel.Description;
using System.Net;

namespace PelroRio.Services.UCP.Service
{
    //static clsWCFService is thread safe, and will be used to caching wcf operations contracts to
    //improve service call performance
    public class clsWCFService
    {
        /// <summary>
        /// Only the outer map is concurrent. The inner Dictionary is stored by reference as given,
        /// not copied.
        /// </summary>
        private static ConcurrentDictionary<string, Dictionary<string, IEnumerable<ServiceEndpoint>>> arrWCFObjectEndpoint = new ConcurrentDictionary<string, Dictionary<string, IEnumerable<ServiceEndpoint>>>();
        private static ConcurrentDictionary <string,CompilerResults> arrWCFObjectResult = new ConcurrentDictionary<string, CompilerResults>();

        //Thread safe singleton
        private static clsWCFService objclsWCFService = new clsWCFService();
        private clsWCFService() { }

        /// <summary>
        /// The static initializer already creates the instance, so the null check normally finds it
        /// set and the lock is not taken.
        /// </summary>
        public static clsWCFService getInstance()
        {
            try
            {
                if (objclsWCFService == null)
                {
                    lock (objSyncLock)
                    {
                        if (objclsWCFService == null)
                        {
                            objclsWCFService = new clsWCFService();
                        }
                    }
                }

                return objclsWCFService;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// This field is declared after the instance field. It is only used inside getInstance, and
        /// by the time that runs the static initializers have set it.
        /// </summary>
        private static object objSyncLock = new object();

        public Dictionary<string, IEnumerable<ServiceEndpoint>> GetendpointsForContracts(String wcfServiceUrl)
        {
            // Keys are compared with the default ordinal comparer, so URLs that differ only in
            // case are separate entries. An unknown URL returns null.
            if (arrWCFObjectEndpoint.Keys.Contains(wcfServiceUrl))
                return arrWCFObjectEndpoint[wcfServiceUrl];
            else return null;
        }

        public void SetendpointsForContracts(string wcfServiceUrl, Dictionary<string, IEnumerable<ServiceEndpoint>> EndPoint)
        {
            // Indexer assignment adds or overwrites, so a second call for the same URL replaces
            // the earlier endpoints.
            arrWCFObjectEndpoint[wcfServiceUrl] = EndPoint;

        }

        public CompilerResults GetCompilerParameters(String wcfServiceUrl)
        {
            if (arrWCFObjectResult.Keys.Contains(wcfServiceUrl))
                return arrWCFObjectResult[wcfServiceUrl];
            else return null;
        }

        public void SetCompilerParameters(string wcfServiceUrl, CompilerResults Com)
        {
            arrWCFObjectResult[wcfServiceUrl] = Com;
        }
    }
}
