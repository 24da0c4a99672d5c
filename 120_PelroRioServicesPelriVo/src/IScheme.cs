/*
 * Declares an internal WCF contract for schemes. It reads a scheme by code and the product list,
 * gets the maximum scheme code, and inserts or updates a scheme with the acting login. It also
 * offers three duplicate checks on alias and name.
 */
using System.Data;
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
    interface IScheme
    {
        [OperationContract]
        DC_SchemeDetails[] GetSchemeDetails(string Scheme_Code);

        [OperationContract]
        DC_ProductDetails[] GetProductDetails();

        /// <summary>
        /// Returns an ADO.NET DataTable rather than a typed array, which is why System.Data is
        /// imported here; a DataTable sent by WCF needs its table name set.
        /// </summary>
        [OperationContract]
        DataTable GetMaxSchemeCode();

        [OperationContract]
        bool InsertNewScheme(DC_SchemeDetails Scheme, string Scheme_Code, string LoginID);

        [OperationContract]
        bool UpdateScheme(DC_SchemeDetails Scheme, string Scheme_Code, string LoginID);

        [OperationContract]
        bool CheckDuplScheme(string SchemeAlias, string LoginID);

        [OperationContract]
        DC_SchemeAlias[] GetSchemeAlias(string schemeCode);


        /// <summary>
        /// Takes a scheme code besides the name, unlike CheckDuplSchemeName, which takes the name
        /// alone.
        /// </summary>
        [OperationContract]
        bool CheckSchemeNameDupt(string SchemeName, string SchemeCode);

        [OperationContract]
        bool CheckDuplSchemeName(string Scheme_Name);
    }
}
