/*
 * Implements the sub-code contract by forwarding each call to a DB_TemplateScheduleSubcodes object
 * and turning the results into typed arrays with the ToList extension. The constructor creates the
 * logger first and passes it to a shared data object. Read operations wrap their work in begin and
 * end debug markers, log the failure text and rethrow it wrapped in PelroRioServiceException. The
 * three write operations instead build their own data object per call, write no log entry and only
 * wrap the exception.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using System.Linq;


namespace PelroRio.Service.TemplateScheduleSubcodes
{
    /// <summary>
    /// WCF service over the template schedule sub-code store; each operation delegates to
    /// DB_TemplateScheduleSubcodes and wraps any failure in PelroRioServiceException.
    /// </summary>
    public class TemplateScheduleSubcodes : ITemplateScheduleSubcodes
    {
        /// <summary>
        /// Shared data object used by every read operation; the write operations declare a local of
        /// the same name that hides it.
        /// </summary>
        private DB_TemplateScheduleSubcodes oDB;
        private PelroRio.NDLib.Core.Com.Logger oLogger;
        public TemplateScheduleSubcodes()
        {

            // Must run before the data object is built, because the data object receives this
            // logger instance.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            oDB = new DB_TemplateScheduleSubcodes(oLogger);
        }
        #region FillGird
        /// <summary>
        /// The grid rows come back as a DataTable filtered by schedule code, template name and the
        /// includeDeactive flag, and each row is mapped to a DC_TemplateScheduleSubcodes.
        /// </summary>
        public DC_TemplateScheduleSubcodes[] fillGrid_TemplateScheduleSubcodes(string Schedule_Code, string Template_name, string includeDeactive)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dt = oDB.DB_TemplateScheduleSubcodes_fillGrid(Schedule_Code, Template_name, includeDeactive);
                return dt.ToList<DC_TemplateScheduleSubcodes>().ToArray();
            }
            catch (Exception ex)
            {
                // Logs the inner exception when there is one and otherwise the exception itself,
                // but the thrown wrapper always receives the outer exception, so the log text and
                // the fault contents can differ.
                this.oLogger.LogErrorMessage("Error in function 'fillGrid_TemplateScheduleSubcodes' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Runs on success and failure alike, so every begin marker gets a matching end
                // marker.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public SchemeCodes[] getSchemeName()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Takes no filter, so the whole scheme list goes through ToList into the array.
                return oDB.getSchemeName().ToList<SchemeCodes>().ToArray();
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'getSchemeName' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public TemplateName[] getTemplateName(string Scheme_Name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The scheme name passed here narrows the template list; its result feeds
                // getScheduleCode and getTemplateID.
                return oDB.getTemplateName(Scheme_Name).ToList<TemplateName>().ToArray();
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'getTemplateName' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public ScheduleCode[] getScheduleCode(string Template_Name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.getScheduleCode(Template_Name).ToList<ScheduleCode>().ToArray();
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'getScheduleCode' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public SubCode[] getSubCodes(long Template_ID, string includeDeactive)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Passes includeDeactive through unchanged; this class does not check its value.
                return oDB.getSubCodes(Template_ID, includeDeactive).ToList<SubCode>().ToArray();

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'getSubCodes' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public UDF_MetaData[] getUDFFieldDisplayNames(long TemplateID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.getUDFFieldDisplayNames(TemplateID).ToList<UDF_MetaData>().ToArray();
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'getUDFFieldDisplayNames' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the data layer's string as is, with no conversion, so whatever the data layer
        /// yields for an unmatched display name reaches the caller.
        /// </summary>
        public string getFieldName(long TemplateID, string Field_Display_Name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.getFieldName(TemplateID, Field_Display_Name);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'getFieldName' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public long getTemplateID(string Template_Name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The long returned here is the ID that getSubCodes, getUDFFieldDisplayNames,
                // getFieldName and getMutationFactorUDFNames take.
                return oDB.getTemplateID(Template_Name);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'getTemplateID' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion FillGird

        #region CRUD_Operations
        public bool InsertData(int TSS_Template_ID, string TSS_ParentCode, string TSS_SubCode, string TSS_Created_By, string TSS_SaveDateScheduleYN, string TSS_Active_YN, string TSS_UDF_FieldName, int TSS_Fixing_Offset, int TSS_Settlement_Offset, string TSS_Subcode_Type,string TSS_MutationFactor, string TSS_MutationFloorLimit)
        {

            // Builds a fresh data object per call with the shared logger instead of using the
            // field.
            DB_TemplateScheduleSubcodes oDB = new DB_TemplateScheduleSubcodes(oLogger);
            try
            {
                // Unlike the read operations, this path writes no begin or end markers and no
                // error log, so a failure is reported only through the wrapped exception.
                return oDB.InsertData(TSS_Template_ID, TSS_ParentCode, TSS_SubCode, TSS_Created_By, TSS_SaveDateScheduleYN, TSS_Active_YN, TSS_UDF_FieldName, TSS_Fixing_Offset, TSS_Settlement_Offset, TSS_Subcode_Type, TSS_MutationFactor,TSS_MutationFloorLimit);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Clears only the local reference; the shared field is untouched.
                oDB = null;
            }

        }
        public bool UpdateData(int TSS_Id, string TSS_ParentCode, string TSS_SubCode, string TSS_SaveDateScheduleYN, string TSS_Active_YN, string TSS_UDF_FieldName, string TSS_Updated_By, int TSS_Fixing_Offset, int TSS_Settlement_Offset, string TSS_Subcode_Type, string TSS_MutationFactor, string TSS_MutationFloorLimit)
        {

            DB_TemplateScheduleSubcodes oDB = new DB_TemplateScheduleSubcodes(oLogger);
            try
            {
                // TSS_Updated_By sits seventh in this call, after the UDF field name, which
                // matches the parameter order of UpdateData.
                return oDB.UpdateData(TSS_Id, TSS_ParentCode, TSS_SubCode, TSS_SaveDateScheduleYN, TSS_Active_YN, TSS_UDF_FieldName, TSS_Updated_By, TSS_Fixing_Offset, TSS_Settlement_Offset, TSS_Subcode_Type, TSS_MutationFactor,TSS_MutationFloorLimit);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }

        }
        public bool DeleteData(int TSS_Id)
        {

            DB_TemplateScheduleSubcodes oDB = new DB_TemplateScheduleSubcodes(oLogger);
            try
            {
                // Only the record ID is passed, so the boolean result comes entirely from the data
                // layer's delete.
                return oDB.DeleteData(TSS_Id);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }

        }
        #endregion CRUD_Operations

        /// <summary>
        /// Unlike the other list operations, this one checks the table before converting it and can
        /// return null.
        /// </summary>
        public UDF_MetaData[] getMutationFactorUDFNames(long TemplateID)
        {
            DataTable dt = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dt = oDB.DB_getMutationFactorUDFNames(TemplateID);
                // A null table or one with zero rows skips the conversion. For example, a template
                // with no matching rows makes the method return null rather than an empty array,
                // so callers must test for null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.ToList<UDF_MetaData>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'getMutationFactorUDFNames' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
