/*
 * Declares the WCF service contract for layout override mapping. It reads layout designs and the
 * default logins of a template, and stores edited defaults for a user. It also looks up entities
 * by user and target, user groups by a search string, and logins by user. Each of its eight
 * members carries [OperationContract], so clients see exactly these operations.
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

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    public interface ILayoutOMapping
    {
        [OperationContract]
        Layoutdesign_data[] layout_details();

        [OperationContract]
        LayoutOverrideMapping_GetDefaultLogins[] Get_defaultLogins(string strTemplateId);

        /// <summary>
        /// Takes the same element type that Get_defaultLogins returns, so a fetched array can be
        /// sent back with the acting user's ID; the bool reports the outcome.
        /// </summary>
        [OperationContract]
        bool Insert_login_defaults(LayoutOverrideMapping_GetDefaultLogins[] Struct_defaults, string UserID);
      
        [OperationContract]
        LayoutOverrideMapping_EntityDetails[] Get_EntityID(string UserID, string target);

        [OperationContract]
        LayoutOverrideMapping_EntityDetails[] Get_EntityName(string UserID, string target);

        [OperationContract]
        Users[] Get_UserGroupID(string sSearch);

        [OperationContract]
        Users[] Get_UserGroupName(string sSearch);

        [OperationContract]
        Logins[] Get_Logins(string user);

    }
 }
