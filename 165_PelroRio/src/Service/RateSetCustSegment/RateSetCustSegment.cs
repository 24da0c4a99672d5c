/*
 * Service class implementing IRateSetCustSegment; it declares no operations and holds one
 * DB_RateSetCustSegmentMap per instance.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;


using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Service.RateSetCustSegment.DB_Provider;

namespace PelroRio.Service.RateSetCustSegment
{
    public class RateSetCustSegment : IRateSetCustSegment
    {
        private DB_RateSetCustSegmentMap oDB = new DB_RateSetCustSegmentMap();
    }
}
