using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace PelroRio.Services.DCI.WR_ExternalPricingAPI
{
    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "PELRORIO_WEBSRV_ExternalPricingAPISoap", Namespace = "http://tempuri.org/")]
    [XmlInclude(typeof(object[]))]
    public class PELRORIO_WEBSRV_ExternalPricingAPI : SoapHttpClientProtocol
    {
        private SendOrPostCallback GetDCXPricing_FenicsAPI_ResponseJSONOperationCompleted;

        private SendOrPostCallback GetDCXPricing_FenicsAPIOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public new string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                if (IsLocalFileSystemWebService(base.Url) && !useDefaultCredentialsSetExplicitly && !IsLocalFileSystemWebService(value))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials
        {
            get
            {
                return base.UseDefaultCredentials;
            }
            set
            {
                base.UseDefaultCredentials = value;
                useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event GetDCXPricing_FenicsAPI_ResponseJSONCompletedEventHandler GetDCXPricing_FenicsAPI_ResponseJSONCompleted;

        public event GetDCXPricing_FenicsAPICompletedEventHandler GetDCXPricing_FenicsAPICompleted;

        public PELRORIO_WEBSRV_ExternalPricingAPI()
        {
            Url = global::PelroRio.Services.DCI.Properties.Settings.Default.PelroRio_Services_DCI_WR_ExternalPricingAPI_PELRORIO_WEBSRV_ExternalPricingAPI;
            if (IsLocalFileSystemWebService(Url))
            {
                UseDefaultCredentials = true;
                useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                useDefaultCredentialsSetExplicitly = true;
            }
        }

        [SoapDocumentMethod("http://tempuri.org/GetDCXPricing_FenicsAPI_ResponseJSON", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GetDCXPricing_FenicsAPI_ResponseJSON(string PricingRequestSource, string userId, string userEntityCode, string customerId, string customerTier, string rmName, string customerType, string solveFor, string cutoff, string faceCurrency, string optionType, string optionClass, string counterParty, string direction, string currency, string counterCurrency, string legStrategy, string maturity, string expiryDate, string deliveryDate, string premiumDate, string horizonDate, string strike, string triggerHi, string triggerLow, string amount, string counterAmount, string premiumCurrency, string marginAmount, string optionStyle, string optionIndex, string product, bool interfacedWithAvaloq, ref string responseJSONstring, ref string errmsg)
        {
            object[] array = Invoke("GetDCXPricing_FenicsAPI_ResponseJSON", new object[] { PricingRequestSource, userId, userEntityCode, customerId, customerTier, rmName, customerType, solveFor, cutoff, faceCurrency, optionType, optionClass, counterParty, direction, currency, counterCurrency, legStrategy, maturity, expiryDate, deliveryDate, premiumDate, horizonDate, strike, triggerHi, triggerLow, amount, counterAmount, premiumCurrency, marginAmount, optionStyle, optionIndex, product, interfacedWithAvaloq, responseJSONstring, errmsg });
            responseJSONstring = (string)array[1];
            errmsg = (string)array[2];
            return (bool)array[0];
        }

        public void GetDCXPricing_FenicsAPI_ResponseJSONAsync(string PricingRequestSource, string userId, string userEntityCode, string customerId, string customerTier, string rmName, string customerType, string solveFor, string cutoff, string faceCurrency, string optionType, string optionClass, string counterParty, string direction, string currency, string counterCurrency, string legStrategy, string maturity, string expiryDate, string deliveryDate, string premiumDate, string horizonDate, string strike, string triggerHi, string triggerLow, string amount, string counterAmount, string premiumCurrency, string marginAmount, string optionStyle, string optionIndex, string product, bool interfacedWithAvaloq, string responseJSONstring, string errmsg)
        {
            GetDCXPricing_FenicsAPI_ResponseJSONAsync(PricingRequestSource, userId, userEntityCode, customerId, customerTier, rmName, customerType, solveFor, cutoff, faceCurrency, optionType, optionClass, counterParty, direction, currency, counterCurrency, legStrategy, maturity, expiryDate, deliveryDate, premiumDate, horizonDate, strike, triggerHi, triggerLow, amount, counterAmount, premiumCurrency, marginAmount, optionStyle, optionIndex, product, interfacedWithAvaloq, responseJSONstring, errmsg, null);
        }

        public void GetDCXPricing_FenicsAPI_ResponseJSONAsync(string PricingRequestSource, string userId, string userEntityCode, string customerId, string customerTier, string rmName, string customerType, string solveFor, string cutoff, string faceCurrency, string optionType, string optionClass, string counterParty, string direction, string currency, string counterCurrency, string legStrategy, string maturity, string expiryDate, string deliveryDate, string premiumDate, string horizonDate, string strike, string triggerHi, string triggerLow, string amount, string counterAmount, string premiumCurrency, string marginAmount, string optionStyle, string optionIndex, string product, bool interfacedWithAvaloq, string responseJSONstring, string errmsg, object userState)
        {
            if (GetDCXPricing_FenicsAPI_ResponseJSONOperationCompleted == null)
            {
                GetDCXPricing_FenicsAPI_ResponseJSONOperationCompleted = OnGetDCXPricing_FenicsAPI_ResponseJSONOperationCompleted;
            }
            InvokeAsync("GetDCXPricing_FenicsAPI_ResponseJSON", new object[35]
            {
            PricingRequestSource, userId, userEntityCode, customerId, customerTier, rmName, customerType, solveFor, cutoff, faceCurrency,
            optionType, optionClass, counterParty, direction, currency, counterCurrency, legStrategy, maturity, expiryDate, deliveryDate,
            premiumDate, horizonDate, strike, triggerHi, triggerLow, amount, counterAmount, premiumCurrency, marginAmount, optionStyle,
            optionIndex, product, interfacedWithAvaloq, responseJSONstring, errmsg
            }, GetDCXPricing_FenicsAPI_ResponseJSONOperationCompleted, userState);
        }

        private void OnGetDCXPricing_FenicsAPI_ResponseJSONOperationCompleted(object arg)
        {
            if (this.GetDCXPricing_FenicsAPI_ResponseJSONCompleted != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.GetDCXPricing_FenicsAPI_ResponseJSONCompleted(this, new GetDCXPricing_FenicsAPI_ResponseJSONCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://tempuri.org/GetDCXPricing_FenicsAPI", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GetDCXPricing_FenicsAPI(string UniqueRequestID, string oFXOServiceLayerAPI_CertificatePath, string oFXOServiceLayerAPI_SecurityProtocol_SSL3, string PricingRequestSource, string EntryMode, string owSpotRate, string owVol, string SEN_DateOverrideFlag, string userId, string userEntityCode, string customerId, string customerTier, string rmName, string customerType, string solveFor, string cutoff, string faceCurrency, string optionType, string optionClass, string counterParty, string direction, string currency, string counterCurrency, string legStrategy, string maturity, string expiryDate, string deliveryDate, string premiumDate, string horizonDate, string strike, string triggerHi, string triggerLow, string amount, string counterAmount, string premiumCurrency, string marginAmount, string optionStyle, string optionIndex, string product, bool interfacedWithAvaloq, string Exotic_External_Option_Type, string Exotic_External_Product_Code, ref string responseJSONstring, ref Barrier_Response objBarrier_Response, ref string errmsg)
        {
            object[] array = Invoke("GetDCXPricing_FenicsAPI", new object[] { UniqueRequestID, oFXOServiceLayerAPI_CertificatePath, oFXOServiceLayerAPI_SecurityProtocol_SSL3, PricingRequestSource, EntryMode, owSpotRate, owVol, SEN_DateOverrideFlag, userId, userEntityCode, customerId, customerTier, rmName, customerType, solveFor, cutoff, faceCurrency, optionType, optionClass, counterParty, direction, currency, counterCurrency, legStrategy, maturity, expiryDate, deliveryDate, premiumDate, horizonDate, strike, triggerHi, triggerLow, amount, counterAmount, premiumCurrency, marginAmount, optionStyle, optionIndex, product, interfacedWithAvaloq, Exotic_External_Option_Type, Exotic_External_Product_Code, responseJSONstring, objBarrier_Response, errmsg });
            responseJSONstring = (string)array[1];
            objBarrier_Response = (Barrier_Response)array[2];
            errmsg = (string)array[3];
            return (bool)array[0];
        }

        public void GetDCXPricing_FenicsAPIAsync(string UniqueRequestID, string oFXOServiceLayerAPI_CertificatePath, string oFXOServiceLayerAPI_SecurityProtocol_SSL3, string PricingRequestSource, string EntryMode, string owSpotRate, string owVol, string SEN_DateOverrideFlag, string userId, string userEntityCode, string customerId, string customerTier, string rmName, string customerType, string solveFor, string cutoff, string faceCurrency, string optionType, string optionClass, string counterParty, string direction, string currency, string counterCurrency, string legStrategy, string maturity, string expiryDate, string deliveryDate, string premiumDate, string horizonDate, string strike, string triggerHi, string triggerLow, string amount, string counterAmount, string premiumCurrency, string marginAmount, string optionStyle, string optionIndex, string product, bool interfacedWithAvaloq, string Exotic_External_Option_Type, string Exotic_External_Product_Code, string responseJSONstring, Barrier_Response objBarrier_Response, string errmsg)
        {
            GetDCXPricing_FenicsAPIAsync(UniqueRequestID, oFXOServiceLayerAPI_CertificatePath, oFXOServiceLayerAPI_SecurityProtocol_SSL3, PricingRequestSource, EntryMode, owSpotRate, owVol, SEN_DateOverrideFlag, userId, userEntityCode, customerId, customerTier, rmName, customerType, solveFor, cutoff, faceCurrency, optionType, optionClass, counterParty, direction, currency, counterCurrency, legStrategy, maturity, expiryDate, deliveryDate, premiumDate, horizonDate, strike, triggerHi, triggerLow, amount, counterAmount, premiumCurrency, marginAmount, optionStyle, optionIndex, product, interfacedWithAvaloq, Exotic_External_Option_Type, Exotic_External_Product_Code, responseJSONstring, objBarrier_Response, errmsg, null);
        }

        public void GetDCXPricing_FenicsAPIAsync(string UniqueRequestID, string oFXOServiceLayerAPI_CertificatePath, string oFXOServiceLayerAPI_SecurityProtocol_SSL3, string PricingRequestSource, string EntryMode, string owSpotRate, string owVol, string SEN_DateOverrideFlag, string userId, string userEntityCode, string customerId, string customerTier, string rmName, string customerType, string solveFor, string cutoff, string faceCurrency, string optionType, string optionClass, string counterParty, string direction, string currency, string counterCurrency, string legStrategy, string maturity, string expiryDate, string deliveryDate, string premiumDate, string horizonDate, string strike, string triggerHi, string triggerLow, string amount, string counterAmount, string premiumCurrency, string marginAmount, string optionStyle, string optionIndex, string product, bool interfacedWithAvaloq, string Exotic_External_Option_Type, string Exotic_External_Product_Code, string responseJSONstring, Barrier_Response objBarrier_Response, string errmsg, object userState)
        {
            if (GetDCXPricing_FenicsAPIOperationCompleted == null)
            {
                GetDCXPricing_FenicsAPIOperationCompleted = OnGetDCXPricing_FenicsAPIOperationCompleted;
            }
            InvokeAsync("GetDCXPricing_FenicsAPI", new object[45]
            {
            UniqueRequestID, oFXOServiceLayerAPI_CertificatePath, oFXOServiceLayerAPI_SecurityProtocol_SSL3, PricingRequestSource, EntryMode, owSpotRate, owVol, SEN_DateOverrideFlag, userId, userEntityCode,
            customerId, customerTier, rmName, customerType, solveFor, cutoff, faceCurrency, optionType, optionClass, counterParty,
            direction, currency, counterCurrency, legStrategy, maturity, expiryDate, deliveryDate, premiumDate, horizonDate, strike,
            triggerHi, triggerLow, amount, counterAmount, premiumCurrency, marginAmount, optionStyle, optionIndex, product, interfacedWithAvaloq,
            Exotic_External_Option_Type, Exotic_External_Product_Code, responseJSONstring, objBarrier_Response, errmsg
            }, GetDCXPricing_FenicsAPIOperationCompleted, userState);
        }

        private void OnGetDCXPricing_FenicsAPIOperationCompleted(object arg)
        {
            if (this.GetDCXPricing_FenicsAPICompleted != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.GetDCXPricing_FenicsAPICompleted(this, new GetDCXPricing_FenicsAPICompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url)
        {
            if (url == null || url == string.Empty)
            {
                return false;
            }
            Uri uri = new Uri(url);
            if (uri.Port >= 1024 && string.Compare(uri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
            return false;
        }
    }
}
