/*
 * Serializable list of entry modes where every member carries EnumMember, so
 * DataContractSerializer writes each value as its member name. No member sets an explicit number,
 * so the underlying integers run in declaration order from 0 for the first member to 68 for the
 * last. Renaming a member changes its wire form. Inserting or removing one shifts the integer of
 * every member after it, which matters to any code that stores or casts the number rather than the
 * name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash.Enums
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/11/OCT/2018/FinTELREREXEntryMode")]
    public enum FinTELREREXEntryMode
    {
        /// <summary>
        /// First member, underlying value 0.
        /// </summary>
        [EnumMember]
        FXCAPI,

        [EnumMember]
        FXCQEN,

        [EnumMember]
        FXCDEN,

        [EnumMember]
        FXCFEN,

        [EnumMember]
        FXCRFQ,

        [EnumMember]
        FXCIEN,

        [EnumMember]
        FXCSPN,

        [EnumMember]
        FXCCNL,

        [EnumMember]
        FXCCNR,

        [EnumMember]
        FXCCND,

        [EnumMember]
        FXCAME,

        [EnumMember]
        FXCAMR,

        [EnumMember]
        FXCAMD,

        [EnumMember]
        FXCUNW,

        [EnumMember]
        FXCUNR,

        [EnumMember]
        FXCUND,

        [EnumMember]
        FXCVIW,

        [EnumMember]
        FXCCOP,

        [EnumMember]
        FXCCUS,

        [EnumMember]
        FXCCPY,

        [EnumMember]
        FXCVRY,

        [EnumMember]
        FXCFCP,

        [EnumMember]
        FXCGEB,

        [EnumMember]
        FXCTAP,

        [EnumMember]
        FXCGVW,

        [EnumMember]
        FXCTVW,

        [EnumMember]
        FXCGBC,

        [EnumMember]
        FXCTPC,

        [EnumMember]
        FXCCLD,

        [EnumMember]
        FXCIER,

        [EnumMember]
        FXCCLR,

        [EnumMember]
        FXCFCC,

        [EnumMember]
        FXCBLK,

        [EnumMember]
        FXCRVW,

        [EnumMember]
        FXCROL,

        [EnumMember]
        FXCRRM,

        [EnumMember]
        FXCROD,

        [EnumMember]
        FXCNAD,

        [EnumMember]
        FXCNAR,

        [EnumMember]
        FXCPVW,

        [EnumMember]
        FXCDAM,

        [EnumMember]
        FXCGCR,

        [EnumMember]
        FXCTCR,

        [EnumMember]
        FXCCVW,

        [EnumMember]
        FXCCPC,

        [EnumMember]
        FXCCPV,

        [EnumMember]
        FXCCCR,

        [EnumMember]
        FXCPCR,

        /// <summary>
        /// The ICX group runs FXCICX1, FXCICX2, FXCICX3, ICXRFS and FXCICX5 as values 48 to 52; the
        /// fourth slot has no FXC prefix, and its integer is 51.
        /// </summary>
        [EnumMember]
        FXCICX1,

        [EnumMember]
        FXCICX2,

        [EnumMember]
        FXCICX3,

        [EnumMember]
        ICXRFS,

        [EnumMember]
        FXCICX5,

        [EnumMember]
        FXCGRV,

        [EnumMember]
        FXCGRR,

        [EnumMember]
        FXCRAM,

        [EnumMember]
        FXCARR,

        /// <summary>
        /// Unlike its neighbours this name is mixed case, and it is serialized with exactly that
        /// casing; its value is 57.
        /// </summary>
        [EnumMember]
        Split,

        [EnumMember]
        FXCOAM,

        [EnumMember]
        FXOREJ,

        [EnumMember]
        FXCOCL,

        [EnumMember]
        FXOVIW,

        [EnumMember]
        FXCOPL,

        [EnumMember]
        FXCORP,

        [EnumMember]
        FXCOEX,

        [EnumMember]
        FXOSCP,

        [EnumMember]
        FXCETU,

        [EnumMember]
        FXCPTR,

        /// <summary>
        /// Last member, underlying value 68; appending after it leaves every existing number
        /// unchanged.
        /// </summary>
        [EnumMember]
        FXCPLY
    }
}
