/*
 * Declares a WCF contract for language master records. It has a read returning all rows, an
 * insert-or-update chosen by an AppMode value, a delete by integer id, an audit-trail call and a
 * duplicate check on a Languageproperty.
 */
namespace PelroRio.Services.LanguageMasters
{
    using PelroRio.DataContracts.EntityMaster;
    using System.ServiceModel;

    [ServiceContract]
    public interface ILanguageMaster
    {
        [OperationContract(Name="DB_Get_Language_Master_Data")]
        LanguageMaster[] DB_Get_Language_Master_Data();

        [OperationContract(Name="DB_InsertUpdate_Into_Language_Master")]
        bool DB_InsertUpdate_Into_Language_Master(AppMode I_AppMode, string I_App_User, Languageproperty Langmaster, string ip_address);

        /// <summary>
        /// The language id is a string here, while DB_Delete_Language takes it as an int.
        /// </summary>
        [OperationContract(Name="DB_Audit_Trail_Language_Master")]
       bool DB_Audit_Trail_Language_Master(string I_strOperation, string I_Language_Id, string AppUser, string I_Language_Name, string ip_address);

        [OperationContract(Name="DB_Delete_Language")]
       bool DB_Delete_Language(int I_Language_Id, string AppUser, string ip_address);

        [OperationContract(Name = "Is_Duplicate")]
        bool Is_Duplicate(Languageproperty I_Language);
    }
}
