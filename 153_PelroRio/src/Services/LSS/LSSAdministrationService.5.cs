using System;
using System.Collections.Generic;
using PelroRio.DataContracts.CVP;
using PelroRio.SVCLib.Core.Com;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.DataContracts.Division;
using System.Runtime.CompilerServices;

namespace PelroRio.Services.LSS
{
    public partial class LSSAdministrationService : ILSSAdministrationService
    {
        public PelroRioCommonResponse RejectMakerRequestForExistingUserAuthorisationStatusModification(LSSCommonCheckerRequest Request)
        {
            try
            {
                var oResponse = new PelroRioCommonResponse() { Status = PelroRioProcessStatus.Undefined, ResponseMessage = string.Empty };
                var Authentication = new BO.LSSLIB.PELRORIO_LSS_DB();
                bool Status = Authentication.PerformCheckerActionOnExistingUserAuthorisationStatusUpdate(Request.AuditInfo.AuditActionBy, Request.Remark + " [" + Request.AuditInfo.ApplicationMode + "]", Request.AuditInfo.AuditUserHomeEntityID, Request.AuditInfo.ClientIP, "R", Request.ProposalID, Request.AuditInfo.ClientMachineName, Request.ProposalTimeStamp, Conversions.ToString(Request.AuditInfo.AuditUserSessionStartedAt), Request.AuditInfo.ApplicationMode, Request.AuditInfo.ApplicationStartupPath, Request.AuditInfo.ClientOperatingSystem, ref oResponse.ResponseMessage);
                oResponse.Status = (PelroRioProcessStatus)Conversions.ToInteger(Interaction.IIf(Status, PelroRioProcessStatus.Success, PelroRioProcessStatus.Failed));
                return oResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

            finally
            {
            }
        }

        public CVPair[] GetAllRMDepartmentsByGroup(string GroupID)
        {
            try
            {
                var Departments = new List<CVPair>();
                var store = new BO.LSSLIB.PELRORIO_LSS_DB();
                string ValueFieldName = string.Empty;
                string CodeFieldName = string.Empty;
                DataTable RMDepartments = store.GetAllRMDepartmentsByGroup(GroupID, ref ValueFieldName, ref CodeFieldName);
                foreach (DataRow Department in RMDepartments.Rows)
                    Departments.Add(new CVPair() { Code = Conversions.ToString(DataExtendedMethods.GetRecordValue(Department, CodeFieldName)), Value = Conversions.ToString(DataExtendedMethods.GetRecordValue(Department, ValueFieldName)) });
                return Departments.ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

            finally
            {
            }
        }

        public PelroRioDivisionGroupMapDTO[] GetGroupDivisionInfoForAppAccess(string LoggedInUserID, string LoggedInUserGroupID, string LoggedInUserRole, int LoggedInUserHomeEntityID)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DataExtendedMethods.ToList<PelroRioDivisionGroupMapDTO>(DB.DB_GetGroupDivisionInfoForAppAccess(LoggedInUserID, LoggedInUserGroupID, LoggedInUserRole, LoggedInUserHomeEntityID)).ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }

            finally
            {
            }
        }

        public bool AcceptUserAgreement(string LoggedInUserID, string LoggedInUserGroupID, string LoggedInUserRole, int LoggedInUserHomeEntityID)
        {
            try
            {
                bool UpdateFlag = true;
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DB.UpdateUserAgreementFlagFor(LoggedInUserID, LoggedInUserGroupID, LoggedInUserRole, LoggedInUserHomeEntityID, UpdateFlag);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }

            finally
            {
            }
        }

        public bool HasAcceptedUserAgreement(string LoggedInUserID, string LoggedInUserGroupID, string LoggedInUserRole, int LoggedInUserHomeEntityID)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DB.GetUserAgreementAcceptanceFlagFor(LoggedInUserID, LoggedInUserGroupID, LoggedInUserRole, LoggedInUserHomeEntityID);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }

