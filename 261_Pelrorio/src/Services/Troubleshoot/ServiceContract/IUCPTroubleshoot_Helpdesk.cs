/*
 * Declares a WCF service contract for helpdesk troubleshooting records: clients list them, filter
 * them by name and label, insert or update one, and fetch two issue counts.
 */
using PelroRio.Services.Troubleshoot.DataContract;

using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.Troubleshoot.ServiceContract
{
    [ServiceContract]
    public interface IUCPTroubleshoot_Helpdesk
    {
        [OperationContract]
        DC_UCP_TroubleshootHelpdesk[] Get_Troubleshoot_Records();

        [OperationContract]
        DC_UCP_TroubleshootHelpdesk[] Fill_Troubleshoot_Records(string Name, string Label);

        [OperationContract]
        bool InsertUpdate_Troubleshooting_Records(DC_UCP_TroubleshootHelpdesk objTroubleshootDetails);

        /// <summary>
        /// Both count operations take no arguments and return a plain int rather than records.
        /// </summary>
        [OperationContract]
        int GetTroubleshootCountofIssues();

        [OperationContract]
        int GetTroubleshootCountofUnsolvedIssues();

    }
}
