/*
 * Declares the WCF contract for channel-product relations: lookup lists for channel, product,
 * sub-product, product acronym and purpose code, then insert, update, delete, duplicate check and
 * grid reads of ChannelProductColumns records. The lookups cascade, since the sub-product list
 * takes a product and the acronym list takes both, so a caller fills them in that order.
 */
namespace PelroRio.Services.Static.ChannelProductRelation {
    using System.ServiceModel;
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IChannelProductMap {
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.ChannelProductRelation.DataValue[] DB_GetChannelAcrynm();
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.ChannelProductRelation.DataValue[] DB_Getproduct();
        
        /// <summary>
        /// Needs a product chosen from DB_Getproduct.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.ChannelProductRelation.DataValue[] DB_Getsubproduct(string Product);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.ChannelProductRelation.DataValue[] DB_Getproductacrynm(string Product, string Subproduct);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool DB_insertrecord(PelroRio.DataContracts.Static.ChannelProductRelation.ChannelProductColumns ChannelProduct);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool DB_updaterecord(PelroRio.DataContracts.Static.ChannelProductRelation.ChannelProductColumns ChannelProduct);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.ChannelProductRelation.ChannelProductColumns[] DB_fillgrid();
        
        [System.ServiceModel.OperationContractAttribute()]
        bool DB_delete(string Code);
        
        /// <summary>
        /// Check is an unnamed int that selects a variant. The same int parameter appears on
        /// DB_updateactive.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.ChannelProductRelation.ChannelProductColumns[] DB_duplicheck(PelroRio.DataContracts.Static.ChannelProductRelation.ChannelProductColumns ChannelProduct, int Check);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool DB_updateactive(PelroRio.DataContracts.Static.ChannelProductRelation.ChannelProductColumns ChannelProduct, int Check);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.ChannelProductRelation.DataValue[] DB_Getpurposecode(string Side);
        
        /// <summary>
        /// Reads records by a code string, the same kind of key that DB_delete takes.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.ChannelProductRelation.ChannelProductColumns[] DB_fillgrid_edit(string strcode);
    }
}
