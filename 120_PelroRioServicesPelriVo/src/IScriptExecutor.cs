/*
 * Declares a public WCF contract that runs PelriVo expressions. ExecutePelriVo takes an initial, a
 * path and an output expression and returns a string. InsertNoteMasterUsingPelriVo takes the same
 * three plus note, token, login, button and misc values, and returns a bool.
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

using FinSQL;

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    public interface IScriptExecutor
    {
        [OperationContract]
        string ExecutePelriVo(string InitialExpression, string PathExpression, string OutputExpression);

        [OperationContract]
        bool InsertNoteMasterUsingPelriVo(string InitialExpression, string PathExpression, string OutputExpression, string NoteMasterID, string TokenID, string LoginID, string ButtonName, string Misc1);
    }
}
