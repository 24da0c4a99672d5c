/*
 * Declares the WCF contract for edit-rights groups. It reads rows for a template and group, lists
 * groups, adds several group rows in one call, and deletes one entry by identifier.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    public interface IEDTRTS
    {
        [OperationContract]
        ucp_get_group_data[] Get_Edit_Rights_Data(string strtemplateId, string strGroup);

        [OperationContract]
        bool  Add_Group(ucp_get_group_data[] objUCP_AddGroup);

        [OperationContract]
        ucp_get_group_data[] get_group();

        [OperationContract]
        bool Delete_UDFER(string ER_ID);
    }
}
