/*
 * Groups one product's fields into a single element. XmlSerializer writes each non-null property
 * as a child element named after the property, such as ProductId or Tenor, in declaration order.
 * Each child element carries its own fixed name attribute and a text value. None of the properties
 * is marked nullable, so a wrapper left null is left out of the output instead of being written as
 * an empty element. Nothing here checks or links the values, so callers decide which wrappers to
 * fill; for example, the CPF and SRS pairs can both be set on one product.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProduct {
        
        /// <summary>
        /// Each field is reached only through its matching property; the serializer reads and
        /// writes the properties.
        /// </summary>
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductProductId productIdField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductProductCode productCodeField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductCurrency currencyField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductInsurancePremium insurancePremiumField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductSumAssured sumAssuredField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductPrimaryProduct primaryProductField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductMethod methodField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductCPFApprovedBank cPFApprovedBankField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductCPFInvestmentACNo cPFInvestmentACNoField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductSRSOperator sRSOperatorField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductSRSACNo sRSACNoField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductMode modeField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductProductRiskScore productRiskScoreField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductTenor TenorField;
        
        private string nameField;

        /// <summary>
        /// Written as a ProductId element, but that child's own name attribute reads
        /// "ProductRowID", so the element name and the name attribute differ here.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductProductId ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductProductCode ProductCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
            }
        }
        
        /// <summary>
        /// Written as a Currency element whose name attribute is the upper-case "CURRENCY".
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductCurrency Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductInsurancePremium InsurancePremium {
            get {
                return this.insurancePremiumField;
            }
            set {
                this.insurancePremiumField = value;
            }
        }
        
        /// <summary>
        /// Written as a SumAssured element whose name attribute is the upper-case "SUMASSURED".
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductSumAssured SumAssured {
            get {
                return this.sumAssuredField;
            }
            set {
                this.sumAssuredField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductPrimaryProduct PrimaryProduct {
            get {
                return this.primaryProductField;
            }
            set {
                this.primaryProductField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductMethod Method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductCPFApprovedBank CPFApprovedBank {
            get {
                return this.cPFApprovedBankField;
            }
            set {
                this.cPFApprovedBankField = value;
            }
        }
        
        /// <summary>
        /// This is the only product child whose Value is a uint rather than a string, so its text
        /// must parse as a non-negative whole number when read.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductCPFInvestmentACNo CPFInvestmentACNo {
            get {
                return this.cPFInvestmentACNoField;
            }
            set {
                this.cPFInvestmentACNoField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductSRSOperator SRSOperator {
            get {
                return this.sRSOperatorField;
            }
            set {
                this.sRSOperatorField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductSRSACNo SRSACNo {
            get {
                return this.sRSACNoField;
            }
            set {
                this.sRSACNoField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductMode Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductProductRiskScore ProductRiskScore {
            get {
                return this.productRiskScoreField;
            }
            set {
                this.productRiskScoreField = value;
            }
        }
        
        /// <summary>
        /// Declared last, so its Tenor element comes after every other child in the output.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductTenor Tenor {
            get {
                return this.TenorField;
            }
            set {
                this.TenorField = value;
            }
        }
        
        /// <summary>
        /// Written as an attribute of the product element. The getter ignores anything stored by
        /// the setter, so the attribute text never depends on the input.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "";
            }
            set {
                this.nameField = "";
            }
        }
    }
}
