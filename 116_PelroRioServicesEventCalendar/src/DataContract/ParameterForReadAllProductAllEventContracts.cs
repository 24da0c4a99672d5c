/*
 * Collects every filter and option for reading product events in one data contract. Most values,
 * even ids and combo selections, are sent as strings, and only the date range and
 * chkLauchedProdState are typed. The type checks nothing, so an empty or null string reaches the
 * receiver unchanged and its meaning is decided there.
 */
using System;
using System.Runtime.Serialization;

using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class ParameterForReadAllProductAllEventContracts
    {
         /// <summary>
         /// The first eight members match ParameterForReportDataContracts in name and type.
         /// </summary>
         [DataMember]
         public string ProductName { get; set; }

         [DataMember]
         public string SchemeCode { get; set; }

         [DataMember]
         public string EventName { get; set; }

         [DataMember]
         public string EntityID { get; set; }

         /// <summary>
         /// FromDate and ToDate read as DateTime.MinValue when not sent, and nothing here ensures
         /// FromDate is not after ToDate.
         /// </summary>
         [DataMember]
         public DateTime FromDate { get; set; }

         [DataMember]
         public DateTime ToDate { get; set; }

         [DataMember]
         public string ProductID { get; set; }

         [DataMember]
         public string strSelectedEventName { get; set; }

         [DataMember]
         public string Frequency { get; set; }

         [DataMember]
         public string CboDailyValue { get; set; }

         [DataMember]
         public string CboDealValue { get; set; }

         [DataMember]
         public string Processed { get; set; }
         [DataMember]
         public string strEventgrouping { get; set; }

         /// <summary>
         /// chkLauchedProdState is a bool, so when it is absent it deserializes as false.
         /// </summary>
         [DataMember]
         public bool chkLauchedProdState { get; set; }
         [DataMember]
         public string EventNameActual { get; set; }
         [DataMember]
         public string cboShowEvents { get; set; }

         [DataMember]
         public string cboIssuer { get; set; }

         [DataMember]
         public string sendEmail { get; set; }

         [DataMember]
         public string cboTemplate { get; set; }

         [DataMember]
         public string Str_Event_Group_Name { get; set; }

         [DataMember]
         public string cboRM { get; set; }

         [DataMember]
         public string cboCustid { get; set; }

         [DataMember]
         public string cboViewBy { get; set; }

        
         
    }     
}
