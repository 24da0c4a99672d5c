/*
 * Response wrapper holding one array of AccDacSubmitOrderDetailsDC items as its result, serialized
 * as an anonymous root element in the tempuri.org namespace. The wrapper element sits in
 * tempuri.org, while each item element takes the ELNRFQ data-contract namespace.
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
    public partial class Get_AccDac_Submit_Order_DetailsResponse {
        
        /// <summary>
        /// Starts null until assigned or filled by deserialization.
        /// </summary>
        private AccDacSubmitOrderDetailsDC[] get_AccDac_Submit_Order_DetailsResultField;
        
        /// <summary>
        /// With no ElementName on XmlArrayItem, each item element is named after its type. For
        /// example, two results produce a Get_AccDac_Submit_Order_DetailsResult wrapper with two
        /// AccDacSubmitOrderDetailsDC children. A null array is written as a nil wrapper, and an
        /// empty array as an empty one.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public AccDacSubmitOrderDetailsDC[] Get_AccDac_Submit_Order_DetailsResult {
            // Returns the stored array itself, so changes made to its elements by a caller are
            // seen here.
            get {
                return this.get_AccDac_Submit_Order_DetailsResultField;
            }
            // Keeps the reference passed in; later changes to that array by the caller show up in
            // this object.
            set {
                this.get_AccDac_Submit_Order_DetailsResultField = value;
            }
        }
    }
}
