/*
 * Declares two WCF service contracts: IService1 with a pair of sample operations, and
 * IEmailMonitor with the lookups, the grid query and the resend or deactivate update that
 * EmailMonitor implements.
 */
using  PelroRio.SVCLib.Core.Com;
using System.ServiceModel;

namespace PelroRio.Services.EmailMonitor.V47
{
    [ServiceContract]
    public interface IService1
    {

        [OperationContract]
        string GetData(int value);

        [OperationContract]
        PelroRio.Services.EmailMonitor.V47.CompositeType GetDataUsingDataContract(PelroRio.Services.EmailMonitor.V47.CompositeType composite);



    }
 /// <summary>
    /// Email Monitor Interface
    /// </summary>
    [ServiceContract]
    public interface IEmailMonitor
    {

        [OperationContract]
        PelroRio.Services.EmailMonitor.V47.DataContract.DC_Event[] GetEvent();

        [OperationContract]
        PelroRio.Services.EmailMonitor.V47.DataContract.DC_Template[] GetTemplate();      
      

        [OperationContract]
        PelroRio.Services.EmailMonitor.V47.DataContract.DC_EmailMonitorData[] GetEmailMonitorData(string xmlParam);


       
        /// <summary>
        /// Despite the Get prefix, this operation changes data: it updates every listed row using
        /// the mode of the first array element.
        /// </summary>
        [OperationContract]
        bool GetReSendData(PelroRio.Services.EmailMonitor.V47.DataContract.DC_UpdateID[] dealnum);
    }



}
