/*
 * Implements the email pre-processor service. The request path first identifies the product from
 * the header-code XML and price providers, then converts the row into UCP XML. If the conversion
 * raised no error flag, it maps the result into an RFQ request for the product creation wrapper,
 * and finally checks the returned note master ID and RFQ IDs, adding text to ErrorMessage for each
 * problem. The response paths build a DB wrapper with the logger and pass the work to
 * QuoteEmailResponseHelper. The logger and helpers are instance fields, and the logger, once
 * created, is reused by later calls on the same instance.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.EmailPreProcessorWrapper.Service;
using PelroRio.Services.ProductCreationWrapper;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Dynamic;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    public class EmailPreProcessorWrapper : IEmailPreProcessorWrapper
    {
        Logger oLogger = null;

        EPPHelper objEPP;
        DB_EmailPreProcessorWrapper objDB_EmailPreProcessorWrapper;

        public ProductCreationWrapper.RFQDetails GenearteNoteMasterAndInsertRFQsForEmail(EmailRFQReqestData emailRfqdata)
        {
            // The log file is named after ExternalQuoteID, but only when this instance has no
            // logger yet.
            oLogger = CommonLogger.InitializeClassObject(oLogger, emailRfqdata.ExternalQuoteID);
            ProductCreationWrapper.RFQDetails ppResponse = new ProductCreationWrapper.RFQDetails();
            NMRFQdata RFQData = new NMRFQdata();                    
            
            objEPP = new EPPHelper(oLogger);
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                
                String productName = objEPP.HeaderCodeXMLProductIdentification(emailRfqdata.XMLString, emailRfqdata.PriceProviders);
                

                // An empty product name does not stop processing: the error is recorded and
                // conversion still runs with the empty name.
                if (string.IsNullOrEmpty(productName))
                {
                    ppResponse.ErrorMessage = "Error in Product Identification.";

                }
                else
                {
                    ppResponse.strProduct = productName;
                }

                UCPXMLConvertData ucpxmldata = objEPP.ConvertIntoUCPXML(productName, emailRfqdata);

                if (string.IsNullOrEmpty(ucpxmldata.UCPXML))
                {
                    ppResponse.ErrorMessage = "Error in Processing the email row.";
                }
                else
                {
                    ppResponse.strRfqXml = ucpxmldata.UCPXML;
                }

                // With errorFlag set, product creation is skipped and control falls through to the
                // note-master checks below, which then add their own failure text.
                if (!ucpxmldata.errorFlag)
                {
                    oLogger.LogDebugMessage("UCP Ready XML:"+ucpxmldata.UCPXML);
                    RFQData = RFQDataPCWObjectAssignmnet(emailRfqdata,ucpxmldata, oLogger);                    
                    oLogger.LogDebugMessage("Start Product Creation Wrapper call");

                    ProductCreationWrapper.ProductCreationWrapper objPC = new ProductCreationWrapper.ProductCreationWrapper();

                    try
                    {
                        // The returned object replaces ppResponse, so the error text set earlier
                        // is dropped. The XML, solve-for and product values are then copied back
                        // onto it.
                        ppResponse = objPC.GenearteNoteMasterAndInsertRFQs(RFQData);
                        if (ppResponse != null)
                        {
                            ppResponse.strRfqXml = ucpxmldata.UCPXML;
                            ppResponse.csvPpCodes1 = ucpxmldata.SolveFor;
                            ppResponse.strProduct = productName;
                        }
                    }
                    catch (Exception pcEx)
                    {
                        oLogger.LogErrorMessage("Error from Product Creation Wrapper in generating Notemaster and Inserting RFQs." + pcEx);
                        ppResponse.strRfqXml = ucpxmldata.UCPXML;
                        ppResponse.csvPpCodes1 = ucpxmldata.SolveFor;
                        ppResponse.strProduct = productName;
                        ppResponse.ErrorMessage = "Error from Product Creation Wrapper in generating Notemaster and Inserting RFQs." + pcEx;
                        return ppResponse;
                    }


                }

                // A null result is replaced by a new response that carries the error text.
                if (ppResponse == null)
                {
                    oLogger.LogErrorMessage("Notemaster generation Unsuccessful: Null Response from SaveUCP");
                    ppResponse = new ProductCreationWrapper.RFQDetails();
                    ppResponse.ErrorMessage = ppResponse.ErrorMessage + " Notemaster generation Unsuccessful";
                    return ppResponse;
                }

                else
                {
                    // For example, "1205" counts as success and "0" as failure. A non-numeric ID
                    // makes int.Parse throw, which the outer catch wraps in a
                    // PelroRioServiceException.
                    if (!String.IsNullOrEmpty(ppResponse.NoteMasterID) && int.Parse(ppResponse.NoteMasterID) != 0)
                    {
                        oLogger.LogDebugMessage("NoteMaster ID Generated Successfully: " + ppResponse.NoteMasterID.ToString());
                        if (!String.IsNullOrEmpty(ppResponse.csvRfqIds))
                        {
                            oLogger.LogDebugMessage("RFQ Inserted Successfully: " + ppResponse.csvRfqIds);
                        }
                        else
                        {
                            oLogger.LogErrorMessage("RFQ Insertion FAILED:");
                            // The leading space keeps this text apart from any message already
                            // present.
                            ppResponse.ErrorMessage = ppResponse.ErrorMessage + " RFQ Insertion FAILED";
                        }
                    }
                    else
                    {
                        oLogger.LogErrorMessage("Notemaster generation Unsuccessful: Null Response from SaveUCP");
                        ppResponse.ErrorMessage = ppResponse.ErrorMessage + " Notemaster generation Unsuccessful.";
                    }
                        
                }
                return ppResponse;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in Inserting RFQ! " + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "GenearteNoteMasterAndInsertRFQs()");
            }
            finally
            {
                RFQData = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds the product-creation request from two sources. The UCP conversion result supplies
        /// the XML, template codes and solve-for; the original email request supplies everything
        /// else. FIXSessionID is set to empty here.
        /// </summary>
        private NMRFQdata RFQDataPCWObjectAssignmnet(EmailRFQReqestData emailRfqdata, UCPXMLConvertData UCPConvertResponse,  Logger oLogger)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                NMRFQdata RFQData = new NMRFQdata()
                {
                    XMLString = UCPConvertResponse.UCPXML,
                    TemplateCode = UCPConvertResponse.TemplateCode,
                    SubTempalateCode = UCPConvertResponse.SubTempalateCode,
                    HedgingType = emailRfqdata.HedgingType,
                    UserID = emailRfqdata.UserID,
                    solveFor = UCPConvertResponse.SolveFor,
                    PriceProviders = emailRfqdata.PriceProviders,
                    buyerEntityID = emailRfqdata.buyerEntityID,
                    buySideQuoteRequestID = emailRfqdata.buySideQuoteRequestID,
                    FIXSessionID = "",
                    ExternalQuoteID = emailRfqdata.ExternalQuoteID
                };
                return RFQData;
            }
            catch(Exception ex)
            {
                oLogger.LogErrorMessage("Error in RFQ Data PCW ObjectAssignmnet! " + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "RFQDataPCWObjectAssignmnet()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }            
        }
        /// <summary>
        /// Converts the stored response for one message, passing empty row sequence and mode so no
        /// narrowing filter is applied.
        /// </summary>
        public ResponseEmailData[] ResponseXMLConvertor(string messageID)
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger, messageID);
            
            objDB_EmailPreProcessorWrapper = new DB_EmailPreProcessorWrapper(oLogger);
            try
            {
                QuoteEmailResponseHelper objQuoteHelper = new QuoteEmailResponseHelper(objDB_EmailPreProcessorWrapper, oLogger);
                return objQuoteHelper.ResponseXMLConvertorHelper(messageID, "", "").ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in converting response XML :" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "ResponseXMLConvertor()");
            }
        }

        /// <summary>
        /// Works like ResponseXMLConvertor, but passes the caller's row sequence and mode on to the
        /// helper.
        /// </summary>
        public ResponseEmailData[] PricerXMLConvertor(string messageID, string rowSequence,string mode)
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger, messageID);
            PricerEmailRequestHelper objPricerHelper = new PricerEmailRequestHelper(objDB_EmailPreProcessorWrapper, oLogger);
            
            // The DB wrapper is rebuilt on every call so that it uses the logger set up just
            // above.
            objDB_EmailPreProcessorWrapper = new DB_EmailPreProcessorWrapper(oLogger);

            QuoteEmailResponseHelper objQuoteResponse = new QuoteEmailResponseHelper(objDB_EmailPreProcessorWrapper, oLogger);
            try
            {
                return objQuoteResponse.ResponseXMLConvertorHelper(messageID, rowSequence, mode).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in converting response XML :" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "ResponseXMLConvertor()");
            }
        }
    }
}
