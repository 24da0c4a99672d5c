/*
 * WCF service contract with six operations: load the entity list and the holiday-settings grid,
 * check for existing DateMode/entity rows, save ticked rows, look up a DateMode, and delete it.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using PelroRio.Services.DateDefination.DataContract;

namespace PelroRio.Services.DateDefination.Services
{
    [ServiceContract]
    public interface IDateDefinition
    {
        [OperationContract]
        DC_GetGridData_on_Load[] Fill_DateDefGrid_on_Load(string EntityId);

        [OperationContract]
        DC_GetEntity[] Fill_EntityCmb_on_Load();

        [OperationContract]
        bool ChkduplicateData(DC_GetGridData_on_Load[] I_Chkduplicate);

        [OperationContract]
        bool SaveData(DC_GetGridData_on_Load[] I_Save);

        [OperationContract]
        DC_Delete[] Check_HolidaySettings(string DateMode, long EntityId);
        
        [OperationContract]
        bool Delete_Data(string DateMode, int EntityId);
    }
}
