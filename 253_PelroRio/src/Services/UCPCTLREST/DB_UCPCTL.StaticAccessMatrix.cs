/*
 * Reads the Deal Entry layout mapping of one template and turns its Button_Visibility string into
 * eight TRUE/FALSE text columns: visible and read-only flags for four buttons, taken from
 * character positions 1 to 4. The query text is built in the shared SQLData field and run through
 * the shared oConn accessor, and both are cleared when the call ends.
 */
using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace PelroRio.Services.UCPCTLREST
{
    internal partial class DB_UCPCTL
    {
        #region DB Methods

        #region UCP_R14_0 Feature 39 Static_Access_Matrix changes

        /// <summary>
        /// Same button columns as the group version, but for a template in "Deal Entry" mode. The
        /// template id is compared as a string parameter.
        /// </summary>
        internal DataTable DB_GetTemplateStaticAccessMatrixData(string TemplateID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);
            List<IDbDataParameter> par = new List<IDbDataParameter>();
            try
            {
                // A 'Y' gives TRUE and an 'N' gives FALSE; anything else, including NULL or a
                // missing position, counts as visible. For "YN", Draft is TRUE, Save is FALSE, and
                // Reprice and Simulation are TRUE.
                SQLData.AppendLine("SELECT CASE SUBSTRING(Button_Visibility, 1, 1) WHEN 'Y' THEN 'TRUE'  WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [DraftVisibility]");
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 2, 1)  WHEN 'Y' THEN 'TRUE' WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [SaveVisibility]");
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 3, 1)  WHEN 'Y' THEN 'TRUE'  WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [RepriceVisibility]");
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 4, 1)  WHEN 'Y' THEN 'TRUE'  WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [SimulationVisibility]");
                // The ReadOnly columns here read the same Button_Visibility characters. For any
                // 'Y' or 'N' position, ReadOnly is therefore the opposite of visibility.
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 1, 1)  WHEN 'N' THEN 'TRUE' WHEN 'Y' THEN 'FALSE'  ELSE 'FALSE' END [DraftReadOnly]");
                // Any other character, NULL or missing position gives FALSE here. For "YN",
                // SaveReadOnly is TRUE and RepriceReadOnly and SimulationReadOnly are FALSE.
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 2, 1)  WHEN 'N' THEN 'TRUE' WHEN 'Y' THEN 'FALSE'  ELSE 'FALSE' END [SaveReadOnly]");
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 3, 1)  WHEN 'N' THEN 'TRUE'  WHEN 'Y' THEN 'FALSE'  ELSE 'FALSE' END [RepriceReadOnly]");
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 4, 1)  WHEN 'N' THEN 'TRUE' WHEN 'Y' THEN 'FALSE' ELSE 'FALSE' END [SimulationReadOnly]  ");
                SQLData.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Template_ApplicationLayout_Mapping ");
                SQLData.AppendLine("WHERE Template_Id = @TemplateID");
                // Rows for other application types of the same template are left out.
                SQLData.AppendLine("And Application_Type = 'Deal Entry'");
                par.Add(oConn.GetINParameter("@TemplateID", TemplateID, DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), par.ToArray<IDbDataParameter>());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Both shared fields are reset whether the query succeeds or throws, so the next
                // call must build its own accessor and builder.
                oConn = null;
                SQLData = null;
            }
        }
        #endregion

        #endregion
    }
}
