/*
 * Exposes the workflow access-matrix operations as a WCF service contract and implements them by
 * delegating to DB_PelroRio_WorkflowAccess. Five read methods each replace the data-access field
 * with a new instance, call the matching DB method, and turn an empty table into null for the
 * caller. The matrix cell-change operation reuses the field as it stands and returns the stored
 * procedure's flag. Read methods wrap failures in PelroRioServiceException logged to disk; the
 * cell change raises a plain Exception with a prefixed message.
 */
namespace PelroRio.Services.WorkflowAccess.V47
{
    using System;
    using System.IO;


    using System.Data;
    using System.Data.SqlClient;


    using System.ServiceModel;


    using PelroRio.SVCLib.Core.Com;

    using PelroRio.SVCLib.Core.DB;

    public class PelroRio_WorkflowAccess : IPelroRio_WorkflowAccess
    {
        /// <summary>
        /// Data-access object held by the service. It is created with the service instance and
        /// replaced by each read method before use, while AccessMatrix uses whichever instance is
        /// current.
        /// </summary>
        private DB_PelroRio_WorkflowAccess obj_PdfProcess = new DB_PelroRio_WorkflowAccess();
        /// <summary>
        /// Returns the filtered access-matrix rows, or null when the query gives zero rows, so
        /// callers must test for null rather than for an empty table.
        /// </summary>
        public DataTable Get_WorkflowAccessdata(string MatrixName, string filtergroup, string Filterworkflow, string FilterQueue, string FilterButton)
        {
            DataTable dt = new DataTable();
            obj_PdfProcess = new DB_PelroRio_WorkflowAccess();
            try
            {
                dt = obj_PdfProcess.DB_GetWorkflowAccessData(MatrixName, filtergroup, Filterworkflow, FilterQueue, FilterButton);
                // A table with 0 rows yields null; a table with 1 or more rows is returned as is.
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                // Any failure, including one raised while reading Rows, is rethrown as
                // PelroRioServiceException with LogDestination.DISKFILE, the same wrapping the
                // other read methods use.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Explicit interface implementation, so it can be reached only through
        /// IPelroRio_WorkflowAccess, which is how the service contract exposes it. It does not
        /// create a new data-access object and returns the stored procedure's flag unchanged.
        /// </summary>
        bool IPelroRio_WorkflowAccess.AccessMatrix(string cellvalue, string loginname, string workflowname, string workflowcode, string buttonqueuename, string accessmatrixname)
        {
            try
            {               

                return obj_PdfProcess.DB_AccessMatrixcellchange(cellvalue, loginname, workflowname, workflowcode, buttonqueuename, accessmatrixname);
            }
            catch (Exception ex)
            {
                // The new message puts the operation name in front of the inner message, and the
                // original exception is kept as InnerException.
                throw new Exception("Error occurred at AccessMatrix : " + ex.Message, ex);
            }

        }
        /// <summary>
        /// Returns the workflow types, or null when there are none.
        /// </summary>
        public DataTable Get_Workflow()
        {
            DataTable dt = new DataTable();
            obj_PdfProcess = new DB_PelroRio_WorkflowAccess();
            try
            {
                dt = obj_PdfProcess.DB_GetWorkflow();
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        
        /// <summary>
        /// Returns the queue names, or null when there are none.
        /// </summary>
        public DataTable GetQueueName()
        {
            DataTable dt = new DataTable();
            obj_PdfProcess = new DB_PelroRio_WorkflowAccess();
            try
            {
                dt = obj_PdfProcess.DB_GetQueueName();
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        /// <summary>
        /// Returns the user IDs, or null when there are none.
        /// </summary>
        public DataTable GetUserName()
        {
            DataTable dt = new DataTable();
            obj_PdfProcess = new DB_PelroRio_WorkflowAccess();
            try
            {
                dt = obj_PdfProcess.DB_GetUsername();
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        /// <summary>
        /// Returns the button captions, or null when there are none.
        /// </summary>
        public DataTable GetButtonName()
        {
            DataTable dt = new DataTable();
            obj_PdfProcess = new DB_PelroRio_WorkflowAccess();
            try
            {
                dt = obj_PdfProcess.DB_GetButtonname();
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
    }

    /// <summary>
    /// WCF contract that lists the six operations callers can invoke. Every member carries
    /// OperationContract, and all of them except AccessMatrix return a DataTable.
    /// </summary>
    [ServiceContract]
    public interface IPelroRio_WorkflowAccess
    {
        [OperationContract]
        DataTable Get_WorkflowAccessdata(string MatrixName, string filtergroup, string Filterworkflow, string FilterQueue, string FilterButton);
        [OperationContract]
        bool AccessMatrix(string cellvalue, string loginname, string workflowname, string workflowcode, string buttonqueuename, string accessmatrixname);
        [OperationContract]
        DataTable Get_Workflow();
        [OperationContract]
        DataTable GetUserName();
        [OperationContract]
        DataTable GetQueueName();
        [OperationContract]
        DataTable GetButtonName();
    }

    
}
