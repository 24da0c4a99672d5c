/*
 * Returns the calibrated parameters as one string, plus an AProcessStatus flag and a boolean
 * request status.
 */
#region NAME SPACES
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

#endregion

namespace PelroRio.DataContract.PremiumCalculations
{
    public class SLVCalibrationResponse 
    {

        [DataMember(Order = 1)]
        public string SLVCalibratedParams { get; set; }

        [DataMember(Order = 2)]
        public AProcessStatus ResponseFlag { get; set; }

        [DataMember(Order = 3)]
        public bool RequestStatus { get; set; }
    }
}
