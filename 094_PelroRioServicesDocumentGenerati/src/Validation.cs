/*
 * Checks a document request before generation and stops at the first value that fails, throwing a
 * plain Exception whose message names that value. ValidateProgramLevelParameter reads the
 * transaction event code and type from the shared CommonVariables and looks them up in lists held
 * by StaticMember, then checks that the configured temp directory exists.
 * ValidateEventTemplateMappingDetails takes a DealLevelParameter and checks the output directory,
 * the source template file, the source extension and the output extension, in that order. Both
 * checks rely on the CommonVariables and LogMessages given to the constructor.
 */
using System;
using System.IO;
using System.Linq;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// This Class validate program & Event Level Parameter
    /// </summary>
    internal class Validation
    {
        #region Variables
        /// <summary>
        /// Set once in the constructor; only the deal-level check writes debug lines through it,
        /// one Start/End pair around each step.
        /// </summary>
        private readonly LogMessages OLogMessages = null;
        /// <summary>
        /// Holds the request parameters and config read when CommonVariables was built; the
        /// program-level check reads all three of its values from here.
        /// </summary>
        private readonly CommonVariables OCommonVariables = null;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="PLogMessages">Logging</param>
        /// <param name="PCommonVariables">Common variables of the request</param>
        internal Validation(LogMessages PLogMessages,CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;

        }
        #endregion


        #region Method

        /// <summary>
        /// Validate program level details
        /// </summary>
        internal void ValidateProgramLevelParameter()
        {
            try
            {
                // The event code is checked first, then the type, then the temp directory, so a
                // bad event code hides any problem with the other two.
                ValidateTransactionEvent(OCommonVariables.OProgramRequestParamter.TransactionEventCode);
                ValidateTransactionType(OCommonVariables.OProgramRequestParamter.TransactionType);
                ValidateDrectoryPath(OCommonVariables.OConfigDataList.TempDirectory);
              
            }
            catch (Exception e)
            {
                
                throw e;
            }
           
        }

       
        /// <summary>
        /// This method validates transaction event code.
        /// </summary>
        /// <param name="TransactionEventCode">Transaction Event Code</param>
        private void ValidateTransactionEvent(string TransactionEventCode)
        {
            try
            {
                // The code is passed as received, with no trimming or upper-casing, so it must
                // match a list entry exactly as the list compares strings.
                if (StaticMember.LstTransactionEventCode.Contains(TransactionEventCode) == false)
                {
                    throw new Exception(@"Transaction event code '" + TransactionEventCode + "' is not valid.");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// This method validates transaction type.
        /// </summary>
        /// <param name="TransactionType">Transaction Type</param>
        private void ValidateTransactionType(string TransactionType)
        {
            try
            {
                if (StaticMember.LstTransactionType.Contains(TransactionType) == false)
                {
                    throw new Exception(@"Transaction type '" + TransactionType + "' is not valid.");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// This method validates directory path.
        /// </summary>
        /// <param name="DirectoryPath">Directory Path</param>
        private void ValidateDrectoryPath(string DirectoryPath)
        {
            try
            {
                // Directory.Exists also returns false for a null, empty or unreadable path, so all
                // of these end in the same "does not exist" message.
                if (!Directory.Exists(DirectoryPath))
                {
                    throw new Exception(@"Temp directory '" + DirectoryPath + "' dose not exists.");
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Validate Deal Level Details
        /// </summary>
        /// <param name="dealLevelParameter">Deal level parameter</param>
        internal void ValidateEventTemplateMappingDetails(DealLevelParameter dealLevelParameter)
        {
            try
            {

                OLogMessages.DebugLog("Start : ValidateDrectoryPath");
                // Reuses the temp directory check, so a missing output directory gets a message
                // that calls it the temp directory.
                ValidateDrectoryPath(dealLevelParameter.DocMapOutPutFileDirectory);
                OLogMessages.DebugLog("End : ValidateDrectoryPath");

                OLogMessages.DebugLog("Start : ValidateSourceTemplatePath");
                // File.Exists returns false when the path names a directory, so a folder path here
                // is rejected as a missing template.
                ValidateSourceTemplatePath(dealLevelParameter.DocMapSourceTemplatePath);
                OLogMessages.DebugLog("End : ValidateSourceTemplatePath");
              

                OLogMessages.DebugLog("Start : ValidateSourceFileExtension");
                // The extension is upper-cased and trimmed first, so " docx " arrives as "DOCX"
                // and passes. A null extension throws a NullReferenceException here, before any
                // validation message is built.
                ValidateSourceFileExtension(dealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim());
                OLogMessages.DebugLog("End : ValidateSourceFileExtension");
            

                OLogMessages.DebugLog("Start : ValidateOutputFileExtension");
                ValidateOutputFileExtension(dealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim());
                OLogMessages.DebugLog("End : ValidateOutputFileExtension");
             
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Validate Source Template Path
        /// </summary>
        /// <param name="sourceFileName">Source template file name</param>
        private void ValidateSourceTemplatePath(string sourceFileName)
        {
            try
            {
                if (!File.Exists(sourceFileName))
                {
                    throw new Exception(@"Source Template " + sourceFileName + " does not exists on configured path.");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void ValidateSourceFileExtension(string sourceFileExtension)
        {
            try
            {
                // Each type is accepted with or without a leading dot: ".HTM" and "HTM" both pass.
                // ".PDF" falls to the default branch and throws.
                switch (sourceFileExtension)
                {
                    case "DOCX":
                    case "HTML":
                    case "HTM":
                    case "TXT":
                    case ".DOCX":
                    case ".HTML":
                    case ".HTM":
                    case ".TXT":

                      break;
                    default:
                        throw new Exception(@"Source file extension " + sourceFileExtension + " is not valid.");
                }

            }
            catch (Exception e)
            {
                throw e;
            }
           
        }

        /// <summary>
        /// Validate Output File Extension
        /// </summary>
        /// <param name="outPutFileExtension">Output file extension</param>
        private void ValidateOutputFileExtension(string outPutFileExtension)
        {
            try
            {
                // Unlike the source extension, the output extension is checked against the
                // StaticMember list rather than a fixed switch, after the same upper-casing and
                // trimming.
                if(!StaticMember.LstFileExtension.Contains(outPutFileExtension))
                {
                    throw new Exception(@"Outut file extension " + outPutFileExtension + " is not valid..");

                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
