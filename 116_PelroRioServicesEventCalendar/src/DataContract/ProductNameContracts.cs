/*
 * Carries a product name with its maturity and value dates. Both dates are non-nullable and read
 * as DateTime.MinValue when absent.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class ProductNameContracts
    {
         [DataMember]
         public string Product_Name { get; set; }

         [DataMember]
         public DateTime Maturity_Date { get; set; }

         [DataMember]
         public DateTime Value_Date { get; set; }
    }
}
