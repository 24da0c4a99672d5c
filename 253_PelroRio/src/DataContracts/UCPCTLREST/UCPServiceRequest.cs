/*
 * Defines the nested request shape: UCPServiceRequest holds a header and a body array of
 * UCPImportData field and value pairs, and the header holds a requester context and product
 * parameters. Apart from these nested objects, every member is a string. Wire names are set
 * explicitly and several differ from the property names, for example System_Product travels as
 * SystemProduct. The request and header classes set no Order, so they are written alphabetically:
 * body before header, and product parameters before requester context.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class PelroRioServiceProductParameters
    {
        /// <summary>
        /// The names without underscores are the wire form, so any payload has to use
        /// SystemProduct, SystemTemplate and so on, not the property names.
        /// </summary>
        [DataMember(Name = "SystemProduct", Order = 1)]
        public string System_Product { get; set; }

        [DataMember(Name = "SystemTemplate", Order = 2)]
        public string System_Template { get; set; }

        [DataMember(Name = "SystemEvent", Order = 3)]
        public string System_Event { get; set; }

        [DataMember(Name = "SystemLogin", Order = 4)]
        public string System_Login { get; set; }

        /// <summary>
        /// The three mode flags are plain strings, and nothing here limits their values.
        /// </summary>
        [DataMember(Name = "ImportMode", Order = 5)]
        public string Import_Mode { get; set; }

        [DataMember(Name = "RefreshMode", Order = 6)]
        public string Refresh_Mode { get; set; }

        [DataMember(Name = "ValidateMode", Order = 7)]
        public string Validate_Mode { get; set; }
    }


    [DataContract]
    public class UCPServiceRequest
    {
        [DataMember(Name = "PelroRioRequestHeader")]
        public PelroRioServiceRequestHeader PelroRioRequestHeader { get; set; }

        /// <summary>
        /// Each element is one field name and value pair; an empty array and a null body are both
        /// accepted because the member is not required.
        /// </summary>
        [DataMember(Name = "PelroRioRequestBody")]
        public UCPImportData[] PelroRioRequestBody { get; set; }

    }

    [DataContract]
    public class PelroRioServiceRequestHeader
    {

        [DataMember(Name = "PelroRioRequesterContext")]
        public PelroRioRequesterContext PelroRioRequesterContext { get; set; }

        [DataMember(Name = "PelroRioProductParameters")]
        public PelroRioServiceProductParameters PelroRioProductParameters { get; set; }

    }

    [DataContract]
    public class PelroRioRequesterContext
    {
        [DataMember(Name = "EntityID", Order = 1)]
        public string EntityID { get; set; }

        [DataMember(Name = "EntityCode", Order = 2)]
        public string EntityCode { get; set; }

        [DataMember(Name = "LoginGroup", Order = 3)]
        public string LoginGroup { get; set; }

        [DataMember(Name = "LoginID", Order = 4)]
        public string LoginID { get; set; }

        /// <summary>
        /// RequestAt is a string rather than a DateTime, so the serializer does not check its
        /// format.
        /// </summary>
        [DataMember(Name = "RequestAt", Order = 5)]
        public string RequestAt { get; set; }

        [DataMember(Name = "SourceSystem", Order = 6)]
        public string SourceSystem { get; set; }

        /// <summary>
        /// MachinePort is also a string, so a port number arrives as text.
        /// </summary>
        [DataMember(Name = "MachineIP", Order = 7)]
        public string MachineIP { get; set; }

        [DataMember(Name = "MachinePort", Order = 8)]
        public string MachinePort { get; set; }

        [DataMember(Name = "RequestID", Order = 9)]
        public string RequestID { get; set; }
    }
}
