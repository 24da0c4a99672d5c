/*
 * Defines data contracts for account type definitions per entity: the full read row, an account
 * category lookup, three configuration switches, a row named for deletion and a product lookup.
 * The read row and the delete row carry mostly the same columns under slightly different names,
 * such as AC_Type_Code and Ac_Type_Code, or Tenor_RequiredYN and Tenor_RequierdYN. Copying between
 * them must therefore go field by field. None of the types has logic.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.EntityMapping.FX
{
    /// <summary>
    /// Both audit times are non-nullable DateTime, so a row that was never updated still carries a
    /// value, which is DateTime.MinValue if the element is absent when the row is deserialized.
    /// </summary>
    [DataContract]
    public class EntityAccount_Get_Entity_Account_Data
    {

        [DataMember]
        public long entity_id { get; set; }

        [DataMember]
        public long AC_Type_ID { get; set; }

        [DataMember]
        public string AC_Type_Code { get; set; }

        [DataMember]
        public string AC_Type_Desc { get; set; }

        [DataMember]
        public string Our_Code { get; set; }

        [DataMember]
        public string Our_SubCode { get; set; }

        [DataMember]
        public string Export_Code { get; set; }

        [DataMember]
        public string Visibility_Map { get; set; }

        [DataMember]
        public string AC_No_BasedYN { get; set; }

        [DataMember]
        public string Tenor_BasedYN { get; set; }

        [DataMember]
        public string AC_No_RequiredYN { get; set; }

        [DataMember]
        public string Tenor_RequiredYN { get; set; }

        [DataMember]
        public string Early_Uplift_RequiredYN { get; set; }

        [DataMember]
        public string Residual_RelatedYN { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public DateTime Updated_At { get; set; }

        [DataMember]
        public string ActiveYN { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string Misc4 { get; set; }

        [DataMember]
        public string Misc5 { get; set; }

        [DataMember]
        public string AC_Category { get; set; }

        [DataMember]
        public string Thick_Thin_Visibility { get; set; }

        /// <summary>
        /// PCM_ID and PCM_Name repeat the two fields of EntityAccount_Get_AC_Category, so the
        /// values from a category lookup row can be copied straight into this row.
        /// </summary>
        [DataMember]
        public long PCM_ID { get; set; }

        [DataMember]
        public string PCM_Name { get; set; }

    }

    [DataContract]
    public class EntityAccount_Get_AC_Category
    {
        [DataMember]
        public long PCM_ID { get; set; }

        [DataMember]
        public string PCM_Name { get; set; }
    }



    /// <summary>
    /// Three configuration values held as strings. Nothing here parses them, so callers compare the
    /// text themselves.
    /// </summary>
    [DataContract]
    public class EntityAccDef
    {
        [DataMember]
        public string strConfig_EnableACCategoryInACCDEF { get; set; }

        [DataMember]
        public string strConfig_Show_Thick_Thin_Client_Visibilty { get; set; }

        [DataMember]
        public string strConfig_SaveAccountCategoryCodeFromACCDEF { get; set; }
    }

    /// <summary>
    /// Member names become the XML element names, so spellings such as Tenor_RequierdYN and
    /// AC_NoBasedYN are part of the contract, and renaming one breaks clients built against it.
    /// </summary>
    [DataContract]
    public class EntityAccount_Delete_Row_Entity_Account
    {
        [DataMember]
        public long AC_Type_ID { get; set; }

        [DataMember]
        public long Entity_Id { get; set; }

        [DataMember]
        public string Ac_Type_Code { get; set; }

        [DataMember]
        public string AC_Type_Desc { get; set; }

        [DataMember]
        public string Our_Code { get; set; }

        [DataMember]
        public string Our_SubCode { get; set; }

        [DataMember]
        public string Export_Code { get; set; }

        [DataMember]
        public string Visibility_Map { get; set; }

        [DataMember]
        public string AC_NoBasedYN { get; set; }

        [DataMember]
        public string Tenor_BasedYN { get; set; }

        [DataMember]
        public string AC_No_RequiredYN { get; set; }

        [DataMember]
        public string Tenor_RequierdYN { get; set; }

        [DataMember]
        public string Early_Uplift_RequierdYN { get; set; }

        [DataMember]
        public string Residual_RelatedYN { get; set; }

        [DataMember]
        public string ActiveYN { get; set; }

        [DataMember]
        public string UpdatedBy { get; set; }

        /// <summary>
        /// UpdatedAt is a non-nullable DateTime. Unlike the read row, this row has no created time.
        /// </summary>
        [DataMember]
        public DateTime UpdatedAt { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string ACCategory_Name { get; set; }

        [DataMember]
        public string ThickThin_Visibility { get; set; }

        [DataMember]
        public string Misc2 { get; set; }
    }

    /// <summary>
    /// Order 1 and 2 put Product_Id before Product_Name on the wire. The id is a string here, not a
    /// number.
    /// </summary>
    [DataContract]
    public class Get_Product_Data
    {
        [DataMember(Order = 1)]
        public string Product_Id { get; set; }

        [DataMember(Order = 2)]
        public string Product_Name { get; set; }
    }

}
