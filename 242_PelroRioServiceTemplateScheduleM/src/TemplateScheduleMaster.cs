/*
 * Exposes the template schedule operations of ITemplateScheduleMaster by forwarding each call to
 * DataBase. Returned DataTables are converted into arrays of the contract types through a generic
 * ToList extension on DataTable. A logger is built once per service instance in the constructor
 * and passed to every DataBase it creates. Read operations bracket their call with begin and end
 * debug symbols; insert, update and delete do not. DataBase already wraps most of its failures, so
 * those reach a client wrapped a second time here.
 */
using System;
using System.Linq;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Service.TemplateScheduleMaster
{
    /// <summary>
    /// WCF service implementation. Every operation logs errors and rethrows them as
    /// PelroRioServiceException.
    /// </summary>
    public class TemplateScheduleMaster : ITemplateScheduleMaster
    {
        /// <summary>
        /// Set in the constructor while the field is still null, so InitializeClassObject always
        /// builds a new logger for each service instance.
        /// </summary>
        Logger oLog;
        /// <summary>
        /// Used only by getFrequencySourceDisplayNames, getFrequencySource and getDateMapping; the
        /// other operations declare a local DataBase that hides this field.
        /// </summary>
        DataBase oDB;
        public TemplateScheduleMaster()
        {
            oLog = CommonLogger.InitializeClassObject(oLog);
            oDB = new DataBase(oLog);
        }
        public DataContract[] FilteredData(string Template_Name, string Scheme_Name)
        {
            #region " FilteredData() Method "
            // This local shadows the oDB field, so each call gets its own DataBase sharing the
            // instance's logger.
            DataBase oDB = new DataBase(oLog);
            // The begin symbol is written inside the try, so the end symbol in finally is still
            // written when the query throws.
            try
            {
                // Handle for writing debug symbol details
                oLog.WriteMethodBeginDebugSymbol();
                // End
                return oDB.FilteredData(Template_Name, Scheme_Name).ToList<DataContract>().ToArray();
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'FillGrid_TemplateScheduleMaster' " + ErrorException.InnerException?.ToString());
                // Failures from DataBase.FilteredData already arrive as PelroRioServiceException
                // and are wrapped once more here.
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                oLog.WriteMethodEndDebugSymbol();
            }
            #endregion
        }
        public SchemeCodes[] getSchemeCodes()
        {
            #region " getSchemeCodes() Method "
            DataBase oDB = new DataBase(oLog);

            try
            {
                // Handle for writing debug symbol details
                oLog.WriteMethodBeginDebugSymbol();
                // End
                return oDB.getSchemeCodes().ToList<SchemeCodes>().ToArray();
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getSchemeCodes' " + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                oLog.WriteMethodEndDebugSymbol();
            }
            #endregion
        }
        /// <summary>
        /// A null scheme name is passed through unchanged; DataBase binds it as an empty string.
        /// </summary>
        public SchemeCodes[] getTemplateName(string Scheme_Name)
        {
            #region " getTemplateName() Method "
            DataBase oDB = new DataBase(oLog);

            try
            {
                // Handle for writing debug symbol details
                oLog.WriteMethodBeginDebugSymbol();
                // End
                return oDB.getTemplateName(Scheme_Name).ToList<SchemeCodes>().ToArray();
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getTemplateName' " + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                oLog.WriteMethodEndDebugSymbol();
            }
            #endregion
        }
        /// <summary>
        /// Returns DataBase's string unchanged, including the empty string for an unknown template
        /// name.
        /// </summary>
        public string getTemplateID(string Template_Name)
        {
            #region " getTemplateID() Method "
            DataBase oDB = new DataBase(oLog);
            string TemplateID = string.Empty;
            try
            {
                // Handle for writing debug symbol details
                oLog.WriteMethodBeginDebugSymbol();
                // End
                return oDB.getTemplateID(Template_Name);
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getTemplateID' " + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                // Handle for writing debug symbol details
                oLog.WriteMethodEndDebugSymbol();
                // End
            }
            #endregion
        }
        /// <summary>
        /// Failures from this DataBase method arrive as a plain Exception holding only the message.
        /// The PelroRioServiceException created here is the only wrapping they get.
        /// </summary>
        public FrequencySource[] getFrequencySourceDisplayNames(long TemplateID)
        {
            #region " getFrequencySourceDisplayNames() Method "
            try
            {
                oLog.WriteMethodBeginDebugSymbol();
                return oDB.getFrequencySourceDisplayNames(TemplateID).ToList<FrequencySource>().ToArray();
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getFrequencySourceDisplayNames' " + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                // Handle for writing debug symbol details
                oLog.WriteMethodEndDebugSymbol();
                // End
            }
            #endregion
        }
        /// <summary>
        /// Returns null to the client when no UDF_META_DATA row matches the display name, unlike
        /// getTemplateID's empty string.
        /// </summary>
        public string getFrequencySource(long TemplateID, string Field_Display_Name)
        {
            #region " getFrequencySource() Method "
            try
            {
                oLog.WriteMethodBeginDebugSymbol();
                return oDB.getFrequencySource(TemplateID, Field_Display_Name);
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getFieldName' " + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                // Handle for writing debug symbol details
                oLog.WriteMethodEndDebugSymbol();
                // End
            }
            #endregion
        }
        /// <summary>
        /// Each distinct code arrives in the Frequency_Name column aliased by the DataBase query
        /// and becomes one Frequency in the array.
        /// </summary>
        public Frequency[] getFrequencyCodes()
        {
            #region " getFrequencyCodes() Method "
            DataBase oDB = new DataBase(oLog);

            try
            {
                // Handle for writing debug symbol details
                oLog.WriteMethodBeginDebugSymbol();
                // End
                return oDB.getFrequencyCodes().ToList<Frequency>().ToArray();
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getFrequencyCodes' " + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                oLog.WriteMethodEndDebugSymbol();
            }
            #endregion
        }
        /// <summary>
        /// Reuses the FrequencySource contract for date mappings, so the client receives the same
        /// pair of names as from getFrequencySourceDisplayNames.
        /// </summary>
        public FrequencySource[] getDateMapping(long TemplateID)
        {
            #region " getDateMapping() Method "
            try
            {
                oLog.WriteMethodBeginDebugSymbol();
                return oDB.getDateMapping(TemplateID).ToList<FrequencySource>().ToArray();
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getDateMapping' " + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                // Handle for writing debug symbol details
                oLog.WriteMethodEndDebugSymbol();
                // End
            }
            #endregion
        }
        /// <summary>
        /// Forwards all eighteen arguments unchanged; trimming and binding happen in DataBase. A
        /// false result means the accessor reported failure without throwing.
        /// </summary>
        public bool DB_InsertData_TSM(string Template_ID, string ScheduleCode, string Frequency, string Active_YN, string Entity_Id,
            string Frequency_Source, string FixingDate_Mapping, string SettlementDate_Mapping, string User_Facing_event, string Transaction_Code,
            string SettlementCurrency, string IntermediateCurrency, string ResetLag, string ScheduleConfig, string DayBasis, string Created_By, string Created_At, string DateVisibilityYN)
        {
            #region " DB_InsertData_TSM() Method "
            DataBase oDB = new DataBase(oLog);
            try
            {
                return oDB.DB_InsertData_TSM(Template_ID, ScheduleCode, Frequency, Active_YN, Entity_Id, Frequency_Source, FixingDate_Mapping, SettlementDate_Mapping,
                            User_Facing_event, Transaction_Code, SettlementCurrency, IntermediateCurrency, ResetLag, ScheduleConfig, DayBasis, Created_By, Created_At, DateVisibilityYN);
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'DB_InsertData_TSM' " + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                // Clears the local DataBase, not the oDB field, which this method never touches.
                oDB = null;
            }
            #endregion
        }
        /// <summary>
        /// Same pass-through as the insert, but keyed by the schedule row id TSM_Id rather than a
        /// template id.
        /// </summary>
        public bool DB_UpdateData_TSM(string TSM_Id, string ScheduleCode, string Frequency, string Active_YN, string Entity_Id,
            string Frequency_Source, string FixingDate_Mapping, string SettlementDate_Mapping, string User_Facing_event, string Transaction_Code,
            string SettlementCurrency, string IntermediateCurrency, string ResetLag, string ScheduleConfig, string DayBasis, string Updated_By, string Updated_At, string DateVisibilityYN)
        {
            #region " DB_UpdateData_TSM() Method "
            DataBase oDB = new DataBase(oLog);
            try
            {
                return oDB.DB_UpdateData_TSM(TSM_Id, ScheduleCode, Frequency, Active_YN, Entity_Id, Frequency_Source, FixingDate_Mapping, SettlementDate_Mapping,
                            User_Facing_event, Transaction_Code, SettlementCurrency, IntermediateCurrency, ResetLag, ScheduleConfig, DayBasis, Updated_By, Updated_At, DateVisibilityYN);
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'DB_UpdateData_TSM' " + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                oDB = null;
            }
            #endregion
        }
        /// <summary>
        /// Returns false, without an exception, when TSM_Id does not parse as a long or the delete
        /// statement reports failure.
        /// </summary>
        public bool DB_DeleteData_TSM(string TSM_Id)
        {
            #region " DB_DeleteData_TSM() Method "
            DataBase oDB = new DataBase(oLog);
            try
            {
                return oDB.DB_DeleteData_TSM(TSM_Id);
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'DB_DeleteData_TSM' " + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                oDB = null;
            }
            #endregion
        }
    }
}
