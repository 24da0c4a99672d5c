/*
 * Exposes tab mapping data as a WCF service, with TabMapping forwarding each operation to one
 * DB_TabMapping instance. List reads cover tabs, a template's tab mappings, queues for a workflow,
 * workflow types and groups; they come back as DataTables and are turned into arrays of data
 * contracts. The duplicate check, update and insert return the data layer's boolean. A null table
 * gives null, and any other table gives an array, empty when it has no rows. Every failure reaches
 * the client as a FaultException holding only the innermost exception's message.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    interface ITabMapping
    {
        [OperationContract]
        DC_TabDetails[] GetTabDetails();

        [OperationContract]
        bool CheckDuplTabDetails(string TabMapID);

        [OperationContract]
        DC_TabMappingDetails[] GetTabMappingDetails(string TemplateID);

        /// <summary>
        /// The only operation here with a numeric parameter: WorkflowID is an int, so clients send
        /// a number rather than text.
        /// </summary>
        [OperationContract]
        DC_QueueDetails[] GetQueueDetails(int WorkflowID);

        [OperationContract]
        DC_WorkflowType[] GetWorkflowType();

        [OperationContract]
        DC_GroupDetails[] GetGroupDetails();

        [OperationContract]
        bool UpdateTabMapping(DC_TabMappingDetails TabMappingDetails, string TabMapID);

        [OperationContract]
        bool InsertTabMapping(DC_TabMappingDetails TabMappingDetails, string TabMapID, string LoginID);
    }

    class TabMapping : ITabMapping
    {
        /// <summary>
        /// Shared by all eight operations of a TabMapping instance; none of them replaces it.
        /// </summary>
        DB_TabMapping oDB = new DB_TabMapping();

        public DC_TabDetails[] GetTabDetails()
        {
            DataTable dtTab = new DataTable();
            try
            {
                dtTab = oDB.DB_GetTabDetails();
                if (dtTab != null)
                {
                    // Rows.Count is never negative, so zero tabs still produce an empty
                    // DC_TabDetails array; null comes only from a null table.
                    if (dtTab.Rows.Count >= 0)
                    {
                        return dtTab.ToList<DC_TabDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                // GetBaseException drops outer wrappers. If the data layer wraps a database error,
                // the client sees just the database error's message.
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public bool CheckDuplTabDetails(string TabMapID)
        {
            try
            {
                // Returns DB_CheckDuplTabDetails's result as is, with nothing cached between
                // calls. A failure becomes a fault, not false.
                return oDB.DB_CheckDuplTabDetails(TabMapID);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_TabMappingDetails[] GetTabMappingDetails(string TemplateID)
        {
            DataTable dtTabMappingDetails = new DataTable();
            try
            {
                // Mappings are read per template; conversion and null handling match
                // GetTabDetails.
                dtTabMappingDetails = oDB.DB_GetTabMappingDetails(TemplateID);
                if (dtTabMappingDetails != null)
                {
                    if (dtTabMappingDetails.Rows.Count >= 0)
                    {
                        return dtTabMappingDetails.ToList<DC_TabMappingDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_QueueDetails[] GetQueueDetails(int WorkflowID)
        {
            DataTable dtQueueDetails = new DataTable();
            try
            {
                // WorkflowID goes to the data layer as an int, and the rows become DC_QueueDetails
                // items.
                dtQueueDetails = oDB.DB_GetQueueDetails(WorkflowID);
                if (dtQueueDetails != null)
                {
                    if (dtQueueDetails.Rows.Count >= 0)
                    {
                        return dtQueueDetails.ToList<DC_QueueDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_WorkflowType[] GetWorkflowType()
        {
            DataTable dtQueueDetails = new DataTable();
            try
            {
                // Although held in dtQueueDetails, this table comes from DB_GetWorkflowType and is
                // read as DC_WorkflowType rows.
                dtQueueDetails = oDB.DB_GetWorkflowType();
                if (dtQueueDetails != null)
                {
                    if (dtQueueDetails.Rows.Count >= 0)
                    {
                        return dtQueueDetails.ToList<DC_WorkflowType>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_GroupDetails[] GetGroupDetails()
        {
            DataTable dtGrp = new DataTable();
            try
            {
                // Groups take no filter, so every row the data layer returns is sent back.
                dtGrp = oDB.DB_GetGroupDetails();
                if (dtGrp != null)
                {
                    if (dtGrp.Rows.Count >= 0)
                    {
                        return dtGrp.ToList<DC_GroupDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public bool UpdateTabMapping(DC_TabMappingDetails TabMappingDetails, string TabMapID)
        {
            try
            {
                // Unlike InsertTabMapping, no LoginID is involved; only the details and TabMapID
                // are forwarded.
                return oDB.DB_UpdateTabMapping(TabMappingDetails, TabMapID);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public bool InsertTabMapping(DC_TabMappingDetails TabMappingDetails, string TabMapID, string LoginID)
        {
            try
            {
                // Forwards the details, TabMapID and LoginID in that order and returns the data
                // layer's boolean.
                return oDB.DB_InsertTabMapping(TabMappingDetails, TabMapID, LoginID);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
    }
}
