/*
 * Decides whether a session may open the bulk password override screen, then serves the lookup
 * lists that screen needs: entities, the groups of a selected entity, and the authorised and
 * unauthorised logins of a selected entity and group. Each lookup builds its own BLKLPO_DB, passes
 * the session user and selection straight through, and returns the rows as an array. No state is
 * kept between calls. Every method wraps any exception in PelroRioServiceException, so callers see
 * one exception type.
 */
using PelroRio.DataContracts.BLKLPO;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.DataContracts.LSS;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.BO.BLKLPO;
using PelroRio.SVCLib.Core.Com;
using System;

namespace PelroRio.Services.LSS
{
    public class LSSBulkPasswordOverrideService : ILSSBulkPasswordOverrideService
    {


        public LSSBulkPasswordOverrideService()
        {

        }



        /// <summary>
        /// Response starts as Success and fails only when all three hold: multi-entity mode is on,
        /// the entity flag NonAdmBasedPasswordOverride is false, and the role is not one of the
        /// four admin roles. For example, role "User" with the flag false fails with the message
        /// below, while "GrpAdm" passes. With multi-entity mode off, every role passes.
        /// </summary>
        public PelroRio.DataContracts.Common.PelroRioMessageResponse ValidateApplicationSession(PelroRio.DataContracts.LSS.BLKLOPSessionRequest Request)
        {
            try
            {
                PelroRio.DataContracts.Common.PelroRioMessageResponse Response = new PelroRio.DataContracts.Common.PelroRioMessageResponse();

                Response.Status = PelroRioProcessStatus.Success;

                if (PelroRio_LoginHandler.IsMultiEntityEnabled() == true)
                {

                    // When this flag is true, the role check is skipped and non-admin roles are
                    // let through too.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("NonAdmBasedPasswordOverride", 0L) == false)
                    {

                        // String != is exact and case-sensitive, so "sysadm" or a null role counts
                        // as non-admin and fails.
                        if (Request.SessionUserRole != "SysAdm" && Request.SessionUserRole != "EntAdm" && Request.SessionUserRole != "SupAdm" && Request.SessionUserRole != "GrpAdm")
                        {
                            Response.ResponseMessage = "Only administrator level user(s) can launch this application!";
                            Response.Status = PelroRioProcessStatus.Failed;
                        }

                    }
                }

                return Response;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }



        public PelroRio.DataContracts.LSS.PelroRioEntityDTO[] GetEntityList(string SessionUserID, string SessionUserRole, int SessionUserHomeEntityID)
        {
            try
            {
                BLKLPO_DB lobjDB = new BLKLPO_DB();

                // The rows are copied into an array for the contract. Any database error reaches
                // the caller as PelroRioServiceException.
                return lobjDB.DB_Get_All_Entity(SessionUserID, SessionUserRole, SessionUserHomeEntityID).ToList<PelroRio.DataContracts.LSS.PelroRioEntityDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }



        /// <summary>
        /// Takes role before user id, unlike the other lookups, and hands them to the database call
        /// in that same order.
        /// </summary>
        public PelroRio.DataContracts.BLKLPO.PelroRioGroupInfo[] GetGroupsByEntity(string SessionUserRole, string SessionUserID, int SelectedEntityID)
        {
            try
            {
                BLKLPO_DB lobjDB = new BLKLPO_DB();

                return lobjDB.DB_Get_Groups_By_Entity(SessionUserRole, SessionUserID, SelectedEntityID).ToList<PelroRio.DataContracts.BLKLPO.PelroRioGroupInfo>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }



        /// <summary>
        /// Lists the logins marked authorised for the chosen entity and group.
        /// GetUnAuthorisedUserList below is its counterpart.
        /// </summary>
        public PelroRio.DataContracts.BLKLPO.PelroRioUserInfo[] GetAuthorisedUserList(string SessionUserID, string SessionUserRole, int SelectedEntityID, string SelectedGroupID)
        {
            try
            {
                BLKLPO_DB lobjDB = new BLKLPO_DB();

                return lobjDB.DB_Get_All_Authorised_Logins(SessionUserID, SessionUserRole, SelectedEntityID, SelectedGroupID).ToList<PelroRio.DataContracts.BLKLPO.PelroRioUserInfo>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }



        public PelroRio.DataContracts.BLKLPO.PelroRioUserInfo[] GetUnAuthorisedUserList(string SessionUserID, string SessionUserRole, int SelectedEntityID, string SelectedGroupID)
        {
            try
            {
                BLKLPO_DB lobjDB = new BLKLPO_DB();

                return lobjDB.DB_Get_All_UnAuthorised_Logins(SessionUserID, SessionUserRole, SelectedEntityID, SelectedGroupID).ToList<PelroRio.DataContracts.BLKLPO.PelroRioUserInfo>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

    }



}
