/*
 * Declares the WCF service contract for bookmark work: reading and storing image bytes, listing
 * entities, databases and stored procedures, and fetching bookmark rows in plain, checker and
 * audit views. It also reads and saves format details for graph, image, table and text bookmarks.
 * Each method marked OperationContract becomes a remote operation, and an implementing class
 * supplies the behaviour. Separate _Checker saves, plus Verify and Reject calls, sit beside the
 * ordinary saves.
 */
using PelroRio.DataContracts.BookMarkMaster;
using System;
using System.ServiceModel;

namespace PelroRio.Services.BookMarkMaster
{
    /// <summary>
    /// With no arguments, the contract takes the interface name and the default WCF namespace, so
    /// renaming the interface changes the contract that clients bind to.
    /// </summary>
    [ServiceContract()]
    public interface IBookMarkMasterService
    {

        #region…
        /// <summary>
        /// The image travels as a single byte array inside one message rather than as a stream.
        /// </summary>
        [OperationContract]
        byte[] GetImageData(string BookMarkID);
        [OperationContract]
        bool InsertImageData(PelroRio.DataContracts.BookMarkMaster.InsertImage obj);

        [OperationContract]
        EntityMaster[] GetEntityDetails();

        /// <summary>
        /// C# fills optional values in at the call site, so these empty-string defaults reach only
        /// callers compiled against this interface.
        /// </summary>
        [OperationContract]
        BMMData[] BMMGetData(string BMType = "", string EntityID = "");

        [OperationContract]
        BMMData[] BMMGetData_Checker(string BMType = "", string EntityID = "");

        [OperationContract]
        BMMData[] BMMGetData_Audit(string BMType = "", string EntityID = "");

        [OperationContract]
        bool BMMDelete(string BookMarkID, string UserId);

        [OperationContract]
        BMMGetDB[] BMMGetDB();

        [OperationContract]
        BMMGetSP[] BMMGetSP(string selected_DB);

        [OperationContract]
        ImageData[] BMMType(string BMType, int chkSum);

        /// <summary>
        /// Parameter names become message element names on the wire, so renaming BookMarkId or the
        /// others breaks existing clients even though C# callers still compile.
        /// </summary>
        [OperationContract]
        bool BMMSave(BMMData[] BMMdt, string Mode, string EntityID, string BookMarkId);

        [OperationContract]
        string BMM_GenScripts(string str_Id, string path);

        [OperationContract]
        bool CheckBookmarkCode(string NameCode);

        /// <summary>
        /// Each format kind has two calls: one keyed by bookmark ID, type, mode and audit ID, and a
        /// Name variant keyed by type alone; the Default calls below follow the same split.
        /// </summary>
        [OperationContract]
        BMMGetDBGFD[] BMMGetFormatDetails(string BookMarkID, string BookMarkType, string Mode, String AuditID);
        [OperationContract]
        BMMGetDBGFDName[] BMMGetFormatDetailsName(string BookMarkType);

        [OperationContract]
        BMMGetDBGFDGraph[] BMMGetFormatDetailsGraph(string BookMarkID, string BookMarkType, string Mode, String AuditID);
        [OperationContract]
        BMMGetDBGFDNameGraph[] BMMGetFormatDetailsNameGraph(string BookMarkType);

        [OperationContract]
        BMMGetDBGFDImage[] BMMGetFormatDetailsImage(string BookMarkID, string BookMarkType, string Mode, String AuditID);
        [OperationContract]
        BMMGetDBGFDNameImage[] BMMGetFormatDetailsNameImage(string BookMarkType);

        [OperationContract]
        BMMGetDBGFDTable[] BMMGetFormatDetailsTable(string BookMarkID, string BookMarkType, string Mode, String AuditID);
        [OperationContract]
        BMMGetDBGFDNameTable[] BMMGetFormatDetailsNameTable(string BookMarkType);

        [OperationContract]
        BMMGetDBGFDText[] BMMGetFormatDetailsText(string BookMarkID, string BookMarkType, string Mode, String AuditID);
        [OperationContract]
        BMMGetDBGFDNameText[] BMMGetFormatDetailsNameText(string BookMarkType);

        [OperationContract]
        BMMGetDDBGFD[] BMMGetDefaultFormatDetails(string BookMarkType);
        [OperationContract]
        BMMGetDDBGFDGraph[] BMMGetDefaultFormatDetailsGraph(string BookMarkType);
        [OperationContract]
        BMMGetDDBGFDImage[] BMMGetDefaultFormatDetailsImage(string BookMarkType);
        [OperationContract]
        BMMGetDDBGFDTable[] BMMGetDefaultFormatDetailsTable(string BookMarkType);
        [OperationContract]
        BMMGetDDBGFDText[] BMMGetDefaultFormatDetailsText(string BookMarkType);
        //names..
        [OperationContract]
        BMMGetDDBGFDName[] BMMGetDefaultFormatDetailsName(string BookMarkType);
        [OperationContract]
        BMMGetDDBGFDNameGraph[] BMMGetDefaultFormatDetailsNameGraph(string BookMarkType);
        [OperationContract]
        BMMGetDDBGFDNameImage[] BMMGetDefaultFormatDetailsNameImage(string BookMarkType);
        [OperationContract]
        BMMGetDDBGFDNameTable[] BMMGetDefaultFormatDetailsNameTable(string BookMarkType);
        [OperationContract]
        BMMGetDDBGFDNameText[] BMMGetDefaultFormatDetailsNameText(string BookMarkType);


        /// <summary>
        /// Each kind saves through its own method typed to its own detail array, so adding a format
        /// kind means adding a save method, get methods and their data contracts together.
        /// </summary>
        [OperationContract]
        bool BMMSaveGraph(BMMGetDBGFDGraph[] BMMdt,string Default, string EntityID, string BookMarkId);

        [OperationContract]
        bool BMMSaveImage(BMMGetDBGFDImage[] BMMdt, string Default, string EntityID, string BookMarkId);

        [OperationContract]
        bool BMMSaveTable(BMMGetDBGFDTable[] BMMdt, string Default, string EntityID, string BookMarkId);

        [OperationContract]
        bool BMMSaveText(BMMGetDBGFDText[] BMMdt, string Default, string EntityID, string BookMarkId);





        /// <summary>
        /// These _Checker saves take the same arguments as the plain saves above, so a caller
        /// chooses the path by which method it calls rather than by a flag.
        /// </summary>
        [OperationContract]
        bool BMMSaveGraph_Checker(BMMGetDBGFDGraph[] BMMdt, string Default, string EntityID, string BookMarkId);

        [OperationContract]
        bool BMMSaveImage_Checker(BMMGetDBGFDImage[] BMMdt, string Default, string EntityID, string BookMarkId);

        [OperationContract]
        bool BMMSaveTable_Checker(BMMGetDBGFDTable[] BMMdt, string Default, string EntityID, string BookMarkId);

        [OperationContract]
        bool BMMSaveText_Checker(BMMGetDBGFDText[] BMMdt, string Default, string EntityID, string BookMarkId);


        /// <summary>
        /// Verify takes a Mode argument while Reject does not; no operation declares a
        /// FaultContract, so the bool result is the only typed outcome a client sees.
        /// </summary>
        [OperationContract]
        bool VerifyBookMarkData(string BookMarkID, string VerifyUserName, string Mode, string VErifyComment);
        [OperationContract]
        bool RejectBookMarkData(string BookMarkID, string RejectUserName, string RejectComment);



        #endregion


    }
}
