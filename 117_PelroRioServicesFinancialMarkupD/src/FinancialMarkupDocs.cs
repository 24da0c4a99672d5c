/*
 * Exposes a WCF service that returns stored markup documents for a note master id, either as row
 * objects or bundled into one zip. Each operation creates a DB_FinancialMarkupDocs with the
 * instance's logger, runs the matching query, and wraps any failure in PelroRioServiceException.
 * The zip operation writes each row's bytes to a temporary file. CreateZip packs those files and
 * deletes them, and the caller reads the zip and then deletes it, so only bytes leave the service.
 * GenerateRandomAlfaNumeric supplies part of the zip's file name.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.FinancialMarkupDocs
{
    [ServiceContract]
    public interface IFinancialMarkupDocs
    {
        [OperationContract]
        DownloadDocResponse[] Get_FMMDocDetails(string NM_Id);

        [OperationContract]
        DownloadDocResponse[] Get_MXMLDocDetails(string NM_Id);

        /// <summary>
        /// DocType picks the query: FMM, MXML or DOCFMM. Any other value yields null.
        /// </summary>
        [OperationContract]
        byte[] Get_ZippedFiles_FMM_MXML(string NM_Id, string DocType);
        
    }

    public class FinancialMarkupDocs : IFinancialMarkupDocs
    {
        private NDLib.Core.Com.Logger oLogger = null;

        /// <summary>
        /// The logger is built here, once per service instance, and every method relies on it being
        /// set.
        /// </summary>
        public FinancialMarkupDocs()
        {
            //initialize logger object.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
        }

        public DownloadDocResponse[] Get_FMMDocDetails(string NM_Id)
        {
            try
            {
                DB_FinancialMarkupDocs oDBFinanacialMarkupDocs = new DB_FinancialMarkupDocs(oLogger);

                oLogger.LogInformationMessage("Get_FMMDocDetails : Function start");

                DataTable tGeneratedFiles = new DataTable();

                tGeneratedFiles = oDBFinanacialMarkupDocs.DB_Get_FMMDocDetails(NM_Id);

                // An empty result returns null rather than an empty array. Rows are mapped to
                // DownloadDocResponse by the ToList extension.
                if (tGeneratedFiles.Rows.Count > 0)
                {
                    return tGeneratedFiles.ToList<DownloadDocResponse>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Unlike the MXML variant, no method name is passed to the wrapping exception.
                throw new PelroRioServiceException(ex);
            }
            finally
            { 
                oLogger.LogInformationMessage("Get_FMMDocDetails : Function End");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DownloadDocResponse[] Get_MXMLDocDetails(string NM_Id)
        {
            try
            {
                DB_FinancialMarkupDocs oDBFinanacialMarkupDocs = new DB_FinancialMarkupDocs(oLogger);
                
                oLogger.LogInformationMessage("Get_MXMLDocDetails : Function started");
                oLogger.LogInformationMessage("Note_Master_ID" + NM_Id);

                DataTable tGeneratedFiles = new DataTable();

                tGeneratedFiles = oDBFinanacialMarkupDocs.DB_Get_MXMLDocDetails(NM_Id);

                if (tGeneratedFiles.Rows.Count > 0)
                {
                    return tGeneratedFiles.ToList<DownloadDocResponse>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Get_MXMLDocDetails");
            }
            finally
            {
                oLogger.LogInformationMessage("Get_MXMLDocDetails : Function End");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns 15 characters with no repeats. They are drawn from a pool in which digits appear
        /// twice, so each digit is twice as likely to be picked as a letter.
        /// </summary>
        protected string GenerateRandomAlfaNumeric()
        {
            //initiate objects
            string src_alphabet_U = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string src_alphabet_L = "abcdefghijklmnopqrstuvwxyz";
            string src_num = "1234567890";
            string src_temp;

            src_temp = src_num;
            src_temp += src_alphabet_U;
            src_temp += src_alphabet_L;
            src_temp += src_num;

            int maxSize = 15;
            string tempReturnValue = string.Empty;
            Random random = new Random();

            //Loop your random numbers to build the string
            for (int i = 0; i < maxSize; i++)
            {
                string tempString = string.Empty;
                do
                {
                    // The do-while draws again until it finds a character not yet in the result.
                    // With 62 distinct characters, 15 unique picks always succeed.
                    int tempValue = random.Next(0, src_temp.Length);
                    tempString = (src_temp.ToCharArray())[tempValue].ToString();
                }
                while (tempReturnValue.IndexOf(tempString) != -1);

                tempReturnValue += tempString;

            }

            return tempReturnValue;
        }

        public byte[] Get_ZippedFiles_FMM_MXML(string NM_Id, string DocType)
        {
            DB_FinancialMarkupDocs oDBFinanacialMarkupDocs = null;
            DataTable tGeneratedFiles = null;
            DataTable dtGeneratedFiles = new DataTable();
            string GeneratedFileFolder = string.Empty;
            string AttachmentPath = string.Empty;
            try
            {
                oLogger.LogInformationMessage("Get_ZippedFiles_FMM_MXML : Function Started");
                oLogger.LogInformationMessage("Note_Master_ID" + NM_Id);
                oLogger.LogInformationMessage("DocType" + DocType);

                oDBFinanacialMarkupDocs = new DB_FinancialMarkupDocs(oLogger);
                tGeneratedFiles = new DataTable();
                // Holds the path, extension and write order of each file written, which CreateZip
                // later reads.
                dtGeneratedFiles.Columns.Add("GeneratedFilePath");
                dtGeneratedFiles.Columns.Add("GeneratedFileExtension");
                dtGeneratedFiles.Columns.Add("Count", typeof(int));

                if (DocType == "FMM")
                {
                    oLogger.LogInformationMessage("FMM -> DB_Get_FMMDocDetails called");
                    tGeneratedFiles = oDBFinanacialMarkupDocs.DB_Get_FMMDocDetails(NM_Id);
                }
                else if (DocType == "MXML")
                {
                    oLogger.LogInformationMessage("MXML -> DB_Get_FMMDocDetails called");
                    tGeneratedFiles = oDBFinanacialMarkupDocs.DB_Get_MXMLDocDetails(NM_Id);
                }
                else if (DocType == "DOCFMM")
                {
                    oLogger.LogInformationMessage("DOC FMM -> DB_Get_FMMDocDetails called");
                    tGeneratedFiles = oDBFinanacialMarkupDocs.DB_Get_DOCFMMDocDetails(NM_Id);
                }
                else
                {
                    oLogger.LogInformationMessage("DocType Not defined");
                }

                // An unknown DocType leaves tGeneratedFiles empty, so it reaches the no-files
                // branch and returns null.
                if (tGeneratedFiles.Rows.Count != 0)
                {
                    int count = 0;
                    foreach (DataRow row in tGeneratedFiles.Rows)
                    {
                        // Files go to C:\Temp\ when it exists, else to the system temp folder.
                        // Both branches name the file the same way.
                        GeneratedFileFolder = @"C:\Temp\";

                        if (!Directory.Exists(GeneratedFileFolder))
                        {
                            GeneratedFileFolder = Path.GetTempPath();
                            // Name example: RFQ R1, EventName Close, count 0 and Extension pdf at
                            // 14:30:25.1234 give R1_1430251234_Close_0.pdf. The count keeps names
                            // distinct when rows share one timestamp.
                            AttachmentPath = GeneratedFileFolder + row["RFQ"].ToString() + "_" + DateTime.Now.ToString("HHmmssffff") + "_" + row["EventName"].ToString() + "_" + count + "." + row["Extension"].ToString();
                            count = count + 1;
                        }
                        else
                        {
                            AttachmentPath = GeneratedFileFolder + row["RFQ"].ToString() + "_" + DateTime.Now.ToString("HHmmssffff") + "_" + row["EventName"].ToString() + "_" + count + "." + row["Extension"].ToString();
                            count = count + 1;
                        }              
                        
                        // Each row must have RFQ, EventName, Extension and BinaryData columns, and
                        // BinaryData must hold a byte array. Otherwise the lookup or cast throws
                        // and the catch wraps it.
                        File.WriteAllBytes(AttachmentPath, (byte[])row["BinaryData"]);

                        DataRow dRow;
                        dRow = dtGeneratedFiles.NewRow();
                        dRow["GeneratedFilePath"] = AttachmentPath;
                        dRow["GeneratedFileExtension"] = row["Extension"].ToString();
                        // count is raised before it is stored, so the first file gets 1, the
                        // second 2, and so on.
                        dRow["Count"] = count;
                        dtGeneratedFiles.Rows.Add(dRow);
                    }

                    DataView dV = dtGeneratedFiles.DefaultView;
                    // Count is a number column, so the last file written comes first (10 before 9).
                    dV.Sort = "Count DESC";
                    dtGeneratedFiles = dV.ToTable();

                    if (dtGeneratedFiles.Rows.Count > 0)
                    {
                        // Only the zip's bytes are returned; the zip file is deleted once read.
                        string zipPath = CreateZip(dtGeneratedFiles);
                        byte[] zipBytes = File.ReadAllBytes(zipPath);
                        File.Delete(zipPath);
                        return zipBytes;
                    }
                    else
                    {
                        oLogger.LogErrorMessage("No data found!");
                        return null;
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("No files found for downloading");
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                // Failures are logged by message and rethrown wrapped with this method's name.
                throw new PelroRioServiceException(ex, "Get_ZippedFiles_FMM_MXML");
            }
            finally
            {
                oLogger.LogInformationMessage("Get_ZippedFiles_FMM_MXML : Function End");
                oDBFinanacialMarkupDocs = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Packs every listed file into a new zip named from the time and a random string, deleting
        /// each source file once it is added. It returns the zip's path for the caller to read.
        /// </summary>
        private string CreateZip(DataTable dtGeneratedFiles)
        {
            ZipArchive postedZipFiles = null;

            //unique zip file name
            string ZipFolder = Directory.Exists(@"c:\temp\") ? @"c:\temp\" : Path.GetTempPath();
            // Example name: ZipFile1430251234_ plus 15 random characters, then .zip. The random
            // part keeps two calls in the same instant apart.
            string ZipPath = ZipFolder + "ZipFile" + DateTime.Now.ToString("HHmmssffff") + "_" + GenerateRandomAlfaNumeric() + ".zip";

            try
            {
                oLogger.LogInformationMessage("CreateZip : Function Start");
                postedZipFiles = ZipFile.Open(ZipPath, ZipArchiveMode.Create);
                foreach (DataRow row in dtGeneratedFiles.Rows)
                {
                    // Entries keep only the file name and follow the table's order, so after the
                    // sort the last file written is the first entry.
                    postedZipFiles.CreateEntryFromFile(Convert.ToString(row["GeneratedFilePath"]), System.IO.Path.GetFileName(row["GeneratedFilePath"].ToString()));
                    File.Delete(row["GeneratedFilePath"].ToString());
                }
                // Disposing finishes writing the archive, which must happen before the caller
                // reads the zip file.
                postedZipFiles.Dispose();

                return ZipPath;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                // Errors here are wrapped, and the caller's catch wraps the resulting
                // PelroRioServiceException a second time.
                throw new PelroRioServiceException(ex, "CreateZip");
            }
            finally
            {
                oLogger.LogInformationMessage("CreateZip() : function end.");
            }
        }
    }
}
