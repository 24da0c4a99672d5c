/*
 * Exposes the spreads view as a service contract. Each method forwards to one DB_SpreadsView
 * instance and turns the returned DataTable into an array of the matching data-contract type with
 * the ToList extension. Any failure is rethrown as a FaultException holding the innermost
 * exception's message.
 */
namespace PelroRio.Services.SpreadsView
{

    #region using directives

    using Finiqsvc = PelroRio.Services;
    using PELRORIO = PelroRio.Services;
    using dc = PelroRio.Services.SpreadsView;
    using dccommon = PelroRio.Services.Common;
    using ogc = System.Collections.Generic;

    using ops = System.ServiceModel.OperationContractAttribute;
    using sc = System.ComponentModel;
    using sca = System.ComponentModel.DesignerAttribute;
    using scl = System.ComponentModel.EditorAttribute;
    using scm = System.ComponentModel.TypeConverterAttribute;
    using sqg = System.Linq;
    using ssm = System.ServiceModel;
    using ssms = System.ServiceModel.ServiceHostingEnvironment;
    using ssr = System.Runtime.Serialization;
    using ssrj = System.Runtime.Serialization.Json;
    using sx = System.Xml;
    using sxs = System.Xml.Serialization;
    using PelroRio.DataContracts.SpreadsView;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using System.Data;
    using System;
    using PelroRio.Services.SpreadsView.DB_Provider;

    #endregion using directives
    public class SpreadsView : ISpreadsView
    {
        /// <summary>
        /// Created along with the service object and shared by all of its calls. The provider
        /// itself takes a new database accessor for every query.
        /// </summary>
        DB_SpreadsView oDB = new DB_SpreadsView();
             
        /// <summary>
        /// The filters object is passed through untouched. DB_SpreadsView.DisplayGridData decides
        /// how ALL values and null members are treated.
        /// </summary>
        DataGridResultDetailsDTO[] ISpreadsView.DisplayGridData(DataGridFilters DataGridFilters)
        {
            try
            {
                DataTable dt = oDB.DisplayGridData(DataGridFilters);
                return dt.ToList<DataGridResultDetailsDTO>().ToArray();

            }
            catch (Exception ex)
            {
                // GetBaseException exposes only the innermost error text, such as the SQL message.
                // The original exception object and its stack trace remain on the server.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }

        }

        SourceSystemDC[] ISpreadsView.Get_SourceSystem(string EntityId)
        {
            try
            {
                DataTable dt = oDB.DB_Get_SourceSystem(EntityId);
                return dt.ToList<SourceSystemDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no entity argument, so every caller receives the same product list.
        /// </summary>
        ProductDC[] ISpreadsView.Get_Product()
        {
            try
            {
                DataTable dt = oDB.DB_Get_Product();
                return dt.ToList<ProductDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The segment list comes from spread rows already stored for the entity, not from a
        /// separate master table.
        /// </summary>
        CustomerSegmentDC[] ISpreadsView.Get_CustomerSegment(string EntityID)
        {
            try
            {
                DataTable dt = oDB.DB_Get_CustomerSegment(EntityID);
                return dt.ToList<CustomerSegmentDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
