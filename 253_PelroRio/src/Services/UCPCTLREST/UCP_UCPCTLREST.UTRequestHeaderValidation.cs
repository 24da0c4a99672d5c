/*
 * Validates the header parts of an import request before it is processed: one private method
 * checks the product parameters and another checks the requester context. Each check runs in a
 * fixed order and, on the first failure, stores a numeric code in the shared RimsErrorCode field
 * and then throws an exception with a readable message. The product checks use codes 7001 to 7011
 * and the requester checks use 7012 to 7020, so a caller can read RimsErrorCode after catching to
 * learn which rule failed. Checks after the first failure never run.
 */
#region Using directives

using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Transactions;

using PelroRio.SVCLib.Core.V47;
using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.NDLib.Common.V47;
using PelroRio.NDLib.Facade.V47;
using PelroRio.NDLib.Access.V47;
using PelroRio.SVCLib.Access.V47.WCF_Data_Services;
using PelroRio.NDLib.Abstraction.V47;
using System.ServiceModel.Channels;
using PelroRio.NDLib.Logging.V47;
using PelroRio.Services.ScheduleGeneration.V47;
using PelroRio.NDLib.Exceptions.V47;
using PelroRio.Services.BasketEntry.V47;
using System.ServiceModel.Description;

#endregion

