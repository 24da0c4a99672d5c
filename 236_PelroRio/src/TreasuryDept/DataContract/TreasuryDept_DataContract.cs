/*
 * Declares WCF data contracts for treasury department records: a details row, a parameter record
 * with a bool Deactivated flag, a single-field contract named for finding duplicate books, and an
 * InsertUpdateOption enum nested in PelroRio_Enum.
 */
using System.Runtime.Serialization;

namespace PelroRio.TreasuryDept.DataContract
{   
    /// <summary>
    /// Active is a string here, whereas Trasury_Department_Parameter carries a bool Deactivated, so
    /// the two contracts represent activity differently.
    /// </summary>
    [DataContract(Name = "Treasury_Dept_Details_Table")]
    public class Treasury_Dept_Details_Table
    {
       
        [DataMember(Name = "Id", Order = 1)]
        public long Id { get; set; }
        [DataMember(Name = "Code", Order = 2)]
        public string Code { get; set; }
        [DataMember(Name = "Name", Order = 3)]
        public string Name { get; set; }
        [DataMember(Name = "Entity", Order = 4)]
        public long Entity { get; set; }
        [DataMember(Name = "Active", Order = 5)]
        public string Active { get; set; }
        [DataMember(Name = "Misc1", Order = 6)]
        public string Misc1 { get; set; }
        [DataMember(Name = "Misc2", Order = 7)]
        public string Misc2 { get; set; }
        [DataMember(Name = "Misc3", Order = 8)]
        public string Misc3 { get; set; }
        [DataMember(Name = "Misc4", Order = 9)]
        public string Misc4 { get; set; }
        [DataMember(Name = "Misc5", Order = 10)]
        public string Misc5 { get; set; }
       
        
    }

    [DataContract (Name="Find_Duplicate_Book")]
    public class Find_Duplicate_Book
    {
        /// <summary>
        /// With no Order given, this member is placed by the serializer's default rule: unordered
        /// members come before ordered ones, alphabetically.
        /// </summary>
        [DataMember(Name="TBD_Book_Name")]
        public string TBD_Book_Name { get; set; }


    }
    /// <summary>
    /// The contract name keeps the class's spelling Trasury, so clients bind to that exact name.
    /// </summary>
    [DataContract(Name = "Trasury_Department_Parameter")]
    public class Trasury_Department_Parameter
    {
        [DataMember(Name = "BookId", Order = 1)]
        public long BookId { get; set; }
        [DataMember(Name = "BookCode", Order = 2)]
        public string BookCode { get; set; }
        [DataMember(Name = "BookName", Order = 3)]
        public string BookName { get; set; }
        [DataMember(Name = "BookEntityId", Order = 4)]
        public long BookEntityId { get; set; }
        [DataMember(Name = "Deactivated", Order = 5)]
        public bool Deactivated { get; set; }
        [DataMember(Name = "Misc1", Order = 6)]
        public string Misc1 { get; set; }
        [DataMember(Name = "Misc2", Order = 7)]
        public string Misc2 { get; set; }
        [DataMember(Name = "Misc3", Order = 8)]
        public string Misc3 { get; set; }
        [DataMember(Name = "Misc4", Order = 9)]
        public string Misc4 { get; set; }
        [DataMember(Name = "Misc5", Order = 10)]
        public string Misc5 { get; set; }
    }


    /// <summary>
    /// Shares its class name with the StaticDataView contract class; the separate namespace keeps
    /// the two types distinct.
    /// </summary>
    public class PelroRio_Enum
    {
        /// <summary>
        /// Each value needs EnumMember to serialize, because the enum carries DataContract.
        /// </summary>
        [DataContract]
        public enum InsertUpdateOption
        {
            [EnumMember]
            Insert,
            [EnumMember]
            Update,
            [EnumMember]
            Delete,
        }
    }

}
