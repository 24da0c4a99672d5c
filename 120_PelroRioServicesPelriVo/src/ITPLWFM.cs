/*
 * Links templates to workflow types through a WCF service. Clients can list workflow types for a
 * super type and configuration, look up an existing template-to-workflow mapping, and read common
 * reference data by type. They can also save a template's workflow mapping and add a new workflow
 * type. TPLWFM forwards each call to one DB_TPLWFM instance, converting tables to arrays and
 * returning strings and booleans unchanged. Every failure reaches the client as a FaultException
 * holding only the innermost exception's message.
 */
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Linq;

namespace PelroRio.Services.PelriVo
{
    /// <summary>
    /// The explicit Namespace sets the contract's XML namespace, so generated clients depend on
    /// this exact value; changing it breaks existing clients.
    /// </summary>
    [ServiceContract(Namespace = "http://PelroRio.Services.TPLWFM")]
    interface ITPLWFM
    {
        [OperationContract]
        WFTypeMaster[] FetchWorkFlowTypesforTPLWFM(String SuperType, String Config);
        [OperationContract]
        String MappedTemplateWorkFlowTypes(String TemplateId, string objectType, String WflTypeId);
        [OperationContract]
        CommonData[] CommonData(String DataType);
        /// <summary>
        /// WorkflowTypeID and WorkflowCode are sent as two separate arrays and reach the data layer
        /// unchanged.
        /// </summary>
        [OperationContract]
        Boolean SaveTemplateWorkFlowMapping(String TemplateId, String[] WorkflowTypeID, String[] WorkflowCode, String SuperType, String Config, String Login, String objectType);
        [OperationContract]
        String InsertIntoWorkflowTypeMaster(String WflCode, String WflTitle, String WflSuperType, String UserId);
    }

    /// <summary>
    /// Every operation is implemented explicitly, so the methods are reachable only through an
    /// ITPLWFM reference, which is how WCF dispatches them, and not through a TPLWFM variable.
    /// </summary>
    public class TPLWFM : ITPLWFM
    {
        /// <summary>
        /// Shared by all five operations of the instance; created with it and never replaced.
        /// </summary>
        DB_TPLWFM oDB = new DB_TPLWFM();
        WFTypeMaster[] ITPLWFM.FetchWorkFlowTypesforTPLWFM(String SuperType, String Config)
        {
            DataTable dtWrkflwTypes = null;
            try
            {
                dtWrkflwTypes = oDB.Get_WorkFlowTypes(SuperType, Config);
                if (dtWrkflwTypes != null)
                {
                    // A row count can't be negative, so a non-null table always converts, giving
                    // an empty array for zero rows. Null is returned only when Get_WorkFlowTypes
                    // yields no table.
                    if (dtWrkflwTypes.Rows.Count >= 0)
                    {
                        return dtWrkflwTypes.ToList<WFTypeMaster>().ToArray();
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
                // Only GetBaseException().Message crosses to the client; outer exceptions and
                // stack traces are dropped.
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        String ITPLWFM.MappedTemplateWorkFlowTypes(String TemplateId, string objectType, String WflTypeId)
        {
            try
            {                
                // Arguments go in the order TemplateId, objectType, WflTypeId, matching the
                // interface, and the data layer's string is returned unchanged.
                return  oDB.Get_Mapped_TemplateWorkFlowTypes(TemplateId,objectType, WflTypeId);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        CommonData[] ITPLWFM.CommonData(String DataType)
        {
            DataTable dtCmnData = null;
            try
            {
                // Same table-to-array handling as FetchWorkFlowTypesforTPLWFM, applied to the
                // reference rows DB_Get_Common_Data returns for DataType.
                dtCmnData = oDB.DB_Get_Common_Data(DataType);
                if (dtCmnData != null)
                {
                    if (dtCmnData.Rows.Count >= 0)
                    {
                        return dtCmnData.ToList<CommonData>().ToArray();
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

        Boolean ITPLWFM.SaveTemplateWorkFlowMapping(String TemplateId, String[] WorkflowTypeID, String[] WorkflowCode, String SuperType, String Config, String Login, string objectType)
        {
            try
            {                
                    // All seven arguments, both arrays included, are forwarded in interface order,
                    // and the boolean comes straight from DB_Save_Template_WorkFlow_Mapping.
                    return oDB.DB_Save_Template_WorkFlow_Mapping(TemplateId, WorkflowTypeID, WorkflowCode, SuperType, Config, Login, objectType);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        String ITPLWFM.InsertIntoWorkflowTypeMaster(String WflCode, String WflTitle, String WflSuperType, String UserId)
        {
            try
            {
                // Returns the string the data layer produces for the new workflow type; nothing
                // here parses or checks it.
                return oDB.DB_InsertIntoWorkflowTypeMaster(WflCode, WflTitle, WflSuperType, UserId);
            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
    }
}
