/*
 * Exposes workbench template metadata as service operations, each forwarding its arguments to one
 * shared RMWMetaDataDB accessor and turning the returned DataTables into arrays of data-contract
 * types. Most operations follow the same shape: write a begin marker and a debug line, call the
 * accessor, convert the result, then log the end in a finally block that runs on success and
 * failure alike. Failures are logged with the innermost message and rethrown, mostly as
 * PelroRioServiceException and in two operations as a plain FaultException. The constructor builds
 * one logger from INI settings and hands that same logger to the accessor, and both objects live
 * in fields reused by later calls. Many of the later operations set the accessor field to null in
 * their finally block, and only GetTemplateCode and GetFunctionScript construct a new one, so the
 * order of calls on one instance decides whether the field is set.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;

namespace PelroRio.Services.RMWMService
{
    /// <summary>
    /// Most read operations differ only in the accessor call and the contract type used for the
    /// conversion, so a new operation can follow any neighbouring method; the real differences are
    /// whether an empty table becomes null, whether the wrapper gets a log destination, and whether
    /// the accessor field is cleared afterwards.
    /// </summary>
    public class RMWMetaDataService : IRMWMService
    {
        /// <summary>
        /// Shared logger used by the operations that log; InitializeLogger assigns this field
        /// directly as well as returning it, so it is set before the constructor's own assignment
        /// completes.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// Data accessor created with the shared logger; several operations set it to null in their
        /// finally blocks, and only GetTemplateCode and GetFunctionScript create a replacement when
        /// they find it null.
        /// </summary>
        RMWMetaDataDB oDB;
        public RMWMetaDataService()
        {
            // Must run before the accessor is built, because RMWMetaDataDB takes the logger as its
            // constructor argument.
            oLogger = InitializeLogger("WorkbenchMetaData", "SYSTEM");
            oDB = new RMWMetaDataDB(oLogger);
        }
        /// <summary>
        /// Builds the logger from the LOG section of the INI file, with a second attempt in the
        /// catch block that fixes the level and format but still reads the directory and size
        /// settings.
        /// </summary>
        private Logger InitializeLogger(string EntityName, string LoginId)
        {
            try
            {
                // The log directory is the folder part of ServiceLogPath, so a setting such as
                // logs/service.log yields logs; level and file format are read as plain strings
                // and passed through unchanged.
                oLogger = new Logger(LoginId, "WorkbenchMetaData", EntityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                // Growth control switches on only for the exact strings YES or Y; the comparison
                // is case-sensitive, so yes or Yes leave it off, and a missing key falls back to
                // NO.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // Convert.ToInt32 throws on a non-numeric size such as 10MB, which moves
                    // control to the catch block and rebuilds the logger there with the fixed
                    // DEBUG level and INTERNAL format.
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                return oLogger;
            }
            catch (System.Exception) //if reading the settings fails, fixed default values are used
            {
                // The INI reads in this block sit outside any try, so an exception raised by them
                // propagates out of InitializeLogger and out of the constructor.
                oLogger = new Logger(LoginId, "WorkbenchMetaData", EntityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // TryParse keeps a bad size from throwing a second time: a value of 10MB fails
                    // to parse and the limit becomes 1024 KB, while 2048 would be used as given.
                    oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return oLogger;
            }
        }
        /// <summary>
        /// Returns template rows mapped to DC_getTemplateName, or null when the query yields no
        /// rows, so callers have to treat null as an empty list; errors are wrapped with the
        /// disk-file log destination.
        /// </summary>
        public DC_getTemplateName[] getTemplateName()
        {
            DataTable dtTemplateName = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_getTemplateName' inside FUNCTION: getTemplateName");

                // The empty table created above is only a placeholder and is replaced here by
                // whatever the accessor returns.
                dtTemplateName = oDB.DB_getTemplateName();

                // Row count decides the result: 0 rows returns null, 3 rows return a three-element
                // array in the order the table holds them.
                if (dtTemplateName.Rows.Count > 0)
                {
                    return (dtTemplateName.ToList<DC_getTemplateName>().ToArray());
                }
                else
                {
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                // GetBaseException walks down the inner-exception chain, so the logged text is the
                // innermost message rather than a wrapper's message.
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'getTemplateName' FUNCTION ");
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                // Runs whether the method returned an array, returned null or threw, so every
                // begin marker written above gets a matching end marker.
                oLogger.LogDebugMessage("After Calling of 'DB_getTemplateName' inside FUNCTION: getTemplateName");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Filter, paging and layout arguments are all strings and are passed to the accessor
        /// unchanged; this layer neither parses rowsPerPage or pageNumber nor checks their ranges.
        /// </summary>
        public DC_getRMWMdata[] getRMWMdata(string Template_Id, string layoutMode, string strFilter, string rowsPerPage, string pageNumber, string layoutCode)
        {
            DataTable dtMData = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_getRMWMdata' inside FUNCTION: getRMWMdata");

                dtMData = oDB.DB_getRMWMdata(Template_Id, layoutMode, strFilter, rowsPerPage, pageNumber, layoutCode);

                // An empty page yields null rather than an empty array, the same convention as
                // getTemplateName.
                if (dtMData.Rows.Count > 0)
                {
                    return (dtMData.ToList<DC_getRMWMdata>().ToArray());
                }
                else
                {
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'getRMWMdata' FUNCTION ");
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_getRMWMdata' inside FUNCTION: getRMWMdata");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns design label rows for the Xleft query; the Yright operation below uses the same
        /// contract type and the same null-on-empty rule, differing only in the accessor call.
        /// </summary>
        public DC_getDesignLabelId[] getDesignLabelId_Xleft()
        {
            DataTable dtMData = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_getDesignLabelId_Xleft' inside FUNCTION: getDesignLabelId_Xleft");

                dtMData = oDB.DB_getDesignLabelId_Xleft();

                if (dtMData.Rows.Count > 0)
                {
                    // Both label queries map into DC_getDesignLabelId, so any column change in
                    // either query must still fit that one contract.
                    return (dtMData.ToList<DC_getDesignLabelId>().ToArray());
                }
                else
                {
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'getDesignLabelId_Xleft' FUNCTION ");
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_getDesignLabelId_Xleft' inside FUNCTION: getDesignLabelId_Xleft");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same shape as getDesignLabelId_Xleft; only the accessor method differs, so a change to
        /// the conversion or error handling should usually be made in both.
        /// </summary>
        public DC_getDesignLabelId[] getDesignLabelId_Yright()
        {
            DataTable dtMData = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_getDesignLabelId_Yright' inside FUNCTION: getDesignLabelId_Yright");

                dtMData = oDB.DB_getDesignLabelId_Yright();

                if (dtMData.Rows.Count > 0)
                {
                    return (dtMData.ToList<DC_getDesignLabelId>().ToArray());
                }
                else
                {
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'getDesignLabelId_Yright' FUNCTION ");
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_getDesignLabelId_Yright' inside FUNCTION: getDesignLabelId_Yright");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Unlike most operations, this one wraps the error in a plain FaultException that carries
        /// only the base exception message. The client therefore receives the message text rather
        /// than a PelroRioServiceException.
        /// </summary>
        public bool DB_Save_RMWMetadata(string I_AppMode, DC_DB_Save_RMWMetadata[] I_udt, string userID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of DB fun 'DB_Save_RMWMetadata' inside FUNCTION: DB_Save_RMWMetadata");

                // The boolean comes straight from the accessor; this layer adds no check of
                // I_AppMode, of userID or of the contents of I_udt before forwarding them.
                return oDB.DB_Save_RMWMetadata(I_AppMode, I_udt, userID);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'DB_Save_RMWMetadata' Service FUNCTION ");
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of DB fun 'DB_Save_RMWMetadata' inside FUNCTION: DB_Save_RMWMetadata");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Forwards FieldId to the accessor's delete call and returns its boolean as is; failures
        /// are wrapped with the disk-file log destination like the read operations above.
        /// </summary>
        public bool DeleteRecord(string FieldId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_DeleteRecord' inside FUNCTION: DeleteRecord");

                return oDB.DB_DeleteRecord(FieldId);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'DeleteRecord' FUNCTION ");
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_DeleteRecord' inside FUNCTION: DeleteRecord");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Asks the accessor for the result schema of the named stored procedure, filtered by
        /// CommonDataName, and maps each returned row to DC_getTargetFieldId; a table with no rows
        /// returns null.
        /// </summary>
        public DC_getTargetFieldId[] RetrieveStoredProcSchema(string storedProcName, string CommonDataName)
        {
            DataTable dtTemplateName = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_RetrieveStoredProcSchema' inside FUNCTION: RetrieveStoredProcSchema");

                // The variable name is shared with getTemplateName, but the table here holds
                // schema rows for storedProcName, not template names.
                dtTemplateName = oDB.DB_RetrieveStoredProcSchema(storedProcName, CommonDataName);

                if (dtTemplateName.Rows.Count > 0)
                {
                    return (dtTemplateName.ToList<DC_getTargetFieldId>().ToArray());
                }
                else
                {
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'RetrieveStoredProcSchema' FUNCTION ");
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_RetrieveStoredProcSchema' inside FUNCTION: RetrieveStoredProcSchema");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Lists fields for the given data_type through the accessor; like the operations above it
        /// returns null for an empty table.
        /// </summary>
        public DC_getRFMD_Field[] getRFMD_Field(string data_type)
        {
            DataTable dtTemplateName = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_getRFMD_Field' inside FUNCTION: getRFMD_Field");

                dtTemplateName = oDB.DB_getRFMD_Field(data_type);

                if (dtTemplateName.Rows.Count > 0)
                {
                    return (dtTemplateName.ToList<DC_getRFMD_Field>().ToArray());
                }
                else
                {
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'getRFMD_Field' FUNCTION ");
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_getRFMD_Field' inside FUNCTION: getRFMD_Field");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Forwards twelve filter settings in the order DB_SaveRFM expects; because every parameter
        /// is a string, swapping two arguments still compiles, so this call must be kept in step
        /// with the accessor's parameter list.
        /// </summary>
        public bool SaveRFM(string templateId, string filterName, string visibleYN, string targetField, string Id, string displayName, string targetFunction, string searchBy, string searchByValueField, string FilterType, string DefaultMinVal, string DefaultMaxVal)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_SaveRFM' inside FUNCTION: SaveRFM");

                return oDB.DB_SaveRFM(templateId, filterName, visibleYN, targetField, Id, displayName, targetFunction, searchBy, searchByValueField, FilterType, DefaultMinVal, DefaultMaxVal);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'SaveRFM' FUNCTION ");
                // From SaveRFM onwards the wrapper is built without a log destination argument,
                // unlike the earlier operations that pass DISKFILE.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_SaveRFM' inside FUNCTION: SaveRFM");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Saves one sorting entry from six string arguments in the order the accessor expects,
        /// returning the accessor's boolean.
        /// </summary>
        public bool SaveRSM(string templateId, string sortingName, string visibleYN, string targetField, string Id, string displayName)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_SaveRSM' inside FUNCTION: SaveRSM");

                return oDB.DB_SaveRSM(templateId, sortingName, visibleYN, targetField, Id, displayName);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'SaveRSM' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_SaveRSM' inside FUNCTION: SaveRSM");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// No row-count check is made here: the accessor's table goes straight into the ToList
        /// conversion, so an empty table is not turned into null by this method.
        /// </summary>
        public DC_GetRMWFiltersMetadata[] GetRFM(string TemplateID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetRFM' inside FUNCTION: GetRFM");

                return (oDB.DB_GetRFM(TemplateID)).ToList<DC_GetRMWFiltersMetadata>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetRFM' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetRFM' inside FUNCTION: GetRFM");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Same direct conversion as GetRFM, returning sorting metadata for the template.
        /// </summary>
        public DC_GetRMWSortingMetadata[] GetRSM(string TemplateID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetRSM' inside FUNCTION: GetRSM");

                return (oDB.DB_GetRSM(TemplateID)).ToList<DC_GetRMWSortingMetadata>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetRSM' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetRSM' inside FUNCTION: GetRSM");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Reads common lookup data by type, a misc1 qualifier and a mode, and converts the table
        /// without a null-on-empty check.
        /// </summary>
        public DC_GetCommonData[] GetCommonData(string data_Type, string misc1, string mode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetCommonData' inside FUNCTION: GetCommonData");

                return (oDB.DB_GetCommonData(data_Type, misc1, mode)).ToList<DC_GetCommonData>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetCommonData' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetCommonData' inside FUNCTION: GetCommonData");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Forwards fifteen string arguments; note that Id comes first here while SaveRFM puts
        /// templateId first, so argument order differs between the save operations and must be
        /// matched to each accessor method.
        /// </summary>
        public bool SaveRAM(string Id, string templateId, string fieldName, string displayName, string targetField, string visibleYN, string CSS_Style, string applyCSS_StyleTo, string screenOpenMode, string CssStyleTotargetField, string RAM_Layout_Code, string RAM_DataType, string RAM_NumberFormat, string UserAccess, string QueueAccess)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_SaveRAM' inside FUNCTION: SaveRAM");

                return oDB.DB_SaveRAM(Id, templateId, fieldName, displayName, targetField, visibleYN, CSS_Style, applyCSS_StyleTo, screenOpenMode, CssStyleTotargetField, RAM_Layout_Code, RAM_DataType, RAM_NumberFormat, UserAccess, QueueAccess);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'SaveRAM' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_SaveRAM' inside FUNCTION: SaveRAM");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Action metadata is keyed by both template and layout code, unlike the filter and sorting
        /// reads that take only the template.
        /// </summary>
        public DC_GetRMWActionsMetadata[] GetRAM(string TemplateID, string LayoutCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetRAM' inside FUNCTION: GetRAM");

                return (oDB.DB_GetRAM(TemplateID, LayoutCode)).ToList<DC_GetRMWActionsMetadata>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetRAM' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetRAM' inside FUNCTION: GetRAM");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// displayPriority travels as a string like the other six arguments; this layer does not
        /// parse it into a number.
        /// </summary>
        public bool SaveRADT(string Id, string templateId, string dataType, string subDataType, string sourceData, string CSSStyle, string displayPriority)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_SaveRADT' inside FUNCTION: SaveRADT");

                return oDB.DB_SaveRADT(Id, templateId, dataType, subDataType, sourceData, CSSStyle,
                    displayPriority);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'SaveRADT' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_SaveRADT' inside FUNCTION: SaveRADT");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Reads additional data types for the template and converts them without a null-on-empty
        /// check.
        /// </summary>
        public DC_GetRMWAdditionalDataTypes[] GetRADT(string TemplateID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetRADT' inside FUNCTION: GetRADT");

                return (oDB.DB_GetRADT(TemplateID)).ToList<DC_GetRMWAdditionalDataTypes>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetRADT' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetRADT' inside FUNCTION: GetRADT");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Takes no arguments and returns column metadata for the workbench as a whole rather than
        /// for one template.
        /// </summary>
        public DC_GetRMWMetaDataColumns[] GetRMWMetaDataColumns()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetRMWMetaDataColumns' inside FUNCTION: GetRMWMetaDataColumns");

                return (oDB.DB_GetRMWMetaDataColumns()).ToList<DC_GetRMWMetaDataColumns>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetRMWMetaDataColumns' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetRMWMetaDataColumns' inside FUNCTION: GetRMWMetaDataColumns");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Keyed by template name instead of template ID; errors are wrapped without a log
        /// destination like the other operations from SaveRFM onwards.
        /// </summary>
        public DC_GetExportData[] GetExportData(string Template_Name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetExportData' inside FUNCTION: GetExportData");

                return (oDB.DB_GetExportData(Template_Name)).ToList<DC_GetExportData>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetExportData' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage(" After Calling of 'DB_GetExportData' inside FUNCTION: GetExportData ");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the same contract type as GetRFM, but looked up by template name through the
        /// export accessor call.
        /// </summary>
        public DC_GetRMWFiltersMetadata[] GetExportData_Filters(string Template_Name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetExportData_Filters' inside FUNCTION: GetExportData_Filters");

                return (oDB.DB_GetExportData_Filters(Template_Name)).ToList<DC_GetRMWFiltersMetadata>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetExportData_Filters' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage(" After Calling of 'DB_GetExportData_Filters' inside FUNCTION: GetExportData_Filters ");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the same contract type as GetRSM, looked up by template name.
        /// </summary>
        public DC_GetRMWSortingMetadata[] GetExportData_Sortings(string Template_Name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetExportData_Sortings' inside FUNCTION: GetExportData_Sortings");

                return (oDB.DB_GetExportData_Sortings(Template_Name)).ToList<DC_GetRMWSortingMetadata>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetExportData_Sortings' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage(" After Calling of 'DB_GetExportData_Sortings' inside FUNCTION: GetExportData_Sortings ");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the same contract type as GetRAM, looked up by template name and without a
        /// layout code.
        /// </summary>
        public DC_GetRMWActionsMetadata[] GetExportData_Actions(string Template_Name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetExportData_Actions' inside FUNCTION: GetExportData_Actions");

                return (oDB.DB_GetExportData_Actions(Template_Name)).ToList<DC_GetRMWActionsMetadata>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetExportData_Actions' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage(" After Calling of 'DB_GetExportData_Actions' inside FUNCTION: GetExportData_Actions ");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Unlike the other lookups, this one writes no log entries and turns any failure into a
        /// FaultException carrying only the innermost message; a null table and an empty table both
        /// return null.
        /// </summary>
        public DC_TargetFieldValues[] getTargetFieldValuesSmartSearch(string inputToSearch, string tableName)
        {
            DataTable dtvalue = null;

            try
            {
                dtvalue = oDB.DB_getTargetFieldValuesSmartSearch(inputToSearch, tableName);
                if (dtvalue != null)
                {
                    if (dtvalue.Rows.Count > 0)
                    {
                        return (dtvalue.ToList<DC_TargetFieldValues>().ToArray());
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Takes nine string arguments, the first nine of SaveRFM in the same order, without the
        /// filter type and default minimum and maximum values.
        /// </summary>
        public bool SaveRCFM(string templateId, string filterName, string visibleYN, string targetField, string Id, string displayName, string targetFunction, string searchBy, string searchByValueField)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_SaveRCFM' inside FUNCTION: SaveRCFM");

                return oDB.DB_SaveRCFM(templateId, filterName, visibleYN, targetField, Id, displayName, targetFunction, searchBy, searchByValueField);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'SaveRCFM' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_SaveRCFM' inside FUNCTION: SaveRCFM");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Same argument list as SaveRSM, forwarded to the accessor's common sorting save.
        /// </summary>
        public bool SaveRCSM(string templateId, string sortingName, string visibleYN, string targetField, string Id, string displayName)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_SaveRCSM' inside FUNCTION: SaveRCSM");

                return oDB.DB_SaveRCSM(templateId, sortingName, visibleYN, targetField, Id, displayName);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'SaveRCSM' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_SaveRCSM' inside FUNCTION: SaveRCSM");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Reads common filter metadata for the template and converts it directly; the begin log
        /// line carries the text GetRFM.
        /// </summary>
        public DC_GetRMW_Common_FiltersMetadata[] GetRCFM(string TemplateID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetRCFM' inside FUNCTION: GetRFM");

                return (oDB.DB_GetRCFM(TemplateID)).ToList<DC_GetRMW_Common_FiltersMetadata>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetRCFM' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetRCFM' inside FUNCTION: GetRCFM");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Reads common sorting metadata for the template with the same direct conversion.
        /// </summary>
        public DC_GetRMWCommonSortingMetadata[] GetRCSM(string TemplateID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetRCSM' inside FUNCTION: GetRCSM");

                return (oDB.DB_GetRCSM(TemplateID)).ToList<DC_GetRMWCommonSortingMetadata>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetRCSM' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetRCSM' inside FUNCTION: GetRCSM");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds preview XML for one template across several layout codes by running one accessor
        /// query per code and collecting the tables into a single DataSet.
        /// </summary>
        public string getPreview(string templateId, string SelectedLayoutCodes)
        {
            DataTable dtMData;
            DataSet ds;
            string xmlData = "";
            // No begin or end markers are written for this operation; only failures reach the log.
            try
            {
                dtMData = new DataTable();
                ds = new DataSet();
                // Codes are separated by tildes: A~B~C gives three queries, an empty string still
                // gives one query with an empty code, and a null argument throws inside the try
                // and is wrapped below.
                string[] layoutCodes = SelectedLayoutCodes.Split(new char[] { '~' });
                for (int iCounter = 0; iCounter < layoutCodes.Length; iCounter++)
                {
                    dtMData = oDB.getPreview(templateId, layoutCodes[iCounter]);
                    // Appending the loop index keeps table names distinct, since DataSet rejects
                    // two tables with the same name: two results named Preview become Preview0 and
                    // Preview1.
                    dtMData.TableName = dtMData.TableName + iCounter.ToString();
                    ds.Tables.Add(dtMData);
                }
                // GetXml serializes all collected tables into one XML string without an inline
                // schema.
                xmlData = ds.GetXml();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'getPreview' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            // Reached only when no exception was thrown, so the initial empty string is returned
            // only if that path never assigned xmlData, which the try block always does.
            return xmlData;
        }
        /// <summary>
        /// Returns layout codes for the template; this operation leaves the accessor field in
        /// place, and Get_LayoutCodesForTemplate relies on it.
        /// </summary>
        public DC_LayoutCode[] GetLayoutCodes(string TemplateID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetLayoutCodes' inside FUNCTION: GetLayoutCodes");

                return (oDB.DB_GetLayoutCodes(TemplateID)).ToList<DC_LayoutCode>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetLayoutCodes' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetLayoutCodes' inside FUNCTION: GetLayoutCodes");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Forwards source and target template IDs to the accessor's clone call and returns its
        /// boolean unchanged.
        /// </summary>
        public bool CloneTemplate(string sourceTemplateId, string targetTemplateId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_CloneTemplate' inside FUNCTION: CloneTemplate");

                return oDB.DB_CloneTemplate(sourceTemplateId, targetTemplateId);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'CloneTemplate' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_CloneTemplate' inside FUNCTION: CloneTemplate");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Reads layout style rows for one template and layout code into DC_LayoutStyle objects.
        /// </summary>
        public DC_LayoutStyle[] GetRLSM(string TemplateID, string LayoutCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetRLSM' inside FUNCTION: GetRLSM");

                return (oDB.DB_GetRLSM(TemplateID, LayoutCode)).ToList<DC_LayoutStyle>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetRLSM' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetRLSM' inside FUNCTION: GetRLSM");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Passes the whole DC_LayoutStyle object to the accessor, which is the counterpart of what
        /// GetRLSM returns.
        /// </summary>
        public bool SaveRLSM(DC_LayoutStyle objLayoutStyle)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_SaveRLSM' inside FUNCTION: SaveRLSM");

                return oDB.DB_SaveRLSM(objLayoutStyle);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'SaveRLSM' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_SaveRLSM' inside FUNCTION: SaveRLSM");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns a single string for the template ID rather than an array.
        /// </summary>
        public string GetTemplateCode(string sTemplateId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Rebuilds the accessor when an earlier operation on this instance cleared the
                // field in its finally block; the new accessor reuses the shared logger.
                if(oDB == null)
                {
                    oDB = new RMWMetaDataDB(oLogger);
                }
                oLogger.LogDebugMessage("Before Calling of 'DB_GetTemplateCode' inside FUNCTION: GetTemplateCode");
                return oDB.DB_GetTemplateCode(sTemplateId);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetTemplateCode' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetTemplateCode' inside FUNCTION: GetTemplateCode");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Fetches a script string for the listed function names; like GetTemplateCode it first
        /// restores the accessor if a previous call cleared it.
        /// </summary>
        public string GetFunctionScript(string[] arrFunctionNames)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (oDB == null)
                {
                    oDB = new RMWMetaDataDB(oLogger);
                }
                oLogger.LogDebugMessage("Before Calling of 'DB_GetFunctionScript' inside FUNCTION: GetFunctionScript");
                return oDB.DB_GetFunctionScript(arrFunctionNames);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetFunctionScript' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetFunctionScript' inside FUNCTION: GetFunctionScript");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Reads field metadata for a template and layout code and, in its finally block, clears
        /// the accessor field whether the read succeeded or threw.
        /// </summary>
        public DC_RMWMetadataFields[] Get_RMWMetadataFields(string TemplateId, string LayoutCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetRLSM' inside FUNCTION: Get_RMWMetadataFields"); 

                return (oDB.DB_GetRMWMetadataFields(TemplateId, LayoutCode)).ToList<DC_RMWMetadataFields>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'Get_RMWMetadataFields' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetRMWMetadataFields' inside FUNCTION:Get_RMWMetadataFields");
                oLogger.WriteMethodEndDebugSymbol();
                // After this line the instance has no accessor until GetTemplateCode or
                // GetFunctionScript creates one; operations without that check use the field as it
                // stands.
                oDB = null;
            }
        }
        /// <summary>
        /// Reads the row and column data used for field layout; takes no arguments and clears the
        /// accessor afterwards.
        /// </summary>
        public DC_RMWRowColumnData[] Get_RMWRowColumnDataForFields()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetRMWRowsColumns' inside FUNCTION: Get_RMWRowColumnDataForFields");

                return (oDB.DB_GetRMWRowsColumns()).ToList<DC_RMWRowColumnData>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'Get_RMWRowColumnDataForFields' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetRMWRowsColumns' inside FUNCTION:Get_RMWRowColumnDataForFields");
                oLogger.WriteMethodEndDebugSymbol();
                oDB = null;
            }
        }
        /// <summary>
        /// Saves the matrix size for one layout; Rows and Columns travel as strings and are not
        /// checked here.
        /// </summary>
        public bool Save_RMWMetadataSequence(long TemplateId, string LayoutCode, string Rows, string Columns)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_Save_RMWMetadataSequence' inside FUNCTION: Save_RMWMetadataSequence");

                return oDB.DB_Save_RMWMetadataSequence(TemplateId, LayoutCode, Rows, Columns); 

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'Save_RMWMetadataSequence' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_Save_RMWMetadataSequence' inside FUNCTION: Save_RMWMetadataSequence");
                oLogger.WriteMethodEndDebugSymbol();
                oDB = null;
            }
        }
        /// <summary>
        /// Reads the stored matrix size for a layout and attaches the field data for that size to
        /// the first returned element.
        /// </summary>
        public DC_RMWMSRowColumnData[] GET_RMWMSequenceData(long TemplateId, string LayoutCode)
        {
            DataTable dt = null;
            DataTable dtMData = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DC_RMWRowColumnData' inside FUNCTION: GET_RMWMSequenceData");

                // The sequence table holds the matrix dimensions; a null table makes the method
                // return null without any field lookup.
                dt = oDB.DB_GetRMWSequenceRowsColumns(TemplateId, LayoutCode);
                DC_RMWMSRowColumnData[] dc_RMWMSRowColumnDataArr = null;
                if (dt != null)
                {
                    dc_RMWMSRowColumnDataArr = dt.ToList<DC_RMWMSRowColumnData>().ToArray();
                    if (dc_RMWMSRowColumnDataArr != null && dc_RMWMSRowColumnDataArr.Length > 0)
                    {
                        // Only the first element is read for dimensions and receives fieldData;
                        // any further elements are returned as converted, without field data.
                        string rows = dc_RMWMSRowColumnDataArr[0].Rows.Trim();
                        string cols = dc_RMWMSRowColumnDataArr[0].Columns.Trim();
                        //when rows and columns have values
                        if (rows != "" && cols != "")
                        {
                            //To add 0 at left if input column had number < 2 (if it contains single digit) 
                            rows = rows.Length < 2 ? "0" + rows : rows;
                            // Pads single-character values to two characters: 3 becomes 03, while
                            // 12 and 123 stay as they are; padding happens after Trim, so a value
                            // of 3 with spaces also becomes 03.
                            cols = cols.Length < 2 ? "0" + cols : cols;
                            // The numeric template ID is converted to its decimal string here,
                            // because the field query takes the ID as a string while the sequence
                            // query above takes a long.
                            dtMData = oDB.DB_GetRMWMFieldData(TemplateId.ToString(), LayoutCode, rows, cols);
                        }
                        dc_RMWMSRowColumnDataArr[0].fieldData = dtMData.ToList<DC_RMWMetadataFields>().ToArray();
                    }
                }
                // Returns null when the sequence table was null and the converted array otherwise.
                return dc_RMWMSRowColumnDataArr;
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GET_RMWMSequenceData' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DC_RMWRowColumnData' inside FUNCTION:GET_RMWMSequenceData");
                oLogger.WriteMethodEndDebugSymbol();
                oDB = null;
            }
        }
        /// <summary>
        /// Sends the edited field grid and action rows together in one accessor call and returns
        /// its DC_RMWDataOutput unchanged; the accessor field is cleared afterwards.
        /// </summary>
        public DC_RMWDataOutput UpdateFieldGridData(string TemplateId, string LayoutCode, DC_RMWSFieldData[] fieldGridData, DC_RMWActionsLinkData[] actionData)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_UpdateFieldGridData' inside FUNCTION: UpdateFieldGridData");

                return oDB.DB_UpdateFieldGridData(TemplateId, LayoutCode, fieldGridData, actionData);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'UpdateFieldGridData' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_UpdateFieldGridData' inside FUNCTION:UpdateFieldGridData");
                oLogger.WriteMethodEndDebugSymbol();
                oDB = null;
            }
        }
        /// <summary>
        /// Saves the matrix size and then reads it back to return the same structure as
        /// GET_RMWMSequenceData, with action link data attached as well.
        /// </summary>
        public DC_RMWMSRowColumnData[] SaveRMWMSequenceFieldData(long TemplateId, string LayoutCode, string Rows, string Columns)
        {
            DataTable dtSequenceData = null;
            DataTable dt_field = null;
            DataTable dt_actions = null;
            DC_RMWMSRowColumnData[] dc_RMWMSRowColumnDataArr = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_Save_RMWMetadataSequence' inside FUNCTION: SaveRMWMSequenceFieldData");
                // The read-back runs only if the save reports true, so the returned dimensions
                // reflect what was stored rather than the arguments passed in.
                if (oDB.DB_Save_RMWMetadataSequence(TemplateId, LayoutCode, Rows, Columns))
                {
                    dtSequenceData = oDB.DB_GetRMWSequenceRowsColumns(TemplateId, LayoutCode);
                    if (dtSequenceData != null)
                    {
                        dc_RMWMSRowColumnDataArr = dtSequenceData.ToList<DC_RMWMSRowColumnData>().ToArray();
                        // An empty read-back leaves the converted array empty, and it is returned
                        // without field or action data.
                        if (dc_RMWMSRowColumnDataArr != null && dc_RMWMSRowColumnDataArr.Length > 0) //for first object
                        {
                            string rows = dc_RMWMSRowColumnDataArr[0].Rows.Trim();
                            string cols = dc_RMWMSRowColumnDataArr[0].Columns.Trim();
                            //when rows and columns have values
                            if (rows != "" && cols != "")
                            {
                                //To add 0 at left if input column had number < 2 (if it contains single digit) 
                                rows = rows.Length < 2 ? "0" + rows : rows;
                                // Same two-character padding as in GET_RMWMSequenceData: a column
                                // count of 4 is sent as 04.
                                cols = cols.Length < 2 ? "0" + cols : cols;
                                dt_field = oDB.DB_GetRMWMFieldData(TemplateId.ToString(), LayoutCode, rows, cols);
                            }
                            dc_RMWMSRowColumnDataArr[0].fieldData = dt_field.ToList<DC_RMWMetadataFields>().ToArray();
                            // Action links are looked up for the whole template and layout,
                            // independent of the row and column values, and attached to the first
                            // element only.
                            dt_actions = oDB.DB_GetActionsLinkData(TemplateId.ToString(), LayoutCode);
                            dc_RMWMSRowColumnDataArr[0].actionLinkData = dt_actions.ToList<DC_RMWActionsLinkData>().ToArray();

                        }
                    }
                }
                else
                {
                    // A false save is logged but not thrown, so the caller receives null rather
                    // than an exception.
                    oLogger.LogErrorMessage("Error : Occured while saving or updating Layout Matrix data in 'SaveRMWMSequenceFieldData' FUNCTION ");
                }
                return dc_RMWMSRowColumnDataArr;
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'SaveRMWMSequenceFieldData' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_Save_RMWMetadataSequence' inside FUNCTION: SaveRMWMSequenceFieldData");
                oLogger.WriteMethodEndDebugSymbol();
                oDB = null;
            }
        }
        public DC_RMWRowColumnData[] GET_RMWMSequenceRowColumn(long TemplateId, string LayoutCode)
        {
            DataTable dt = null;
            DC_RMWRowColumnData[] dc_RMWRowColumnDataArr = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DC_RMWRowColumnData' inside FUNCTION: GET_RMWMSequenceRowColumn");

                // Reads only the stored matrix dimensions, without any field lookup.
                dt = oDB.DB_GetRMWSequenceRowsColumns(TemplateId, LayoutCode);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Stored rows are returned as they are; only the absence of rows triggers
                        // the default below.
                        dc_RMWRowColumnDataArr = dt.ToList<DC_RMWRowColumnData>().ToArray();
                    }
                    else if (dt.Rows.Count == 0)
                    {
                        //rendering needs layout matrix rows and columns to have values
                        dc_RMWRowColumnDataArr = new DC_RMWRowColumnData[1];
                        DC_RMWRowColumnData dc_RMWRowColumnData = new DC_RMWRowColumnData();
                        // The default is a 1 by 1 matrix; a null table from the accessor skips
                        // this and returns null.
                        dc_RMWRowColumnData.Rows = "1";
                        dc_RMWRowColumnData.Columns = "1";
                        dc_RMWRowColumnDataArr[0] = dc_RMWRowColumnData;
                    }
                }

                return dc_RMWRowColumnDataArr;
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GET_RMWMSequenceRowColumn' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DC_RMWRowColumnData' inside FUNCTION:GET_RMWMSequenceRowColumn");
                oLogger.WriteMethodEndDebugSymbol();
                oDB = null;
            }
        }
        /// <summary>
        /// Uses the same contract as getTemplateName but converts the table directly, so an empty
        /// result is not turned into null here, and the accessor field is cleared afterwards.
        /// </summary>
        public DC_getTemplateName[] GET_TemplateData()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetTemplateData' inside FUNCTION: GET_TemplateData");

                return (oDB.DB_GetTemplateData()).ToList<DC_getTemplateName>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GET_TemplateData' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetTemplateData' inside FUNCTION:GET_TemplateData");
                oLogger.WriteMethodEndDebugSymbol();
                oDB = null;
            }
        }
        public DC_LayoutCode[] Get_LayoutCodesForTemplate(string TemplateId)
        {
            // Delegates entirely, so this operation keeps GetLayoutCodes' logging, error wrapping
            // and its behaviour of leaving the accessor field set.
            return GetLayoutCodes(TemplateId); //This method is doing all steps as required by this function- Get_LayoutCodesForTemplate

        }
        public string GET_WorkbenchLayoutPreview(string templateId, string SelectedLayoutCodes)
        {
            // Delegates to getPreview, so the same tilde-separated codes are expected and the same
            // XML comes back.
            return getPreview(templateId, SelectedLayoutCodes);
        }
        /// <summary>
        /// Reads common data for action info fields with no arguments and clears the accessor field
        /// when done.
        /// </summary>
        public DC_ActionsInfoFieldCommonData[] Get_ActionsInfoFieldsCommonnData()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetActionLinksCommonData' inside FUNCTION: Get_ActionsInfoFieldsCommonnData");

                return (oDB.DB_GetActionsInfoFieldCommonData()).ToList<DC_ActionsInfoFieldCommonData>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'Get_ActionsInfoFieldsCommonnData' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DC_ActionsInfoFieldCommonData' inside FUNCTION:Get_ActionsInfoFieldsCommonnData");
                oLogger.WriteMethodEndDebugSymbol();
                oDB = null;
            }
        }
        /// <summary>
        /// Reads common action link data for one template and layout; its log lines use the
        /// contract name DC_RMWActionsLinkCommonData in place of the method name.
        /// </summary>
        public DC_RMWActionsLinkCommonData[] GET_ActionsCommonData(string TemplateId, string LayoutCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DC_RMWActionsLinkCommonData' inside FUNCTION: DC_RMWActionsLinkCommonData");

                return (oDB.DB_GetActionLinksCommonData(TemplateId, LayoutCode)).ToList<DC_RMWActionsLinkCommonData>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'DC_RMWActionsLinkCommonData' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetActionLinksCommonData' inside FUNCTION:DC_RMWActionsLinkCommonData");
                oLogger.WriteMethodEndDebugSymbol();
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the action link rows for one template and layout, the same rows
        /// SaveRMWMSequenceFieldData attaches to its first element.
        /// </summary>
        public DC_RMWActionsLinkData[] GET_ActionsData(string TemplateId, string LayoutCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetActionsLinkData' inside FUNCTION: GET_ActionsData");

                return (oDB.DB_GetActionsLinkData(TemplateId, LayoutCode)).ToList<DC_RMWActionsLinkData>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GET_ActionsData' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetActionsLinkData' inside FUNCTION:GET_ActionsData");
                oLogger.WriteMethodEndDebugSymbol();
                oDB = null;
            }
        }
        /// <summary>
        /// Saves the action link rows and returns the RAM_Id the accessor reports back.
        /// </summary>
        public long SaveActionsLinkData(string TemplateId, string LayoutCode, DC_RMWActionsLinkData[] actionsLinkData)
        {
            DataTable dt = null;
            long RAM_Id = -1; // -1 means not saved record
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before Calling of 'DB_GetActionsLinkData' inside FUNCTION: SaveActionsLinkData");

                // The accessor returns a table instead of a boolean, so the new or updated ID can
                // be read from its first row.
                dt = oDB.DB_SaveActionsLinkData(TemplateId, LayoutCode, actionsLinkData);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Only the first row's RAM_Id is used: if the table holds IDs 42 and 43,
                        // the method returns 42.
                        return (dt.ToList<DC_RMWActionsLinkID>().ToArray())[0].RAM_Id;
                    }
                    else
                    {
                        return RAM_Id;
                    }
                }
                else
                {
                    return RAM_Id;
                }

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'SaveActionsLinkData' FUNCTION ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'DB_GetActionsLinkData' inside FUNCTION:SaveActionsLinkData");
                oLogger.WriteMethodEndDebugSymbol();
                // Cleared even after a successful save, so a following call on this instance meets
                // a null accessor unless it is GetTemplateCode or GetFunctionScript.
                oDB = null;
            }
        }
    }
}
