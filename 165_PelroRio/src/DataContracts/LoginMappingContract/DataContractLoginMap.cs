/*
 * Holds data contracts for mapping logins to entities, plus a template master row. The login types
 * are an editable map row, a database read row with a Flag column, a login id wrapper, an entity
 * lookup and two single-string wrappers. The classes only carry values. Ids are int in
 * Entity_Login_Map, long in DCDB_Get_Entity_All and strings elsewhere, so code that joins them
 * must convert types.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.LoginMappingContract
{
    /// <summary>
    /// Entity_Id and EntityMemberMap_Id are int, so unset values read as 0, while Login_Id stays a
    /// string.
    /// </summary>
    [DataContract]
    public class Entity_Login_Map
    {
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string Login_Name { get; set; }
        [DataMember]
        public int Entity_Id { get; set; }
        [DataMember]
        public string Login_Id { get; set; }
        [DataMember]
        public int EntityMemberMap_Id { get; set; }
    }

    /// <summary>
    /// Every field is a string, including the ids, the audit times and the YN flags, so this
    /// contract does no validation or parsing of any of them.
    /// </summary>
    [DataContract]
    public class Template_Master_New
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Asset_Class { get; set; }

        [DataMember]
        public string Template_Prefix { get; set; }

        [DataMember]
        public string Pricelist_YN { get; set; }

        [DataMember]
        public string Template_Id { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public string Price_Yield_Calc_YN { get; set; }

        [DataMember]
        public string RELN_YN { get; set; }

        [DataMember]
        public string UDF_Insert_YN { get; set; }

        [DataMember]
        public string Quanto_YN { get; set; }

        [DataMember]
        public string Series_No_Prefix { get; set; }

        /// <summary>
        /// The seven Alternate_Remark fields are independent members, and nothing here relates them
        /// to each other or fills them in order.
        /// </summary>
        [DataMember]
        public string Alternate_Remark { get; set; }

        [DataMember]
        public string Alternate_Remark1 { get; set; }

        [DataMember]
        public string Alternate_Remark2 { get; set; }

        [DataMember]
        public string Alternate_Remark3 { get; set; }

        [DataMember]
        public string Alternate_Remark4 { get; set; }

        [DataMember]
        public string Alternate_Remark5 { get; set; }

        [DataMember]
        public string Alternate_Remark6 { get; set; }

        [DataMember]
        public string Lot_Size_Display_String { get; set; }

        [DataMember]
        public string Product_Display_Name { get; set; }

        [DataMember]
        public string Settlement_Bank { get; set; }

        [DataMember]
        public string Account_No { get; set; }

        [DataMember]
        public string Beneficiary { get; set; }
    }


    /// <summary>
    /// All seven members are strings, even the numeric-looking ids, so this read row keeps each
    /// value as text.
    /// </summary>
    [DataContract]
    public class DCDB_Get_EntityLoginMap_Data
    {
        [DataMember]
        public string l_id { get; set; }

        [DataMember]
        public string entity_name { get; set; }

        [DataMember]
        public string entity_id { get; set; }

        [DataMember]
        public string member_id { get; set; }

        [DataMember]
        public string entity_membermap_id { get; set; }

        [DataMember]
        public string login_entity_id { get; set; }

        [DataMember]
        public string Flag { get; set; }
    }

    [DataContract]
    public class DCDB_Get_Login_Data
    {
        [DataMember]
        public string l_id { get; set; }
    }

    /// <summary>
    /// Upper-case member names become the element names, so ENTITY_ID and ENTITY_NAME must match
    /// the casing that clients expect.
    /// </summary>
    [DataContract]
    public class DCDB_Get_Entity_All
    {
        [DataMember]
        public long ENTITY_ID { get; set; }

        [DataMember]
        public string ENTITY_NAME { get; set; }
    }

    /// <summary>
    /// Single-string wrappers like this one and NonAdmBasedEntityMaster let one value travel as its
    /// own contract type.
    /// </summary>
    [DataContract]
    public class DCI_EntityMemberMap_Id
    {
        [DataMember]
        public string strEntityMemberMap_Id { get; set; }
    }

    [DataContract]
    public class NonAdmBasedEntityMaster
    {
        [DataMember]
        public string strNonAdmBasedEntityMaster { get; set; }
    }
}
