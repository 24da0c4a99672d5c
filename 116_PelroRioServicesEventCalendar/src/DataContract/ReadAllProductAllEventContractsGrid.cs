/*
 * Defines three row contracts for product event listings. ReadAllProductAllEventContracts has the
 * same members as ReadAllProductAllEventContractsGrid except Currency and Holding.
 * ReadAllProductSelectedEventContracts drops title and Start and adds RESULT, Month and
 * RS_Link_Id. None of them converts to another, so copying between them has to go member by
 * member, and any member the target lacks is lost.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class ReadAllProductAllEventContractsGrid
    {
         [DataMember]
         public string Series_NO { get; set; }

         [DataMember]
         public string PrdID { get; set; }

         [DataMember]
         public string Product_Name { get; set; }

         /// <summary>
         /// Day is a long, while the schedule dates are full DateTime values, and nothing here
         /// keeps Day in step with RS_Schedule_Date.
         /// </summary>
         [DataMember]
         public long Day { get; set; }

         [DataMember]
         public string Event_Name { get; set; }

         [DataMember]
         public string RM_Frequency { get; set; }

         [DataMember]
         public string RS_Status { get; set; }

         [DataMember]
         public string Strategy_Code { get; set; }


         /// <summary>
         /// RS_Schedule_Date and RS_Schedule_PreDate are non-nullable, so an absent value reads as
         /// DateTime.MinValue.
         /// </summary>
         [DataMember]
         public DateTime RS_Schedule_Date { get; set; }


         [DataMember]
         public DateTime RS_Schedule_PreDate { get; set; }

         [DataMember]
         public string RM_Description { get; set; }

         [DataMember]
         public string Template_ID { get; set; }

         [DataMember]
         public string title { get; set; }

         /// <summary>
         /// Start is a string, not a DateTime, so any date in it is text whose format this type
         /// does not fix.
         /// </summary>
         [DataMember]
         public string Start { get; set; }

         [DataMember]
         public string ISIN { get; set; }

         /// <summary>
         /// Currency and Holding are the two members this grid row has that
         /// ReadAllProductAllEventContracts lacks.
         /// </summary>
         [DataMember]
         public string Currency { get; set; }

         [DataMember]
         public string Holding { get; set; }
    }
     /// <summary>
     /// Has the same fifteen members as the grid type, with identical names and types, so the two
     /// serialize those elements alike.
     /// </summary>
     [DataContract]
     public class ReadAllProductAllEventContracts
     {
         [DataMember]
         public string Series_NO { get; set; }

         [DataMember]
         public string PrdID { get; set; }

         [DataMember]
         public string Product_Name { get; set; }

         [DataMember]
         public long Day { get; set; }

         [DataMember]
         public string Event_Name { get; set; }

        [DataMember]
        public string RM_Frequency { get; set; }

        [DataMember]
        public string RS_Status { get; set; }

        [DataMember]
        public string Strategy_Code { get; set; }


        [DataMember]
        public DateTime RS_Schedule_Date { get; set; }


        [DataMember]
        public DateTime RS_Schedule_PreDate { get; set; }

        [DataMember]
        public string RM_Description { get; set; }

        [DataMember]
        public string Template_ID { get; set; }

        [DataMember]
        public string title { get; set; }

        [DataMember]
        public string Start { get; set; }

        [DataMember]
        public string ISIN { get; set; }

    }

     /// <summary>
     /// Shares the schedule fields with the other two types, omits title and Start, and adds
     /// RESULT, Month and RS_Link_Id.
     /// </summary>
     [DataContract]
     public class ReadAllProductSelectedEventContracts
     {
         [DataMember]
         public string Series_NO { get; set; }
         
         [DataMember]
         public string PrdID { get; set; }

         [DataMember]
         public string RESULT { get; set; }

         [DataMember]
         public DateTime RS_Schedule_Date { get; set; }

         [DataMember]
         public DateTime RS_Schedule_PreDate { get; set; }
         
         /// <summary>
         /// Month and Day are separate longs, and the type does not check them against
         /// RS_Schedule_Date.
         /// </summary>
         [DataMember]
         public long Month { get; set; }

         [DataMember]
         public long Day { get; set; }

         [DataMember]
         public string RS_Status { get; set; }

         [DataMember]
         public string Event_Name { get; set; }

         [DataMember]
         public string RM_Frequency { get; set; }

         [DataMember]
         public string RS_Link_Id { get; set; }

         [DataMember]
         public string Product_Name { get; set; }

         [DataMember]
         public string Strategy_Code { get; set; }

         [DataMember]
         public string RM_Description { get; set; }

         [DataMember]
         public string Template_ID { get; set; }

         [DataMember]
         public string ISIN { get; set; }
     }

}
