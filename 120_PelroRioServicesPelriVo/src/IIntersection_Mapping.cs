/*
 * Declares a WCF contract that reads intersection mapping rows for a template and updates one
 * mapping record.
 */
using System.ServiceModel;

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    interface IIntersection_Mapping
    {
        [OperationContract]
        Intersection_Mapping_Details[] Get_IntersectionMapping_Data(string Template_ID);

        [OperationContract]
        bool Update_IntersectionMapping(Intersection_Mapping_Details arr_Intersection_Mapping_Details);


    }
}
