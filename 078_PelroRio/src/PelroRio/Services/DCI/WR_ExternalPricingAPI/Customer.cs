using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

// The customer of an external pricing response (Barrier_Response.customer), as the proxy generator writes it, with the
// fields that the pricing request names (customerId, rmName, customerType, customerTier); it was not in the code.
namespace PelroRio.Services.DCI.WR_ExternalPricingAPI
{
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.8.3752.0")]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class Customer
    {
        private string customerIdField;

        private string rmNameField;

        private string customerTypeField;

        private string customerTierField;

        public string customerId
        {
            get
            {
                return customerIdField;
            }
            set
            {
                customerIdField = value;
            }
        }

        public string rmName
        {
            get
            {
                return rmNameField;
            }
            set
            {
                rmNameField = value;
            }
        }

        public string customerType
        {
            get
            {
                return customerTypeField;
            }
            set
            {
                customerTypeField = value;
            }
        }

        public string customerTier
        {
            get
            {
                return customerTierField;
            }
            set
            {
                customerTierField = value;
            }
        }
    }
}
