using PelroRio.DataContracts.CounterPartySetup;

namespace PelroRio.DataContracts.CustomerType
{
}
