/*
 * Holds one authorization record as a data contract, with every member internal and all but one of
 * them strings. Several member names match the columns selected by the authorization query once
 * the FIM_ prefix is dropped. Exercise_Type, the fixing fields and Deal_Status have no counterpart
 * in that query.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.InterfaceCaller.DataContracts
{
    /// <summary>
    /// Class holds all source data model
    /// </summary>
    [DataContract]
    internal class AuthorizationResponse
    {
        [DataMember]
        internal String StatusCode { get; set; }

        /// <summary>
        /// The only non-string member, so it reads false until set, while the string members stay
        /// null.
        /// </summary>
        [DataMember]
        internal Boolean IsAuthorizedRequst { get; set; }

        [DataMember]
        internal String Deal_No { get; set; }

        [DataMember]
        internal String FIM_ID { get; set; }

        [DataMember]
        internal String Template_ID { get; set; }

        [DataMember]
        internal String Event_ID { get; set; }

        [DataMember]
        internal String Leg_Authorized_YN { get; set; }

        [DataMember]
        internal String Trade_Authorization_Status { get; set; }

        [DataMember]
        internal String Active_YN { get; set; }

        [DataMember]
        internal String Event_Code { get; set; }

        [DataMember]
        internal String Product_Code { get; set; }

        [DataMember]
        internal String Template_Code { get; set; }

        [DataMember]
        internal String Exercise_Type { get; set; }

        [DataMember]
        internal String FX_Fixing_Verified_YN { get; set; }

        [DataMember]
        internal String Fx_Fixing_Done_At { get; set; }

        /// <summary>
        /// Kept separate from Active_YN, so the two flags can hold different values.
        /// </summary>
        [DataMember]
        internal String ActiveYN_flag { get; set; }

        [DataMember]
        internal String Deal_Status { get; set; }


    }
}
