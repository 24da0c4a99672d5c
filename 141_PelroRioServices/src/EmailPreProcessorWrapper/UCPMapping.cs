using System.Runtime.Serialization;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    [DataContract]
    public class UCPMapping
    {   /// <summary>
        /// Name of UCP fields mapped with Pricer fields
        /// </summary>
        [DataMember]
        public string UCPFieldName { get; set; }
        /// <summary>
        /// Table header code
        /// </summary>
        [DataMember]
        public string HeaderCode { set; get; }
        /// <summary>
        /// Flag (Y/N) : is Pricer field mandatory 
        /// </summary>
        [DataMember]
        public string MandatoryYN { set; get; }
        /// <summary>
        /// Eh function mapped to Pricer fields
        /// </summary>
        [DataMember]
        public string EH_Function { set; get; }

        [DataMember]
        public string isFunctionYN { set; get; } = "N";
    }
}
