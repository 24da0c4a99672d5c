/*
 * Reads the distinct login IDs mapped to RM groups by joining Login_RM_Map to RM_Group_Master on
 * the group key. The result can be limited to one entity and one login. A per-entity configuration
 * flag decides whether DealerDetails is added to the FROM list.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;


namespace PelroRio.Services.DB_Provider.DB_PelroRio_Mapping
{
    public partial class DB_PelroRio_Mapping
    {
        #region "-=  D B _ R E A D _ 0 _ L o g i n _ R M _ M a p p i n g  =-"

        /// <summary>
        /// I_EntityId must hold a number, because long.Parse runs on it before any other use. A
        /// null, empty or non-numeric value therefore ends in a FaultException.
        /// </summary>
        public DataTable DB_Read_0_Login_RM_Mapping(string I_strSelectedUser = null, string I_EntityId = null)
        {

            try
            {
                strSQLMap = new StringBuilder();

                oConn = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DefinitionDBName);

                strSQLMap.Append("SELECT DISTINCT LoginID ");
                strSQLMap.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_RM_Map LRM ").Append(DB_Com_Methods.WNLC()).Append(",").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM ").Append(DB_Com_Methods.WNLC());

                if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", long.Parse(I_EntityId), ""))
                {
                    // Not show RMs that are deactivated in Dealer Activation/Deactivation Screen
                    strSQLMap.Append(",").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD ").Append(DB_Com_Methods.WNLC());
                }

                strSQLMap.Append(" WHERE (RM.RM_Group_Key = LRM.RM_Group_Key) ");

                if (I_EntityId != null && I_EntityId.Trim().Length > 0)
                {
                    strSQLMap.Append(" AND (RM.RM_Entity_Id IN (").Append(long.Parse(I_EntityId)).Append(")) ");
                }

                // Only null skips the login filter. An empty string still adds LoginID = '' and so
                // matches only a login stored as ''.
                if ((I_strSelectedUser != null))
                {
                    strSQLMap.Append(" AND (LoginID = @I_strSelectedUser )");
                }

                strSQLMap.Append(" ORDER BY LoginID");

                // @I_EntityId is bound, but the SQL holds the parsed entity number directly; for
                // example, "7" becomes RM.RM_Entity_Id IN (7).
                IDbDataParameter[] Parms = new IDbDataParameter[2];
                Parms[0] = oConn.GetINParameter("@I_strSelectedUser", I_strSelectedUser, DbType.String);
                Parms[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                return oConn.GetDataTable(strSQLMap.ToString(), Parms);

            }

            catch (Exception strExep)
            {
                throw new System.ServiceModel.FaultException(strExep.GetBaseException().Message);
            }

        }

        #endregion
    }
}
