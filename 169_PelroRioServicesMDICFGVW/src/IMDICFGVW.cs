using System.ServiceModel;
using PelroRio.Services.MDICFGVW.DataContract;

namespace PelroRio.Services.MDICFGVW
{
    /// <summary>
    /// The contract of the MDI configuration viewer service (MDICFGVW): its operations as the service implements them.
    /// </summary>
    [ServiceContract]
    public interface IMDICFGVW
    {
        [OperationContract]
        CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_No_Of_Config_System(string I_Criteria);

        [OperationContract]
        bool DB_Update_Config_System(string I_Setting_Id, string I_Config_Value, string I_Updated_By, string I_Updated_At);

        [OperationContract]
        CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_Config_System();
    }
}
