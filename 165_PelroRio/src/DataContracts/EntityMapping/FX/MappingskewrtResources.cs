/*
 * Defines serializable shapes for entity mapping data: entity lookups, tax mapping rows, language
 * mappings and customer ID formats. Each class is a plain property bag marked [DataContract], and
 * DataContractSerializer reads and writes only its [DataMember] properties. No Name is given on
 * any member, so each one is serialized under its own property name. The three namespace blocks
 * reopen the same namespace, so every class here shares one contract namespace derived from it.
 * Renaming a property or moving a class therefore changes what the serialized form expects. The
 * classes hold no logic and no shared state, so no call order applies.
 */
using System;
using System.Runtime.Serialization;
using PelroRio.DataContracts.EntityMapping.FX;

namespace PelroRio.DataContracts.EntityMapping.FX
{
    #region EntityMisc
    /// <summary>
    /// Ids are long and names are strings, in separate members, so filling one member of a pair
    /// leaves the other at 0 or null.
    /// </summary>
    [DataContract]
    public class EntityMisc
    {

        /// <summary>
        /// Value members such as this bool and the long ids below get their default (false or 0)
        /// when the incoming data omits them. A received 0 or false therefore cannot be told apart
        /// from an absent value.
        /// </summary>
        [DataMember]
        public bool click { get; set; }
        [DataMember]
        public long entity_id { get; set; }
        [DataMember]
        public string entity_name { get; set; }
        [DataMember]
        public long BookId { get; set; }
        [DataMember]
        public string BookName { get; set; }
        [DataMember]
        public long customer_type_id { get; set; }
        [DataMember]
        public string customer_type { get; set; }
        [DataMember]
        public long id_doc_type { get; set; }
        [DataMember]
        public string id_doc_description { get; set; }
        [DataMember]
        public long language_id { get; set; }
        [DataMember]
        public string language_name { get; set; }
        [DataMember]
        public string CheckEntity { get; set; }
        [DataMember]
        public string strUser { get; set; }

    }
    #endregion

    #region Entity_TaxMappingContract
    /// <summary>
    /// Every member except TaxID is a string, including Tax_Rate, Tax_FreeSlab_Amt, Tax_ThreShold
    /// and CreatedAt. A rate such as "12.5" stays text here, and parsing it into a number or date
    /// falls on whoever reads it.
    /// </summary>
    [DataContract]
    public class Entity_TaxMappingContract
    {
        /// <summary>
        /// TaxID is an int, so it tops out at 2,147,483,647, unlike the long ids used in
        /// EntityMisc.
        /// </summary>
        [DataMember]
        public int TaxID { get; set; }
        [DataMember]
        public string Entity_Id { get; set; }
        [DataMember]
        public string Entity_Code { get; set; }
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string Tax_Type { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Customer_Tax_Residency { get; set; }
        [DataMember]
        public string Fixed_Rate_YN { get; set; }
        [DataMember]
        public string Tax_Rate { get; set; }
        [DataMember]
        public string Tax_UnderLined_Type { get; set; }
        [DataMember]
        public string Tax_FreeSlab_Ccy { get; set; }
        [DataMember]
        public string Tax_FreeSlab_Amt { get; set; }
        [DataMember]
        public string Tax_ThreShold { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string CreatedAt { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
    }
    #endregion
        
    #region EntityTaxMappingData
    [DataContract]
    public class EntityTaxMappingData
    {
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string UnderlineType { get; set; }
    }
    #endregion
}

namespace PelroRio.DataContracts.EntityMapping.FX
{
    #region Entity_Language_Map
    /// <summary>
    /// entity_id (long) and Entity_Id (string) are distinct members because C# names are
    /// case-sensitive. Both travel as separate elements, so setting one leaves the other at 0 or
    /// null.
    /// </summary>
    [DataContract]
    public class EntityLanguageMap
    {
        [DataMember]
        public string entity_name { get; set; }
        [DataMember]
        public long entity_id { get; set; }
        [DataMember]
        public string Language_Name { get; set; }
        [DataMember]
        public string Entity_Id { get; set; }
        [DataMember]
        public string Language_Id { get; set; }
        /// <summary>
        /// Created_At is a non-nullable DateTime, so an absent value arrives as DateTime.MinValue
        /// rather than null. This differs from the string CreatedAt in Entity_TaxMappingContract.
        /// </summary>
        [DataMember]
        public DateTime Created_At { get; set; }
        [DataMember]
        public string Created_By { get; set; }


    }
    #endregion Entity_Language_Map
}

namespace PelroRio.DataContracts.EntityMapping.FX
{
        #region
    /// <summary>
    /// Ids here are Int64 while names, codes and type values are strings. IndividualNonIndividual
    /// is a string, so the values it accepts are set by whoever fills it, not by this class.
    /// </summary>
    [DataContract]
    public class CustomerIDFormat
    {
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string Document_Type { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Doc_Format_No_Type { get; set; }
        [DataMember]
        public string Doc_Format_No { get; set; }
        [DataMember]
        public string IndividualNonIndividual { get; set; }
        [DataMember]
        public string Document_Code { get; set; }
        [DataMember]
        public Int64 Entity_Id { get; set; }
        [DataMember]
        public Int64 Identity_Doc_Id { get; set; }
        [DataMember]
        public Int64 Entity_MemberMap_Id { get; set; }
        [DataMember]
        public string IdType2 { get; set; }
        [DataMember]
        public string IdType1 { get; set; }        
    }
    #endregion

    #region
    /// <summary>
    /// Entity_Id is Int64 here, matching CustomerIDFormat.Entity_Id, so values copy between the two
    /// without conversion.
    /// </summary>
    [DataContract]
    public class CustomerID_DB_Get_Entity
    {
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public Int64 Entity_Id { get; set; }
        [DataMember]
        public string Entity_Code { get; set; }
    }
    #endregion

    #region
    [DataContract]
    public class CustomerID_DB_Get_Code
    {
        [DataMember]
        public string Doc_Code { get; set; }
    }
    #endregion
}
