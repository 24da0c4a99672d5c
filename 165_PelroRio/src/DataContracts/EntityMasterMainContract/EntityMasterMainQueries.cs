/*
 * Declares serializable lookup shapes for entity master data: rateset and Volset name and id
 * pairs, a code list, parent entities, a full entity master row and an entity id holder. Every id
 * and date in the [DataMember] properties, such as rateset_id, entity_id and createdat, is a
 * string. Numeric and date handling therefore falls on the code that fills or reads them. The rate
 * set id is text here, while the EntityMaster contracts hold it as Int64 or int.
 */
using System.Runtime.Serialization;
using PelroRio.DataContracts.EntityMasterMainContract;


namespace PelroRio.DataContracts.EntityMasterMainContract
{
    //DCDB_Get_Ratset
    [DataContract]
    public class DCDB_Get_Rateset
    {
        [DataMember]
        public string rateset_name { get; set; }
        [DataMember]
        public string rateset_id { get; set; }
    }


    //DCDB_Get_VolSet
    [DataContract]
    public class DCDB_Get_VolSet
    {
        [DataMember]
        public string Volset_name { get; set; }
        [DataMember]
        public string Volset_id { get; set; }
    }


    //DCDB_Get_CCY
    [DataContract]
    public class DCDB_Get_CCY
    {
        [DataMember]
        public string Code { get; set; }
    }


    //DCDB_Get_Parent_Entity
    [DataContract]
    public class DCDB_Get_Parent_Entity
    {
        [DataMember]
        public string entity_name { get; set; }
        [DataMember]
        public string entity_id { get; set; }
    }

       
    //DCDB_Get_Entity_Master_Data
    [DataContract]
    public class DCDB_Get_Entity_Master_Data
    {
        /// <summary>
        /// A row holds Rateset_name and volset_name rather than their ids, so it carries names
        /// only. These differ in case from DCDB_Get_Rateset's rateset_name and DCDB_Get_VolSet's
        /// Volset_name, so their serialized elements do not match.
        /// </summary>
        [DataMember]
        public string entity_code { get; set; }
        [DataMember]
        public string entity_name { get; set; }
        [DataMember]
        public string Rateset_name { get; set; }
        [DataMember]
        public string entity_home_ccy { get; set; }
        [DataMember]
        public string entity_alias { get; set; }
        [DataMember]
        public string map_type { get; set; }
        [DataMember]
        public string parent_entity { get; set; }
        [DataMember]
        public string Active { get; set; }
        [DataMember]
        public string Verified { get; set; }
        [DataMember]
        public string entity_id { get; set; }
        [DataMember]
        public string createdby { get; set; }
        [DataMember]
        public string createdat { get; set; }
        [DataMember]
        public string verifiedby { get; set; }
        [DataMember]
        public string verifiedat { get; set; }
        [DataMember]
        public string deactivatedby { get; set; }
        [DataMember]
        public string deactivatedat { get; set; }
        [DataMember]
        public string Misc11 { get; set; }
        [DataMember]
        public string Misc12 { get; set; }
        [DataMember]
        public string Misc13 { get; set; }
        [DataMember]
        public string volset_name { get; set; }
    }
    
    
    //DCI_Entity_Id
    [DataContract]
    public class DCI_Entity_Id
    {
        public string strEntity_Id { get; set; }
    }
}
