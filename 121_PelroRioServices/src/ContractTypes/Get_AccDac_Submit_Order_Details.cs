/*
 * Request wrapper carrying a single RFQID string, serialized as an anonymous root element in the
 * tempuri.org namespace. Because IsNullable=false is set on the root, a null wrapper object is not
 * written as a nil root.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace PelroRio.Services.ContractTypes
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed. Suppression is OK here.")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_AccDac_Submit_Order_Details {
        
        /// <summary>
        /// Starts null; only the property reaches it.
        /// </summary>
        private string rFQIDField;
        
        /// <summary>
        /// A null RFQID is written as a nil element rather than omitted.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RFQID {
            // Returns the stored value unchanged.
            get {
                return this.rFQIDField;
            }
            // Stores the value as given, without any check.
            set {
                this.rFQIDField = value;
            }
        }
    }

}