namespace PelroRio.Services.UCPCTLREST
{
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST
    {
        /// <summary>
        ///Method for validate properties of PelroRioServiceProductParameters class
        /// </summary>
        private void ValidateImportUTAPIRequestHeaderPelroRioProductParameters(PelroRio.DataContracts.UCPCTLREST.PelroRioServiceProductParameters ServiceProductParameters)
        {
            // Checks run top to bottom and stop at the first failure, so RimsErrorCode names only
            // the earliest bad field; reordering them changes which code a request with several
            // bad fields gets.
            try
            {
                // A null parameters object skips every field check and falls to the else branch,
                // which reports code 7001.
                if (ServiceProductParameters != null)
                {
                    // Blank and whitespace-only values are both rejected, so a System_Product of "
                    // " fails with 7002.
                    if (string.IsNullOrEmpty(ServiceProductParameters.System_Product) || string.IsNullOrWhiteSpace(ServiceProductParameters.System_Product))
                    { RimsErrorCode = "7002"; throw new Exception("Invalid System_Product passed."); }
                    if (string.IsNullOrEmpty(ServiceProductParameters.System_Template) || string.IsNullOrWhiteSpace(ServiceProductParameters.System_Template))
                    { RimsErrorCode = "7003"; throw new Exception("Invalid System_Template passed."); }
                    if (string.IsNullOrEmpty(ServiceProductParameters.System_Event) || string.IsNullOrWhiteSpace(ServiceProductParameters.System_Event))
                    { RimsErrorCode = "7004"; throw new Exception("Invalid System_Event passed."); }
                    if (string.IsNullOrEmpty(ServiceProductParameters.System_Login) || string.IsNullOrWhiteSpace(ServiceProductParameters.System_Login))
                    { RimsErrorCode = "7005"; throw new Exception("Invalid System_Login passed."); }
                    if (string.IsNullOrEmpty(ServiceProductParameters.Import_Mode) || string.IsNullOrWhiteSpace(ServiceProductParameters.Import_Mode))
                    { RimsErrorCode = "7006"; throw new Exception("Invalid Import_Mode passed."); }
                    // Import_Mode is first required to be non-blank (7006) and only then matched
                    // against strModes (7007), so the two codes tell a missing mode from an
                    // unknown one.
                    if (!(strModes.Contains(ServiceProductParameters.Import_Mode)))
                    { RimsErrorCode = "7007"; throw new Exception("Invalid Import_Mode passed. Import_Mode should be <'INSERT','UPDATE','INSERTUPDATE','XMLSERVICE'>."); }
                    if (string.IsNullOrEmpty(ServiceProductParameters.Refresh_Mode) || string.IsNullOrWhiteSpace(ServiceProductParameters.Refresh_Mode))
                    { RimsErrorCode = "7008"; throw new Exception("Invalid Refresh_Mode passed."); }
                    // Same two-step pattern as Import_Mode: 7008 for a blank Refresh_Mode, 7009
                    // when strRefreshModes does not contain it.
                    if (!(strRefreshModes.Contains(ServiceProductParameters.Refresh_Mode)))
                    { RimsErrorCode = "7009"; throw new Exception("Invalid Refresh_Mode passed. Refresh_Mode should be <'FULLREFRESH','DELTA'>. "); }
                    if (string.IsNullOrEmpty(ServiceProductParameters.Validate_Mode) || string.IsNullOrWhiteSpace(ServiceProductParameters.Validate_Mode))
                    { RimsErrorCode = "7010"; throw new Exception("Invalid Validate_Mode passed."); }
                    // Same two-step pattern: 7010 for a blank Validate_Mode, 7011 when
                    // strValidateModes does not contain it.
                    if (!(strValidateModes.Contains(ServiceProductParameters.Validate_Mode)))
                    { RimsErrorCode = "7011"; throw new Exception("Invalid Validate_Mode passed. Validate_Mode should be <'VALIDATE'','PROCESS'>. "); }
                }
                else { RimsErrorCode = "7001"; throw new Exception("Invalid request format."); }

            }
            catch (Exception Ex)
            {
                // The exception leaves with the same type and message, and RimsErrorCode keeps the
                // value set by the failing check.
                throw Ex;
            }
        }

        /// <summary>
        ///Method for validate properties of PelroRioRequesterContext class
        /// </summary>
        private void ValidateImportUTAPIRequestHeaderPelroRioRequesterContext(PelroRio.DataContracts.UCPCTLREST.PelroRioRequesterContext RequesterContext)
        {
            // RequesterContext itself is not null-checked, so a null context fails on the first
            // property read without this method setting RimsErrorCode.
            try
            {
                if (string.IsNullOrEmpty(RequesterContext.EntityCode) || string.IsNullOrWhiteSpace(RequesterContext.EntityCode))
                { RimsErrorCode = "7012"; throw new Exception("Entity Code is blank."); }
                // The entity code and the entity ID are each passed to IsValidEntity with the
                // other argument left empty, so the two values are checked by separate calls.
                if (!(IsValidEntity(RequesterContext.EntityCode, "")))
                { RimsErrorCode = "7013"; throw new Exception("EntityCode is not valid."); }
                if (string.IsNullOrEmpty(RequesterContext.EntityID) || string.IsNullOrWhiteSpace(RequesterContext.EntityID))
                { RimsErrorCode = "7014"; throw new Exception("Entity Id is blank."); }
                if (!(IsValidEntity("", RequesterContext.EntityID)))
                { RimsErrorCode = "7015"; throw new Exception("Entity Id is not valid."); }
                if (string.IsNullOrEmpty(RequesterContext.RequestAt) || string.IsNullOrWhiteSpace(RequesterContext.RequestAt))
                { RimsErrorCode = "7016"; throw new Exception("Request At is blank."); }
                // RequestAt must first be non-blank (7016) and then pass IsDateTime (7017).
                if (!(IsDateTime(RequesterContext.RequestAt)))
                { RimsErrorCode = "7017"; throw new Exception("RequestAt is not in valid format."); }
                if (string.IsNullOrEmpty(RequesterContext.SourceSystem) || string.IsNullOrWhiteSpace(RequesterContext.SourceSystem))
                { RimsErrorCode = "7018"; throw new Exception("SourceSystem At is blank."); }
                // The comparison trims and upper-cases first, so " pib " passes while "PIBX" fails
                // with 7019.
                if (RequesterContext.SourceSystem.Trim().ToUpper() != "PIB")
                { RimsErrorCode = "7019"; throw new Exception("SourceSystem is not PIB."); }
                // RequestID is only required to be non-blank; its content is not checked further.
                if (string.IsNullOrEmpty(RequesterContext.RequestID) || string.IsNullOrWhiteSpace(RequesterContext.RequestID))
                { RimsErrorCode = "7020"; throw new Exception("Request ID is blank."); }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

    }
}
