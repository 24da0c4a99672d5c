// The web reference's copy of the service's Database_Transaction_Response enumeration (the proxy generator writes one a reference):
// the proxy and the service name it; it was not in the code. The members that they name.
namespace PelroRio.Services.DCI.WR_PUBLISHMATRIX {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum Database_Transaction_Response {
        
        Db_Error,
        
        Db_Successful,
        
        DB_Unsuccessful,
        
        Db_No_Data
    }
}
