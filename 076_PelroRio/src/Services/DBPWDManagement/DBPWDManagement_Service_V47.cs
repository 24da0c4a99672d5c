/*
 * Exposes one WCF operation that overrides the password of one of three known database users. The
 * call copies its arguments into a CPParams container and picks a password manager, crypto context
 * and key from the upper-cased user name. It then runs the validator, encrypts the confirmed
 * password and hands both the plain and encrypted values to the manager. The response carries
 * Succeed or Failed with a message, while any exception is logged and rethrown to the caller.
 */
using DrariRa;
using PelroRio.SVCLib.Core.Cryptography;
using System;
using System.ServiceModel;
using PelroRio.DataContracts.DBPWDManagement;

namespace PelroRio.Services.DBPWDManagement
{
    [ServiceContract]
    public interface IDBPWDManagementService
    {
        [OperationContract]
        PelroRioCommonResponse UpdatePassword(string DatabaseUserName, string NewPassword, string ConfirmPassword);
    }

    public class DBPWDManagementService : IDBPWDManagementService
    {
        AppLogger oAppLogger = new AppLogger(@"C:\Temp");
        /// <summary>
        /// sProcessingMessage is passed by ref to both the validator and the manager, so whichever
        /// step last wrote it supplies the text of a Failed response.
        /// </summary>
        public PelroRioCommonResponse UpdatePassword(string DatabaseUserName, string NewPassword, string ConfirmPassword)
        {
            this.oAppLogger.WriteInformation("Password update process started");

            PelroRioCommonResponse oPelroRioCommonResponse = new PelroRioCommonResponse();
            IFinIQDBPasswordManager oDBManager;
            DBUSERPWD_Validator UserValidator;
            CPParams oCPParam = null;
            string sProcessingMessage = string.Empty;
            string sEncNewP = string.Empty;

            try
            {
                //Create input data container object
                oCPParam = new CPParams();
                this.oAppLogger.WriteDebug("CPParam object created");

                //assign input parameters
                oCPParam.DatabaseUserName = DatabaseUserName.ToString();
                // No old password is taken by this operation, so it is left empty and the
                // old-password check flag is set false.
                oCPParam.OldPassword = string.Empty;
                oCPParam.NewPassword = NewPassword.ToString();
                oCPParam.ConfirmedPassword = ConfirmPassword.ToString();
                oCPParam.ValidateOldPassword = false;
                this.oAppLogger.WriteDebug(string.Concat("Database user name is ", oCPParam.DatabaseUserName));

                //0. instanciate request handler i.e. database password manager

                //Update password in applicable password sources
                var DBUserName = oCPParam.DatabaseUserName.ToUpper();
                PelroRioCyptoContext eCryptorContext;
                //the key is the database user's own name, which the password's readers decrypt with
                string sCryptoKey;
                // Every case must assign the manager, context and key together, since the compiler
                // requires all three definitely assigned before their use after the switch.
                switch (DBUserName.ToString())
                {
                    case "FINIQLOGIN":
                        oDBManager = new PelroRio_Password_Source_Update_PelroRioLogin(new DoNotUpdateSSUPassword());
                        eCryptorContext = PelroRioCyptoContext.PelroRioLoginPassword;
                        // The key is this fixed literal, not the user name the caller sent.
                        sCryptoKey = "PelroRioLogin";
                        break;
                    case "FINIQAPP":
                        oDBManager = new PelroRio_Password_Source_Update_PelroRioApp(new DoNotUpdateSSUPassword());
                        eCryptorContext = PelroRioCyptoContext.PelroRioAppPassword;
                        sCryptoKey = "PelroRioApp";
                        break;
                    case "FINIQALT":
                        oDBManager = new PelroRio_Password_Source_Update_PelroRioAlt(new DoNotUpdateSSUPassword());
                        eCryptorContext = PelroRioCyptoContext.PelroRioAltPassword;
                        sCryptoKey = "PelroRioAlt";
                        break;
                    // Any other name throws here, before validation runs; the exception is logged
                    // and rethrown, so no response object is returned.
                    default:
                        throw new NotSupportedException(string.Concat("[", oCPParam.DatabaseUserName, "]is not a PelroRio database user and is not supported!"));
                }

                //1.1. instanciate input validator 
                UserValidator = new DBUser_Validator_WNSU();
                //Validates the input
                this.oAppLogger.WriteDebug(string.Concat("Validator object created and object type is ", UserValidator.GetType().ToString()));
                // Encryption and the update run only when validation passes; otherwise the
                // validator's message becomes the Failed response.
                if (UserValidator.IsValidInput(oCPParam, ref sProcessingMessage))
                {
                    //2. Validates the input
                    this.oAppLogger.WriteDebug("Input validated successfully");
                    if (sProcessingMessage != string.Empty)
                    {
                        this.oAppLogger.WriteDebug(string.Concat("Validation ProcessResponseMessage = ", sProcessingMessage));
                    }

                    //Encrypts the new password
                    sEncNewP = Cryptor.Encrypt(sCryptoKey, oCPParam.ConfirmedPassword, eCryptorContext);

                    // ChangePassword below receives the plain NewPassword alongside this
                    // encryption of ConfirmedPassword.
                    this.oAppLogger.WriteDebug("New pwd encrypted successfully");

                    //3. Updating database password sources
                    if (oDBManager.ChangePassword(oCPParam.DatabaseUserName, oCPParam.OldPassword, oCPParam.NewPassword, sEncNewP, ref sProcessingMessage))
                    {
                        // Succeed is set only when the manager reports success.
                        oPelroRioCommonResponse.ResponseMessage = "Password overriden successfully!";
                        oPelroRioCommonResponse.Status = PelroRioProcessStatus.Succeed;
                        this.oAppLogger.WriteInformation("Password update process completed");
                    }
                    else
                    {
                        oPelroRioCommonResponse.ResponseMessage = sProcessingMessage;
                        oPelroRioCommonResponse.Status = PelroRioProcessStatus.Failed;
                        this.oAppLogger.WriteInformation("Password update process Failed");
                    }
                }
                else
                {
                    if (sProcessingMessage != string.Empty)
                    {
                        this.oAppLogger.WriteDebug(string.Concat("Password update process response message = ", sProcessingMessage));
                    }
                    oPelroRioCommonResponse.ResponseMessage = sProcessingMessage;
                    oPelroRioCommonResponse.Status = PelroRioProcessStatus.Failed;
                    this.oAppLogger.WriteInformation("Password update process failed");
                }
            }
            catch (Exception oExcep)
            {
                this.oAppLogger.WriteError(oExcep.ToString());
                // A bare throw keeps the original stack trace as the exception goes on to the
                // service caller.
                throw;
            }

            // Every path reaching this return has set Status to Succeed or Failed.
            return oPelroRioCommonResponse;
        }
    }
}
