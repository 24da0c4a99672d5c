/*
 * Declares a WCF service contract with one operation that returns the static menu rows.
 */
namespace PelroRio.Services.StaticMenu
{
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using PelroRio.DataContracts.StaticMenu;


	[ServiceContract()]
	public interface IStaticMenu
	{


		[OperationContract()]
		Static_Menu_Table[] Get_Static_Menu();


	}
}
