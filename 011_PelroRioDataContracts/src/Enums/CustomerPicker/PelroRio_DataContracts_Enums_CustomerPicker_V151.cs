/*
 * Defines the option sets that customer-picker service contracts exchange to choose account kinds,
 * activation and verification handling, banking and customer types, and the field a search value
 * is matched against. Every type is an enum marked as a data contract with its own namespace, and
 * every member carries EnumMember with no Value, so the serializer writes and reads each member by
 * its name rather than its number. Renaming a member or changing a namespace changes the wire form
 * that both ends must agree on, while the explicit numbers matter only in process, for casts and
 * defaults.
 */
namespace PelroRio.DataContracts.Enums.CustomerPicker
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Only the eleven named members can be serialized, so an integer cast outside 0 to 10 has no
    /// EnumMember name and cannot be written. A field of this type that is left unset holds 0,
    /// which is Customer.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/Enums/CustomerPicker/15/SEP/2015/EN_Account_Type/")]
    public enum EN_Account_Type
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Customer = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Counterparty = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bank_Group = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Parent_Bank = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InterBank = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Proxy = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Consol = 8,

        /// <summary>
        /// CounterpartyOrError is a member of its own; with no Flags attribute the serializer does
        /// not build it from Counterparty and Error, and it travels under its own name.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CounterpartyOrError = 9,

        /// <summary>
        /// Interbank accounts alone (the customer search's booking branch pick).
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Booking_Branch = 10,
    }

    /// <summary>
    /// The 0 member here is Include, so a request field of this type that is never set arrives as
    /// Include rather than None.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/Enums/CustomerPicker/15/SEP/2015/EN_ActivationFilter/")]
    public enum EN_ActivationFilter
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Include = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exclude = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Only = 2,

        /// <summary>
        /// None sits at 3, not 0, so it is never the default and callers must choose it explicitly.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 3,

        /// <summary>
        /// Leaves deactivated customers out as Exclude does, and marks the customer search's
        /// group-based procedure parameters Deactivated = "N".
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        X_Deactivations_N_Not_Approved = 4,
    }

    /// <summary>
    /// An unset value of this type means Private, because None is 2.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/Enums/CustomerPicker/15/SEP/2015/EN_Banking_Type_Filter/")]
    public enum EN_Banking_Type_Filter
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Private = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonPrivate = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 2,
    }

    /// <summary>
    /// Members are serialized by these exact uppercase names. The default, 0, is ENTITY_LRC, while
    /// NONE is 6.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/Enums/CustomerPicker/15/SEP/2015/EN_Customer_Filter/")]
    public enum EN_Customer_Filter
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ENTITY_LRC = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ENTITY_LRC_SELECTED_RM = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ENTITY_NLRC = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ENTITY_PROXY = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LRC_AND_MASSMARKET = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ONLY_MASSMARKET = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NONE = 6,
    }

    /// <summary>
    /// With two members and no none option, an unset value always means AccountHolder.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/Enums/CustomerPicker/15/SEP/2015/EN_Customer_Or_Account_Filter/")]
    public enum EN_Customer_Or_Account_Filter
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountHolder = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Account = 1,
    }

    /// <summary>
    /// An unset value means Individual, and None must be sent explicitly as 2.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/Enums/CustomerPicker/15/SEP/2015/EN_Customer_Type/")]
    public enum EN_Customer_Type
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Individual = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonIndividual = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 2,
    }

    /// <summary>
    /// Here the 0 member is All, so an unset filter stays All rather than any narrowing choice, and
    /// Include (2) is a member distinct from All.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/Enums/CustomerPicker/15/SEP/2015/EN_Unverified_Filter/")]
    public enum EN_Unverified_Filter
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exclude = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Include = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Only = 3,
    }

    /// <summary>
    /// Names the field a search value is compared against. An unset value is Pan, and Other at 6 is
    /// the last member.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/Enums/CustomerPicker/15/SEP/2015/SearchedFieldType/")]
    public enum SearchedFieldType
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pan = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Name = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CIN = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CIF = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AIOAccountNumber = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HoganShortName = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 6,
    }
}
