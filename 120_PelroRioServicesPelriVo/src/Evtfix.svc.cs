/*
 * Exposes template metadata operations by forwarding each call to one DB_evtfix instance. The
 * three readers turn the returned DataTable into an array of contract objects through ToList. The
 * four writers and the checker return the data layer's bool unchanged. Every method wraps any
 * exception in PelroRioServiceException. The class has no access modifier, so it is internal to
 * its assembly.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;

namespace PelroRio.Services.PelriVo
{
    /// <summary>
    /// EVTFIX svc
    /// </summary>
    class evtfix : IEVTFIX
    {
        /// <summary>
        /// One data object per service instance, created with the instance and shared by every
        /// method for its whole lifetime; no method replaces or clears it.
        /// </summary>
        private DB_evtfix oDB = new DB_evtfix();

        /// <summary>
        /// This method is used to get the headers from Database
        /// </summary>
        public evtfix_headers[] Get_evtfix_headers(string Template_ID)
        {
            // The empty table is only a placeholder that the data layer's result replaces on the
            // next line.
            var dtResult = new DataTable();
            try
            {
                dtResult = oDB.DB_Get_evtfix_headers(Template_ID);
                if (dtResult != null)
                {
                    // Row counts are never negative, so any non-null table, including an empty
                    // one, becomes an array (possibly of length zero); null is returned only when
                    // the data layer returns null.
                    if (dtResult.Rows.Count >= 0)
                        return dtResult.ToList<evtfix_headers>().ToArray();
                    else
                        return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Uses the same DataTable-to-array mapping as Get_evtfix_headers, typed as
        /// evtfix_rows_col.
        /// </summary>
        public evtfix_rows_col[] Get_evtfix_RowsColCount(string Template_ID)
        {
            var dtResult = new DataTable();
            try
            {
                dtResult = oDB.DB_Get_evtfix_RowsColCount(Template_ID);
                if (dtResult != null)
                {
                    if (dtResult.Rows.Count >= 0)
                        return dtResult.ToList<evtfix_rows_col>().ToArray();
                    else
                        return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This method is used to get the existing fields from database
        /// </summary>
        public evtfix_Field[] Get_evtfix_Fields(string Template_ID)
        {
            var dtResult = new DataTable();
            try
            {
                dtResult = oDB.DB_Get_evtfix_Fields(Template_ID);
                if (dtResult != null)
                {
                    if (dtResult.Rows.Count >= 0)
                        return dtResult.ToList<evtfix_Field>().ToArray();
                    else
                        return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Passes the template id straight to the data layer and returns its bool result as is.
        /// </summary>
        public bool Update_AllNull(string Templateid)
        {
            try
            {
                return oDB.DB_Update_AllNull(Templateid);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// All five values travel as strings, including the row and column counts, and are handed
        /// to the data layer unchanged and in the same order, with no checking at this level.
        /// </summary>
        public bool Update_UDF_Meta_Data(string Sequence_No, string field_Name,string TempalteID,string rowCnt, string colCnt)
        {
            try
            {
                return oDB.DB_Update_UDF_Meta_Data(Sequence_No, field_Name,TempalteID,rowCnt, colCnt); ;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// Header text, column index and template id are forwarded as strings with no validation
        /// here.
        /// </summary>
        public bool Save_Layout_Headers(string strHeaderText, string clmnIndex, string strTemplateId)
        {
            try
            {
                return oDB.DB_Save_Layout_Headers(strHeaderText, clmnIndex, strTemplateId);
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// Returns the data layer's bool for the template unchanged.
        /// </summary>
        public bool Verify_Fields(string strTemplateId)
        {
            try
            {
                return oDB.DB_VerifyFields(strTemplateId);
            }
            catch(Exception ex)
            {
                    throw new PelroRioServiceException(ex);
            }
        }

    }

    
}
