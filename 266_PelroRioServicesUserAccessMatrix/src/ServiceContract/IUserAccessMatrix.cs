using System.ServiceModel;
using PelroRio.Services.UserAccessMatrix.DataContract;

namespace PelroRio.Services.UserAccessMatrix.ServiceContract
{
    [ServiceContract]
    interface IUserAccessMatrix
    {
        /// <summary>
        ///     This method is to get the User Access Matrix
        /// </summary>
        /// <param name="FlagUserOrGroup">This will indicate if you are trying to get group or user</param>
        /// <param name="strSearch">This is your search string</param>
        /// This method is returns back the required data to the UI. 
        [OperationContract]
        DC_UserAccessMatrix[] DBUserAccessMatrix(string FlagUserOrGroup, string strSearch, string EntityId, string SelectedEntityId, string LoginID, string sRole);

        [OperationContract]
        DC_Group[] DB_Group(string uRole, string I_strUser);

        [OperationContract]
        DC_User[] DB_User(string group);

        [OperationContract]
        DC_GetGroup[] DB_GetGroup(string MenuGroup);

        [OperationContract]
        DC_GetUserNames[] DB_GetUserNames(string UserName);
    }
}
