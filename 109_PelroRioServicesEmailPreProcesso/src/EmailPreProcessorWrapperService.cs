using System;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.EmailPreProcessorWrapper;
using PelroRio.Services.ProductCreationWrapper;
using File = System.IO.File;
using System.Net.Sockets;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    /// <summary>
    /// WCF contract for the email pre-processing operations.
    /// </summary>
    [ServiceContract]
    public interface IEmailPreProcessorWrapper
    {
        /// <summary>
        /// This service will get the ids, parameter details and input thease params into ProductCreationWrapper and pass response.
        /// </summary>
        /// <param name="rfqdata"></param>
        /// <returns>RFQDetails</returns>       
        [OperationContract]
        RFQDetails GenearteNoteMasterAndInsertRFQsForEmail(EmailRFQReqestData rfqdata);


        /// <summary>  
        /// This method will convert the given Data Row object data in to ResponseData class Object  
        /// </summary>  
        /// <param name="messageID"></param>  
        /// <returns></returns>
        [OperationContract]
        ResponseEmailData[] ResponseXMLConvertor(string messageID);

        /// <summary>  
        /// This method will convert the given Data Row object data in to ResponseData class Object  
        /// </summary>  
        /// <param name="messageID"></param>  
        /// <param name="rowSequence"></param>  
        /// <param name="mode"></param>  
        /// <returns></returns> 
        [OperationContract]
        ResponseEmailData[] PricerXMLConvertor(string messageID, string rowSequence, string mode);

    }
    /// <summary>
    /// Names are converted to text and used in mapping lookups and library keys, so renaming a
    /// member changes which mappings and compiled entries are found.
    /// </summary>
    public enum MessageDirections
    {
        
        Request,
        Response,
        SolveFor

    }
    /// <summary>
    /// Member names are used as text in mapping queries; only RFQ is used by the helpers shown.
    /// </summary>
    public enum MessageType
    {
        RFQ,
        Order,
        Termsheet
    }
}
