/*
 * Carries one favourite entry, an application id and its name, across the WCF boundary as a data
 * contract. The Order values fix AppId before AppName in the serialized form, and the property
 * names match the columns that the table query selects.
 */
namespace PelroRio.Services.Registration_Favourites
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_Registration_Favourites
    {
       #region "Datacontract_Properites"

        private string _AppID;
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string AppId
        {
            get
            {
                return this._AppID;
            }
            set
            {
                this._AppID = value;
                
            }
        }
        
        private string _AppName;
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string AppName
        {
            get
            {
                return this._AppName;
            }
            set
            {
                this._AppName = value;
            }
        }
        #endregion
    }
}
