/*
 * Holds one period of a take-up schedule as a WCF data contract: window start and end, a day
 * count, points and rates. The window dates and the four customer rates are nullable.
 */
namespace PelroRio.Services.TakeUp.DataContract
{
    using System.ServiceModel.Channels;
    using System.Runtime.Serialization;
    using System;

    [DataContract]
    public class SingleTakeupSchedule
    {
        [DataMember(Order = 0)]
        public long Period { get; set; }
        [DataMember(Order = 1)]
        public DateTime? Window_Start { get; set; }
        [DataMember(Order = 2)]
        public DateTime? Window_End { get; set; }
        [DataMember(Order = 3)]
        public long Days { get; set; }
        [DataMember(Order = 4)]
        public double All_in_Points { get; set; }
        [DataMember(Order = 5)]
        public double Points { get; set; }
        [DataMember(Order = 6)]
        public double TT_Rate { get; set; }
        [DataMember(Order = 7)]
        public double SB_Rate { get; set; }
        /// <summary>
        /// Four members share Order 7 with SB_Rate. The serializer breaks such ties alphabetically,
        /// so these five are written from DFD_Customer_SB_End_Rate first to SB_Rate last.
        /// </summary>
        [DataMember(Order = 7)]
        public double? DFD_Customer_TT_Start_Rate { get; set; }
        [DataMember(Order = 7)]
        public double? DFD_Customer_TT_End_Rate { get; set; }
        [DataMember(Order = 7)]
        public double? DFD_Customer_SB_Start_Rate { get; set; }
        [DataMember(Order = 7)]
        public double? DFD_Customer_SB_End_Rate { get; set; }
    }
}
