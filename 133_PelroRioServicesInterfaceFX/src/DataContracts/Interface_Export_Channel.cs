/*
 * Holds one string member per export route (hard drive, MQ Series, HTTP POST, FTP, SFTP and
 * email), each followed by the one-letter code noted for it. No member sets Order, so
 * DataContractSerializer writes them in alphabetical name order.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/Interface_Export_Channel")]
    public class Interface_Export_Channel
    {
        [DataMember()]
        public string HardDrive { get; set; }      //H

        [DataMember()]
        public string MQSeries { get; set; }       //M

        [DataMember()]
        public string HTTPPOST { get; set; }       //P

        [DataMember()]
        public string FTP { get; set; }            //F

        [DataMember()]
        public string SFTP { get; set; }           //S

        [DataMember()]
        public string EMAIL { get; set; }          //E

    }//end of class Interface_Export_Channel

}
