/*
 * Defines the customer segment record sent as a data contract named CustomerSegment_Parameter. It
 * holds no behavior, only forty serialized properties. DataMember Name fixes each wire name, and
 * Order 1 to 40 fixes their sequence. The nested namespace blocks put it in
 * PelroRio.DataContracts.PelroRio_Customer_Group, and that CLR namespace also sets its default
 * contract namespace. Dates are nullable, so an absent date stays distinguishable from a real one.
 * Group_Id, CS_Entity_Id and Segment_Priority fall back to zero when missing.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel.Web;
namespace PelroRio.DataContracts
{
    namespace PelroRio_Customer_Group
    {
        /// <summary>
        /// The explicit Name keeps the wire contract name stable if the class is renamed. Moving
        /// the class to another CLR namespace would still change its default contract namespace.
        /// </summary>
        [DataContract(Name = "CustomerSegment_Parameter")]
        public class CustomerSegment_Parameter
        {
            /// <summary>
            /// Order, not member name, decides emission sequence. For example, Misc4 to Misc11
            /// (Order 13 to 20) are written before Misc1 to Misc3 (Order 35 to 37). The XML
            /// DataContractSerializer reads elements in this same sequence, so out-of-sequence
            /// elements are not read into their members.
            /// </summary>
            [DataMember(Name = "Group_Id", Order = 1)]
            public long Group_Id { get; set; }

            [DataMember(Name = "Group_Name", Order = 2)]
            public string Group_Name { get; set; }

            [DataMember(Name = "Group_Code", Order = 3)]
            public string Group_Code { get; set; }

            [DataMember(Name = "Parent_Group", Order = 4)]
            public string Parent_Group { get; set; }

            [DataMember(Name = "Cust_Class", Order = 5)]
            public string Cust_Class { get; set; }

            [DataMember(Name = "Shared_Misc", Order = 6)]
            public string Shared_Misc { get; set; }

            /// <summary>
            /// Being nullable, a missing or null Valid_From or Valid_Till arrives as null rather
            /// than DateTime.MinValue. The same-named members in Customer_Segment_Data are
            /// non-nullable and behave differently.
            /// </summary>
            [DataMember(Name = "Valid_From", Order = 7)]
            public Nullable<DateTime> Valid_From { get; set; }

            [DataMember(Name = "Valid_Till", Order = 8)]
            public Nullable<DateTime> Valid_Till { get; set; }

            [DataMember(Name = "Password", Order = 9)]
            public string Password { get; set; }

            [DataMember(Name = "Location", Order = 10)]
            public string Location { get; set; }

            [DataMember(Name = "Phone_No", Order = 11)]
            public string Phone_No { get; set; }

            [DataMember(Name = "Fax_No", Order = 12)]
            public string Fax_No { get; set; }

            [DataMember(Name = "Misc4", Order = 13)]
            public string Misc4 { get; set; }

            [DataMember(Name = "Misc5", Order = 14)]
            public string Misc5 { get; set; }

            [DataMember(Name = "Misc6", Order = 15)]
            public string Misc6 { get; set; }

            [DataMember(Name = "Misc7", Order = 16)]
            public string Misc7 { get; set; }

            [DataMember(Name = "Misc8", Order = 17)]
            public string Misc8 { get; set; }

            [DataMember(Name = "Misc9", Order = 18)]
            public string Misc9 { get; set; }

            [DataMember(Name = "Misc10", Order = 19)]
            public string Misc10 { get; set; }

            [DataMember(Name = "Misc11", Order = 20)]
            public string Misc11 { get; set; }

            /// <summary>
            /// This long stays 0 when the element is absent. Customer_Segment_Data holds
            /// CS_Entity_Id as int, so copying this value there needs an explicit narrowing cast.
            /// </summary>
            [DataMember(Name = "CS_Entity_Id", Order = 21)]
            public long CS_Entity_Id { get; set; }

            [DataMember(Name = "Collateral", Order = 22)]
            public string Collateral { get; set; }

            [DataMember(Name = "Created_At", Order = 23)]
            public Nullable<DateTime> Created_At { get; set; }

            [DataMember(Name = "Created_By", Order = 24)]
            public string Created_By { get; set; }

            [DataMember(Name = "Edited_At", Order = 25)]
            public Nullable<DateTime> Edited_At { get; set; }

            [DataMember(Name = "Edited_By", Order = 26)]
            public string Edited_By { get; set; }

            [DataMember(Name = "Verified_At", Order = 27)]
            public Nullable<DateTime> Verified_At { get; set; }

            [DataMember(Name = "Verified_By", Order = 28)]
            public string Verified_By { get; set; }

            [DataMember(Name = "Deleted_At", Order = 29)]
            public Nullable<DateTime> Deleted_At { get; set; }

            [DataMember(Name = "Deleted_By", Order = 30)]
            public string Deleted_By { get; set; }

            [DataMember(Name = "Group_Password", Order = 31)]
            public string Group_Password { get; set; }

            [DataMember(Name = "Group_Location", Order = 32)]
            public string Group_Location { get; set; }

            [DataMember(Name = "Group_Phone_No", Order = 33)]
            public string Group_Phone_No { get; set; }

            [DataMember(Name = "Group_Fax_No", Order = 34)]
            public string Group_Fax_No { get; set; }

            [DataMember(Name = "Misc1", Order = 35)]
            public string Misc1 { get; set; }

            [DataMember(Name = "Misc2", Order = 36)]
            public string Misc2 { get; set; }

            [DataMember(Name = "Misc3", Order = 37)]
            public string Misc3 { get; set; }

            [DataMember(Name = "Collateral_CalculationYN", Order = 38)]
            public string Collateral_CalculationYN { get; set; }

            /// <summary>
            /// Segment_Priority is a plain int, so a missing element deserializes as 0 and cannot
            /// be told apart from an explicit 0.
            /// </summary>
            [DataMember(Name = "Segment_Priority", Order = 39)]
            public int Segment_Priority { get; set; }
        
			[DataMember(Name = "Customer_Segment_Group", Order = 40)]
            public string Customer_Segment_Group { get; set; }        
		}
    }
}
