/*
 * Declares a WCF service for source system master records. It offers a fetch per entity, an id
 * lookup, batch insert or update returning a string, and delete, verify and reject by ids. It also
 * offers an audit report over a date range, and reading and saving user mappings.
 */
using System;
using System.ServiceModel;

namespace PelroRio.Service.SourceSystemMaster
{
    [ServiceContract]
    public interface ISourceSystemService
    {
        [OperationContract]
        PelroRio.Service.DataContract.Source_System_Master.Source_System_Master_Details[] Get_Source_System_Table(string EntityID);

        [OperationContract]
        PelroRio.Service.DataContract.Source_System_Master.SSM_ID[] Get_SSMID();

        [OperationContract]
        String insert_Update_Data(PelroRio.Service.DataContract.Source_System_Master.Source_System_Master_Parameter[] oSource_System_Master_Parameter);

        [OperationContract]
        Boolean Delete_SourceSystem(String DeleteIDs);

        /// <summary>
        /// The date bounds are strings and the five flags are booleans; how they narrow the report
        /// is set by the implementation.
        /// </summary>
        [OperationContract]
        PelroRio.Service.DataContract.Source_System_Master.Source_System_Master_Log_Details[] Source_System_Master_Rpt(
                long I_lngEntity,
                String I_strLogin,
                String I_From_Date, String I_To_Date,
                Boolean I_blnDateFlag, Boolean I_blnInsertFlag,
                Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag,
                Boolean I_blnUpdateNewFlag);

        /// <summary>
        /// delete_YN takes one ID, while Verify_YN and Rejected_YN take an IDs string. Each also
        /// takes the acting user, a YN value and the entity id.
        /// </summary>
        [OperationContract]
        Boolean delete_YN(String ID, String user, String YN, long entityID);

        [OperationContract]
        Boolean Verify_YN(String IDs, String user, String YN, long entityID);

        [OperationContract]
        Boolean Rejected_YN(String IDs, String user, String YN, long entityID);

        [OperationContract]
        PelroRio.Service.DataContract.Source_System_Master.UsersMapping_Details[] Get_UserMapping_Details(long EntityID, long ID, String USer_ID, Boolean AllUnmapped);

        [OperationContract]
        Boolean Save_UserMapping(PelroRio.Service.DataContract.Source_System_Master.Save_UsersMapping_Details[] oSave_UsersMapping_Details, Boolean UnmappedAllUsers);
    }
}
