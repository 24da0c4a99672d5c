/*
 * Declares the IVolQuery WCF service contract with four operations, each taking one request type
 * from PelroRio.DataContracts.VolQuery and returning a response type from that namespace. It also
 * defines ProcessStatus, a data-contract enumeration of numeric status codes. The codes run from 2
 * down to -10, with PS_SUCCESSFUL at 1, PS_UNSUCCESSFUL at 0 and every other member besides
 * CALCULATE_WITHOUT_SWAP_POINTS negative.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.VolQuery
{
    /// <summary>
    /// The interface has no access modifier, so it is internal: only code in this assembly can
    /// reference it, though WCF can still host it.
    /// </summary>
    [ServiceContract]
    interface IVolQuery
    {
        [OperationContract]
        PelroRio.DataContracts.VolQuery.VolqueryResponse PelroRio_VolQuery(PelroRio.DataContracts.VolQuery.VolqueryRequest _iVolqueryRequest);

        [OperationContract]
        PelroRio.DataContracts.VolQuery.VolqueryBacksolveResponse PelroRio_VolQuery_Backsolve(PelroRio.DataContracts.VolQuery.VolqueryBacksolveRequest _iVolqueryBacksolveRequest);

        [OperationContract]
        PelroRio.DataContracts.VolQuery.VolqueryIRCaluclationResponse PelroRio_VolQuery_IRCalcualtion(PelroRio.DataContracts.VolQuery.VolqueryIRCaluclationRequest _iVolqueryBacksolveRequest);

        /// <summary>
        /// Its request is a MessageContract type, so the incoming SOAP header and body map straight
        /// onto that type's properties.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.VolQuery.PelroRio_VolQuery_VolSurfCheckWrapperResponse PelroRio_VolQuery_VolSurfCheckWrapper(PelroRio.DataContracts.VolQuery.PelroRio_VolQuery_VolSurfCheckWrapperRequest objVolqueryRequest);

    }
}

namespace PelroRio.DataContracts.VolQuery
{
    /// <summary>
    /// Each member has an explicit number, so the numbers don't depend on declaration order, and
    /// EnumMember makes each member serialize by its name.
    /// </summary>
    [DataContract]
    public enum ProcessStatus
    {
        [EnumMember]
        CALCULATE_WITHOUT_SWAP_POINTS = 2,
        [EnumMember]
        PS_SUCCESSFUL = 1,

        [EnumMember]
        PS_UNSUCCESSFUL = 0,

        [EnumMember]
        NEGATIVE_VARIANCE = -1,

        [EnumMember]
        VOLS_NOT_PUBLISHED = -2,

        [EnumMember]
        NO_DATA_IN_DATABASE = -3,

        [EnumMember]
        NO_STANDARD_REVERSE = -4,

        [EnumMember]
        EXCEED_QUOTED_TENOR = -5,

        [EnumMember]
        VOL_LIFE_EXPIRED = -6,

        [EnumMember]
        UNABLE_TO_WRITE_LOG = -7,

        [EnumMember]
        LESS_WORKING_DAYS = -8,
        [EnumMember]
        CONVERGENCE_FAILURE = -9,
        /// <summary>
        /// This is the lowest value. A new member needs its own number and its own EnumMember
        /// attribute, or the data contract serializer can't send it.
        /// </summary>
        [EnumMember]
        NO_STANDARD_VOL_SURFACE = -10

    }
}
