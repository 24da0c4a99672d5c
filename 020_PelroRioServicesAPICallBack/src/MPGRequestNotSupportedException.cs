/*
 * Marks a SOLAR_MPGRequest callback that has no response content; CallBackAPI converts it into a
 * 400 or 500 HTTP fault.
 */
using System;

namespace PelroRio.Services.APICallBack {
    internal class MPGRequestNotSupportedException : Exception {
        public MPGRequestNotSupportedException(string message)
            : base(message) {
        }

        public MPGRequestNotSupportedException(string message, Exception innerException)
            : base(message, innerException) {
        }
    }
}
