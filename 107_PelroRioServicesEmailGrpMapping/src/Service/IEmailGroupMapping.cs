/*
 * Declares the service contract: eight operations that read, save and delete email group mappings
 * and identifier setups, check a group name for duplicates and list email sources.
 */
using System.ServiceModel;
using PelroRio.Services.EmailGrpMapping.DataContract;

namespace PelroRio.Services.EmailGrpMapping.Service
{
    [ServiceContract]
    interface IEmailGroupMapping
    {
        [OperationContract]
        DC_EmailGroupMapping[] DB_AllGetEmailGroupMappings();

        [OperationContract]
        bool DB_Insert_UpdateEmailGrpMapping(DC_EmailGroupMapping[] arr_EmailGroupMapping);

        /// <summary>
        /// ID may be a comma-separated list of IDs.
        /// </summary>
        [OperationContract]
        bool DB_Delete_EmailGrpMap(string ID);

        [OperationContract]
        bool DB_IsDuplicate_Row(string Email_group);

        // GetEmailIdentifierSetup
        [OperationContract]
        DC_EmailIdentifierSetup[] DB_GetEmailIdentifierSetup();


        // SAVE EmailIdentifierSetup
        [OperationContract]
        string DB_Save_IdentiFierSetup(DC_EmailIdentifierSetup[] arr);

        //DB_Delete_IdentiFierSetup
        [OperationContract]
        bool DB_Delete_IdentiFierSetup(string ID);

        //DB_EmailSource
        [OperationContract]

        DC_EmailSource[] DB_EmailSource();


    }
}
