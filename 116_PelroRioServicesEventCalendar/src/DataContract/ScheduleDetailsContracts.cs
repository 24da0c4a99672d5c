/*
 * Carries one deal schedule: the deal id, trade, start, fixing and maturity dates, settlement
 * values, the customer name and a bool Status.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class ScheduleDetailsContracts
    {
         [DataMember]
         public string note_deal_id { get; set; }

         [DataMember]
         public DateTime trade_date { get; set; }

         [DataMember]
         public DateTime Start_Date { get; set; }
         
         /// <summary>
         /// All four schedule dates are non-nullable DateTime values and read as DateTime.MinValue
         /// when absent.
         /// </summary>
         [DataMember]
         public DateTime Fixing_Date { get; set; }
         
         [DataMember]
         public DateTime Maturity_Date { get; set; }
         
         [DataMember]
         public double NFR_Settlement_Amount { get; set; }
         
         [DataMember]
         public double NFR_Delivery_Mode { get; set; }
         
         [DataMember]
         public double NFR_OddLot_Shares { get; set; }
         
         [DataMember]
         public DateTime NFR_Settlement_Asset { get; set; }
         
         [DataMember]
         public string customer_name { get; set; }

         /// <summary>
         /// Status is a bool, so an absent value deserializes as false.
         /// </summary>
         [DataMember]
         public bool Status { get; set; }
    }
}
