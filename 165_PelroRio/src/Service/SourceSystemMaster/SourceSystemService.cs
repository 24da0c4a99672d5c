/*
 * Serves source system master records, user-to-application mappings and their audit report,
 * passing each request to a DBSourceSystem built in the constructor and sharing one Logger with
 * it. Every operation logs a start message and calls one or two DBSourceSystem methods. Any
 * returned DataTable rows are converted into data-contract arrays through the ToList extension,
 * and any exception becomes a FaultException carrying the innermost exception's message. Each
 * finally block logs an end message and sets the DBSourceSystem field to null, so the code relies
 * on a fresh service instance for every operation call.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.DataContract.Source_System_Master;
using PelroRio.Service.DB_Provider.Source_System_Monitor;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data;
using System.IO;
using System.ServiceModel;

namespace PelroRio.Service.SourceSystemMaster
{
    /// <summary>
    /// Public operations of ISourceSystemService; the two fields below are set once in the
    /// constructor and read by every operation.
    /// </summary>
    public class SourceSystemService : ISourceSystemService
    {
        /// <summary>
        /// Data-access helper that runs the actual queries and writes; every operation clears it to
        /// null in its finally block.
        /// </summary>
        private DBSourceSystem oDBSourceSystem;
        /// <summary>
        /// Logger shared by this class and the DBSourceSystem it creates.
        /// </summary>
        private Logger OLogger;

        public SourceSystemService()
        {
            // The logger is built first because DBSourceSystem receives it in its constructor.
            OLogger = InitializeLogger("DBSourceSystem", "SYSTEM");
            oDBSourceSystem = new DBSourceSystem(OLogger);
        }

        /// <summary>
        /// Builds a Logger from the LOG section of the INI settings and also stores it in OLogger.
        /// If building or configuring it throws, it returns a fallback logger with DEBUG level and
        /// the INTERNAL file format instead.
        /// </summary>
        private Logger InitializeLogger(string EntityName, string LoginId)
        {
            try
            {
                OLogger = new Logger(LoginId, "SourceSystemService", (EntityName),
                                     Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                     false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                     PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                // Turns on log size control; the limit is in kilobytes and defaults to "1024" when
                // the key is absent, while a non-numeric value makes Convert.ToInt32 throw and
                // leads to the fallback logger.
                OLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                return OLogger;

            }
            catch (Exception)
            {
                // The fallback still reads ServiceLogPath from the INI reader, so an exception
                // from that read is not caught here and leaves the constructor.
                return new Logger(LoginId, "SourceSystemService", (EntityName),
                                     Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                     false, "DEBUG",
                                     "INTERNAL");

            }
        }

        /// <summary>
        /// Loads source system rows for the entity id and maps them to
        /// Source_System_Master_Details; both branches convert the table, so a table with no rows
        /// yields an empty array rather than null.
        /// </summary>
        public Source_System_Master_Details[] Get_Source_System_Table(string EntityID)
        {
            DataTable df = null;
            try
            {
                OLogger.LogDebugMessage("Start of method Get_Source_System_Table");
                // This empty table is replaced at once by the table that dynamic_Data returns.
                df = new DataTable();
                df = oDBSourceSystem.dynamic_Data(EntityID);
                if (df.Rows.Count > 0)
                {
                    return df.ToList<Source_System_Master_Details>().ToArray();
                }
                else
                {
                    return df.ToList<Source_System_Master_Details>().ToArray();
                }

            }
            catch (Exception ex)
            {
                // Failures are logged at error level and rethrown as a FaultException with only
                // the innermost message, so the client sees no stack trace.
                OLogger.LogErrorMessage("End of method Get_Source_System_Table");
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Get_Source_System_Table");
                oDBSourceSystem = null;
                if (df != null)
                {
                    // Disposing here is fine for the result, because the return value's array has
                    // already been built before the finally block runs.
                    df.Dispose();
                }

            }

        }

        /// <summary>
        /// Reads user mapping rows through one of two queries chosen by AllUnmapped, both taking
        /// the same entity id, ID and user id, and maps the rows to UsersMapping_Details.
        /// </summary>
        public UsersMapping_Details[] Get_UserMapping_Details(Int64 EntityID, Int64 ID, string USer_ID, bool AllUnmapped)
        {
            DataTable df = null;
            try
            {
                OLogger.LogDebugMessage("Start of method Get_UserMapping_Details");
                df = new DataTable();
                // True selects Get_AllUnmappedUserApplication and false selects
                // Get_UserApplication.
                if (AllUnmapped == true)
                {
                    df = oDBSourceSystem.Get_AllUnmappedUserApplication(EntityID, ID, USer_ID);
                    if (df != null)
                    {
                        return df.ToList<UsersMapping_Details>().ToArray();
                    }
                    else
                    {

                        return df.ToList<UsersMapping_Details>().ToArray();

                    }
                }
                else
                {
                    df = oDBSourceSystem.Get_UserApplication(EntityID, ID, USer_ID);
                    if (df != null)
                    {
                        return df.ToList<UsersMapping_Details>().ToArray();
                    }
                    else
                    {

                        return df.ToList<UsersMapping_Details>().ToArray();

                    }

                }
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("End of method Get_UserMapping_Details");
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Get_UserMapping_Details");
                oDBSourceSystem = null;
                if (df != null)
                {
                    df.Dispose();
                }

            }
        }

        /// <summary>
        /// Returns the SSM_ID rows as an array, or null when the query gives no table or no rows,
        /// unlike Get_Source_System_Table, which returns an empty array.
        /// </summary>
        public SSM_ID[] Get_SSMID()
        {
            DataTable df = null;
            try
            {
                OLogger.LogDebugMessage("Start of method Get_SSMID");
                df = oDBSourceSystem.get_Id();
                if (df != null)
                {
                    if (df.Rows.Count > 0)
                    {
                        return df.ToList<SSM_ID>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("End of method Get_SSMID");
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Get_SSMID");
                oDBSourceSystem = null;
                if (df != null)
                {
                    df.Dispose();
                }

            }

        }

        /// <summary>
        /// Saves each record in order, updating when sid is non-zero and inserting when sid is
        /// zero, and returns "U" or "I" for the last record written. It stops at the first record
        /// whose code already exists ("Exist") or whose write fails ("E"), and records written
        /// before that stay written. For example, [sid=5, sid=0] with both writes succeeding
        /// returns "I". An empty array skips the loop and returns the initial "E".
        /// </summary>
        public string insert_Update_Data(Source_System_Master_Parameter[] oSource_System_Master_Parameter)
        {
            String RespondingMessage = "E";

            try
            {
                OLogger.LogDebugMessage("Start of method insert_Update_Data");
                for (int i = 0; i < oSource_System_Master_Parameter.Length; i++)
                {
                    // sid acts as the selector: any non-zero value means an existing row to
                    // update.
                    if (oSource_System_Master_Parameter[i].sid != 0)
                    {
                        // getcode receives the code, entity id and sid as strings; a true result
                        // stops the whole batch with "Exist".
                        if (oDBSourceSystem.getcode(oSource_System_Master_Parameter[i].scode, oSource_System_Master_Parameter[i].EntityID.ToString(), oSource_System_Master_Parameter[i].sid.ToString()) == true)
                        {
                            return ("Exist");
                        }
                        if (oDBSourceSystem.Update_data(oSource_System_Master_Parameter[i].sid.ToString(), oSource_System_Master_Parameter[i].scode, oSource_System_Master_Parameter[i].sname, oSource_System_Master_Parameter[i].active, oSource_System_Master_Parameter[i].type, oSource_System_Master_Parameter[i].UserID, oSource_System_Master_Parameter[i].EntityID, oSource_System_Master_Parameter[i].Dealer_Code_Mandatory_YN) == true)
                        {
                            RespondingMessage = "U";
                        }
                        else
                        {
                            return ("E");
                        }
                    }
                    else
                    {
                        // On the insert path the same duplicate check runs with sid passed as "0".
                        if (oDBSourceSystem.getcode(oSource_System_Master_Parameter[i].scode, oSource_System_Master_Parameter[i].EntityID.ToString(), oSource_System_Master_Parameter[i].sid.ToString()) == true)
                        {
                            return ("Exist");
                        }
                        if (oDBSourceSystem.insert_data(oSource_System_Master_Parameter[i].scode, oSource_System_Master_Parameter[i].sname, oSource_System_Master_Parameter[i].active, oSource_System_Master_Parameter[i].type, oSource_System_Master_Parameter[i].UserID, oSource_System_Master_Parameter[i].EntityID,oSource_System_Master_Parameter[i].Dealer_Code_Mandatory_YN) == true)
                        {
                            RespondingMessage = "I";
                        }
                        else
                        {
                            return ("E");
                        }
                    }
                }
                return (RespondingMessage);
            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("End of method insert_Update_Data");
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method insert_Update_Data");
                oDBSourceSystem = null;

            }
        }

        /// <summary>
        /// Passes the DeleteIDs string unchanged to delete_data and returns its boolean result.
        /// </summary>
        public bool Delete_SourceSystem(string DeleteIDs)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method Delete_SourceSystem");
                if (oDBSourceSystem.delete_data(DeleteIDs) == true)
                {
                    return true;

                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("End of method Delete_SourceSystem");
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Delete_SourceSystem");
                oDBSourceSystem = null;

            }
        }

        /// <summary>
        /// Sets the delete flag on the given ID to YN for the user and entity through
        /// Update_delete_YN_Field and returns its result.
        /// </summary>
        public bool delete_YN(string ID, string user, string YN, Int64 entityID)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method delete_YN");
                if (oDBSourceSystem.Update_delete_YN_Field(ID, user, YN, entityID) == true)
                {
                    return true;

                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("End of method delete_YN");
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method delete_YN");
                oDBSourceSystem = null;

            }

        }

        /// <summary>
        /// Same pattern as delete_YN, but writes the verify flag for the ids in IDs.
        /// </summary>
        public bool Verify_YN(string IDs, string user, string YN, Int64 entityID)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method Verify_YN");
                if (oDBSourceSystem.Update_Verify_YN_Field(IDs, user, YN, entityID) == true)
                {
                    return true;

                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("End of method Verify_YN");
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Verify_YN");
                oDBSourceSystem = null;

            }
        }

        /// <summary>
        /// Same pattern as Verify_YN, but writes the rejected flag.
        /// </summary>
        public bool Rejected_YN(string IDs, string user, string YN, Int64 entityID)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method Rejected_YN");
                if (oDBSourceSystem.Update_Rejected_YN_Field(IDs, user, YN, entityID) == true)
                {
                    return true;

                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("End of method Rejected_YN");
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Rejected_YN");
                oDBSourceSystem = null;

            }
        }

        /// <summary>
        /// Passes the login, date range text and the five filter flags unchanged to
        /// DB_Source_System_Master_Rpt; returns null when there is no table or no rows.
        /// </summary>
        public Source_System_Master_Log_Details[] Source_System_Master_Rpt(Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag)
        {
            DataTable df = null;
            try
            {
                OLogger.LogDebugMessage("Start of method Source_System_Master_Rpt");
                df = new DataTable();
                df = oDBSourceSystem.DB_Source_System_Master_Rpt(I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);
                if (df != null)
                {
                    if (df.Rows.Count > 0)
                    {
                        return df.ToList<Source_System_Master_Log_Details>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("End of method Source_System_Master_Rpt");
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Source_System_Master_Rpt");
                oDBSourceSystem = null;
                if (df != null)
                {
                    df.Dispose();
                }

            }
        }

        /// <summary>
        /// When UnmappedAllUsers is false, the whole array goes to Insert_UserMapping. When it is
        /// true, only the first element's ID and EntityID are used to unmap everything for that ID.
        /// In that case an empty array throws an index error, which returns to the client as a
        /// FaultException.
        /// </summary>
        public bool Save_UserMapping(Save_UsersMapping_Details[] oSave_UsersMapping_Details, bool UnmappedAllUsers)
        {
            try
            {
                OLogger.LogDebugMessage("Start of method Save_UserMapping");
                if (UnmappedAllUsers == false)
                {
                    if (oDBSourceSystem.Insert_UserMapping(oSave_UsersMapping_Details) == true)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    if (oDBSourceSystem.Unmapped_AllMapping(oSave_UsersMapping_Details[0].ID, oSave_UsersMapping_Details[0].EntityID.ToString()) == true)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }

            }
            catch (Exception ex)
            {
                OLogger.LogErrorMessage("End of method Save_UserMapping");
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                OLogger.LogDebugMessage("End of method Save_UserMapping");
                oDBSourceSystem = null;
            }
        }
    }
}
