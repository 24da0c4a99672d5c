/*
 * Declares the WCF service contract for reading and changing which segment groups and staff
 * indicators are assigned to logins. Every method here is an operation that clients call through
 * the service, and the implementing class supplies the behaviour. Read operations return arrays of
 * data contracts. Changes and rejections return only a bool, so callers learn whether a call
 * succeeded but not why it failed.
 */
namespace PelroRio.Services.Static.LoginSegmentGroupMap
{
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using PelroRio.DataContracts.Static.LoginSegmentGroupMap;

	/// <summary>
	/// Operation names default to the method names, so renaming a method or its parameters changes
	/// the published contract and breaks clients built against the old one.
	/// </summary>
	[ServiceContract()]
	public interface ILoginSegmentGroupMap
	{
		[OperationContract()]
		CustomerSegmentsDC[] Get_MappedSegmentGroups(string strLogin_ID, string strEntity_ID, string Userid, string strMode);

		[OperationContract()]
		StaffIndiactorsDC[] Get_StaffIndicators(string strLogin_ID, string Userid, string strEntity_ID);

		[OperationContract()]
		LoginStaffIndicatorMapDC[] Get_LoginIDs(string strMode, string LoginID, string MapUnmap);

		[OperationContract()]
		CustomerSegmentsDC[] Get_MappedSegmentGroups_Deletion(string strLogin_ID, string strEntity_ID, string UserId, string strMode);

		[OperationContract()]
		CustomerSegmentsDC[] Get_MappedSegmentGroups_Verify(string strLogin_ID, string strEntity_ID, string UserId, string strMode);
		[OperationContract()]
		CustomerSegmentsDC[] Get_UnMappedSegmentGroups(string strLogin_ID, string strEntity_ID, string Userid);

		[OperationContract()]
		CustomerSegmentsDC[] Get_AllSegments();

		/// <summary>
		/// A single call carries a whole array of mappings, together with a MapUnmapMode value and
		/// a mode string.
		/// </summary>
		[OperationContract()]
		bool MapUnmap(MapUnmapMode Mode, LoginSegmentGroupMapDC[] objloginSegmentGroupMap, string strMode);

		[OperationContract()]
		bool MapUnmap_StfInd(MapUnmapMode Mode, LoginStaffIndicatorMapDC[] objStaffIndicatorMap, string strMode);

		[OperationContract()]
		bool RejectSIMapping(LoginStaffIndicatorMapDC[] objStaffIndicatorMap);

		[OperationContract()]
		bool RejectSIUnMapping(LoginStaffIndicatorMapDC[] objStaffIndicatorMap);

		[OperationContract()]
		bool RejectUnmap(LoginSegmentGroupMapDC[] objloginSegmentGroupMap);

		[OperationContract()]
		string getCreatedBy(string UserId, string LoginId, string GroupName);

		[OperationContract()]
		string getSIUpdatedBy(string UserId, string LoginId);


		[OperationContract()]
		GetAllUserforChecker[] Get_ALLUsersFor_Checker(long UserEntityId);

		[OperationContract()]
		GetAllUserforChecker[] Get_ALLUsersFor_Checker_DeletionTab(long UserEntityId);

		[OperationContract()]
		bool DB_RejectVerify(LoginSegmentGroupMapDC[] objloginSegmentGroupMap, string strMode);

		[OperationContract()]
		bool Unmap_StfInd_Request(LoginStaffIndicatorMapDC[] objStaffIndicatorMap, string strMode);
	}
}