            finally
            {
            }
        }

        public PelroRioTwoStepAuth senOTP_For_TwoStepAuth(string Uid, string EntityId, string LoginId, string IPAddress, string TwoFactorAuthenticationMethod, string TwoFactorOTPValidityPeriod)
        {
            var objTwoStepAuth = new PelroRioTwoStepAuth();
            try
            {
                string oneTimePassword = "";
                string Message = "";
                DateTime OTPGeneratedAt = DateTime.MinValue;
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                DB.DB_senOTP_For_TwoStepAuth(Uid, EntityId, LoginId, IPAddress, TwoFactorAuthenticationMethod, TwoFactorOTPValidityPeriod, ref oneTimePassword, ref OTPGeneratedAt, ref Message);
                objTwoStepAuth.ErrMsg = Message;
                objTwoStepAuth.OneTimePassword = oneTimePassword;
                objTwoStepAuth.OTPGeneratedAt = OTPGeneratedAt;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

            return objTwoStepAuth;
        }

        public CVPair[] GetAllRMDepartments_WithEntityID(string EntityID)
        {
            try
            {
                var Departments = new List<CVPair>();
                var store = new BO.LSSLIB.PELRORIO_LSS_DB();
                string ValueFieldName = string.Empty;
                string CodeFieldName = string.Empty;
                DataTable RMDepartments = store.GetAllRMDepartments_WithEntityID(ref ValueFieldName, ref CodeFieldName, EntityID);
                foreach (DataRow Department in RMDepartments.Rows)
                    Departments.Add(new CVPair() { Code = Conversions.ToString(DataExtendedMethods.GetRecordValue(Department, CodeFieldName)), Value = Conversions.ToString(DataExtendedMethods.GetRecordValue(Department, ValueFieldName)) });
                return Departments.ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

            finally
            {
            }
        }

        public PelroRioCommonResponse ValidateUserSessionSecurityToken(string PelroRioUserID, string PelroRioUserSessionID)
        {
            try
            {
                var oResponse = new PelroRioCommonResponse() { Status = PelroRioProcessStatus.Undefined, ResponseMessage = string.Empty };
                if (ReferenceEquals(PelroRioUserID, null) || PelroRioUserID.Length <= 0)
                {
                    oResponse.Status = PelroRioProcessStatus.Failed;
                    oResponse.ResponseMessage = "User id should be a non-empty string!";
                    return oResponse;
                }

                if (ReferenceEquals(PelroRioUserSessionID, null) || PelroRioUserSessionID.Length <= 0)
                {
                    oResponse.Status = PelroRioProcessStatus.Failed;
                    oResponse.ResponseMessage = "PelroRio user session identifier should be a non-empty string!";
                    return oResponse;
                }

                var SessionState = PelroRioLoginSessionState.Suspicious;
                var Authentication = new BO.LSSLIB.PELRORIO_LSS_DB();
                if (!Authentication.DB_ValidateLoginSession(PelroRioUserID, PelroRioUserSessionID, ref SessionState))
                    throw new Exception("Failed to validate login session state!");
                switch (SessionState)
                {
                    case PelroRioLoginSessionState.Expired:
                        {
                            oResponse.Status = PelroRioProcessStatus.Failed;
                            oResponse.ResponseMessage = "Session expired!";
                            break;
                        }

                    case PelroRioLoginSessionState.Loggedout:
                        {
                            oResponse.Status = PelroRioProcessStatus.Failed;
                            oResponse.ResponseMessage = "Session logged out!";
                            break;
                        }

                    case PelroRioLoginSessionState.Suspicious:
                        {
                            oResponse.Status = PelroRioProcessStatus.Failed;
                            oResponse.ResponseMessage = "Session suspicious!";
                            break;
                        }

                    case PelroRioLoginSessionState.Terminated:
                        {
                            oResponse.Status = PelroRioProcessStatus.Failed;
                            oResponse.ResponseMessage = "Session terminated!";
                            break;
                        }

                    case PelroRioLoginSessionState.Valid:
                        {
                            oResponse.Status = PelroRioProcessStatus.Success;
                            oResponse.ResponseMessage = string.Empty;
                            break;
                        }

                    default:
                        {
                            if (SessionState == PelroRioLoginSessionState.Any)
                            {
                                oResponse.Status = PelroRioProcessStatus.Failed;
                                oResponse.ResponseMessage = "Unknown reason!";
                            }

                            break;
                        }
                }

                return oResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
    }
}
