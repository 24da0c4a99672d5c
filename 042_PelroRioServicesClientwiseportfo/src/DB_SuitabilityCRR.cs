/*
 * Reads the stored CRR result for a note master ID from the common database by calling the
 * usp_FetchCRRResult procedure. A missing row yields false, and a database failure is logged and
 * then thrown.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    class DB_SuitabilityCRR
    {
        /// <summary>
        /// May be null, so every log call checks it first.
        /// </summary>
        Logger oLogger = null;

        public DB_SuitabilityCRR(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        /// <summary>
        /// Returns true with the first column of the first row in CRRResult; whenever false is
        /// returned, CRRResult is empty.
        /// </summary>
        internal bool DB_fetchCRRResult(string NMID, out string CRRResult)
        {
            IFINIQDBAccess oDBAccess = null;
            try
            {
                // Set before any call that can throw, so the out value is defined on every normal
                // return.
                CRRResult = String.Empty;

                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] dbPara = new IDbDataParameter[1];
                dbPara[0] = oDBAccess.GetINParameter("@NoteMasterId", NMID, DbType.String);
                DataTable dtCRR = oDBAccess.GetDataTableFromStProc("usp_FetchCRRResult", dbPara);
                if (dtCRR == null || dtCRR.Rows.Count == 0)
                {
                    if (oLogger != null)
                    {
                        oLogger.LogErrorMessage($"No CRR data found in the database for NoteMasterID={NMID}!");
                    }
                    return false;
                }

                CRRResult = DB_Com_Methods.Get_Record_Value(dtCRR.Rows[0], 0);

                return true;
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error occurred in SP 'usp_FetchCRRResult' : " + ex.ToString());
                }
                throw ex;
            }
            finally
            {
                oDBAccess = null;
            }
        }
    }
}
