/*
 * Declares a WCF service contract for DC_UCP_Intersection_Field_Master records: clients list them,
 * filter them by three strings, insert or update one, and delete one by a string id.
 */
using PelroRio.Services.Intersection.DataContract;

using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.Intersection.ServiceContract
{
    [ServiceContract]
    public interface IUCP_Intersection_Field_Master
    {

        [OperationContract]
        DC_UCP_Intersection_Field_Master[] Get_Intersection_Records();

        /// <summary>
        /// All three filters arrive as plain strings, so the implementation decides how empty
        /// values are handled.
        /// </summary>
        [OperationContract]
        DC_UCP_Intersection_Field_Master[] Fill_Intersection_Records(string Misc1, string Active, string Name);

        [OperationContract]
        bool InsertUpdate_Intersection_Records(DC_UCP_Intersection_Field_Master objIntersectionDetails);


        [OperationContract]
        bool DB_DeleteRecords(string UCIF_Id);

       



    }
}
