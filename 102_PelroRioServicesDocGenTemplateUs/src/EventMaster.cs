/*
 * Serialisable pair of an event id and its name. The wire names EventId and EventName and the
 * DocumentMapping namespace are fixed in the attributes, so renaming the C# properties does not
 * change the message.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
    [DataContract(Name = "EventMaster", Namespace = "PelroRio.Services.DocumentMapping")]
    public class EventMaster
    {
        #region
        [DataMember(Order = 1, IsRequired = true, Name = "EventId")]
        public int Event_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "EventName")]
        public string Event_Name { get; set; }
        #endregion
    }
}
