/*
 * Serves document-template lookups and template saves by creating a new DB_DOCTPL on each call and
 * mapping its DataTables to contract arrays. The class has no fields, so no state is shared
 * between calls. Most readers are explicit IUCP_DOCTPL implementations and can be reached only
 * through the interface, while SaveTemplateMaster, DeleteTemplateMasterData and metadata_details
 * are public on the class. Failures are wrapped in PelroRioServiceException everywhere except
 * metadata_details, which rethrows as is.
 */
using System;
using Pelrorio.DataContracts.FinancialSummary;
using Pelrorio.DataContracts.UCPFPMMST;
using PelroRio.DataContracts.UDFDOCTPL;
using PelroRio.DB_Provider;
using PelroRio.DB_Provider.CommonMst;
using PelroRio.DBClasses.UDFDOCTPL;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
namespace PelroRio.Services.UDFDOCTPL
{
    public class UCP_DOCTPL : IUCP_DOCTPL
    {
        /// <summary>
        /// All four filters, including EntityID, go to the data layer unchanged, and the rows are
        /// mapped to one contract array.
        /// </summary>
        FieldForTemplateData[] IUCP_DOCTPL.GetTemplateData(string TemplateName, long EntityID,string Code, string Name)
        {
            DB_DOCTPL oDB = new DB_DOCTPL();
            try
            {
                return oDB.GetTemplateData(TemplateName, EntityID,Code, Name).ToList<FieldForTemplateData>().ToArray();
            }
            catch (Exception ex)
            {
                // The data-layer exception is wrapped, so clients see PelroRioServiceException
                // with the original as its input.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        FieldForGetTablename[] IUCP_DOCTPL.GetTableData(string DBName)
        {
            DB_DOCTPL oDB = new DB_DOCTPL();
            try
            {
                return oDB.GetTableData(DBName).ToList<FieldForGetTablename>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        FieldForExposureCode[] IUCP_DOCTPL.GetExposureCode()
        {
            DB_DOCTPL oDB = new DB_DOCTPL();
            try
            {
                return oDB.GetExposureCode().ToList<FieldForExposureCode>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        FieldBothColExpo[] IUCP_DOCTPL.GetBothColExpCode()
        {
            DB_DOCTPL oDB = new DB_DOCTPL();
            try
            {
                return oDB.GetBothColExpCode().ToList<FieldBothColExpo>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        FieldForCollateralCode[] IUCP_DOCTPL.CollateralCode()
        {
            DB_DOCTPL oDB = new DB_DOCTPL();
            try
            {
                return oDB.GetCollateralCode().ToList<FieldForCollateralCode>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        FieldForSchemCode[] IUCP_DOCTPL.GetSchemeCode()
        {
            DB_DOCTPL oDB = new DB_DOCTPL();
            try
            {
                // A blank row is appended before mapping, so the array has one more element than
                // the query returned. For example, three scheme codes from the database give four
                // elements, and the last is built from a row of column defaults.
                var dt = oDB.GetSchemeCode();
                dt.Rows.Add();
                return dt.ToList<FieldForSchemCode>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Mode and the TemplateDetails array go to the data layer unchecked, and the data layer's
        /// bool is returned.
        /// </summary>
        public bool SaveTemplateMaster(string Mode, TemplateDetails[] TemplateDetails, string IPAddress, string UserID,long EntityID)
        {
            DB_DOCTPL oDB = new DB_DOCTPL();
            try
            {
                return oDB.SaveTemplateMaster(Mode, TemplateDetails, IPAddress, UserID, EntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Passes the template ID and EntityID to the data layer and returns its bool.
        /// </summary>
        public bool DeleteTemplateMasterData(string TemplateID, long EntityID)
        {
            DB_DOCTPL oDB = new DB_DOCTPL();
            try
            {
                return oDB.DeleteTemplateMasterData(TemplateID, EntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        FieldForCommondata[] IUCP_DOCTPL.GetCommonData()
        {
            DB_DOCTPL oDB = new DB_DOCTPL();
            try
            {
                return oDB.GetCommonData().ToList<FieldForCommondata>().ToArray();
                
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Callers must handle null, because an empty result gives null rather than an empty array.
        /// </summary>
        public metadatafields[] metadata_details(string templateID)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // The data-layer object is made inside try, so a failure in its constructor also
                // reaches the catch. The other methods create it before try.
                DB_DOCTPL oDB = new DB_DOCTPL();

                dt = oDB.DB_Get_UDFDATA(templateID);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<metadatafields>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
