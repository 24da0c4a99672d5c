/*
 * Implements IUCP_GLTab by forwarding each call to one DB_UCP_GLTab instance and shaping its
 * result. Methods that read tables convert the rows to typed arrays with the ToList extension.
 * They return null both when the data layer returns null and when it returns no rows, so clients
 * cannot tell the two apart. Methods that return a string or bool pass the data layer's value
 * straight through. Every method catches any exception and rethrows a FaultException carrying only
 * the message of the innermost exception.
 */
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core;

using System;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.UCP_GL
{
    public class UCP_GL : IUCP_GLTab
    {
        /// <summary>
        /// Created once per UCP_GL and reused by every call made on that instance.
        /// </summary>
        DB_UCP_GLTab oDBUCPGLTab;
        public UCP_GL()
        {
            oDBUCPGLTab = new DB_UCP_GLTab();
        }
        /// <summary>
        /// Members are implemented explicitly, so they are reachable only through an IUCP_GLTab
        /// reference, not through a UCP_GL variable.
        /// </summary>
        GL_Grid_Details[] IUCP_GLTab.Fill_GL_Grid(String notemasterId, String strDealSource)
        {
            DataTable dtGL = null;
            try
            {
                dtGL = oDBUCPGLTab.DB_Fill_GL_Grid(notemasterId, strDealSource);
                if (dtGL != null)
                {
                    // A three-row table gives a three-element array; a table with no rows gives
                    // null.
                    if (dtGL.Rows.Count > 0) { return dtGL.ToList<GL_Grid_Details>().ToArray(); }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception e)
            {
                // GetBaseException follows InnerException to its root. The client therefore sees
                // the root cause's message, and the exception type and stack trace do not cross
                // the service boundary.
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        GL_Grid_Rule_Master[] IUCP_GLTab.Fill_Grid_GL_Rule_Master(string ProdCode, string SchemeId)
        {
            DataTable dtGL = null;
            try
            {
                dtGL = oDBUCPGLTab.DB_Fill_Grid_GL_Rule_Master(ProdCode, SchemeId);
                if (dtGL != null)
                {
                    if (dtGL.Rows.Count > 0) { return dtGL.ToList<GL_Grid_Rule_Master>().ToArray(); }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        string IUCP_GLTab.Get_Product_Code(string strTemplateId)
        {
            try
            {
                // Passes the data layer's string through unchanged, including null.
                return oDBUCPGLTab.DB_Get_Product_Code(strTemplateId);
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        Rule_Details[] IUCP_GLTab.Get_Rule_Details(string strRuleId, string strSchemeId, string strProdCode, string strEntityID)
        {
            DataTable dtGL = null;
            try
            {
                dtGL = oDBUCPGLTab.DB_Get_Rule_Details(strRuleId, strSchemeId, strProdCode, strEntityID);
                if (dtGL != null)
                {
                    if (dtGL.Rows.Count > 0) { return dtGL.ToList<Rule_Details>().ToArray(); }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Follows the same null-or-array rule as the other table reads, so null here can also mean
        /// the data layer found no state rows.
        /// </summary>
        Entity_System_State[] IUCP_GLTab.Check_System_OnlineStatus(string entityID)
        {
            DataTable dtGL = null;
            try
            {
                dtGL = oDBUCPGLTab.DB_Check_System_OnlineStatus(entityID);
                if (dtGL != null)
                {
                    if (dtGL.Rows.Count > 0) { return dtGL.ToList<Entity_System_State>().ToArray(); }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        bool IUCP_GLTab.Save_GL_Entries(Save_GL_Ooutput_Entries ObjSave_GL_Ooutput_Entries)
        {
            try
            {
                // The boolean comes straight from the data layer. A failed save that throws
                // reaches the client as a FaultException rather than false.
                return oDBUCPGLTab.DB_Save_GL_Entries(ObjSave_GL_Ooutput_Entries);
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        string IUCP_GLTab.Get_Template_Code(string strTemplateID)
        {
            try
            {
                return oDBUCPGLTab.DB_Get_Template_Code(strTemplateID);
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Same shape as Fill_GL_Grid: it returns null for a null or empty table, otherwise one
        /// Get_GLSONL_Parameters per row.
        /// </summary>
        Get_GLSONL_Parameters[] IUCP_GLTab.Get_GLSONL_Params(string NoteMasterID)
        {
            DataTable dtGL = null;
            try
            {
                dtGL = oDBUCPGLTab.DB_Get_GLSONL_Params(NoteMasterID);
                if (dtGL != null)
                {
                    if (dtGL.Rows.Count > 0) { return dtGL.ToList<Get_GLSONL_Parameters>().ToArray(); }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
    }
}
