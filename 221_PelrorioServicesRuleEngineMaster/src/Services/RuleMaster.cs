/*
 * Exposes rule-master lookups and updates as a WCF service by forwarding each call to a single
 * data-provider object and reshaping the results for the wire. Every method follows the same path.
 * It calls the matching DP_RuleMaster method and copies any sequence result into an array. On
 * failure it rethrows as a FaultException carrying only the innermost exception's message. The
 * provider is created once per RuleMaster instance in the constructor and shared by all methods.
 * No method keeps any other state, so calls need no particular order.
 */
using System;
using System.Linq;
using System.ServiceModel;
using Pelrorio.Services.RuleEngineMaster.ServiceContract;
using Pelrorio.Services.RuleEngineMaster.DataContract;
using Pelrorio.Services.RuleEngineMaster.DB_DataProvider;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace Pelrorio.Services.RuleEngineMaster.Services
{
    public class RuleMaster : IRuleMaster 
    {
        /// <summary>
        /// Shared by every method and assigned only in the constructor, so all calls on one
        /// instance go through the same provider object.
        /// </summary>
        DP_RuleMaster oDB;
        /// <summary>
        /// Has no access modifier, so it is private, and code outside this class cannot construct
        /// RuleMaster with new.
        /// </summary>
        RuleMaster()
        {
            oDB = new DP_RuleMaster();
        }

        /// <summary>
        /// Implemented explicitly, so like the other IRuleMaster methods it is reachable only
        /// through an IRuleMaster reference. ToList then ToArray materialises the whole sequence.
        /// An empty result gives an empty array. A null result makes ToList throw
        /// ArgumentNullException, which the catch turns into a fault.
        /// </summary>
        DC_Get_Batch[] IRuleMaster.Get_Batch()
        {
            try
            {
                return oDB.DB_Get_Batch().ToList<DC_Get_Batch>().ToArray();
            }
            catch (Exception ex)
            {
                // GetBaseException walks InnerException down to the innermost exception, so a
                // wrapped database error reaches the client as its own message rather than the
                // wrapper's. The stack trace and exception type are not carried. Every method
                // below repeats this pattern.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        DC_Get_Template[] IRuleMaster.Get_Template()
        {
            try
            {
                return oDB.DB_Get_UDF_Templates().ToList<DC_Get_Template>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        DC_Get_Action_Type[] IRuleMaster.Get_Action_Type()
        {
            try
            {
                return oDB.DB_Fill_Tranche_Event_Master_Details().ToList<DC_Get_Action_Type>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Both strings go to the provider unchanged; no trimming or null check is done here.
        /// </summary>
        DC_Get_Product[] IRuleMaster.Get_Product(string strTRNAutoActivateProduct, string I_strSearchText)
        {
            try
            {
                return oDB.DB_Get_Temp_Prod(strTRNAutoActivateProduct, I_strSearchText).ToList<DC_Get_Product>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        DC_Get_Prod_Active_Flag[] IRuleMaster.Get_Product_Activation_Flag(string I_ProductId)
        {
            try
            {
                return oDB.DB_Get_Product_Activation_Flag(I_ProductId).ToList<DC_Get_Prod_Active_Flag>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        DC_Get_GL_Amt_Code[] IRuleMaster.Get_GL_Amount_Code()
        {
            try
            {
                return oDB.DB_Get_GL_Amount_Code().ToList<DC_Get_GL_Amt_Code>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The arguments are passed in the same order the provider call lists them. Swapping
        /// templateChecked and deactiveflg would still compile because both are bool, so keep the
        /// order when editing.
        /// </summary>
        DC_Get_Rule_Entry[] IRuleMaster.Get_Rule_Entry(int I_Product_ID, string I_Template_ID, string batch,  bool templateChecked, bool deactiveflg)
        {
            try
            {
                return oDB.DB_Get_Rule_Entry(I_Product_ID, I_Template_ID, batch, templateChecked, deactiveflg).ToList<DC_Get_Rule_Entry>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        DC_Get_Temp_Code[] IRuleMaster.Get_Temp_Code(int I_NoteMaster, string strTRNAutoActivateProduct)
        {
            try
            {
                return oDB.DB_Get_Temp_Code(I_NoteMaster, strTRNAutoActivateProduct).ToList<DC_Get_Temp_Code>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        DC_Get_UDF_Products_Field_Names[] IRuleMaster.Get_UDF_Products_Field_Names(string strTemplate_Code)
        {
            try
            {
                return oDB.DB_Get_UDF_Products_Field_Names(strTemplate_Code).ToList<DC_Get_UDF_Products_Field_Names>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        DC_Get_Action_Code_TEM[] IRuleMaster.Get_Action_Code_TEM(string I_Action_Longname)
        {
            try
            {
                return oDB.DB_Get_Action_Code_TEM(I_Action_Longname).ToList<DC_Get_Action_Code_TEM>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the provider's bool directly with no array copy; only failures are translated.
        /// </summary>
        bool IRuleMaster.IsValueExist(DC_IsValueExist_Parm I_IsValueExist) 
        {
            try
            {
                return oDB.DB_IsValueExist_InRule_Master(I_IsValueExist);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The header object and the detail rows are handed to the provider together in one call.
        /// This method does not inspect, validate or split the rows itself.
        /// </summary>
        bool IRuleMaster.Save_RM_Master_data(DC_Save_Data I_Save_Data, DC_Save_RM_Master_data[] I_Udt_RM_Master_Details)
        {
            try
            {
                return oDB.DB_save_RM_Master_data(I_Save_Data, I_Udt_RM_Master_Details);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        DC_CCy_Share[] IRuleMaster.Get_CCy_Share(string I_strMode)
        {
            try
            {
                return oDB.DB_Get_CCy_Share(I_strMode).ToList<DC_CCy_Share>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes a single DC_Copy_All_Details object, unlike DB_CopyAll_RM_Master_Detail below,
        /// which takes the two product ids as separate strings.
        /// </summary>
        bool IRuleMaster.CopyAll_RM_Master_Detail_data(DC_Copy_All_Details Copy_All_Details)
        {
            try
            {
                return oDB.DB_CopyAll_RM_Master_Detail_data(Copy_All_Details);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Declared public rather than as an explicit IRuleMaster implementation, so it can be
        /// called on a RuleMaster reference directly. It still uses the same copy-to-array and
        /// fault translation.
        /// </summary>
        public DC_GetProductName[] DB_GetProduct(string NM_Id)
        {
            try
            {
                return oDB.DB_GetProductName(NM_Id).ToList<DC_GetProductName>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// ProductIdMain goes first and ProductIdCopy second, matching the provider call. Both are
        /// strings, so swapping them would still compile.
        /// </summary>
        public bool DB_CopyAll_RM_Master_Detail(string ProductIdMain, string ProductIdCopy)
        {
            try
            {
                return oDB.DB_CopyAll_RM_Master_Detail(ProductIdMain, ProductIdCopy);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Takes the same two product ids in the same order as DB_CopyAll_RM_Master_Detail and
        /// returns the provider's bool unchanged.
        /// </summary>
        public bool DB_Checkforsametemplate(string ProductIdMain, string ProductIdCopy)
        {
            try
            {
                return oDB.DB_Checkforsametemplate(ProductIdMain,ProductIdCopy);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DC_GetTemplateName[] DB_GetTemplateName(string NoteMasterId)
        {
            try
            {
                return oDB.DB_GetTemplateName(NoteMasterId).ToList<DC_GetTemplateName>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the provider's string as is, including null if the provider returns null.
        /// </summary>
        public string DB_GetRM_OTHERWISE_TEXT(string Code)
        {
            try
            {
                return oDB.DB_GetRM_OTHERWISE_TEXT(Code);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The product id is a string here, while Get_Rule_Entry takes its product id as an int.
        /// </summary>
        public bool DB_Deactivate_Rules(string I_ProductId)
        {
            try
            {
                return oDB.DB_Deactivate_Rules(I_ProductId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
   }
}
