/*
 * Holds three contracts: a deal row, the parameter set for requesting deal rows, and a second row
 * type with fixing and repayment figures. Each is a flat set of [DataMember] properties with no
 * logic, so any filtering or calculation happens in the code that fills or reads them. Wire names
 * follow the property names exactly, including casing such as Note_deal_id and ENTITY_NAME.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class DealDetailsGridContracts
    {
         [DataMember]
         public string Note_deal_id{ get; set; }

         [DataMember]
         public string customer_name{ get; set; }

         [DataMember]
         public double nominal_amt{ get; set; }

         [DataMember]
         public string note_product_name{ get; set; }

         [DataMember]
         public string note_ccy{ get; set; }

         [DataMember]
         public string Emailid{ get; set; }

         /// <summary>
         /// start_Date and Maturity_Date are non-nullable, so a row sent without them deserializes
         /// to DateTime.MinValue.
         /// </summary>
         [DataMember]
         public DateTime start_Date{ get; set; }

         [DataMember]
         public DateTime Maturity_Date{ get; set; } 
         
         [DataMember]
         public string Issuer_Name{ get; set; }

         /// <summary>
         /// Customer_id is a string here, while CustomerComboContracts holds its id as a long, so
         /// moving a value from one to the other needs a conversion.
         /// </summary>
         [DataMember]
         public string Customer_id { get; set; }

         [DataMember]
         public string ENTITY_NAME { get; set; }
    }
     /// <summary>
     /// All six filter values are strings, including the ids, so an empty or null entry arrives
     /// unchanged and its meaning is decided by the receiver.
     /// </summary>
     [DataContract]
    public class ParameterForDealDetailsGridContracts
    {
         [DataMember]
         public string strProductID { get; set; }
         
         [DataMember]
         public string strEventName { get; set; }
         
         [DataMember]
         public string strCustomerID { get; set; }
         
         [DataMember]
         public string strBookName { get; set; }
         
         [DataMember]
         public string strMainRM { get; set; }
         
         [DataMember]
         public string strEntityId { get; set; }
         
    }
     /// <summary>
     /// StrikeRate, FixingRate, Nominal_Amount and Quantity are doubles, while FIXING_STATUS,
     /// Depo_Repay and Alt_Repay are free strings.
     /// </summary>
     [DataContract]
     public class ClearDealDetailsGridELNContracts
     {
         [DataMember]
         public string Deal_No { get; set; }

         [DataMember]
         public string Customer_Name { get; set; }

         [DataMember]
         public string Currency_Pair { get; set; }

         [DataMember]
         public double Nominal_Amount { get; set; }

         [DataMember]
         public string FIXING_STATUS { get; set; }

         [DataMember]
         public double StrikeRate { get; set; }

         [DataMember]
         public double FixingRate { get; set; }

         [DataMember]
         public string Depo_Repay { get; set; }

         [DataMember]
         public string Alt_Repay { get; set; }

         [DataMember]
         public double Quantity { get; set; }

        
     }
}
