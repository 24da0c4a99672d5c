#pragma warning disable 1591

namespace DorsaZa.ClientSpreadMatrixService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLimitOrderBucketTranspose", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLimitOrderBucketTransposeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Orderdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string user;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string transpose;
        
        public GetLimitOrderBucketTransposeRequest(string Orderdate, string user, string transpose) {
            this.Orderdate = Orderdate;
            this.user = user;
            this.transpose = transpose;
        }
    }
}

#pragma warning restore 1591
