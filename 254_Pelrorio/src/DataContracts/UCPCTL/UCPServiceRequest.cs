/*
 * Shapes a service request: UCPServiceRequest holds a header and a body array of UCPImportData
 * name-value pairs, and the header nests a requester context and product parameters. No member
 * sets Order, so DataContractSerializer writes each type's members alphabetically, which puts the
 * body before the header.
 */
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.UCPCTL
{

    [DataContract]
    public class PelroRioServiceProductParameters
    {
        /// <summary>
        /// These are written alphabetically: Import_Mode, Refresh_Mode, then the four System_
        /// members as Event, Login, Product, Template.
        /// </summary>
        [DataMember(Name = "System_Product")]
        public string System_Product { get; set; }

        [DataMember(Name = "System_Template")]
        public string System_Template { get; set; }

        [DataMember(Name = "System_Event")]
        public string System_Event { get; set; }

        [DataMember(Name = "System_Login")]
        public string System_Login { get; set; }

        [DataMember(Name = "Import_Mode")]
        public string Import_Mode { get; set; }

        [DataMember(Name = "Refresh_Mode")]
        public string Refresh_Mode { get; set; }

    }

    [DataContract(Name = "UCPServiceRequest")]
    public class UCPServiceRequest

    {
        /// <summary>
        /// In ordinal order, PelroRioRequestBody sorts before PelroRioRequestHeader because B
        /// precedes H.
        /// </summary>
        [DataMember(Name = "PelroRioRequestHeader")]
        public PelroRioServiceRequestHeader PelroRioRequestHeader { get; set; }

        [DataMember(Name = "PelroRioRequestBody")]
        public UCPImportData[] PelroRioRequestBody { get; set; }
    }

    [DataContract]
    public class PelroRioServiceRequestHeader
    {
        /// <summary>
        /// Within the header, PelroRioProductParameters is written before PelroRioRequesterContext.
        /// </summary>
        [DataMember(Name = "PelroRioRequesterContext")]
        public PelroRioRequesterContext PelroRioRequesterContext { get; set; }

        [DataMember(Name = "PelroRioProductParameters")]
        public PelroRioServiceProductParameters PelroRioProductParameters { get; set; }
    }

    [DataContract]
    public class PelroRioRequesterContext
    {
        /// <summary>
        /// Ordinal comparison puts EntityCode before EntityID and LoginGroup before LoginID, since
        /// C and G sort before I.
        /// </summary>
        [DataMember(Name = "EntityID")]
        public string EntityID
        { get; set; }

        [DataMember(Name = "EntityCode")]
        public string EntityCode
        { get; set; }

        [DataMember(Name = "LoginGroup")]
        public string LoginGroup
        { get; set; }

        [DataMember(Name = "LoginID")]
        public string LoginID
        { get; set; }

        /// <summary>
        /// All context values, including RequestAt and MachinePort, are strings that nothing here
        /// parses.
        /// </summary>
        [DataMember(Name = "RequestAt")]
        public string RequestAt
        { get; set; }

        [DataMember(Name = "SourceSystem")]
        public string SourceSystem
        { get; set; }

        [DataMember(Name = "MachineIP")]
        public string MachineIP
        { get; set; }

        [DataMember(Name = "MachinePort")]
        public string MachinePort
        { get; set; }

        [DataMember(Name = "RequestID")]
        public string RequestID
        { get; set; }
    }
}
