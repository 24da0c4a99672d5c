/*
 * Implements the IWorkflowDocMap operations by forwarding each one to the DB_WorkflowDocMap method
 * of the same name. The lookup operations turn the returned DataTable into contract arrays with
 * ToList<T>() and ToArray<T>(), and the two write operations pass their bool result straight
 * through. WFTYpe is passed on unchanged, so the data layer's empty-string rule applies to service
 * callers.
 */
using System;
using System.Linq;
using PelroRio.SVCLib.Core;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.WorkflowDocMapping
{
    /// <summary>
    /// Thin WCF layer: each call builds a new DB_WorkflowDocMap and wraps any failure in
    /// PelroRioServiceException, so the data class is never shared between requests.
    /// </summary>
    public class WorkflowDocMap : IWorkflowDocMap
    {
        public dcWorkflowType[] DB_fillWorkflowType()
        {
            DB_WorkflowDocMap objManageMaster = new DB_WorkflowDocMap();
            try
            {
                // The SELECT returns WTM_Code and WTM_ID, which are also the names of the
                // dcWorkflowType properties.
                return objManageMaster.DB_fillWorkflowType().ToList<dcWorkflowType>().ToArray<dcWorkflowType>();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_FIllQueue[] DB_FIllQueue(string WFTYpe)
        {
            
            DB_WorkflowDocMap objManageMaster = new DB_WorkflowDocMap();
            try
            {
                // Pass "" for WFTYpe to list every queue; any other value, null included, filters
                // by workflow type.
                return objManageMaster.DB_FIllQueue(WFTYpe).ToList<DC_FIllQueue>().ToArray<DC_FIllQueue>();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_FillObjectType[] DB_Fill_WFObjectType()
        {
            DB_WorkflowDocMap objManageMaster = new DB_WorkflowDocMap();
            try
            {
                return objManageMaster.DB_Fill_WFObjectType().ToList<DC_FillObjectType>().ToArray<DC_FillObjectType>();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_Fill_DocEvent[] DB_Fill_DocEvent()
        {
            DB_WorkflowDocMap objManageMaster = new DB_WorkflowDocMap();
            try
            {
                return objManageMaster.DB_Fill_DocEvent().ToList<DC_Fill_DocEvent>().ToArray<DC_Fill_DocEvent>();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_Fill_QObjEventMapDeails[] DB_Fill_QObjEventMapDeails(string WFTYpe)
        {
            DB_WorkflowDocMap objManageMaster = new DB_WorkflowDocMap();
            try
            {
                // The SELECT includes QDE_ID, which DB_Insert_PriceDetails uses to choose UPDATE
                // over INSERT when these rows are sent back.
                return objManageMaster.DB_Fill_QObjEventMapDeails(WFTYpe).ToList<DC_Fill_QObjEventMapDeails>().ToArray<DC_Fill_QObjEventMapDeails>();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_FillObjectType[] DB_Fill_DocObjectType()
        {
            DB_WorkflowDocMap objManageMaster = new DB_WorkflowDocMap();
            try
            {
                return objManageMaster.DB_Fill_DocObjectType().ToList<DC_FillObjectType>().ToArray<DC_FillObjectType>();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool DB_DeleteQEventMapping(DC_Fill_QObjEventMapDeails[] Workflow)
        {
            DB_WorkflowDocMap objManageMaster = new DB_WorkflowDocMap();
            try
            {
                // Returns false rather than throwing when the final ExecuteSQL reports false or
                // the array is empty.
                return objManageMaster.DB_DeleteQEventMapping(Workflow);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Only clears the local reference; nothing is disposed.
                objManageMaster = null;
            }
        }

        public bool DB_Insert_PriceDetails(DC_Fill_QObjEventMapDeails[] SaveButtonMasterData)
        {
            DB_WorkflowDocMap objManageMaster = new DB_WorkflowDocMap();
            try
            {
                // DB_Insert_PriceDetails already wraps errors raised inside its try in
                // PelroRioServiceException, so those errors arrive here wrapped a second time.
                return objManageMaster.DB_Insert_PriceDetails(SaveButtonMasterData);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objManageMaster = null;
            }
        }
    }
}
