/*
 * Hands out and closes a script-executor WCF client that is held in one field. A caller opens it
 * through ScriptExecutorService and later closes that same client through
 * CloseScriptExecutorService on the same ClientProvider.
 */
using System;
using PelroRio.NDLib.Core.Com;
using System.ServiceModel;

namespace PelroRio.Services.WrapperPelriVo
{
    public class ClientProvider
    {
        ScriptExecutorService.ScriptExecutorClient oScriptExecutor;

        /// <summary>
        /// Each call builds and opens a new client and overwrites the field, so only the latest
        /// client is the one closed later.
        /// </summary>
        internal ScriptExecutorService.IScriptExecutor ScriptExecutorService()
        {
            try
            {
                oScriptExecutor = new ScriptExecutorService.ScriptExecutorClient();
                oScriptExecutor.Open();
                return oScriptExecutor;
            }
            catch( Exception exp)
            {
                throw exp;
            }
        }

        internal void CloseScriptExecutorService()
        {
            try
            {
                if (oScriptExecutor == null)
                    oScriptExecutor = new ScriptExecutorService.ScriptExecutorClient();
                oScriptExecutor.Close();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

    }
}
