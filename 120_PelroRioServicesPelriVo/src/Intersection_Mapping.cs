/*
 * Reads and updates intersection mapping data for a template by delegating to a
 * DB_Intersection_Mapping object that is created with the service and reused for both calls. The
 * read maps the returned DataTable to Intersection_Mapping_Details records, and both methods wrap
 * any exception in PelroRioServiceException.
 */
using System;
using System.Linq;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.PelriVo
{
    class Intersection_Mapping : IIntersection_Mapping
    {
        /// <summary>
        /// Created once per service object; neither method replaces or clears it, unlike the
        /// services that rebuild their data-layer object on each call.
        /// </summary>
        DB_Intersection_Mapping oDB = new DB_Intersection_Mapping();

        /// <summary>
        /// Template_ID goes to the data layer unchanged; a zero-row table still maps through
        /// ToList, so null comes back only when the data layer returns null.
        /// </summary>
        public Intersection_Mapping_Details[] Get_IntersectionMapping_Data(string Template_ID)
        {
            Array arrIntersectionMappingData = null;
            DataTable dtIntersectionMappingData = new DataTable();
            try
            {
                dtIntersectionMappingData = oDB.DB_Get_IntersectionMapping_Data(Template_ID);
                if (dtIntersectionMappingData != null)
                {
                    if (dtIntersectionMappingData.Rows.Count >= 0)
                    {
                        arrIntersectionMappingData = dtIntersectionMappingData.ToList<Intersection_Mapping_Details>().ToArray();
                        return (Intersection_Mapping_Details[])arrIntersectionMappingData;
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
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Takes a single record despite the parameter name; returns the data layer's flag, and
        /// exceptions become PelroRioServiceException.
        /// </summary>
        public bool Update_IntersectionMapping(Intersection_Mapping_Details arr_Intersection_Mapping_Details)
        {
            try
            {
                return oDB.DB_Update_IntersectionMapping(arr_Intersection_Mapping_Details);
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }
        }
    }
}
