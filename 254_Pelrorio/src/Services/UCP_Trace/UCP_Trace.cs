/*
 * Reads template, date, user-defined field and RUH data for a note master, and saves RUH edits.
 * Each call goes through the one DB_UCP_Trace held in oDB and maps the returned DataTable rows
 * onto a data-contract array. Most getters return null rather than an empty array when the table
 * has no rows, so callers must test for null. Errors mostly come back as PelroRioServiceException.
 * UpdateRUHRecord and Get_LayoutSequence rethrow as is, and GetProductSchedulefromDB_for_wiki
 * raises FaultException.
 */
using PelroRio.DataContract.UCP_Trace;
using System;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.DB_Provider.UCP_Trace;
using System.Data;
using System.IO;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.UCP_Trace
{
    public class UCP_Trace : IUCP_Trace
    {
        /// <summary>
        /// Every method on an instance shares this field; only Get_LayoutSequence replaces it after
        /// use.
        /// </summary>
        DB_UCP_Trace oDB = null;

        public UCP_Trace()
        {
            oDB = new DB_UCP_Trace();
        }
        public TemplateDetail[] Get_Template_By_NmID(string sNoteMasterID)
        {
            try
            {
                // The empty table created here is replaced by the data-layer result on the next
                // line. If that result is null, reading Rows throws, and the caller gets the error
                // wrapped in PelroRioServiceException.
                DataTable oTable = new System.Data.DataTable();
                oTable = oDB.DB_Get_Template_By_NmID(sNoteMasterID);
                // A query that matches no rows returns null, not an empty array.
                if (oTable.Rows.Count > 0)
                {
                    return oTable.ToList<TemplateDetail>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DateValue[] Get_Trade_Maturity_Date_Trace(int NoteMasterID, int TemplateSrNo, int TemplateId)
        {
            try
            {
                DataTable oTable = new System.Data.DataTable();
                // The arguments go in the order note master, template serial number, template id,
                // which differs from the order Get_RUHDates uses.
                oTable = oDB.DB_Get_Trade_Maturity_Date(NoteMasterID, TemplateSrNo, TemplateId);
                if (oTable.Rows.Count > 0)
                {
                    return oTable.ToList<DateValue>().ToArray();
                }
                return null;
            }
            catch(Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public RUHDate[] Get_RUHDates(string sNMId, int sTemplateID, int sTemplateSrNo, string sFromDate, string sToDate, bool isReducedRecords)
        {
            try
            {
                DataTable oTable = new System.Data.DataTable();
                // The from and to dates are passed as the raw strings received, unlike in
                // Get_RUH_Data, which converts them with Core_Date.PelroRioDate first.
                oTable = oDB.DB_Get_RUHDates(sNMId, sTemplateID, sTemplateSrNo,sFromDate,sToDate, isReducedRecords);
                if (oTable.Rows.Count > 0)
                {
                    return oTable.ToList<RUHDate>().ToArray();
                }
                return null;

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public UDFMetaData[] Get_MetaDataDetails(int sTemplateID)
        {
            try
            {
                DataTable oTable = new System.Data.DataTable();
                // Metadata is looked up by template id alone, without a note master.
                oTable = oDB.DB_Get_MetaDataDetails(sTemplateID);
                if (oTable.Rows.Count > 0)
                {
                    return oTable.ToList<UDFMetaData>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public HeaderText[] Get_HeaderText(int iTemplateID)
        {
            DataTable oTable = new System.Data.DataTable();
            try
            {
                oTable = oDB.DB_Get_HeaderText(iTemplateID);
                if (oTable.Rows.Count > 0)
                {
                    return oTable.ToList<HeaderText>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the UDF rows as an XML string rather than a contract array, looked up by
        /// template code, serial number and user name.
        /// </summary>
        public string Get_UDFData(string sTemplateCode, int iTemplateSrNo, string UserName)
        {
            DataTable oTable = new System.Data.DataTable();
            StringWriter oWriter = new StringWriter();
            // WriteSchema puts the table's XML schema ahead of the rows, so the string carries
            // column names and types along with the data for a reader to rebuild the table.
            XmlWriteMode mode = XmlWriteMode.WriteSchema;
            try
            {
                oTable = oDB.DB_GetUDFData(sTemplateCode, iTemplateSrNo, UserName);
                // An empty table returns null rather than a schema-only XML document.
                if (oTable.Rows.Count > 0)
                {

                    oTable.WriteXml(oWriter, mode);
                    return oWriter.ToString();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public RUHData[] Get_RUH_Data(int iNoteMasterID, int iTemplateID, int itemplateSrNo, string sFromDate, string sToDate, bool isReducedRecords)
        {
            DataTable oTable = new System.Data.DataTable();
            try
            {
                // Dates are converted with Core_Date.PelroRioDate before the query. Unlike the
                // other getters, a null table gives null, and an empty table gives an empty array.
                oTable = oDB.DB_Get_RUH_Data(iNoteMasterID, iTemplateID, itemplateSrNo, Core_Date.PelroRioDate(sFromDate), Core_Date.PelroRioDate(sToDate),isReducedRecords);
                if (null == oTable)
                {
                    return null;
                }
                return oTable.ToList<RUHData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public RUHHistoryData[] Get_RUH_History_Data(int iNoteMasterID, int iTemplateNo, int itemplateSrNo, string sFromDate, string sToDate)
        {
            DataTable oTable = new System.Data.DataTable();
            try
            {
                // The dates are again sent unconverted, as in Get_RUHDates.
                oTable = oDB.DB_Get_RUH_History_Data(iNoteMasterID, iTemplateNo, itemplateSrNo, sFromDate, sToDate);
                if (oTable.Rows.Count > 0)
                {
                    return oTable.ToList<RUHHistoryData>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public bool UpdateRUHRecord(InsertUpdateRUHData[] SaveRUH, int AmendSrNo, int templateid, string notemasterid)
        {
            DataTable dtable = new DataTable();
            try
            {
                // The contract array is turned into a DataTable, so all rows are saved in one call
                // together with the amendment serial number, template id and note master id.
                dtable = SaveRUH.ToDataTable<InsertUpdateRUHData>();
                return oDB.DB_SaveTrace(dtable, AmendSrNo, templateid, notemasterid);
            }
            catch (Exception ex)
            {
                // The exception is rethrown as is, not wrapped in PelroRioServiceException like
                // the other methods here.
                throw (ex);
            }
        }
        /// <summary>
        /// get the Field details to bind in the RUHTrace page and in B2B views page.
        /// </summary>
        /// <param name="templateID"></param> -TemplateID is the Parameter.
        /// <returns></returns> -Returns the  TemplateFieldsview_Fund Data.
        public TraceFieldDetails[] Get_LayoutSequence(string templateID, string sVerifyYN, string sApplicationType, string layoutStyle)
        {
            DataTable dtable = new DataTable();
            try
            {
                // All four string arguments, including the verify flag, application type and
                // layout style, go to the data layer unchanged.
                dtable = oDB.DB_Get_LayoutSequence(templateID, sVerifyYN, sApplicationType, layoutStyle);
                if (dtable.Rows.Count > 0)
                {
                    return dtable.ToList<TraceFieldDetails>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                // Any failure leaves unwrapped, but only after the finally block below has swapped
                // in a new data-layer object.
                throw (ex);
            }
            finally
            {
                // The finally block gives the shared oDB field a fresh data-layer instance after
                // every call, successful or not, so later calls on this same instance still work.
                oDB = new DB_UCP_Trace();
            }
        }

        public TemplateApplicationLayoutMapping[] GetTemplateapplicationLayoutMapping(Int64 iTemplateID, string sApplicationType)
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                // A null table makes Rows throw, and the caller gets that error wrapped. Zero rows
                // returns null.
                dt = oDB.DB_GetTemplateApplicationLayoutMapping(iTemplateID, sApplicationType);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<TemplateApplicationLayoutMapping>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        #region
        /// <summary>
        /// Method to get product name from database
        /// </summary>
        public string GetProductNamebyNMID(string NMID)
        {
            try
            {
                // The product name is returned exactly as the data layer gives it, with no null or
                // empty check.
                return oDB.DB_GetProductNamebyNMID(NMID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
        #region
        /// <summary>
        /// Method to get product schedule details
        /// </summary>
        public ProductScheduleDetails_for_Wiki[] GetProductSchedulefromDB_for_wiki(long note_master_id)
        {
            try
            {
                // There is no row check here, so an empty result is not turned into null as it is
                // in the other getters.
                return oDB.DB_GetProductSchedulefromDB_for_wiki(note_master_id).ToList<ProductScheduleDetails_for_Wiki>().ToArray();
            }
            catch (Exception ex)
            {
                // Only the innermost exception's message crosses the service boundary as a
                // FaultException, unlike the PelroRioServiceException used by most other methods
                // in this class.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
        #region
        /// <summary>
        /// Method to get static data of all the values of the templateCode
        /// </summary>
        public StaticData[] GetStaticData(long NotMasterId)
        {
            DataTable oTable = new System.Data.DataTable();
            try
            {
                oTable = oDB.DB_GetStaticData(NotMasterId);
                // No rows gives null, as in the other table getters here.
                if (oTable.Rows.Count > 0)
                {
                    return oTable.ToList<StaticData>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
    }
}
