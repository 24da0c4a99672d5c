/*
 * Serves collateral and credit report queries as a WCF service behind ICollateralCLPRReport. Each
 * public method hands its arguments to the matching method of the DB_Functions object built in the
 * constructor and gets back a DataTable. It then turns the rows into an array of a data-contract
 * DTO through the ToList<T> extension. A null table yields a null array. Any exception is reduced
 * to its innermost message and rethrown as a FaultException. The methods share only ObjDB and need
 * no call order; Get_PledgedUnpledgedDetails also filters its rows in memory by deal status.
 */
using System; 
using System.Linq; 
using System.ServiceModel; 
using System.Data; 
using PelroRio.NDLib.Core.ExtendedMethods; 
using PelroRio.Service.CollateralCLPRReport; 
using PelroRio.Service.CollateralCLPRReport.DataContract; 


namespace PelroRio.Service.CollateralCLPRReport 
{ 
    public class CollCLPRReport : ICollateralCLPRReport 
    { 
         
        /// <summary>
        /// Data-access object used by every method of this service instance; it is assigned once in
        /// the constructor and not replaced afterwards.
        /// </summary>
        Class.DB_Functions  ObjDB; 
       public CollCLPRReport() 
        { 
            // Creating it here means every operation on the same instance shares one DB_Functions
            // object and never sees a null ObjDB.
            ObjDB = new Class.DB_Functions(); 
        } 
        /// <summary>
        /// Returns the entity rows the data layer yields for strUserID as GetEntity_DTO items. A
        /// null table gives null rather than an empty array, so callers must test for null before
        /// reading Length.
        /// </summary>
        public GetEntity_DTO[] DB_Get_Entity(string strUserID) 
        { 
            
             DataTable ObjDT = new DataTable();  
           
            try 
            { 
                ObjDT = ObjDB.DB_Get_Entity(strUserID); 
                // Only a null table is treated specially here; a table with zero rows goes on to
                // ToList like any other.
                if (ObjDT != null) 
                return ObjDT.ToList<GetEntity_DTO>().ToArray(); 
                else 
                return null; 
                  
            } 
            catch (Exception ex) 
            { 
                // GetBaseException follows InnerException down to the innermost exception, so a
                // wrapped database error surfaces with its own message. Wrapping it in
                // FaultException lets WCF pass that text to the client as a SOAP fault instead of
                // a generic one.
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// strLiquidYN is forwarded unchanged; the data layer decides how it narrows the rows, and
        /// this method does not check its value.
        /// </summary>
        public Get_Customer_Loan_Collateral_Position_Details_DTO[] Get_Customer_Loan_Collateral_From_CreditMaster(string strUserID, string strLiquidYN) 
        { 
            
             DataTable ObjDT = new DataTable();  
            try 
            { 
                // Returned rows map onto the position DTO, whose cap, loanable, earmark and
                // shortfall values all arrive as strings.
                ObjDT = ObjDB.Get_Customer_Loan_Collateral_From_CreditMaster(strUserID, strLiquidYN); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_Customer_Loan_Collateral_Position_Details_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 

        /// <summary>
        /// Same pass-through pattern with the liquid flag; each row maps to the days, date and
        /// status of a shortfall.
        /// </summary>
        public Get_Collateral_ShortFall_DTO[] Get_Collateral_ShortFall(string strUserID, string strLiquidYN) 
        { 
             
            DataTable ObjDT = new DataTable();  
            
            try 
            { 
                ObjDT = ObjDB.Get_Collateral_ShortFall(strUserID, strLiquidYN); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_Collateral_ShortFall_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// Rows become Get_Exposure_Initial_facility_AvaliableLimit_DTO, which carries only the EP
        /// and AL members.
        /// </summary>
        public Get_Exposure_Initial_facility_AvaliableLimit_DTO[] Get_Exposure_Initial_facility_AvaliableLimit(string strUserID, string strLiquidYN) 
        { 
             
            DataTable ObjDT = new DataTable();  
            
            try 
            { 
                ObjDT = ObjDB.Get_Exposure_Initial_facility_AvaliableLimit(strUserID, strLiquidYN); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_Exposure_Initial_facility_AvaliableLimit_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        
        /// <summary>
        /// strPositiveNegative is forwarded as given with no check here, so any split of amounts by
        /// sign happens in the data layer.
        /// </summary>
        public Get_Exposure_HKDEqvAmt_DTO[] Get_Exposure_HKDEqvAmt(string strUserID, string strPositiveNegative) 
        { 
            
             DataTable ObjDT = new DataTable();  
            
            try 
            { 
                ObjDT = ObjDB.Get_Exposure_HKDEqvAmt(strUserID, strPositiveNegative); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_Exposure_HKDEqvAmt_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 

        /// <summary>
        /// The four CreditSummary operations differ only in which data-layer query they call and
        /// which DTO they fill; this one fills the facility-level DTO with limit, exposure and
        /// collateral columns.
        /// </summary>
        public Get_ReportSource_CreditSummary_DTO[] Get_ReportSource_CreditSummary(string strUserID) 
        { 
            
             DataTable ObjDT = new DataTable(); 
            
            try 
            { 
                ObjDT = ObjDB.Get_ReportSource_CreditSummary(strUserID); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_ReportSource_CreditSummary_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// Fills the collateral position DTO that has the same members as
        /// Get_Customer_Loan_Collateral_Position_Details_DTO, but in a different wire order.
        /// </summary>
        public Get_ReportSource_CreditSummary1_DTO[] Get_ReportSource_CreditSummary1(string strUserID) 
        { 
            
             DataTable ObjDT = new DataTable();  
            
            try 
            { 
                ObjDT = ObjDB.Get_ReportSource_CreditSummary1(strUserID); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_ReportSource_CreditSummary1_DTO>().ToArray(); 
                else 
                return null;
            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
       
        /// <summary>
        /// Same pattern, with rows mapped onto Get_ReportSource_CreditSummary2_DTO.
        /// </summary>
        public Get_ReportSource_CreditSummary2_DTO[] Get_ReportSource_CreditSummary2(string strUserID) 
        { 
            
             DataTable ObjDT = new DataTable();  

            try 
            { 
                ObjDT = ObjDB.Get_ReportSource_CreditSummary2(strUserID); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_ReportSource_CreditSummary2_DTO>().ToArray(); 
                else 
                return null;
            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// Same pattern, with rows mapped onto Get_ReportSource_CreditSummary3_DTO.
        /// </summary>
        public Get_ReportSource_CreditSummary3_DTO[] Get_ReportSource_CreditSummary3(string strUserID) 
        { 
            
             DataTable ObjDT = new DataTable();  
            
            try 
            { 
                ObjDT = ObjDB.Get_ReportSource_CreditSummary3(strUserID); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_ReportSource_CreditSummary3_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// Liquid counterpart of the _NonLiq operation below; both are keyed only by strUserID.
        /// </summary>
        public Get_Limit_Utilization_Exposure_DTO[] Get_Limit_Utilization_Exposure(string strUserID) 
        { 
            
             DataTable ObjDT = new DataTable();  
            
            try 
            { 
                ObjDT = ObjDB.Get_Limit_Utilization_Exposure(strUserID); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_Limit_Utilization_Exposure_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// Shares Get_Limit_Utilization_Exposure_DTO with the operation above, so the non-liquid
        /// query must return columns that fit the same contract type.
        /// </summary>
        public Get_Limit_Utilization_Exposure_DTO[] Get_Limit_Utilization_Exposure_NonLiq(string strUserID) 
        { 
            
             DataTable ObjDT = new DataTable();  
            
            try 
            { 
                ObjDT = ObjDB.Get_Limit_Utilization_Exposure_NonLiq(strUserID); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_Limit_Utilization_Exposure_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// Returns the liquid collateral portfolio rows for strUserID.
        /// </summary>
        public Get_Liquid_Collateral_PortFolio_DTO[] Get_Liquid_Collateral_PortFolio(string strUserID) 
        { 
            
             DataTable ObjDT = new DataTable();

            try 
            { 
                ObjDT = ObjDB.Get_Liquid_Collateral_PortFolio(strUserID); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_Liquid_Collateral_PortFolio_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// Life insurance portfolio rows map onto their own DTO type.
        /// </summary>
        public Get_Non_liquid_Collateral_Portfolio_Life_Insurance_DTO[] Get_Non_liquid_Collateral_Portfolio_Life_Insurance(string strUserID) 
        { 
            
             DataTable ObjDT = new DataTable();  
            
            try 
            { 
                ObjDT = ObjDB.Get_Non_liquid_Collateral_Portfolio_Life_Insurance(strUserID); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_Non_liquid_Collateral_Portfolio_Life_Insurance_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// Non-liquid portfolio without life insurance; the data-layer method and DTO spellings are
        /// used as they stand.
        /// </summary>
        public Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance_DTO[] Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance(string strUserID) 
        { 
            
             DataTable ObjDT = new DataTable();  
            
            try 
            { 
                 ObjDT = ObjDB.Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance(strUserID); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// Earmark rows for strUserID map onto Get_Earmark_of_loanable_collateral_DTO.
        /// </summary>
        public Get_Earmark_of_loanable_collateral_DTO[] Get_Earmark_of_loanable_collateral(string strUserID) 
        { 
            
             DataTable ObjDT = new DataTable();  
            
            try 
            { 
                ObjDT = ObjDB.Get_Earmark_of_loanable_collateral(strUserID); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_Earmark_of_loanable_collateral_DTO>().ToArray(); 
                else 
                return null;
            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// Keyed by a group ID rather than a user ID; rows map to Get_ShortFallUnits_DTO.
        /// </summary>
        public Get_ShortFallUnits_DTO[] Get_ShowShortfallUnit(string strGrpID) 
        { 
            
             DataTable ObjDT = new DataTable();  
            
            try 
            { 
                ObjDT = ObjDB.Get_ShowShortfallUnit(strGrpID); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_ShortFallUnits_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// Rows map onto Get_checkInterfaceDetails_DTO, which has only the ENTITY_ID and
        /// ENTITY_NAME members.
        /// </summary>
        public Get_checkInterfaceDetails_DTO[] Get_checkInterfaceDetails(string strUserID) 
        { 
            
             DataTable ObjDT = new DataTable(); 
            
            try 
            { 
               ObjDT = ObjDB.Get_checkInterfaceDetails(); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_checkInterfaceDetails_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// grpID and iEntityId are both strings and reach the data layer unchanged.
        /// </summary>
        public Get_ReportSource_DTO[] Get_ReportSource(string grpID, string iEntityId) 
        { 
            
             DataTable ObjDT = new DataTable();  
            
            try 
            { 
                ObjDT = ObjDB.Get_ReportSource(grpID, iEntityId);

                if (ObjDT != null) 
                return ObjDT.ToList<Get_ReportSource_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
        /// <summary>
        /// All six amounts arrive as strings and are forwarded unparsed, so number formats are not
        /// checked here and any conversion happens in the data layer.
        /// </summary>
        public Get_Available_Loanable_Value_DTO[] Get_Available_Loanable_Value(string grpID, string Liq_totaValAfterConcRule, string NonLiq_totaValAfterConcRule, string LimUti_TotallimitMargin, string LimUti_TotallimitMargin_NonLiq, string LiqEarmarkAmount, string NonLiqEarmarkAmount) 
        { 
             
            DataTable ObjDT = new DataTable(); 
            
            try 
            { 
                ObjDT = ObjDB.Get_Available_Loanable_Value(grpID, Liq_totaValAfterConcRule, NonLiq_totaValAfterConcRule, LimUti_TotallimitMargin, LimUti_TotallimitMargin_NonLiq, LiqEarmarkAmount, NonLiqEarmarkAmount); 
                if (ObjDT != null) 
                return ObjDT.ToList<Get_Available_Loanable_Value_DTO>().ToArray(); 
                else 
                return null;

            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
       
        /// <summary>
        /// Only CustID reaches the database; DealStatus is applied afterwards, in memory, to the
        /// full result.
        /// </summary>
        public PledgedUnpledgedDetails[] Get_PledgedUnpledgedDetails(string CustID, string DealStatus) 
        { 
            
             DataTable ObjDT = new DataTable();

            try 
            { 
                ObjDT = ObjDB.Get_PledgedUnpledgedDetails(CustID);

                // An empty table is treated like a null one and returns null, so the filter below
                // always starts from at least one row.
                if (ObjDT != null && ObjDT.Rows.Count > 0)
                {
                    try
                    {
                        // CopyToDataTable throws InvalidOperationException when no row matches,
                        // and Field<string> throws if the DealStatus column is absent. The inner
                        // catch turns both into a null return instead of a fault. The string
                        // comparison is exact and case-sensitive, so "Pledged" does not match
                        // "PLEDGED". A row whose DealStatus is DBNull matches only when the
                        // DealStatus argument is null.
                        DataTable dFilter = ObjDT.AsEnumerable().Where(row => row.Field<string>("DealStatus") == DealStatus).CopyToDataTable();
                        return  dFilter.ToList<PledgedUnpledgedDetails>().ToArray();

                    }
                    catch
                    {
                        return null ;
                    }
                }
                else
                    return null;


            } 
            catch (Exception ex) 
            { 
                throw new FaultException(ex.GetBaseException().Message); 
            } 
        } 
    } 
}
