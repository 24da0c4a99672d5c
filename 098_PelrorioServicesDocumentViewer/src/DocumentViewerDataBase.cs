/*
 * Builds and runs the document viewer SQL against either the DocGen database or the common
 * database, chosen on each call from entity configuration. DBGetDocuments lists the tracking rows
 * for a note reference. DBGetDocBody fetches the stored file bytes and file details of the newest
 * tracking row for a note and event. Inputs go into the SQL as quoted literals after SqlEscape,
 * and each query is written to the debug log before it runs.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Text;

namespace Pelrorio.Services.DocumentViewer
{
    internal class DocumentViewerDataBase
    {
        /// <summary>
        /// Rebuilt by every query method, so it holds only the text of the last query run on this
        /// instance.
        /// </summary>
        internal StringBuilder SqlQuery;
        private Logger OLogger;
        public DocumentViewerDataBase(Logger PLogger)
        {
            OLogger = PLogger;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL literal, turning O'Neil into
        /// O''Neil. A null input returns null, which concatenation turns into an empty literal,
        /// giving = ''.
        /// </summary>
        private static string SqlEscape(string Value)
        {
            return Value == null ? null : Value.Replace("'", "''");
        }


        /// <summary>
        /// Get Documents
        /// </summary>
        internal DataTable DBGetDocuments(string NoteRefId)
        {
            IFINIQDBAccess DBAccess = null;
            try
            {

                #region << EXECUTE QUERY >>

                // Only a setting that starts with Y after upper-casing and trimming selects the
                // DocGen database. " yes" and "Y" qualify, while "N" or an empty value fall back
                // to the common database.
                if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseDocGenDbForDocumentTracking", 0, "")).ToUpper().Trim().StartsWith("Y"))
                {
                    DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SqlQuery = new StringBuilder();
                SqlQuery.AppendLine(" SELECT DT.DGT_ID ");
                SqlQuery.AppendLine("	,DT.Event_Code ");
                SqlQuery.AppendLine("	,DT.Created_At ");
                // NOLOCK reads without taking shared locks, so rows from writes that are not yet
                // committed may appear.
                SqlQuery.AppendLine(" FROM  DocGen_Tracking DT WITH (NOLOCK) ");
                SqlQuery.AppendLine("WHERE DT.Note_Ref_ID = '" + SqlEscape(NoteRefId) + "' ");

                OLogger.LogDebugMessage("DBGetDocuments : " + SqlQuery.ToString());

                DataTable OdtResult = new DataTable("DocumentDetails");

                OdtResult = DBAccess.GetDataTable(SqlQuery.ToString());

                #endregion

                return OdtResult;
            }
            catch (Exception Oex)
            {
                throw Oex;
            }
        }

        /// <summary>
        /// Get Document Body
        /// </summary>
        internal DataTable DBGetDocBody(string TokenId, string PrimaryTransactionNumber, string SecondaryTransactionNumber, string TertiaryTransactionNumber, string EventCode)
        {
            IFINIQDBAccess DBAccess = null;
            try
            {

                #region << EXECUTE QUERY >>

                if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseDocGenDbForDocumentTracking", 0, "")).ToUpper().Trim().StartsWith("Y"))
                {
                    DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                
                SqlQuery = new StringBuilder();
                // Column aliases match the DCDocgenTrackingImage property names, so the result
                // table lines up with that contract.
                SqlQuery.AppendLine(" SELECT Top 1 DT.Note_Ref_ID AS 'DealNo',");
                SqlQuery.AppendLine(" DT.Event_Code  AS 'Event',");
                SqlQuery.AppendLine(" DTI.DGI_Image  AS 'GeneratedFileBytes',");
                SqlQuery.AppendLine(" DTI.DOC_TYPE   AS 'OutPutExtension',");
                SqlQuery.AppendLine(" dbo.fnGetFileName(DT.Document_Output_Path) AS TargetFileName");
                SqlQuery.AppendLine(" FROM   DocGen_Tracking_Image DTI WITH (NOLOCK)");
                // The inner join leaves out tracking rows that have no matching image row.
                SqlQuery.AppendLine(" INNER JOIN DocGen_Tracking DT WITH (NOLOCK)");
                SqlQuery.AppendLine(" ON DT.DGT_ID = DTI.DGT_ID");
                SqlQuery.AppendLine(" WHERE ");
                SqlQuery.AppendLine(" DT.Note_Ref_ID='" + SqlEscape(PrimaryTransactionNumber) + "'");
                SqlQuery.AppendLine(" AND DT.Event_Code='" + SqlEscape(EventCode) + "'");
                // Top 1 with descending DGT_ID keeps only the latest entry. If matching rows have
                // DGT_ID 5 and 9, only row 9 is returned.
                SqlQuery.AppendLine(" Order by  DT.DGT_ID desc");

                OLogger.LogDebugMessage("DBGetDocBody : " + SqlQuery.ToString());

                DataTable OdtResult = DBAccess.GetDataTable(SqlQuery.ToString());
                #endregion

                return OdtResult;
            }
            catch (Exception Oex)
            {
                throw Oex;
            }
        }
    }
}
