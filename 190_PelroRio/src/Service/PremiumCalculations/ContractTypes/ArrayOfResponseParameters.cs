#pragma warning disable 1591

namespace PelroRio.Service.PremiumCalculations.ContractTypes
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContr" +
        "acts.FXOBestPrice")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContr" +
        "acts.FXOBestPrice", IsNullable = true)]
    public class ArrayOfResponseParameters
    {

        private ResponseParameters[] responseParametersField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ResponseParameters", IsNullable = true)]
        public ResponseParameters[] ResponseParameters
        {
            get
            {
                return this.responseParametersField;
            }
            set
            {
                this.responseParametersField = value;
            }
        }
    }
}

#pragma warning restore 1591
