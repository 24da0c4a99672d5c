// The web reference's copy of the service's Asset_Identifier enumeration (the proxy generator writes one a reference):
// the proxy and the service name it; it was not in the code. The members that they name.
namespace PelroRio.Services.DCI.WR_DCDCALC {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum Asset_Identifier {
        
        Deposit_Asset,
        
        Alternate_Asset
    }
}
