/*
 * Holds contracts for per-login default settings: a list of login ids, a settings record, a flat
 * view with numbered text and code slots, a bulk variant, and small records for dealer, book and
 * tenor data, customers, Rel_Manager_Name, product acronyms and counterparties. PersonalSettings,
 * PersonalSettings_Bulk and the two counterparty contracts set wire order with DataMember.Order,
 * so renumbering changes the serialized layout. The other classes have no Order, so their members
 * are written in alphabetical order by name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.LoginDefaultSettings
{
    #region LoginIds
    [DataContract]
    public class LoginIds
    {
        [DataMember]
        public string L_Id { get; set; }
    }

    #endregion
    #region PersonalSettings
    /// <summary>
    /// The Name given equals the class name, so the contract name stays the same even if the class
    /// is renamed.
    /// </summary>
    [DataContract(Name = "PersonalSettings")]
    public class PersonalSettings
    {
        [DataMember(Order = 0)]
        public string EntityID { get; set; }

        [DataMember(Order = 1)]
        public string EntityName { get; set; }

        /// <summary>
        /// Declared third, but Order 16 writes LoginName after CustomerId (15) and before
        /// Show_Spot_Rate (17). The "" initializer applies only to objects built in code.
        /// DataContractSerializer skips initializers, so a payload without LoginName leaves it
        /// null, and IsRequired = false lets that pass with no error.
        /// </summary>
        [DataMember(IsRequired = false, Order = 16)]
        public string LoginName { get; set; } = "";

        /// <summary>
        /// ID is int here but short in PersonalSettings_Bulk, so an ID of 40000 fits this contract
        /// and not the bulk one.
        /// </summary>
        [DataMember(Order = 2)]
        public int ID { get; set; }


        [DataMember(Order = 3)]
        public string ObjectName { get; set; }



        [DataMember(Order = 4)]
        public string DepoCcy { get; set; }


        [DataMember(Order = 5)]
        public string AltCcy { get; set; }

        [DataMember(Order = 6)]
        public string Maturity { get; set; }


        [DataMember(Order = 7)]
        public string Notional { get; set; }

        [DataMember(Order = 8)]
        public string Customer { get; set; }


        [DataMember(Order = 9)]
        public string Dealer { get; set; }

        [DataMember(Order = 10)]
        public string Book { get; set; }

        [DataMember(Order = 11)]
        public string EmailId { get; set; }


        [DataMember(Order = 12)]
        public string PhoneNo { get; set; }

        [DataMember(Order = 13)]
        public string OfficeNo { get; set; }

        [DataMember(Order = 14)]
        public string Product { get; set; }

        [DataMember(Order = 15)]
        public long CustomerId { get; set; }

        /// <summary>
        /// A long rather than a bool, so the contract does not limit which numbers are sent.
        /// </summary>
        [DataMember(Order = 17)]
        public long Show_Spot_Rate { get; set; }


    }
    #endregion

    #region PersonalSettingView
    /// <summary>
    /// No Order values here, so the serializer writes these members alphabetically by name, not in
    /// the order they are declared.
    /// </summary>
    [DataContract]
    public class PersonalSettingView
    {
        [DataMember]
        public int PS_Entity_Id { get; set; }

        [DataMember]
        public string PS_Entity_Name { get; set; }

        [DataMember]
        public int PSId { get; set; }


        [DataMember]
        public string ObjectName { get; set; }



        /// <summary>
        /// Seven TextSetting members sit beside seven FieldCode members. Nothing in this class
        /// links TextSetting1 to FieldCode1 or any other pair.
        /// </summary>
        [DataMember]
        public string TextSetting1 { get; set; }


        [DataMember]
        public string TextSetting2 { get; set; }

        [DataMember]
        public string TextSetting3 { get; set; }


        [DataMember]
        public string TextSetting4 { get; set; }

        [DataMember]
        public string TextSetting5 { get; set; }

        [DataMember]
        public string TextSetting6 { get; set; }


        [DataMember]
        public string TextSetting7 { get; set; }

        [DataMember]
        public string PS_EmailId { get; set; }


        [DataMember]
        public string PS_PhoneNo { get; set; }

        [DataMember]
        public string PS_OfficePhNo { get; set; }

        [DataMember]
        public string PS_Product { get; set; }

        [DataMember]
        public string LoginName { get; set; }

        /// <summary>
        /// short, so each FieldCode holds -32768 to 32767, and a larger code cannot be carried.
        /// </summary>
        [DataMember]
        public short FieldCode1 { get; set; }

        [DataMember]
        public short FieldCode2 { get; set; }

        [DataMember]
        public short FieldCode3 { get; set; }

        [DataMember]
        public short FieldCode4 { get; set; }
        [DataMember]
        public short FieldCode5 { get; set; }
        [DataMember]
        public short FieldCode6 { get; set; }

        [DataMember]
        public short FieldCode7 { get; set; }


        [DataMember]
        public long CustomerId { get; set; }

        [DataMember]
        public long Show_Spot_Rate { get; set; }
    }
    #endregion

    #region SetData
    /// <summary>
    /// All five members are strings, including Member_Id and TenorCode, so reading this contract
    /// applies no numeric or format check.
    /// </summary>
    [DataContract]
    public class SetData
    {
        [DataMember]
        public string Member_Id { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
         public string BookName { get; set; }

        [DataMember]
        public string Code { get; set; }

         [DataMember]
        public string TenorCode { get; set; }

    }
    #endregion

    #region CustomerData
    /// <summary>
    /// The member name is the wire name, so the lowercase customerName must be matched with that
    /// exact casing.
    /// </summary>
    [DataContract]
    public class CustomerData
    {
        [DataMember]
        public long CustomerId { get; set; }

        [DataMember]
        public string customerName { get; set; }

    }
    #endregion

    #region RMName
    [DataContract]
    public class RMName
    {
        [DataMember]
        public string Rel_Manager_Name { get; set; }
    }

    #endregion

    #region ProductAcrynm
    [DataContract]
    public class ProductAcrynm
    {
        [DataMember]
        public string Product_Acrynm { get; set; }
    }

    #endregion

    #region PersonalSettings_Bulk
    /// <summary>
    /// Member names differ from PersonalSettings (Entity_Name, DepositCcy, AlternateCcy, plus
    /// RelManager). The two contracts hold similar data but use different element names, so one
    /// cannot be read as the other.
    /// </summary>
    [DataContract(Name = "PersonalSettings_Bulk")]
    public class PersonalSettings_Bulk
    {
        [DataMember(Order = 0)]
        public string EntityID { get; set; }

        [DataMember(Order = 1)]
        public string Entity_Name { get; set; }

        [DataMember(Order = 2)]
        public short ID { get; set; }

        [DataMember(Order = 3)]
        public string LoginName { get; set; }

        [DataMember(Order = 4)]
        public string ObjectName { get; set; }


        [DataMember(Order = 5)]
        public string DepositCcy { get; set; }



        [DataMember(Order = 6)]
        public string AlternateCcy { get; set; }


        [DataMember(Order = 7)]
        public string Maturity { get; set; }

        [DataMember(Order = 8)]
        public string Notional { get; set; }


        [DataMember(Order = 9)]
        public string Customer { get; set; }

        [DataMember(Order = 10)]
        public string Dealer { get; set; }

        [DataMember(Order = 11)]
        public string RelManager { get; set; }

        [DataMember(Order = 12)]
        public string Book { get; set; }

        /// <summary>
        /// A string here, unlike the long CustomerId of PersonalSettings and PersonalSettingView,
        /// so an empty or non-numeric value passes deserialization unchanged.
        /// </summary>
        [DataMember(Order = 13)]
        public string CustomerId { get; set; }

    }
    #endregion

    #region CounterParty
    /// <summary>
    /// CM_ID is short, as is LCM_Counterparty_ID below, so neither can hold a counterparty id such
    /// as 40000.
    /// </summary>
    [DataContract]
    public class CounterParty
    {
        [DataMember(Order = 0)]
        public short CM_ID { get; set; }

        [DataMember(Order = 1)]
        public string CM_Name { get; set; }
        
    }

    #endregion
    #region Login_Based_CounterParty
    /// <summary>
    /// Ties a login to a counterparty id and carries that counterparty's CM_Name beside it.
    /// </summary>
    [DataContract]
    public class Login_Based_CounterParty
    {

        [DataMember(Order = 0)]
        public string LCM_Login_ID { get; set; }
        [DataMember(Order = 1)]
        public short LCM_Counterparty_ID { get; set; }

        [DataMember(Order = 2)]
        public string CM_Name { get; set; }
        
    }

    #endregion

    /// <summary>
    /// Has no [DataContract], so DataContractSerializer handles it as a plain type and writes its
    /// public read/write properties, whether or not they carry [DataMember].
    /// </summary>
    public class Login_Counterparty_Map
    {
        [DataMember]
        public short LCM_ID { get; set; }

        [DataMember]
        public string LCM_Login { get; set; }

        [DataMember]
        public short LCM_Counterparty_ID { get; set; }

       
    }
}
