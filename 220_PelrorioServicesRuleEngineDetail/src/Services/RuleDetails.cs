/*
 * Exposes the rule detail operations as a service. Each method hands its arguments to one
 * DP_RuleDetails instance and, for the queries, turns the returned DataTable into an array of data
 * contracts through the ToList extension. Any exception is rethrown as a FaultException with the
 * innermost message, so a FaultException raised by the provider keeps its text.
 */
using Pelrorio.Services.RuleEngineDetails.DataContract;
using DB = Pelrorio.Services.RuleEngineDetails.DB_DataProvider.DP_RuleDetails;
using System.ServiceModel;
using System.Data;
using System;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace Pelrorio.Services.RuleEngineDetails.Services
{
    /// <summary>
    /// Interface members are implemented explicitly, so they can be reached only through
    /// IRuleDetails; Get_RuleLevel and DB_Import_Save_data are public members of the class.
    /// </summary>
    public class RuleDetails : IRuleDetails
    {        
        DB oDB;
        /// <summary>
        /// The only constructor is private; it creates the data provider that every method uses.
        /// </summary>
        private RuleDetails()
        {            
            oDB = new DB();
        }

        #region IRule_Engine_Details Members

        DC_Get_Rule[] IRuleDetails.Get_Rule(string I_APP_MODE_6, int I_RM_ID_11)
        {
            DataTable oData = new DataTable();

            try
            {
                // Filtering and ordering come from DB_Get_Rule; this call only converts the rows.
                return oDB.DB_Get_Rule(I_APP_MODE_6, I_RM_ID_11).ToList<DC_Get_Rule>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        DC_Get_Rule_Details[] IRuleDetails.Get_Rule_Details(int Rule)
        {

            DataTable oData = new DataTable();

            try
            {
                return oDB.DB_Get_Rule_Engine_Details(Rule).ToList<DC_Get_Rule_Details>().ToArray();

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        bool IRuleDetails.IsValueExist(DC_IsValueExist_Parm I_IsValueExist)
        {
            try
            {
                return oDB.IsValueExist_InRule_Details(I_IsValueExist);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        bool IRuleDetails.save_Rule_Engine_Details_data(DC_Save_Data I_Save_Data, DC_Save_RM_Master_data[] I_Udt_Rule_Engine_Details)
        {
            try
            {
                // Passes on the provider's result unchanged; false means the provider rolled back.
                if (oDB.DB_save_Rule_Engine_Details_data(I_Save_Data, I_Udt_Rule_Engine_Details))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        DC_CCy_Share[] IRuleDetails.Get_CCy_Share(string I_strMode)
        {
            DataTable dt = new DataTable();
            try
            {
                // The mode cash or share makes the provider select FX or EQ assets.
                return oDB.DB_Get_CCy_Share(I_strMode).ToList<DC_CCy_Share>().ToArray();   
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        #endregion

        public string Get_RuleLevel(string RM_Id)
        {
            try
            {
                // Returns an empty string when no rule master matches.
                return oDB.DB_Get_RuleLevel(RM_Id);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool DB_Import_Save_data(DC_Save_Data I_Save_Data, DC_Save_RM_Master_data[] I_Udt_Rule_Engine_Details)
        {
            try
            {
                // False means the delete or the last insert did not succeed.
                if (oDB.DB_Import_Save_data(I_Save_Data, I_Udt_Rule_Engine_Details))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
