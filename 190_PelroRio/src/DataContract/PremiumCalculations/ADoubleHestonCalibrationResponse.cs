/*
 * Returns a calibration result: the calibrated parameters as a single string, an AProcessStatus
 * flag and a boolean request status, with no logic of its own.
 */
#region NAME SPACES
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

#endregion

namespace PelroRio.DataContract.PremiumCalculations
{
    public class ADoubleHestonCalibrationResponse 
    {

        [DataMember(Order = 1)]
        public string DoubleHestonCalibratedParams { get; set; }

        [DataMember(Order = 2)]
        public AProcessStatus ResponseFlag { get; set; }

        [DataMember(Order = 3)]
        public bool RequestStatus { get; set; }
    }
}
