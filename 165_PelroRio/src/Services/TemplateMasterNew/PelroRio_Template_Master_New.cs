using System;
using System.Data;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.EntityMaster;
using PelroRio.Services.TemplateMasterNew.DB_Provider;

namespace PelroRio.Services.TemplateMasterNew
{
    /// <summary>
    /// This class implements the ITemplate_Master_New Interface
    /// </summary>
    public class PelroRio_Template_Master_New : ITemplate_Master_New
    {
        /// <summary>
        /// This object is to get the object of the PelroRio_DB_Template_Master_New
        /// </summary>
        private PelroRio_DB_Template_Master_New oDB;

        /// <summary>
        /// This method creates the object of the PelroRio_DB_Template_Master_New
        /// </summary>
        public PelroRio_Template_Master_New()
        {
            // One provider instance lives as long as this service instance, so its lifetime
            // follows the WCF instancing mode.
            oDB = new PelroRio_DB_Template_Master_New();
        }

        /// <summary>
        /// This method is used to get the Common Data
        /// </summary>
        Common_Data[] ITemplate_Master_New.DB_Get_Common_Data()
        {

            DataTable dt = null;

            try
            {

                dt = oDB.DB_Get_Common_Data();

                // Both a null table and an empty one return null, not an empty array, so clients
                // must check for null.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<Common_Data>().ToArray();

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
            catch (Exception ex)
            {
                // Errors are sent as a FaultException carrying only the innermost message, so the
                // client gets neither the stack nor the exception type.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This method is used to get the template master data
        /// </summary>
        /// <param name="I_strSearch"></param>
        /// <param name="TempString"></param>
        /// <param name="I_strCode"></param>
        /// <param name="I_strName"></param>
        Template_Master_New[] ITemplate_Master_New.GetTemplateMasterData(string I_strSearch, TemplateStrings TempString, string I_strCode, string I_strName)
        {

            DataTable dt = null;

            try
            {

                dt = oDB.GetTemplateMasterData(I_strSearch, TempString, I_strCode, I_strName);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<Template_Master_New>().ToArray();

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
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This method is used to get the template code with template ID
        /// </summary>
        /// <param name="I_Template_Id"></param>
        string ITemplate_Master_New.DB_Get_Template_Code(string I_Template_Id)
        {
            string ReturnString = "";

            try
            {
                ReturnString = oDB.DB_Get_Template_Code(I_Template_Id);

                // An empty code and a missing code look the same to the client; a null from the
                // provider is passed back as null.
                if (ReturnString != "")
                {

                    return ReturnString;
                    
                }
                else
                {
                    return "";
                }
                
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This method is used to get the template master data with template id
        /// </summary>
        /// <param name="I_Template_Id"></param>
        Template[] ITemplate_Master_New.DB_Check_Note_Master_Data(string I_Template_Id)
        {
            DataTable dt = null;

            try
            {

                dt = oDB.DB_Check_Note_Master_Data(I_Template_Id);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<Template>().ToArray();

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
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This method is used to insert/update data to the template master
        /// </summary>
        /// <param name="I_AppMode"></param>
        /// <param name="I_udtTemplate_Master"></param>
        /// <param name="ip_address"></param>
        /// <param name="UserID"></param>
        /// <param name="TempStrings"></param>
        bool ITemplate_Master_New.DB_InsertUpdate_Template_Master(AppMode I_AppMode, PelroRio.DataContracts.EntityMaster.Template_Master_New[] I_udtTemplate_Master, string ip_address, string UserID, TemplateStrings TempStrings)
        {
            try
            {
                // The provider's result is passed back as is; only exceptions are wrapped into
                // faults.
                return oDB.DB_InsertUpdate_Template_Master(I_AppMode, I_udtTemplate_Master, ip_address, UserID, TempStrings);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This method is used to input the template audit trail data
        /// </summary>
        /// <param name="I_strOperation"></param>
        /// <param name="I_Template_Id"></param>
        /// <param name="ip_address"></param>
        /// <param name="UserID"></param>
        bool ITemplate_Master_New.Get_Audit_Trail_Template_Master(string I_strOperation, int I_Template_Id, string ip_address, string UserID)
        {
            // This and the calls below have no try/catch, so their exceptions reach the client as
            // WCF faults carrying no detail unless the service is set to include exception
            // details.
            return oDB.Get_Audit_Trail_Template_Master(I_strOperation, I_Template_Id, ip_address, UserID);
        }

        /// <summary>
        /// This method is used to delete the template master data
        /// </summary>
        /// <param name="I_Template_Id"></param>
        /// <param name="TempString"></param>
        bool ITemplate_Master_New.DB_Delete_Template_Master_Data(string I_Template_Id,TemplateStrings TempString)
        {
            return oDB.DB_Delete_Template_Master_Data(I_Template_Id, TempString);
        }

        /// <summary>
        /// This method is used to check the duplicate records for the template
        /// </summary>
        /// <param name="I_Template_Master"></param>
        bool ITemplate_Master_New.Is_Duplicate(PelroRio.DataContracts.EntityMaster.Template_Master_New[] I_Template_Master)
        {
            // The duplicate rule lives entirely in the provider; this method only forwards the
            // array.
            return oDB.Is_Duplicate(I_Template_Master);
        }
    }
}
