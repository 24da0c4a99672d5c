/*
 * Exposes language-master operations as a WCF service by passing each call straight to one
 * DB_Provider.Pelrorio_Language_Master instance created with the service object. Every operation
 * returns the provider's result unchanged. Any exception is turned into a FaultException that
 * carries only the innermost exception's message. With PerSession instancing and Single
 * concurrency, WCF keeps one service instance, and so one provider, per client session and runs
 * that session's calls one at a time.
 */
using PelroRio.DataContracts.EntityMaster;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace PelroRio.Services.LanguageMasters
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Single)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class LanguageMasterService : ILanguageMaster
    {
        /// <summary>
        /// Provider shared by every operation on this instance; it is created once in the
        /// constructor and never replaced, so it lives as long as the session.
        /// </summary>
        PelroRio.Services.LanguageMasters.DB_Provider.Pelrorio_Language_Master ObjDB;

        public LanguageMasterService()
        {
            ObjDB = new DB_Provider.Pelrorio_Language_Master();
        }

        #region "NEWLANGUAGE"

        /// <summary>
        /// Initialzing the Language Master service datas
        /// </summary>
        LanguageMaster[] ILanguageMaster.DB_Get_Language_Master_Data()
        {
            System.Data.DataTable dt_language;
            try
            {
                dt_language = ObjDB.DB_Get_Language_Master_Data();
                // The NDLib ToList extension turns the provider's table rows into LanguageMaster
                // objects, and ToArray gives the array type the service contract returns.
                return dt_language.ToList<LanguageMaster>().ToArray();

            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, so the
                // client receives the root cause's message rather than any wrapper's; the
                // exception type and stack trace are not sent in the fault.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Initialzing the Language Master service datas
        /// </summary>
        bool ILanguageMaster.DB_InsertUpdate_Into_Language_Master(PelroRio.DataContracts.EntityMaster.AppMode I_AppMode, string I_App_User, Languageproperty Langmaster, string ip_address)
        {
            try
            {
                return ObjDB.DB_InsertUpdate_Into_Language_Master(I_AppMode, I_App_User, Langmaster, ip_address);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Intializing the Audit_Trail_Language_Master service data
        /// </summary>
        bool ILanguageMaster.DB_Audit_Trail_Language_Master(string I_strOperation, string I_Language_Id, string AppUser, string I_Language_Name, string ip_address)
        {
            try
            {
                return ObjDB.DB_Audit_Trail_Language_Master(I_strOperation, I_Language_Id, AppUser, I_Language_Name, ip_address);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Intializing the Language Master service data
        /// </summary>
        bool ILanguageMaster.DB_Delete_Language(int I_Language_Id, string AppUser, string ip_address)
        {
            try
            {
                return ObjDB.DB_Delete_Language(I_Language_Id, AppUser, ip_address);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Intializing the Language Master service data
        /// </summary>
        bool ILanguageMaster.Is_Duplicate(Languageproperty I_Language)
        {
            try
            {
                return ObjDB.Is_Duplicate(I_Language);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

    }

}
