/*
 * Service implementation that answers each contract operation by creating a new Databse object,
 * forwarding the arguments and turning the returned sequence into an array for the wire.
 * GetGeneatedFileDetails is the one operation with its own logic. It has FilesToBeZipped write
 * every stored image for a tracking id into C:\Temp, uses CreateZip to bundle them when there is
 * more than one, reads the resulting file back as bytes and then deletes it. Exceptions from every
 * step are rethrown to the caller.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.ServiceModel;
using System.IO;
using System.IO.Compression;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    /// <summary>
    /// Holds no fields, so this class keeps no state between calls.
    /// </summary>
    public class Document_History : IDocument_History
    {

        /// <summary>
        /// ToList then ToArray turns whatever sequence the data layer yields into the array type
        /// the contract sends; the other lookup operations below follow the same pattern.
        /// </summary>
        public DCDocumentHistory[] GetDocumentHistoryDetails(string SearchField)
        {
            try
            {
                Databse obj = new Databse();
                return obj.Db_GetAllGeneratedDocumentDetails(SearchField).ToList<DCDocumentHistory>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {

            }
        }

        public DCDocumentHistory[] GetDocumentViewDetails(string SearchField)
        {
            try
            {
                Databse obj = new Databse();
                return obj.Db_GetAllGeneratedDocumentViewDetails(SearchField).ToList<DCDocumentHistory>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Calls the integer overload of DB_GetGeneratedDocumentDetails, which yields file records;
        /// GetGeneratedDocumentDetails uses the three-string overload.
        /// </summary>
        public DCFileDetails[] GetFileDetails(int DgtId)
        {
            try
            {
                Databse obj = new Databse();
                return obj.DB_GetGeneratedDocumentDetails(DgtId).ToList<DCFileDetails>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {

            }
        }

        public DCEventDetails[] GetEventDetails()
        {
            try
            {
                Databse obj = new Databse();
                return obj.DB_GetEventDetails().ToList<DCEventDetails>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {

            }
        }

        public DCGeneratedDocumentDetails[] GetGeneratedDocumentDetails(string TrancheRefId, string EventCode, string PanId)
        {
            try
            {
                Databse obj = new Databse();
                return obj.DB_GetGeneratedDocumentDetails(TrancheRefId, EventCode, PanId)
                    .ToList<DCGeneratedDocumentDetails>()
                    .ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {

            }
        }


        /// <summary>
        /// Returns a one-element array holding either the single stored file or a zip of several,
        /// read from a temporary file that the finally block removes.
        /// </summary>
        public DCFileDetails[] GetGeneatedFileDetails(string DocumentTrakingId)
        {
            string FilePath = string.Empty;
            DCFileDetails[] oAllGenFiles = new DCFileDetails[1];
            try
            {
                // FilePath is set only if FilesToBeZipped returns; if it throws, the path stays
                // empty and the finally deletes nothing.
                FilePath = FilesToBeZipped(DocumentTrakingId);

                oAllGenFiles[0] = new DCFileDetails();
                oAllGenFiles[0].GeneratedFileBytes = File.ReadAllBytes(FilePath);
                // Path.GetExtension keeps the leading dot, so this is ".zip" when several files
                // were combined, otherwise a dot plus the row's DOC_TYPE.
                oAllGenFiles[0].GeneratedFileExtension = Path.GetExtension(FilePath);
                // These two members get fixed literal text, not values from the stored rows.
                oAllGenFiles[0].PrimaryTransactionNumber = "EventCode";
                oAllGenFiles[0].TransactionEvent = "DealNo";
                return oAllGenFiles.ToList().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs whether reading succeeded or failed, so once a path was obtained the
                // temporary file is removed from disk.
                if (!string.IsNullOrEmpty(FilePath))
                {
                    File.Delete(FilePath);
                }
            }
        }

        /// <summary>
        /// Writes each stored image for the tracking id to its own file and returns one path: the
        /// zip from CreateZip for two or more rows, otherwise the path of the only file.
        /// </summary>
        private string FilesToBeZipped(string DocumentTrakingId)
        {
            DataTable dtGeneratedFilesPath = null;
            string GeneratedFilePath = string.Empty;
            try
            {
                dtGeneratedFilesPath = new DataTable();
                dtGeneratedFilesPath.Columns.Add("GeneratedFilePath");
                dtGeneratedFilesPath.Columns.Add("GeneratedFileExtension");

                Databse obj = new Databse();
                foreach (DataRow dr in obj.DB_GetGeneratedFileDetails(DocumentTrakingId).Rows)
                {
                    // The name joins the row's key fields with underscores, then adds the time and
                    // a random suffix so repeated requests get distinct names. Example: N1, E, P,
                    // T, 7 at 14:03:05.1234 with DOC_TYPE pdf gives
                    // C:\Temp\N1_E_P_T_7_1403051234_<suffix>.pdf.
                    GeneratedFilePath = "C:\\Temp\\" + dr["Note_Ref_ID"].ToString() + "_" + dr["Event_Code"].ToString() + "_" + dr["Product_Code"].ToString() + "_" + dr["template_code"].ToString() + "_" + dr["DGT_ID"].ToString() + "_" + DateTime.Now.ToString("HHmmssffff") + "_" + GenerateRandomAlfaNumeric() + "." + dr["DOC_TYPE"].ToString();
                    // A database null in DGI_Image would make this cast throw.
                    File.WriteAllBytes(GeneratedFilePath, (Byte[])dr["DGI_Image"]);
                    DataRow nDr = null;
                    nDr = dtGeneratedFilesPath.NewRow();
                    nDr["GeneratedFilePath"] = GeneratedFilePath;
                    nDr["GeneratedFileExtension"] = dr["DOC_TYPE"].ToString();
                    dtGeneratedFilesPath.Rows.Add(nDr);
                }
                if (dtGeneratedFilesPath.Rows.Count > 1)
                {
                    return CreateZip(dtGeneratedFilesPath);
                }
                // With exactly one row its file is returned as written; with no rows, Rows[0]
                // throws and the caller's FilePath stays empty.
                return dtGeneratedFilesPath.Rows[0]["GeneratedFilePath"].ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Draws from a 72-character pool (10 digits, 26 uppercase, 26 lowercase, the 10 digits
        /// again), so a digit is twice as likely as any one letter. The do-while redraws until the
        /// character is new, so all 15 characters differ.
        /// </summary>
        protected string GenerateRandomAlfaNumeric()
        {
            string CapBumber = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string numbers = "1234567890";
            string characters = "abcdefghijklmnopqrstuvwxyz";
            string specialcharacters = numbers;
            specialcharacters += CapBumber + characters + numbers;
            int length = 15;
            string otp = string.Empty;
            for (int i = 0; i < length; i++)
            {
                string character = string.Empty;
                do
                {
                    int index = new Random().Next(0, specialcharacters.Length);
                    character = specialcharacters.ToCharArray()[index].ToString();
                } while (otp.IndexOf(character) != -1);
                otp += character;
            }
            return otp;
        }

        /// <summary>
        /// Returns the first row's path, the same value FilesToBeZipped returns for a single row;
        /// an empty table makes Rows[0] throw.
        /// </summary>
        private string CreateSIngleFile(DataTable dtGeneratedFiles)
        {
            try
            {
                return dtGeneratedFiles.Rows[0]["GeneratedFilePath"].ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Packs every listed file into a new zip named with the time and a random suffix, and
        /// returns its path for the caller to read and delete.
        /// </summary>
        private string CreateZip(DataTable dtGeneratedFiles)
        {
            ZipArchive zip = null;
            string ZipFilePath = "c:\\temp\\ZipFile" + DateTime.Now.ToString("HHmmssffff") + "_" + GenerateRandomAlfaNumeric() + ".zip";
            try
            {
                zip = ZipFile.Open(ZipFilePath, ZipArchiveMode.Create);
                foreach (DataRow dr in dtGeneratedFiles.Rows)
                {
                    // Entries are named by bare file name, so the archive has no folders; each
                    // source file is deleted right after it is added.
                    zip.CreateEntryFromFile(dr["GeneratedFilePath"].ToString(), Path.GetFileName(dr["GeneratedFilePath"].ToString()));
                    File.Delete(dr["GeneratedFilePath"].ToString());
                }
                // Disposing writes the archive's central directory and releases the file, which
                // must happen before the caller reads the zip from disk.
                zip.Dispose();
                return ZipFilePath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DCEntityMaster[] GetEntityDetails()
        {
            try
            {
                Databse obj = new Databse();
                return obj.GetEntityDetails().ToList<DCEntityMaster>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {

            }
        }

        public DCProductClass[] GetProductDetails()
        {
            try
            {
                Databse obj = new Databse();
                return obj.GetProductDetails().ToList<DCProductClass>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {

            }
        }

        public DCTemplateMaster[] GetTemplateDetails(int ProductId)
        {
            try
            {
                Databse obj = new Databse();
                return obj.GetTemplateDetails(ProductId).ToList<DCTemplateMaster>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {

            }
        }


        public DCDocumentHistory[] GetFilteredDocumentHistoryDetails(DCFilteredGrid dCFilteredGrid)
        {
            try
            {
                Databse obj = new Databse();
                return obj.Db_GetFilteredDocumentDetails(dCFilteredGrid).ToList<DCDocumentHistory>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Returns the data layer's result; IsArchive is passed as a string whose values only the
        /// data layer interprets.
        /// </summary>
        public bool GetArchiveGeneratedDoc(string NoteRefId_DGT_ID, string IsArchive, string UserID, int EntityId)
        {
            try
            {
                Databse obj = new Databse();
                return obj.Db_GetArchiveGeneratedDoc(NoteRefId_DGT_ID, IsArchive, UserID, EntityId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

            }
        }

        
        public DCDocumentUploadAPI[] GetDetailsForDocumentUploadAPI(string notedealid, int dgtid)
        {
            try
            {
                Databse obj = new Databse();
                return obj.DB_GetDetailsForDocumentUploadAPI(notedealid, dgtid).ToList<DCDocumentUploadAPI>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool UpdateDocumentExportFlag(string notedealid, int dgtid, char DocumentExportYN )
        {
            try
            {
                Databse obj = new Databse();
                return obj.DB_UpdateDocumentExportFlag(notedealid, dgtid, DocumentExportYN);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DCDocumentParameters[] GetDocParameter(string notedealid, int DGI_id)
        {
            try
            {
                Databse obj = new Databse();
                return obj.DB_GetDocParameter(notedealid, DGI_id).ToList<DCDocumentParameters>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string ReturnBase64ForDocIndex(string docIndexID)
        {
            try
            {
                Databse obj = new Databse();
                return obj.DB_ReturnBase64ForDocIndex(docIndexID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The base64 text is forwarded as received; any decoding into file bytes happens in the
        /// data layer.
        /// </summary>
        public DCFileDetails[] ReturnDocumentDetailsToRender(string base64, string doctype, string dealnum)
        {
            try
            {
                Databse obj = new Databse();
                return obj.DB_ReturnDocumentDetailsToRender(base64, doctype, dealnum).ToList<DCFileDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool SearchDocumentValidation(string refid)
        {
            try
            {
                Databse obj = new Databse();
                return obj.DB_SearchDocumentValidation(refid);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The array is turned into a DataTable by the ToDataTable extension before the data layer
        /// receives it with the user id.
        /// </summary>
        public bool UpdateEmail_Notification_Status(EmailNotificationStatus[] EmailNotificationStatus, string UserID)
        {
            try
            {
                Databse obj = new Databse();
                return obj.DB_UpdateEmail_Notification_Status(EmailNotificationStatus.ToDataTable<EmailNotificationStatus>(), UserID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
