/*
 * Holds the settings for one email send: sender, subject, recipient and domain strings, template,
 * send time, test flag, attachments, and several identifier strings. It has no logic; other code
 * sets and reads the properties.
 */
using System;
using System.ServiceModel;

namespace PelroRio.Services.Class
{
    public class clsGesterAPI
    {

        public string aplicationId { get; set; }
        public string source { get; set; }
        public string SenderEmail { get; set; }
        public string subject { get; set; }
        public string allowedDomains { get; set; }
        public string TOrecipients { get; set; }
        public string CCrecipients { get; set; }
        public string template { get; set; }
        /// <summary>
        /// Being a non-nullable DateTime, schedule holds DateTime.MinValue when never set, and
        /// isTest likewise starts as false.
        /// </summary>
        public DateTime schedule { get; set; }
        public bool isTest { get; set; }
        public attachment[] attachments { get; set; }
        public string ENS_ID { get; set; }
        public string EventName { get; set; }
        public string  GesterEmailBody { get; set; }

        public string AttachmentFileName { get; set; }

        public byte[] GesterAttachmentFileByte { get; set; }

        public string  NoteMasterID { get; set; }

        public string  DOCID { get; set; }

    }
       
}
