/*
 * Holds a Logger passed in at construction and uses it to record errors from importing a
 * downstream response, returning success as a bool.
 */
using System;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.Interface.Service
{
    internal class SuperDResponseParser
    {
        private Logger oLogger;

        public SuperDResponseParser(Logger logger)
        {
            this.oLogger = logger;
        }

        public bool ImportResponseInDb(string importResponseData, string STPDealNo, string OptionId)
        {
            bool bReturn = false;
            try
            {
                bReturn = true;
            }
            catch (Exception exc)
            {
                // GetBaseException gives the innermost exception, so the log shows the root
                // cause's message rather than a wrapper's.
                oLogger.LogErrorMessage("Error while updating downstream import response in Db. Detail : " + exc.GetBaseException().Message);
                bReturn = false;
            }
            return bReturn;
        }
    }
}
