/*
 * Response shapes for an entitlement lookup, plus JSON helpers. JsonSerializer turns an object
 * into a UTF-8 JSON string, and JsonDeserialize turns such a string back into a typed object; both
 * work through DataContractJsonSerializer over a MemoryStream.
 */
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.PeerResolvers;
using System.ServiceModel.Security;
using System.Text;
using System.Web.Security;
using System.Web.Script.Serialization;
using System.Xml.Serialization;

using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;


  
namespace PelroRio.Services.CustomerEntitlementService
{
    /// <summary>
    /// These classes carry no DataContract attributes, so DataContractJsonSerializer maps them by
    /// their public read/write properties, matched to JSON keys by exact name.
    /// </summary>
    public class CDEresponse
    {
        public string odatametadata { get; set; }
        public List<EntitlementVal> value { get; set; }
        public Boolean hasError { get; set; }
    }
    public class EntitlementVal
    {
        /// <summary>
        /// Kept as a string, so the entitlement flag arrives as text rather than a parsed boolean.
        /// </summary>
        public string hasEntitlement { get; set; }
    }
    public class HelperFunction
    {
        internal static string JsonSerializer<T>(T obj)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {


                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                serializer.WriteObject(memoryStream, obj);
                string json = Encoding.UTF8.GetString(memoryStream.ToArray());
                memoryStream.Close();
                return json;

            }
        }
        /// <summary>
        /// A null jsonString makes Encoding.UTF8.GetBytes throw ArgumentNullException before any
        /// parsing begins.
        /// </summary>
        internal static T JsonDeserialize<T>(string jsonString)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
                T obj = (T)ser.ReadObject(ms);
                ms.Close();
                return obj;
            }

        }
    }
}
