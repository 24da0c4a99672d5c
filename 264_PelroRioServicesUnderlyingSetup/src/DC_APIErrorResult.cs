/*
 * Carries an API call's outcome as plain settable properties: a success flag, error message, code
 * and display text, and a Key list of strings, with no logic of its own.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace PelroRio.Services.UnderlyingSetup
{
    public class DC_APIErrorResult
    {
        #region=====|Declaration|====
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public string ErrorCode { get; set; }
        public List<string> Key { get; set; }
        public string ErrorDisplayMessage { get; set; }

        #endregion
    }
}
