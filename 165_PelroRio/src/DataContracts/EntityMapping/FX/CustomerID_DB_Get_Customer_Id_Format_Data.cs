/*
 * Carries one customer identity document format row for an entity: the document type and its
 * description, the number format and its type, audit fields and spare Misc columns. The Order
 * values, not the declaration order, fix the element order on the wire: entity_name (1), Misc2
 * (2), Id_Doc_Type (3), and so on up to Entity_MemberMap_Id (15).
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.EntityMapping.FX
{
    [DataContract]
    public class CustomerID_DB_Get_Customer_Id_Format_Data
    {
        [DataMember(Order = 1)]
        public string entity_name { get; set; }
 
        [DataMember(Order = 3)]
        public string Id_Doc_Type { get; set; }
 
        [DataMember(Order = 4)]
        public string Id_Doc_Description { get; set; }
 
        [DataMember(Order = 5)]
        public string Doc_No_Format_Type { get; set; }
 
        [DataMember(Order = 6)]
        public string Doc_No_Format { get; set; }
 
        /// <summary>
        /// DateTime and the long ids are value types, so an absent element leaves DateTime.MinValue
        /// or 0 rather than null.
        /// </summary>
        [DataMember(Order = 10)]
        public DateTime Created_At { get; set; }
 
        [DataMember(Order = 11)]
        public string Created_By { get; set; }
 
        [DataMember(Order = 9)]
        public string Misc1 { get; set; }
 
        [DataMember(Order = 2)]
        public string Misc2 { get; set; }
 
        [DataMember(Order = 7)]
        public string Misc3 { get; set; }
 
        [DataMember(Order = 8)]
        public string Misc4 { get; set; }
 
        [DataMember(Order = 13)]
        public string Misc5 { get; set; }
 
        [DataMember(Order = 12)]
        public long Entity_Id { get; set; }
 
        [DataMember(Order = 14)]
        public long Identity_Doc_Id { get; set; }
 
        [DataMember(Order = 15)]
        public long Entity_MemberMap_Id { get; set; }
    }
}
