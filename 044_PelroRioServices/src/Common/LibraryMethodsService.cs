/*
 * Serves session and date checks for clients by passing work to the login handler, the login
 * entity manager and a common-database accessor. The date check reads an INI switch first and
 * queries the database server's clock only when date mismatches are not allowed. Application
 * sessions are created from a valid user session. They are later validated from a command line
 * holding the user and application tokens, separated by a space; the interface variant reads
 * thirteen space-separated arguments directly instead. Rejected input returns a filled-in error
 * response from GenerateErroneousApplicationSessionResponse, while exceptions are rethrown wrapped
 * in PelroRioServiceException for logging.
 */
using System;
using System.ServiceModel;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using PelroRio.DataContracts.LSS;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.Enums;

namespace PelroRio.Services.Common
{
    /// <summary>
    /// The class has no fields, so each call builds its own accessor, handler calls or entity
    /// manager and keeps nothing between calls.
    /// </summary>
    public class LibraryMethodsService : ILibraryMethodsService
    {
        public LibraryMethodsService()
        {
            
        }        
    
        /// <summary>
        /// Returns true when the BackEnd key ClientServerDateMismatchAllowed is "Y" or is null or
        /// empty. Otherwise it returns true only when the client date and the database server date
        /// fall on the same calendar day, and false when they do not.
        /// </summary>
        public bool DoesClientAndServerDateMatch(System.DateTime ClientDate)
        {
            bool DoesClientAndServerDateMatch = default;
            string temp = null;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess _DBAccessorForFetchernal = null;
            

            try
            {
                temp = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("BackEnd", "ClientServerDateMismatchAllowed");
                // UCase makes the comparison case-insensitive, so "y" also allows mismatches; a
                // null or empty setting is treated the same as "Y".
                if (Strings.UCase(temp) == "Y" | string.IsNullOrEmpty(temp))
                {
                    return true;
                }

                // The local accessor starts null, so this creates a common-database accessor for
                // every call that gets past the INI check.
                if (Information.IsNothing(_DBAccessorForFetchernal))
                    _DBAccessorForFetchernal = (PELRORIO_DB_FACTORY.CreateFactory()).GetAccessor(DBN.CommonDBName);

                // Both dates are formatted as dd-MMM-yyyy strings, which drops the time of day,
                // and the "d" interval counts day boundaries. For example, 10:00 and 23:59 on the
                // same day give 0 and match, while 23:59 and 00:01 on the next day give 1 and do
                // not.
                if (DateAndTime.DateDiff("d", Strings.Format(ClientDate, "dd-MMM-yyyy"), Strings.Format(_DBAccessorForFetchernal.GetServerDateTime(), "dd-MMM-yyyy"), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) == 0)
                {
                    DoesClientAndServerDateMatch = true;
                    return DoesClientAndServerDateMatch;
                }
            }
            catch (Exception ex)
            {
                // INI or database failures are wrapped and logged to disk; they are not reported
                // as a date mismatch.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            // Reached only when the day difference is non-zero, so the result is the default
            // false.
            return DoesClientAndServerDateMatch;
        }

        /// <summary>
        /// Returns the database server's current date and time through a new common-database
        /// accessor on each call, not the local machine clock.
        /// </summary>
        public System.DateTime GlobalServerDate()
        {
            
            try
            {
                PelroRio.SVCLib.Core.DB.IFINIQDBAccess _DBAccessorForFetchernal = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);                
                return _DBAccessorForFetchernal.GetServerDateTime();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// This method is used to request session creation
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public PelroRio.DataContracts.LSS.PelroRioCreateApplicationSessionResponse CreateApplicationSession(PelroRio.DataContracts.LSS.PelroRioCreateApplicationSessionRequest Request)
        {

            PelroRio.DataContracts.LSS.PelroRioCreateApplicationSessionResponse CreateApplicationSession = default;
            try
            {
                PelroRioCreateApplicationSessionResponse theResponse = new PelroRioCreateApplicationSessionResponse()
                {
                    SuccessFlag = false,
                    ApplicationToken = string.Empty,
                    FailureReason = string.Empty
                };
                // The user session token and user ID must form a valid session first; if not, the
                // response returns SuccessFlag false with this reason, and no session is created.
                if (!PelroRio_LoginHandler.IsUserSessionValid(Request.UserSessionToken, Request.SessionUserID))
                { 
                    theResponse.FailureReason = "User session is invalid!";
                    return theResponse;
                }
                // Properties cannot be passed by ref, so the empty token and reason are copied to
                // locals, filled by the handler and copied back after the call.
                string applicationToken = theResponse.ApplicationToken;
                string failureReason = theResponse.FailureReason;
                // Every request field, including the miscellaneous arguments 04 to 13, is passed
                // unchanged; the handler's boolean result becomes SuccessFlag.
                theResponse.SuccessFlag = PelroRio_LoginHandler.CreateApplicationSession(Request.FullyQualifiedApplicationPath, Request.HostName, Request.HostIP, Request.LaunchedAt, Request.SessionUserID, Request.UserSessionToken, Request.ApplicationMode, Request.Arg04_Misc, Request.Arg05_Misc, Request.Arg06_Misc, Request.Arg07_Misc, Request.Arg08_Misc, Request.Arg09_Misc, Request.Arg10_Misc, Request.Arg11_Misc, Request.Arg12_Misc, Request.Arg13_Misc, ref applicationToken, ref failureReason);
                theResponse.FailureReason = failureReason;
                theResponse.ApplicationToken = applicationToken;
                CreateApplicationSession = theResponse;
            }
            catch (Exception ex)
            {
                CreateApplicationSession = new PelroRioCreateApplicationSessionResponse()
                {
                    SuccessFlag = false,
                    ApplicationToken = string.Empty,
                    FailureReason = "Exception occurred! " + ex.GetBaseException().Message
                };
                // Exceptions reach the caller wrapped in PelroRioServiceException and are logged
                // to disk.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            return CreateApplicationSession;
        }

        /// <summary>
        /// Builds a failed session response with ValidSession false and home entity ID 0. Only
        /// FailureReason is set; every other string field is empty, and the nested profile and home
        /// entity objects are created rather than left null.
        /// </summary>
        private ApplicationSessionResponse GenerateErroneousApplicationSessionResponse(string ErrorMessage)
        {
            return new ApplicationSessionResponse()
            {
                ApplicationProfile = new PelroRioApplicationProfile()
                {
                    ApplicationMode = string.Empty,
                    Arg04_Misc = string.Empty,
                    Arg05_Misc = string.Empty,
                    Arg06_Misc = string.Empty,
                    Arg07_Misc = string.Empty,
                    Arg08_Misc = string.Empty,
                    Arg09_Misc = string.Empty,
                    Arg10_Misc = string.Empty,
                    Arg11_Misc = string.Empty,
                    Arg12_Misc = string.Empty,
                    Arg13_Misc = string.Empty,
                },
                CSVMappedEntityIDs = string.Empty,
                FailureReason = ErrorMessage,
                HomeEntity = new PelroRioEntityDTO()
                {
                    EntityCode = string.Empty,
                    EntityID = 0,
                    EntityName = string.Empty
                },
                ReceivedApplicationToken = string.Empty,
                ReceivedUserToken = string.Empty,
                SessionUserID = string.Empty,
                ValidSession = false,
                SessionUserGroupID = string.Empty,
                SessionUserRole = string.Empty
            };
        }
        /// <summary>
        /// This method is used to validate a received session of a user
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public ApplicationSessionResponse ValidateApplicationSession(ApplicationSessionRequest Request)
        {
            ApplicationSessionResponse ValidateApplicationSession = default;
            ApplicationSessionResponse theResponse = null;

            try
            {
                // Strings.Len returns 0 for a null string, so a null or an empty command line ends
                // here.
                if (Strings.Len(Request.CommandLine) <= 0)
                {
                    return GenerateErroneousApplicationSessionResponse("No session parameters received!");
                }

                string[] temp = Request.CommandLine.Split(' ');

                // The command line must split into exactly two parts: the user token, then the
                // application token. UBound is the last index, so it must be 1. "abc def" passes,
                // while "abc", "abc def ghi" or "abc  def" (the doubled space yields an empty
                // middle part) are rejected.
                if (Information.IsNothing(temp) || Information.UBound(temp) != 1)
                {
                    return GenerateErroneousApplicationSessionResponse("Invalid session parameters received!");
                }
                string receivedUserToken =  temp[0];
                string receivedApplicationToken=  temp[1];

                // Both tokens are checked together as a pair; the rest of the response is built
                // only if the handler accepts them.
                var valid= PelroRio_LoginHandler.ValidateApplicationSession(receivedUserToken, receivedApplicationToken);

                if (!valid)
                {
                    return GenerateErroneousApplicationSessionResponse("Invalid user/application session!");
                }

                // The user ID is looked up from the user token, and the entity manager built from
                // it supplies the group, role, mapped entity IDs and home entity below.
                string sessionUserID = PelroRio_LoginHandler.GetUserIDByActvieSessionToken(receivedUserToken);
                PelroRio_Login_Entity_Manager EntityManager = new PelroRio_Login_Entity_Manager(sessionUserID);
                var appProfile = new PelroRioApplicationProfile();

                // Profile values start from a new profile's defaults. They are held in locals so
                // the handler can overwrite them by ref using the application token, and they are
                // copied back onto the profile afterwards.
                string applicationMode = appProfile.ApplicationMode;
                string arg04 = appProfile.Arg04_Misc;
                string arg05 = appProfile.Arg05_Misc;
                string arg06 = appProfile.Arg06_Misc;
                string arg07 = appProfile.Arg07_Misc;
                string arg08 = appProfile.Arg08_Misc;
                string arg09 = appProfile.Arg09_Misc;
                string arg10 = appProfile.Arg10_Misc;
                string arg11 = appProfile.Arg11_Misc;
                string arg12 = appProfile.Arg12_Misc;
                string arg13 = appProfile.Arg13_Misc;

                PelroRio_LoginHandler.SetApplicationProfileBySessionToken(receivedApplicationToken, ref applicationMode, ref arg04, ref arg05, ref arg06, ref arg07, ref arg08, ref arg09, ref arg10, ref arg11, ref arg12, ref arg13);

                appProfile.Arg13_Misc = arg13;
                appProfile.Arg12_Misc = arg12;
                appProfile.Arg11_Misc = arg11;
                appProfile.Arg10_Misc = arg10;
                appProfile.Arg09_Misc = arg09;
                appProfile.Arg08_Misc = arg08;
                appProfile.Arg07_Misc = arg07;
                appProfile.Arg06_Misc = arg06;
                appProfile.Arg05_Misc = arg05;
                appProfile.Arg04_Misc = arg04;
                appProfile.ApplicationMode = applicationMode;

                theResponse = new ApplicationSessionResponse();

                theResponse.ReceivedUserToken = receivedUserToken;
                theResponse.ReceivedApplicationToken = receivedApplicationToken;
                theResponse.SessionUserID = sessionUserID;
                theResponse.SessionUserGroupID = EntityManager.GroupID;
                theResponse.SessionUserRole = EntityManager.Role;
                theResponse.CSVMappedEntityIDs = EntityManager.CSVMappedEntityIDs;
                theResponse.ValidSession = valid;
                theResponse.ApplicationProfile = appProfile;
                // HomeEntity() is called once for each of the three fields, not once for all of
                // them.
                theResponse.HomeEntity = new PelroRioEntityDTO()
                {
                    EntityCode = EntityManager.HomeEntity().EntityCode,
                    EntityID = EntityManager.HomeEntity().EntityID,
                    EntityName = EntityManager.HomeEntity().EntityName
                };
                theResponse.FailureReason = string.Empty;
                ValidateApplicationSession = theResponse;
            }
            catch (Exception ex)
            {
                theResponse = null;

                theResponse = GenerateErroneousApplicationSessionResponse("Exception occurred while validating the session parameters.\r\n" + ex.GetBaseException().Message);
                // The exception is wrapped and rethrown for disk logging.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }            
            return ValidateApplicationSession;
        }

        /// <summary>
        /// This method is used to validate a received session of a user
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public ApplicationSessionResponse ValidateInterfaceApplicationSession(InterfaceApplicationSessionRequest Request)
        {
            ApplicationSessionResponse ValidateInterfaceApplicationSession = default;
            string theName = string.Empty;
            string[] args = null;
            string userID = string.Empty;

            try
            {

                // A null or empty command line is rejected here, the same way as in
                // ValidateApplicationSession.
                if (Strings.Len(Request.CommandLine) <= 0)
                {
                    return GenerateErroneousApplicationSessionResponse("No session parameters received!");
                }

                args = Request.CommandLine.Split(' ');

                // Exactly thirteen space-separated parts are required (last index 12). args[0] and
                // args[1] are not read; args[2] becomes ApplicationMode and args[3] to args[12]
                // fill Arg04_Misc to Arg13_Misc.
                if (Information.IsNothing(args) || Information.UBound(args) != 12)
                {
                    return GenerateErroneousApplicationSessionResponse("Invalid session parameters received!");
                }

                var appSessionResp = new ApplicationSessionResponse()
                {
                    ValidSession = false,
                    FailureReason = ""
                };
                theName = Request.ApplicationName;
                // args[3] is used both as the session user ID for the entity lookup, unchanged,
                // and, after tilde replacement, as Arg04_Misc.
                userID = args[3];
                PelroRio_Login_Entity_Manager EntityManager = new PelroRio_Login_Entity_Manager(userID);

                // Each value goes through T2S, so a tilde stands for a space inside one argument
                // that the split would otherwise break apart; for example, "New~York" becomes "New
                // York".
                appSessionResp.ApplicationProfile = new PelroRioApplicationProfile()
                {
                    ApplicationMode = T2S(args[2]),
                    Arg04_Misc = T2S(args[3]),
                    Arg05_Misc = T2S(args[4]),
                    Arg06_Misc = T2S(args[5]),
                    Arg07_Misc = T2S(args[6]),
                    Arg08_Misc = T2S(args[7]),
                    Arg09_Misc = T2S(args[8]),
                    Arg10_Misc = T2S(args[9]),
                    Arg11_Misc = T2S(args[10]),
                    Arg12_Misc = T2S(args[11]),
                    Arg13_Misc = T2S(args[12])
                };

                appSessionResp.CSVMappedEntityIDs = EntityManager.CSVMappedEntityIDs;

                appSessionResp.HomeEntity = new PelroRioEntityDTO()
                {
                    EntityCode = EntityManager.HomeEntity().EntityCode,
                    EntityID = EntityManager.HomeEntity().EntityID,
                    EntityName = EntityManager.HomeEntity().EntityName
                };

                // No tokens take part in this path, so both received-token fields stay empty.
                // ValidSession becomes true once the argument count matches and the entity lookups
                // return without error.
                appSessionResp.ReceivedApplicationToken = string.Empty;
                appSessionResp.ReceivedUserToken = string.Empty;
                appSessionResp.SessionUserGroupID = EntityManager.GroupID;
                appSessionResp.SessionUserID = userID;
                appSessionResp.SessionUserRole = EntityManager.Role;
                appSessionResp.FailureReason = string.Empty;
                appSessionResp.ValidSession = true;

                ValidateInterfaceApplicationSession = appSessionResp;

            }
            catch (Exception ex)
            {
                // Failures here are logged to both the disk file and the event log through the
                // combined flags.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
            }
            return ValidateInterfaceApplicationSession;
        }



        #region
        /// <summary>
        /// Replaces every "~" with a space, undoing the encoding used for spaces inside single
        /// command-line arguments.
        /// </summary>
        private string T2S(string s)
        {
            // Tilda replaced with spaces!
            return s.Replace("~", " ");
        }
        #endregion
    }
}
