using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace PelroRio.Services.DCI.WR_ExternalPricingAPI
{
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.8.3752.0")]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class Barrier_Response
    {
        private string pricingRequestIdField;

        private int pricingExpiryTimeField;

        private User userField;

        private Customer customerField;

        private Structure structureField;

        private fxoMessage fxoMessageField;

        public string pricingRequestId
        {
            get
            {
                return pricingRequestIdField;
            }
            set
            {
                pricingRequestIdField = value;
            }
        }

        public int pricingExpiryTime
        {
            get
            {
                return pricingExpiryTimeField;
            }
            set
            {
                pricingExpiryTimeField = value;
            }
        }

        public User user
        {
            get
            {
                return userField;
            }
            set
            {
                userField = value;
            }
        }

        public Customer customer
        {
            get
            {
                return customerField;
            }
            set
            {
                customerField = value;
            }
        }

        public Structure structure
        {
            get
            {
                return structureField;
            }
            set
            {
                structureField = value;
            }
        }

        public fxoMessage fxoMessage
        {
            get
            {
                return fxoMessageField;
            }
            set
            {
                fxoMessageField = value;
            }
        }
    }
}
