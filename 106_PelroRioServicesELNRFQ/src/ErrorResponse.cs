/*
 * Silences missing-XML-comment warnings and defines a three-valued result status.
 */
#pragma warning disable 1591

namespace PelroRio.Services.ELNRFQ {
    
    
    public enum ErrorResponse {
        
        SUCCESSFUL,
        
        UNSUCCESSFUL,
        
        ERROR,
    }
}

#pragma warning restore 1591
