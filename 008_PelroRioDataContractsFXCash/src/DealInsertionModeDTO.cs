/*
 * Defines the deal insertion modes used by the FX cash data contracts, plus a separate lock and
 * unlock action enum. DealInsertionModeDTO is a DataContract enum, so DataContractSerializer
 * writes each value by its member name and handles only values marked EnumMember.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// No member is given a value, so they number from 0 in declaration order. NEWTRADE is 0, which
    /// makes it the value of any unset field of this type. Inserting a member mid-list shifts the
    /// numbers of later members but not their wire names.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/MAR/2018/DealInsertionModeDTO")]
    public enum DealInsertionModeDTO
    {
        [EnumMember]
        NEWTRADE,
        [EnumMember]
        CANCEL,
        [EnumMember]
        AMEND,
        [EnumMember]
        ROLLOVER,
        [EnumMember]
        SPLIT,
        [EnumMember]
        MERGE,
        [EnumMember]
        SAVESWAP,
        [EnumMember]
        TAKEUP,
        [EnumMember]
        UNWIND,
        [EnumMember]
        CANCELTKP,
        [EnumMember]
        AMENDREQUEST,
        [EnumMember]
        AMENDTKP,
        [EnumMember]
        ORDERENTRY,
        [EnumMember]
        AMENDSWAP,
        [EnumMember]
        CANCELSWAP,
        [EnumMember]
        UNWINDSWAP,
        [EnumMember]
        PARTIALUNWINDSWAP,
        [EnumMember]
        AMENDSPOTSWAP,
        [EnumMember]
        PARTIALUNWIND,
        [EnumMember]
        TREASURYSPLIT,
        [EnumMember]
        CANCELREQUEST,
        [EnumMember]
        PARTIALREQUEST,
        [EnumMember]
        UNWINDREQUEST,
        [EnumMember]
        TREASURYREMOVESPLIT,
        [EnumMember]
        REMOVESPLIT,
        [EnumMember]
        PASTDUE,
        [EnumMember]
        CHARGES,
        [EnumMember]
        RELEASE,
        [EnumMember]
        CANCELREBOOK,
        [EnumMember]
        EARLYTAKEUP,
        [EnumMember]
        VERIFY,
        [EnumMember]
        CLOSEOUT,
        [EnumMember]
        CANCELREJECT,
        [EnumMember]
        AMENDREJECT
    }

    /// <summary>
    /// Carries no DataContract attribute, unlike the enum above; LOCK is 0 and UNLOCK is 1.
    /// </summary>
    public enum DealLockAction
    {
        LOCK,
        UNLOCK
    }
}
