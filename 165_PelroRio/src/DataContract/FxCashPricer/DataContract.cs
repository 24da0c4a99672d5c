using System.Runtime.Serialization;

namespace PelroRio.DataContract.FxCashPricer
{
}
