/*
 * Carries a workflow type's id and title as two [DataMember] auto-properties.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    public class WSS_LoadWorkflow
    {

        #region Data Members
        [DataMember]
        public int WTM_ID { get; set; }

        [DataMember]
        public string WTM_Title { get; set; }



        #endregion
    }
}
