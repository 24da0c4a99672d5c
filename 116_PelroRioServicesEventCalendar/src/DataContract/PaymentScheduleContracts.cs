/*
 * Carries one payment schedule row: series, action class, schedule date and previous schedule
 * date, status, asset, and the two doubles RH_FORMULA and Factor.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class PaymentScheduleContracts
    {
         [DataMember]
         public string Series_NO{ get; set; }

         [DataMember]
         public string Rh_Action_Class{ get; set; }

         [DataMember]
         public DateTime rs_schedule_date{ get; set; }

         [DataMember]
         public DateTime RS_Schedule_PreDate{ get; set; }

         [DataMember]
         public string RS_STATUS{ get; set; }

         [DataMember]
         public string RH_ASSET{ get; set; }

         /// <summary>
         /// RH_FORMULA is a double, not a string, so it carries a number.
         /// </summary>
         [DataMember]
         public double RH_FORMULA{ get; set; }

         [DataMember]
         public double Factor { get; set; }
    }
}
