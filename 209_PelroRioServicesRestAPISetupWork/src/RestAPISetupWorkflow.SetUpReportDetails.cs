/*
 * Exposes read operations that each forward one call to a setup workflow service and hand back its
 * result unchanged. Every method follows the same sequence: build a MyLog, create the shared
 * serPvd ClientProvider field if it is still null, obtain an ISetupWorkflow proxy from it, call
 * the matching remote method, then close the service connection in a finally block. The paged
 * methods pass their page number and row count straight through without checks. The count methods
 * return a long taken directly from the service. Any failure is rethrown as a FaultException that
 * carries only the innermost exception's message.
 */
using System;
using System.ServiceModel;
using PelroRio.Services.RestAPISetupWorkflow.Common;
using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService;
using static PelroRio.NDLib.Core.Com.Core_Log;


namespace PelroRio.Services.RestAPISetupWorkflow
{
    public partial class RestAPISetupWorkflow : IRestAPISetupWorkflow
    {
        /// <summary>
        /// Takes no paging arguments, so the whole set the service produces comes back in one call.
        /// The array is returned as received, and it may be null if the service returns null.
        /// </summary>
        public WEM_EntityNames[] get_WEM_EntityNames()
        {
            MyLog log = new MyLog("Rest API Call");
            // serPvd is a class-level field. The first call that finds it null creates the
            // ClientProvider, and later calls on the same instance reuse it instead of building
            // their own.
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            // Starts as null. On failure the catch rethrows, so this default is never what a
            // caller receives.
            WEM_EntityNames[] response = null;
            try
            {

                // The start and end entries bracket the remote call. If the log has a start entry
                // with no matching end entry, the call threw before it returned.
                log.writelog(0, "calling get_WEM_EntityNames from RestAPISetUpWorkflow start");
                // The proxy must be obtained before the remote call. If obtaining it throws, the
                // finally block still runs and closes the service.
                objPelroRio = serPvd.SetupWorkflowService();
                response = objPelroRio.get_WEM_EntityNames();
                log.writelog(0, "calling get_WEM_EntityNames from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // GetBaseException follows the InnerException chain to its innermost exception. If
                // a call fails with A wrapping B, the fault text is B's message alone, and the
                // types and stack traces of both are dropped.
                throw new FaultException(ex.GetBaseException().Message);
                
            }
            finally
            {
                // Runs on both success and failure, so the connection is closed before the result
                // is returned or the fault leaves the method.
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                // Clearing these locals does not affect response, which is still read after the
                // finally block completes.
                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Same call shape as get_WEM_EntityNames, with a different remote method and element type.
        /// It also takes no paging arguments.
        /// </summary>
        public WorkflowEntityMasterMapping[] getEMdetails()
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            WorkflowEntityMasterMapping[] response = null;
            try
            {

                log.writelog(0, "calling  getEMdetails from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // The service's array reference is passed back directly, with no copy, filtering
                // or null check here.
                response = objPelroRio.getEMdetails();
                log.writelog(0, "calling  getEMdetails from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // This throw leaves the try block before the end log entry above is written, so
                // failed calls log only their start.
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (serPvd != null)
                {
                    // Closing here means the next method call on this instance has to obtain a
                    // fresh proxy through SetupWorkflowService.
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;

        }





        /// <summary>
        /// pagenumber and rowsperpage reach the service unchanged. Zero, negative or very large
        /// values are handled, if at all, only by the service.
        /// </summary>
        public Setup_rpt_WorkflowTypeMaster[] getSetup_WTMDetails(int pagenumber, int rowsperpage)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            Setup_rpt_WorkflowTypeMaster[] response = null;
            try
            {

                log.writelog(0, "calling getSetup_WTMDetails  from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // The argument order is page number first, then rows per page. Swapping them would
                // silently request a different slice, because both are plain ints.
                response = objPelroRio.getSetup_WTMDetails(pagenumber,rowsperpage);
                log.writelog(0, "calling getSetup_WTMDetails  from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (serPvd != null)
                {
                    // The close happens even when the remote call returned normally, so each proxy
                    // serves exactly one call.
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }




        /// <summary>
        /// Mirrors getSetup_WTMDetails: int paging arguments are forwarded as they are, a proxy is
        /// obtained per call, and the service is closed in finally.
        /// </summary>
        public Setup_rpt_QueueMaster[] getSetup_QMDetails(int pagenum, int rowsperpage)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            Setup_rpt_QueueMaster[] response = null;
            try
            {

                log.writelog(0, "calling getSetup_QMDetails  from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // pagenum is this method's name for the page number. It goes first, in the same
                // position as in the other paged calls.
                response = objPelroRio.getSetup_QMDetails(pagenum,rowsperpage);
                log.writelog(0, "calling getSetup_QMDetails  from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // Because only the message text survives, callers cannot tell a service failure
                // apart from a failure while obtaining the proxy.
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                // The method itself sets serPvd when it is null. This check can only be false if
                // serPvd is reset to null elsewhere between creation and this point.
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }



        /// <summary>
        /// Paged read with int arguments, returning Setup_rpt_WorkfowButtons items exactly as the
        /// service supplies them.
        /// </summary>
        public Setup_rpt_WorkfowButtons[] getSetup_WBDetails(int pageno, int rowsperpage)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            Setup_rpt_WorkfowButtons[] response = null;
            try
            {

                log.writelog(0, "calling  getSetup_WBDetails from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // pageno and rowsperpage are passed without adjustment, so whatever numbering the
                // service expects must be supplied by the caller.
                response = objPelroRio.getSetup_WBDetails(pageno,rowsperpage);
                log.writelog(0, "calling  getSetup_WBDetails from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // As in the other methods, the base exception's message becomes the fault reason,
                // and the original exception object is not attached.
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }



        /// <summary>
        /// Takes long paging arguments, unlike the int-based methods above. Values beyond the int
        /// range are forwarded to the service rather than rejected here.
        /// </summary>
        public Setup_rpt_WorkflowBlotterMetadata[] getSetup_WBMDtails(long pageNumber, long rowsPerPage)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            Setup_rpt_WorkflowBlotterMetadata[] response = null;
            try
            {

                log.writelog(0, "calling getSetup_WBMDtails  from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // Both long values go to the service unchanged. For example, pageNumber 3 with
                // rowsPerPage 50 arrives at the service as exactly 3 and 50.
                response = objPelroRio.getSetup_WBMDtails(pageNumber, rowsPerPage);
                log.writelog(0, "calling  getSetup_WBMDtails from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // A failure here produces the same message-only fault as the int-based methods, so
                // the argument type makes no difference to error handling.
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }


        /// <summary>
        /// int-based paged read that follows the same open, call, close order as the methods above.
        /// </summary>
        public Setup_rpt_WorkflowUsergroupMap[] getSetup_WUMDetails(int pageno, int rowsperpage)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            Setup_rpt_WorkflowUsergroupMap[] response = null;
            try
            {

                log.writelog(0, "calling getSetup_WUMDetails  from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // The result array is whatever the service returned for this page and size. An
                // empty page comes back as the service represents it, with no substitution here.
                response = objPelroRio.getSetup_WUMDetails(pageno, rowsperpage);
                log.writelog(0, "calling getSetup_WUMDetails  from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (serPvd != null)
                {
                    // Closing in finally keeps a thrown call from leaving the connection from
                    // SetupWorkflowService open.
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }
        /// <summary>
        /// int-based paged read that returns Setup_rpt_QueueUserGroup items from the service
        /// without further processing.
        /// </summary>
        public Setup_rpt_QueueUserGroup[] getSetup_QUGDetails(int pageno, int rowsperpage)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            Setup_rpt_QueueUserGroup[] response = null;
            try
            {

                log.writelog(0, "calling getSetup_QUGDetails  from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // Both paging values are forwarded untouched. No clamping of page size or lower
                // bound on page number is applied before the call.
                response = objPelroRio.getSetup_QUGDetails(pageno, rowsperpage);
                log.writelog(0, "calling getSetup_QUGDetails  from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Paged read with long arguments. Its log text and remote call use the method's own
        /// spelling, so renaming one side alone would break the match with ISetupWorkflow.
        /// </summary>
        public SetUp_Report_Queue_Button_Mapping[] getSetUpReport_QBMDeatils(long pageNumber, long rowsPerPage)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            SetUp_Report_Queue_Button_Mapping[] response = null;
            try
            {

                log.writelog(0, "calling  getSetUpReport_QBMDeatils from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // The remote method of the same name receives the long page number and page size
                // exactly as given.
                response = objPelroRio.getSetUpReport_QBMDeatils(pageNumber, rowsPerPage);
                log.writelog(0, "calling getSetUpReport_QBMDeatils  from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // The innermost message is used so the fault shows the root failure rather than
                // any wrapper added along the call path.
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Paged read with long arguments, returning SetUp_Report_Queue_Background_Actions items
        /// directly from the service.
        /// </summary>
        public SetUp_Report_Queue_Background_Actions[] getSetUpReport_QBADetails(long pageNumber, long rowsPerPage)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            SetUp_Report_Queue_Background_Actions[] response = null;
            try
            {

                log.writelog(0, "calling getSetUpReport_QBADetails  from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // The result is not validated. A null or short array from the service reaches the
                // caller unchanged.
                response = objPelroRio.getSetUpReport_QBADetails(pageNumber, rowsPerPage);
                log.writelog(0, "calling getSetUpReport_QBADetails  from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Paged read with long arguments whose log entries spell out the parameter list, unlike
        /// most of the earlier methods.
        /// </summary>
        public SetUp_Report_Workflow_Entity_Mapping[] getSetUpReport_WEMDetails(long pageNumber, long rowsPerPage)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            SetUp_Report_Workflow_Entity_Mapping[] response = null;
            try
            {

                // The log text names the parameters as Int64, which is the same type as the long
                // parameters this method declares.
                log.writelog(0, "calling getSetUpReport_WEMDetails(Int64 pageNumber, Int64 rowsPerPage) from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // pageNumber and rowsPerPage pass through unchanged, so any limit on page size is
                // enforced, if at all, by the service.
                response = objPelroRio.getSetUpReport_WEMDetails(pageNumber, rowsPerPage);
                log.writelog(0, "calling getSetUpReport_WEMDetails(Int64 pageNumber, Int64 rowsPerPage) from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Paged read with long arguments, returning SetUp_Report_Column_User_Group items exactly
        /// as the service supplies them.
        /// </summary>
        public SetUp_Report_Column_User_Group[] getSetUpReport_CUGDetails(long pageNumber, long rowsPerPage)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            SetUp_Report_Column_User_Group[] response = null;
            try
            {

                log.writelog(0, "calling getSetUpReport_CUGDetails(Int64 pageNumber, Int64 rowsPerPage) from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // A proxy obtained just above is used once for this call and then closed in
                // finally.
                response = objPelroRio.getSetUpReport_CUGDetails(pageNumber, rowsPerPage);
                log.writelog(0, "calling getSetUpReport_CUGDetails(Int64 pageNumber, Int64 rowsPerPage) from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Paged read with long arguments, returning SetUp_Report_Workflow_Button_User_Group_Map
        /// items from the service.
        /// </summary>
        public SetUp_Report_Workflow_Button_User_Group_Map[] getSetUpReport_BUGDetails(long pageNumber, long rowsPerPage)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            SetUp_Report_Workflow_Button_User_Group_Map[] response = null;
            try
            {

                log.writelog(0, "calling getSetUpReport_BUGDetails(Int64 pageNumber, Int64 rowsPerPage) from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // The service result is assigned as it is. Nothing here depends on its length or
                // content.
                response = objPelroRio.getSetUpReport_BUGDetails(pageNumber, rowsPerPage);
                log.writelog(0, "calling getSetUpReport_BUGDetails(Int64 pageNumber, Int64 rowsPerPage) from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Paged read with int arguments. The log text records the parameter signature alongside
        /// the method name.
        /// </summary>
        public Setup_rpt_Access_type[] getSetup_ATDetails(int pageno, int rowsperpage)
        {

            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            Setup_rpt_Access_type[] response = null;
            try
            {

                log.writelog(0, "calling getSetup_ATDetails(int pageno, int rowsperpage) from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // pageno and rowsperpage go straight to the service in that order.
                response = objPelroRio.getSetup_ATDetails(pageno, rowsperpage);
                log.writelog(0, "calling getSetup_ATDetails(int pageno, int rowsperpage) from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Paged read with int arguments named pgeno and rowsperpage, following the same open,
        /// call, close sequence as the others.
        /// </summary>
        public Setup_rpt_First_Access_Control[] getSetup_FACDetails(int pgeno, int rowsperpage)
        {

            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            Setup_rpt_First_Access_Control[] response = null;
            try
            {

                log.writelog(0, "calling getSetup_FACDetails(int pgeno, int rowsperpage) from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // pgeno is passed first as the page number. The service alone decides what happens
                // for out-of-range pages.
                response = objPelroRio.getSetup_FACDetails(pgeno, rowsperpage);
                log.writelog(0, "calling getSetup_FACDetails(int pgeno, int rowsperpage) from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // Whatever failed, whether obtaining the proxy, the call itself or the log write,
                // surfaces as one FaultException holding the innermost message.
                throw new FaultException(ex.GetBaseException().Message);
              

            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Returns a row count as a long and takes no arguments. The value comes from the service
        /// unchanged, with no page arithmetic done here.
        /// </summary>
        public long getSetUpReport_RowsCountWTM()
        {
           
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            // The 0 default is only a placeholder. The catch always throws, so a returned 0 always
            // came from the service itself.
            long response = 0;
            try
            {

                log.writelog(0, "calling getSetUpReport_RowsCountWTM() from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // The long from the service is stored directly, so it keeps its full range with no
                // narrowing to int.
                response = objPelroRio.getSetUpReport_RowsCountWTM();
                log.writelog(0, "calling getSetUpReport_RowsCountWTM from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // A failed count call reaches the client as a fault rather than a zero, so callers
                // can tell an error from an empty result.
                throw new FaultException(ex.GetBaseException().Message);


            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }


        /// <summary>
        /// Count read that shares the zero default, pass-through result and closing finally of
        /// getSetUpReport_RowsCountWTM.
        /// </summary>
        public long getSetUpReport_RowsCountQM()
        {

            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            long response = 0;
            try
            {

                log.writelog(0, "calling getSetUpReport_RowsCountQM() from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // The service's long count is returned as it is. No caching happens, so each call
                // makes a fresh remote request.
                response = objPelroRio.getSetUpReport_RowsCountQM();
                log.writelog(0, "calling getSetUpReport_RowsCountQM() from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);


            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Argument-less count read, following the same sequence of lazy provider creation, proxy,
        /// call and close.
        /// </summary>
        public long getSetUpReport_RowsCountWB()
        {

            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            long response = 0;
            try
            {

                log.writelog(0, "calling getSetUpReport_RowsCountWB() from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // The count is whatever the service reports at the moment of the call. It may
                // differ between calls as the data changes.
                response = objPelroRio.getSetUpReport_RowsCountWB();
                log.writelog(0, "calling getSetUpReport_RowsCountWB() from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);


            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }
        /// <summary>
        /// Count read with no arguments that returns the service's long value directly.
        /// </summary>
        public long getSetUpReport_RowsCountWUM()
        {

            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            long response = 0;
            try
            {

                log.writelog(0, "calling getSetUpReport_RowsCountWUM() from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // The value is assigned without range checks. A negative value from the service
                // would be passed straight on.
                response = objPelroRio.getSetUpReport_RowsCountWUM();
                log.writelog(0, "calling getSetUpReport_RowsCountWUM() from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);


            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Count read that follows the same log, proxy, call and close order as the other count
        /// methods.
        /// </summary>
        public long getSetUpReport_RowsCountQUG()
        {

            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            long response = 0;
            try
            {

                log.writelog(0, "calling getSetUpReport_RowsCountQUG() from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // The service's long result replaces the 0 default only when the call returns
                // normally.
                response = objPelroRio.getSetUpReport_RowsCountQUG();
                log.writelog(0, "calling getSetUpReport_RowsCountQUG() from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);


            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Argument-less count read whose result is the service's long value, unchanged.
        /// </summary>
        public long getSetUpReport_RowsCountQBA()
        {

            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            long response = 0;
            try
            {

                log.writelog(0, "calling getSetUpReport_RowsCountQBA() from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // If this call throws, control skips the end log entry and goes to the catch, and
                // the finally block still closes the service.
                response = objPelroRio.getSetUpReport_RowsCountQBA();
                log.writelog(0, "calling getSetUpReport_RowsCountQBA() from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);


            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Count read with no arguments, returning the long the service supplies.
        /// </summary>
        public long getSetUpReport_RowsCountWBM()
        {

            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            long response = 0;
            try
            {

                log.writelog(0, "calling getSetUpReport_RowsCountWBM() from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // The remote count is taken as it is, with no adjustment before it is returned.
                response = objPelroRio.getSetUpReport_RowsCountWBM();
                log.writelog(0, "calling getSetUpReport_RowsCountWBM() from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);


            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            return response;
        }

        /// <summary>
        /// Last of the count reads. It has the same shape as the others: lazy provider creation,
        /// proxy, call, and close in finally.
        /// </summary>
        public long getSetUpReport_RowsCountQBM()
        {

            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();

            ISetupWorkflow objPelroRio = null;
            long response = 0;
            try
            {

                log.writelog(0, "calling getSetUpReport_RowsCountQBM() from RestAPISetUpWorkflow start");
                objPelroRio = serPvd.SetupWorkflowService();
                // The long from the service is the whole result. The method does no further
                // computation.
                response = objPelroRio.getSetUpReport_RowsCountQBM();
                log.writelog(0, "calling getSetUpReport_RowsCountQBM() from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // Converting to FaultException keeps the failure reportable to the client through
                // the service contract, carrying just the innermost message.
                throw new FaultException(ex.GetBaseException().Message);


            }
            finally
            {
                if (serPvd != null)
                {
                    // Runs before the return below, so the connection is closed before the count
                    // reaches the caller.
                    serPvd.CloseSetupWorkflowService();
                }

                objPelroRio = null;
                log = null; ;
            }
            // response holds the service's value here, because every failure path left through the
            // catch's throw.
            return response;
        }
    }
}
