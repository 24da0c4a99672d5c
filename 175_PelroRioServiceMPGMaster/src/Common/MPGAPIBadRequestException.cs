/*
 * Defines an internal exception type that carries a message and, optionally, an inner exception,
 * and adds no behaviour of its own to Exception.
 */
using System.ServiceModel;
using System;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;

namespace PelroRio.Service.MPG_Master.Common
{
    internal class MPGAPIBadRequestException : Exception
    {
        public MPGAPIBadRequestException(string message) : base(message) { }

        public MPGAPIBadRequestException(string message, Exception exception) : base(message, exception)
        {
        }
    }
}
