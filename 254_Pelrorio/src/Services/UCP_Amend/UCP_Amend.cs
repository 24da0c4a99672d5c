/*
 * Backs the amend service: each method calls one DB_UCP_Amend method with its arguments unchanged
 * and converts the DataTable it returns. Most methods map the rows to a data-contract array
 * through ToList, with no row check of their own. The two detail methods for deal amends and
 * unwinds instead write the table to an XML string that carries its schema, and return null when
 * there are no rows. Every call on an instance goes through the single DB_UCP_Amend built in the
 * constructor.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Data.SqlClient;
using PelroRio.DB_Provider.UCP_Amend;
using PelroRio.DataContracts.UCP_Amend;
namespace PelroRio.Services.UCP_Amend
{
    /// <summary>
    /// Each operation forwards to the database layer and rethrows any failure as
    /// PelroRioServiceException, so callers only ever see that one exception type.
    /// </summary>
    public class UCP_Amend : IUCP_Amend
    {
        DB_UCP_Amend oDB;
        public UCP_Amend()
        { 
           oDB = new DB_UCP_Amend(); 
        }

        public GetFieldTabMapping[] GetFieldTabMappingDetails(string i_templateId)
        {
            DataTable oDt = new DataTable();
            try
            {
                return oDB.DB_GetFieldTabMappingDetails(i_templateId).ToList<GetFieldTabMapping>().ToArray();

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// All five arguments go to DB_GetAuditSerials in the same order; the template id is the
        /// only one typed as int.
        /// </summary>
        public GetAuditSerials[] GetAuditSerials(string i_NoteMasterId, int templateID, string LoginId, string EntityID, string sUserGroup)
        {
            DataTable oDt = new DataTable();
            try
            {
                return oDB.DB_GetAuditSerials(i_NoteMasterId, templateID, LoginId, EntityID, sUserGroup).ToList<GetAuditSerials>().ToArray();

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// The whole request object is forwarded as is, and the rows come back as
        /// SetAuditForChangedFields items.
        /// </summary>
        public SetAuditForChangedFields[] DB_GetAuditDetails(SetAuditDetails oReq)
        {
            DataTable oDt = new DataTable();
            try
            {
                return oDB.DB_GetAuditDetails(oReq).ToList<SetAuditForChangedFields>().ToArray();

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public GetAuditSerials_DealAmend[] DB_GetAuditSerials_DealAmend(string strNote_Deal_Id)
        {
            DataTable oDt = new DataTable();
            try
            {
                return oDB.DB_GetAuditSerials_DealAmend(strNote_Deal_Id).ToList<GetAuditSerials_DealAmend>().ToArray();

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public string DB_GetAuditDetails_DealAmend(SetAuditDetails_DealAmend oReq)
        {
            DataTable oDt = new DataTable();
            System.IO.StringWriter oWriter = new System.IO.StringWriter();
            try
            {
                oDt = oDB.DB_GetAuditDetails_DealAmend(oReq);
                // An empty table gives null instead of an XML document with a schema and no rows.
                if (oDt.Rows.Count > 0)
                {
                    // XmlWriteMode.WriteSchema puts an inline XSD ahead of the rows, so a receiver
                    // can reload the text with DataTable.ReadXml and get the same columns and
                    // types. DataTable.WriteXml needs the table to have a TableName, and an error
                    // there reaches the caller as PelroRioServiceException.
                    oDt.WriteXml(oWriter, XmlWriteMode.WriteSchema);
                    return oWriter.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Returns the column names for a template as DC_GetColumnName_DealAmend items; the
        /// template id is passed as a string.
        /// </summary>
        public DC_GetColumnName_DealAmend[] DB_GetColumnName_DealAmend(string TemplateId)
        {
            DataTable oDt = new DataTable();
            try
            {
                return oDB.DB_GetColumnName_DealAmend(TemplateId).ToList<DC_GetColumnName_DealAmend>().ToArray();

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);

            }
        }

        public GetAuditSerials_UnwindAmend[] DB_GetAuditSerials_UnwindAmend(string strNote_Deal_Id)
        {
            DataTable oDt = new DataTable();
            try
            {
                return oDB.DB_GetAuditSerials_UnwindAmend(strNote_Deal_Id).ToList<GetAuditSerials_UnwindAmend>().ToArray();

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public string DB_GetAuditUnwindDetails(SetAuditUnwindDetails oReq)
        {
            DataTable oDt = new DataTable();
            System.IO.StringWriter oWriter = new System.IO.StringWriter();
            try
            {
                // Works the same way as DB_GetAuditDetails_DealAmend: rows become XML that carries
                // its schema, and no rows become null.
                oDt = oDB.DB_GetAuditUnwindDetails(oReq);
                if (oDt.Rows.Count > 0)
                {
                    oDt.WriteXml(oWriter, XmlWriteMode.WriteSchema);
                    return oWriter.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Maps the visibility columns for the given template id; an exception from the query or
        /// the mapping is wrapped like the others.
        /// </summary>
        public DC_VisibilityColumns[] DB_VisibilityColumns(string strTemplateId)
        {
            DataTable dtDataFile = new DataTable();
            try
            {
                return oDB.DB_VisibilityColumns(strTemplateId).ToList<DC_VisibilityColumns>().ToArray();
            }
            catch (Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
    }
}
