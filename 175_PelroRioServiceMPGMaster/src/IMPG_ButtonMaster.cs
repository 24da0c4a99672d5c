using PelroRio.Service;
using System.Linq;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// Internal WCF contract, so it can't be exposed as a public service type outside this
    /// assembly. Changing an operation name or parameter list changes the wire contract that
    /// existing clients call.
    /// </summary>
    [ServiceContract]

    internal interface IMPG_ButtonMaster
    {
        /// <summary>
        /// Here, get ButtonDetails from the database by passing Buttoncaption
        /// </summary>
        /// <param name="Button_Caption">BUTTON CAPTION</param>
        /// <returns></returns>
        [OperationContract]
        DC_MPG_ButtonMaster[] Get_MPG_ButtonDetails(string Button_Caption);

        /// <summary>
        /// Update ButtonDetails in database using SP
        /// </summary>
        /// <param name="ButtonMaster"></param>
        /// <param name="login"></param>
        /// <returns></returns>
        [OperationContract]
        long DB_Insert_Update_MPG_ButtonDetails(DC_MPG_ButtonMaster[] ButtonMaster, string login);

        /// <summary>
        /// Delete ButtonDetails from Database Using store procedure
        /// </summary>
        /// <param name="ButtonMaster"></param>
        /// <returns></returns>
        [OperationContract]
        bool DB_Delete_MPG_ButtonDetails(DC_MPG_ButtonMaster[] ButtonMaster);

        /// <summary>
        /// To get all user groups
        /// </summary>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        [OperationContract]
        UserGroup[] GetUserGroup(string EntityID);

        /// <summary>
        /// To get users group by search text
        /// </summary>
        /// <param name="search"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        [OperationContract]
        UserGroup[] GetUserGroupBySearch(string search, string EntityID);

        /// <summary>
        /// Returns the user-group mappings for one button. The button id is passed as a string, so
        /// the caller must send it in the form the implementation parses.
        /// </summary>
        [OperationContract]
        BUGMap[] AllUsersBUG(string BtnID);

        /// <summary>
        /// Takes no arguments, so any check it makes cannot depend on a particular button or
        /// caller.
        /// </summary>
        [OperationContract]
        bool CheckButtonUserGroup();

        /// <summary>
        /// The MappingFlag sent with the user-group array chooses how the mapping is applied.
        /// Callers must send the flag together with the full group list for that button.
        /// </summary>
        [OperationContract]
        bool InsertButtonUsersMap(string CreatedBy, UserGrpID[] usergrpID, string ButtonID, bool MappingFlag);

        /// <summary>
        /// The mapping data comes back as a single string, not a typed array. Clients have to parse
        /// it themselves.
        /// </summary>
        [OperationContract]
        string GetButtonIdUserMapData(string Button_ID);

        /// <summary>
        /// To get usergroup permission list in csv format
        /// </summary>
        /// <param name="Button_ID"></param>
        /// <returns></returns>
        [OperationContract]
        string GetUserPermissionsIDCSV(string Button_ID);

        /// <summary>
        /// To activate and deactivate button master records
        /// </summary>
        /// <param name="activateDeactivate"></param>
        /// <returns></returns>
        [OperationContract]
        bool ActivateDeactivateButtonMasterRecords(ButtonMaster_ActiveYN[] activateDeactivate);


        /// <summary>
        /// Here, get ButtonDetails from the database by passing Buttoncaption
        /// </summary>
        /// <param name="Button_Caption"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        [OperationContract]
        DC_MPG_ButtonMasterWithUsers[] Get_MPG_ButtonDetails_WithUsers(string Button_Caption, string EntityID);
    }

}
