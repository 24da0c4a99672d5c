/*
 * Declares the WCF operations behind a cascading selection and its edits. Clients call the lists
 * in order, each taking the choices made so far: session, product type, direction, message type,
 * then sub-type. The same values later select the data dictionary, alias names and saves, while
 * getColumnNames takes a single function or table name with a view_type.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace PelroRio.Service.Service_ConfigurableFIX
{
    [ServiceContract]
    public interface IService_ConfigurableFIX
    {
        [OperationContract]
        DropDownSessionCode[] FillDropDownSessionCode();

        [OperationContract]
        DropDownProductType[] FillDropDownProductType(long ID);

        [OperationContract]
        DropDownDirection[] FillDropDownDirection(long ID, string ProductType);

        [OperationContract]
        DropDownMessageType[] FillDropDownMessageType(long ID, string ProductType, string Direction);

        [OperationContract]
        DropDownMessageSubType[] FillDropDownMessageSubType(long ID, string ProductType, string Direction, string MsgType);

        [OperationContract]
        DataDictionary[] getDataDictionary(long ID, string productType, string Direction, string msgType, string msgsubtype);

        [OperationContract]
        bool save_modifiedDataDictionary(string Modified_Data, long ID, string ProductType, string Direction, string msgType, string msgsubtype);

        /// <summary>
        /// Unlike the other selector-based operations, ID is a string here and MessageType comes
        /// before Direction.
        /// </summary>
        [OperationContract]
        bool save_modifiedXSD(string XSD_Data, string TagNo, string TagName, string ID, string ProductType, string MessageType, string Direction, string MsgSubType);

        /// <summary>
        /// Returns null rather than an empty list when no names are found or view_type is not
        /// recognised.
        /// </summary>
        [OperationContract]
        List<string> getAliasNames(long ID, string productType, string Direction, string msgType, string msgsubtype, string view_type);

        [OperationContract]
        ColumnNames[] getColumnNames(string FunctionName, string view_type);
        
    }
}
