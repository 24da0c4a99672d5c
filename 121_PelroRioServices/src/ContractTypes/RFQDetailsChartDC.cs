namespace PelroRio.Services.ContractTypes
{
	using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class RFQDetailsChartDC
    {
        private string eP_ER_PP_IDField;

        private string eP_Remark2Field;

        private string maxCountField;

        private string maxStrikePercentageField;

        private string maxUpfrontField;

        private string minCouponField;

        private string minPriceField;

        private string minStrikeField;

        private string minStrikePercentageField;

        private string pP_CODEField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ER_PP_ID
        {
            get
            {
                return this.eP_ER_PP_IDField;
            }
            set
            {
                this.eP_ER_PP_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Remark2
        {
            get
            {
                return this.eP_Remark2Field;
            }
            set
            {
                this.eP_Remark2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MaxCount
        {
            get
            {
                return this.maxCountField;
            }
            set
            {
                this.maxCountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MaxStrikePercentage
        {
            get
            {
                return this.maxStrikePercentageField;
            }
            set
            {
                this.maxStrikePercentageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MaxUpfront
        {
            get
            {
                return this.maxUpfrontField;
            }
            set
            {
                this.maxUpfrontField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MinCoupon
        {
            get
            {
                return this.minCouponField;
            }
            set
            {
                this.minCouponField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MinPrice
        {
            get
            {
                return this.minPriceField;
            }
            set
            {
                this.minPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MinStrike
        {
            get
            {
                return this.minStrikeField;
            }
            set
            {
                this.minStrikeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MinStrikePercentage
        {
            get
            {
                return this.minStrikePercentageField;
            }
            set
            {
                this.minStrikePercentageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PP_CODE
        {
            get
            {
                return this.pP_CODEField;
            }
            set
            {
                this.pP_CODEField = value;
            }
        }
    }
}
