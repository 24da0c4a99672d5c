/*
 * Defines a report row with issuer, product, ISIN, event date and event name, plus two parameter
 * contracts used to request those rows. Rows and parameters are plain [DataMember] properties, so
 * the filtering by product, scheme, event, entity and date range happens in the code that reads
 * ParameterForReportDataContracts.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class GetEventTrancheDataForReportContracts
    {
         [DataMember]
         public string Issuer_Name{ get; set; }
         
         [DataMember]
         public string Product_Name{ get; set; }
         
         [DataMember]
         public string ISIN{ get; set; }

         [DataMember]
         public DateTime EventDate { get; set; }

         [DataMember]
         public string EventName { get; set; }
    }

     /// <summary>
     /// Its eight members match the first eight of ParameterForReadAllProductAllEventContracts in
     /// name and type, so values can be copied across member by member.
     /// </summary>
     [DataContract]
     public class ParameterForReportDataContracts
     {
         [DataMember]
         public string ProductName { get; set; }

         [DataMember]
         public string SchemeCode { get; set; }
         
         [DataMember]
         public string EventName { get; set; }
         
         [DataMember]
         public string EntityID { get; set; }
         
         /// <summary>
         /// FromDate and ToDate are non-nullable, so an unset range arrives as DateTime.MinValue
         /// rather than null.
         /// </summary>
         [DataMember]
         public DateTime FromDate { get; set; }
         
         [DataMember]
         public DateTime ToDate { get; set; }
         
         [DataMember]
         public string ProductID { get; set; }

         [DataMember]
         public string strSelectedEventName { get; set; }
     }

     [DataContract]
     public class ParameterEventListForReportDataContracts
     {
         /// <summary>
         /// EventList is a single string, so any list of events is carried as one string value.
         /// </summary>
         [DataMember]
         public string EventList { get; set; }         
     }
}
