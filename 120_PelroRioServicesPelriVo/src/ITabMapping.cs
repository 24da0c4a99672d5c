/*
 * Declares an internal WCF contract for tab mappings. It reads the tabs and a template's tab
 * mappings, checks a tab map ID for duplicates, and inserts or updates a mapping. It also reads
 * queues for a workflow, plus groups and workflow types.
 */
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;
using System.Web.Script.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Data.OleDb;
using System.Data.SqlClient;
using FinSQL;

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    interface ITabMapping
    {
        [OperationContract]
        DC_TabDetails[] GetTabDetails();

        [OperationContract]
        DC_TabMappingDetails[] GetTabMappingDetails(string templateID);

        [OperationContract]
        bool CheckDuplTabDetails(string TabMapID);

        /// <summary>
        /// Unlike InsertTabMapping, the update takes no login ID.
        /// </summary>
        [OperationContract]
        bool UpdateTabMapping(DC_TabMappingDetails TabMappingDetails, string TabMapID);


        [OperationContract]
        bool InsertTabMapping(DC_TabMappingDetails TabMappingDetails, string TabMapID, string LoginID);

        /// <summary>
        /// Keyed by an int workflow ID, where the other lookups in this contract take strings.
        /// </summary>
        [OperationContract]
        DC_QueueDetails[] GetQueueDetails(int WorkflowID);

        [OperationContract]
        DC_GroupDetails[] GetGroupDetails();

        [OperationContract]
        DC_WorkflowType[] GetWorkflowType();
    }
}
