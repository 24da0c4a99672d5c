/*
 * Data contract for one template row, linked to a scheme through ST_Scheme_Code and serialized in
 * its DataMember Order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.UCPCollateralBridge.DataContract
{
    [DataContract]
    public class DC_TemplateDetails
    {
        [DataMember(Order = 0)]
        public long Template_Id { get; set; }
        [DataMember(Order = 1)]
        public string Template_Code { get; set; }
        [DataMember(Order = 2)]
        public string Template_Name { get; set; }
        [DataMember(Order = 3)]
        public long ST_Scheme_Code { get; set; }
        [DataMember(Order = 4)]
        public string UCP_CollaterExposure { get; set; }
        /// <summary>
        /// This shares Order = 2 with Template_Name, so the serializer places the two together and
        /// orders them between themselves alphabetically.
        /// </summary>
        [DataMember(Order = 2)]
        public string TM_AppUserName { get; set; }
    }
}
