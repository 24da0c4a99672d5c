/*
 * Exposes the what-if lookups as a service. Each method forwards to one DB_UCP_WhatIf_Script that
 * the constructor creates and every call on this instance shares. GetWhatIfScripts also turns the
 * returned DataTable into an ExpressionData array through the ToList extension.
 */
using System;
using System.Data;
//
//
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
//
using PelroRio.Services.UCP;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.UCP.WhatIfScript;

namespace PelroRio.Services.UCP.WhatIfScript
{
    /// <summary>
    /// Service facade that wraps every database error in PelroRioServiceException so faults reach
    /// the client in one shape.
    /// </summary>
    public class UCP_WhatIf_Script : IUCP_WhatIf_Script
    {
        DB_UCP_WhatIf_Script oDB;

        public UCP_WhatIf_Script()
        {
            this.oDB = new DB_UCP_WhatIf_Script();
        }

        public string GetWhatIfPrefix(int NoteMasterID)
        {
            try
            {
                return oDB.DB_Get_What_If_Prefix(NoteMasterID);
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
        }

        public ExpressionData[] GetWhatIfScripts(string ColumnNames, int NoteMasterID)
        {
            DataTable dt = new DataTable();

            try
            {                
                // Column validation, and the ArgumentException it raises, happen in the database
                // class, so a rejected list reaches the caller as PelroRioServiceException as
                // well.
                return oDB.DB_Get_What_If_Scripts(ColumnNames, NoteMasterID).ToList<ExpressionData>().ToArray();
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
        }
    }
}
