/*
 * Service contract for basket entry: a service check plus operations to read column metadata and
 * entries, and to insert and update entries. All but checkService declare ValidationFault.
 */
using System.ServiceModel;
using PelroRio.Service.BasketEntry.DataContracts;

namespace PelroRio.Service.BasketEntry
{
	[ServiceContract]
	public interface IBasketArrayEntry
	{
        [OperationContract]
        string checkService(string checkerName); 
		
        [OperationContract]
		[FaultContract(typeof(ValidationFault))]
		BasketEntryUIColumns[] getBasketEntryColumnDetails(long templateId);

		[OperationContract]
		[FaultContract(typeof(ValidationFault))]
		BasketEntryDetails[] getBasketEntryDetails(long noteMasterid);

		[OperationContract]
		[FaultContract(typeof(ValidationFault))]
		bool insertBasketEntryDetails(long noteMasterid, BasketEntryDetails[] basketDetails, string user);

		[OperationContract]
		[FaultContract(typeof(ValidationFault))]
		bool updateBasketEntryDetails(long noteMasterid, BasketEntryDetails[] basketDetails, string user);
	}
}
