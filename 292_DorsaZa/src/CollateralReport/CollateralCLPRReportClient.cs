namespace DorsaZa.CollateralReport
{
    using ServiceModel = System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CollateralCLPRReportClient : ServiceModel.ClientBase<ICollateralCLPRReport>, ICollateralCLPRReport
    {
        public GetEntity_DTO[] DB_Get_Entity(string strUserID)
        {
            return base.Channel.DB_Get_Entity(strUserID);
        }
        
        public System.Threading.Tasks.Task<GetEntity_DTO[]> DB_Get_EntityAsync(string strUserID)
        {
            return base.Channel.DB_Get_EntityAsync(strUserID);
        }
        
        public Get_Collateral_ShortFall_DTO[] Get_Collateral_ShortFall(string strUserID, string strLiquidYN)
        {
            return base.Channel.Get_Collateral_ShortFall(strUserID, strLiquidYN);
        }
        
        public System.Threading.Tasks.Task<Get_Collateral_ShortFall_DTO[]> Get_Collateral_ShortFallAsync(string strUserID, string strLiquidYN)
        {
            return base.Channel.Get_Collateral_ShortFallAsync(strUserID, strLiquidYN);
        }
        
        public Get_Customer_Loan_Collateral_Position_Details_DTO[] Get_Customer_Loan_Collateral_From_CreditMaster(string strUserID, string strLiquidYN)
        {
            return base.Channel.Get_Customer_Loan_Collateral_From_CreditMaster(strUserID, strLiquidYN);
        }
        
        public System.Threading.Tasks.Task<Get_Customer_Loan_Collateral_Position_Details_DTO[]> Get_Customer_Loan_Collateral_From_CreditMasterAsync(string strUserID, string strLiquidYN)
        {
            return base.Channel.Get_Customer_Loan_Collateral_From_CreditMasterAsync(strUserID, strLiquidYN);
        }
        
        public Get_Exposure_Initial_facility_AvaliableLimit_DTO[] Get_Exposure_Initial_facility_AvaliableLimit(string strUserID, string strLiquidYN)
        {
            return base.Channel.Get_Exposure_Initial_facility_AvaliableLimit(strUserID, strLiquidYN);
        }
        
        public System.Threading.Tasks.Task<Get_Exposure_Initial_facility_AvaliableLimit_DTO[]> Get_Exposure_Initial_facility_AvaliableLimitAsync(string strUserID, string strLiquidYN)
        {
            return base.Channel.Get_Exposure_Initial_facility_AvaliableLimitAsync(strUserID, strLiquidYN);
        }
        
        public Get_Exposure_HKDEqvAmt_DTO[] Get_Exposure_HKDEqvAmt(string strUserID, string strPositiveNegative)
        {
            return base.Channel.Get_Exposure_HKDEqvAmt(strUserID, strPositiveNegative);
        }
        
        public System.Threading.Tasks.Task<Get_Exposure_HKDEqvAmt_DTO[]> Get_Exposure_HKDEqvAmtAsync(string strUserID, string strPositiveNegative)
        {
            return base.Channel.Get_Exposure_HKDEqvAmtAsync(strUserID, strPositiveNegative);
        }
        
        public Get_ReportSource_CreditSummary_DTO[] Get_ReportSource_CreditSummary(string strUserID)
        {
            return base.Channel.Get_ReportSource_CreditSummary(strUserID);
        }
        
        public System.Threading.Tasks.Task<Get_ReportSource_CreditSummary_DTO[]> Get_ReportSource_CreditSummaryAsync(string strUserID)
        {
            return base.Channel.Get_ReportSource_CreditSummaryAsync(strUserID);
        }
        
        public Get_ReportSource_CreditSummary1_DTO[] Get_ReportSource_CreditSummary1(string strUserID)
        {
            return base.Channel.Get_ReportSource_CreditSummary1(strUserID);
        }
        
        public System.Threading.Tasks.Task<Get_ReportSource_CreditSummary1_DTO[]> Get_ReportSource_CreditSummary1Async(string strUserID)
        {
            return base.Channel.Get_ReportSource_CreditSummary1Async(strUserID);
        }
        
        public Get_ReportSource_CreditSummary2_DTO[] Get_ReportSource_CreditSummary2(string strUserID)
        {
            return base.Channel.Get_ReportSource_CreditSummary2(strUserID);
        }
        
        public System.Threading.Tasks.Task<Get_ReportSource_CreditSummary2_DTO[]> Get_ReportSource_CreditSummary2Async(string strUserID)
        {
            return base.Channel.Get_ReportSource_CreditSummary2Async(strUserID);
        }
        
        public Get_ReportSource_CreditSummary3_DTO[] Get_ReportSource_CreditSummary3(string strUserID)
        {
            return base.Channel.Get_ReportSource_CreditSummary3(strUserID);
        }
        
        public System.Threading.Tasks.Task<Get_ReportSource_CreditSummary3_DTO[]> Get_ReportSource_CreditSummary3Async(string strUserID)
        {
            return base.Channel.Get_ReportSource_CreditSummary3Async(strUserID);
        }
        
        public Get_Limit_Utilization_Exposure_DTO[] Get_Limit_Utilization_Exposure(string strUserID)
        {
            return base.Channel.Get_Limit_Utilization_Exposure(strUserID);
        }
        
        public System.Threading.Tasks.Task<Get_Limit_Utilization_Exposure_DTO[]> Get_Limit_Utilization_ExposureAsync(string strUserID)
        {
            return base.Channel.Get_Limit_Utilization_ExposureAsync(strUserID);
        }
        
        public Get_Limit_Utilization_Exposure_DTO[] Get_Limit_Utilization_Exposure_NonLiq(string strUserID)
        {
            return base.Channel.Get_Limit_Utilization_Exposure_NonLiq(strUserID);
        }
        
        public System.Threading.Tasks.Task<Get_Limit_Utilization_Exposure_DTO[]> Get_Limit_Utilization_Exposure_NonLiqAsync(string strUserID)
        {
            return base.Channel.Get_Limit_Utilization_Exposure_NonLiqAsync(strUserID);
        }
        
        public Get_Liquid_Collateral_PortFolio_DTO[] Get_Liquid_Collateral_PortFolio(string strUserID)
        {
            return base.Channel.Get_Liquid_Collateral_PortFolio(strUserID);
        }
        
        public System.Threading.Tasks.Task<Get_Liquid_Collateral_PortFolio_DTO[]> Get_Liquid_Collateral_PortFolioAsync(string strUserID)
        {
            return base.Channel.Get_Liquid_Collateral_PortFolioAsync(strUserID);
        }
        
        public Get_Non_liquid_Collateral_Portfolio_Life_Insurance_DTO[] Get_Non_liquid_Collateral_Portfolio_Life_Insurance(string strUserID)
        {
            return base.Channel.Get_Non_liquid_Collateral_Portfolio_Life_Insurance(strUserID);
        }
        
        public System.Threading.Tasks.Task<Get_Non_liquid_Collateral_Portfolio_Life_Insurance_DTO[]> Get_Non_liquid_Collateral_Portfolio_Life_InsuranceAsync(string strUserID)
        {
            return base.Channel.Get_Non_liquid_Collateral_Portfolio_Life_InsuranceAsync(strUserID);
        }
        
        public Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance_DTO[] Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance(string strUserID)
        {
            return base.Channel.Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance(strUserID);
        }
        
        public System.Threading.Tasks.Task<Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance_DTO[]> Get_Non_Liquid_Collateral_portfolioi_less_life_InsuranceAsync(string strUserID)
        {
            return base.Channel.Get_Non_Liquid_Collateral_portfolioi_less_life_InsuranceAsync(strUserID);
        }
        
        public Get_Earmark_of_loanable_collateral_DTO[] Get_Earmark_of_loanable_collateral(string strUserID)
        {
            return base.Channel.Get_Earmark_of_loanable_collateral(strUserID);
        }
        
        public System.Threading.Tasks.Task<Get_Earmark_of_loanable_collateral_DTO[]> Get_Earmark_of_loanable_collateralAsync(string strUserID)
        {
            return base.Channel.Get_Earmark_of_loanable_collateralAsync(strUserID);
        }
        
        public Get_ShortFallUnits_DTO[] Get_ShowShortfallUnit(string strUserID)
        {
            return base.Channel.Get_ShowShortfallUnit(strUserID);
        }
        
        public System.Threading.Tasks.Task<Get_ShortFallUnits_DTO[]> Get_ShowShortfallUnitAsync(string strUserID)
        {
            return base.Channel.Get_ShowShortfallUnitAsync(strUserID);
        }
        
        public Get_checkInterfaceDetails_DTO[] Get_checkInterfaceDetails(string strUserID)
        {
            return base.Channel.Get_checkInterfaceDetails(strUserID);
        }
        
        public System.Threading.Tasks.Task<Get_checkInterfaceDetails_DTO[]> Get_checkInterfaceDetailsAsync(string strUserID)
        {
            return base.Channel.Get_checkInterfaceDetailsAsync(strUserID);
        }
        
        public Get_Available_Loanable_Value_DTO[] Get_Available_Loanable_Value(string grpID, string Liq_totaValAfterConcRule, string NonLiq_totaValAfterConcRule, string LimUti_TotallimitMargin, string LimUti_TotallimitMargin_NonLiq, string LiqEarmarkAmount, string NonLiqEarmarkAmount)
        {
            return base.Channel.Get_Available_Loanable_Value(grpID, Liq_totaValAfterConcRule, NonLiq_totaValAfterConcRule, LimUti_TotallimitMargin, LimUti_TotallimitMargin_NonLiq, LiqEarmarkAmount, NonLiqEarmarkAmount);
        }
        
        public System.Threading.Tasks.Task<Get_Available_Loanable_Value_DTO[]> Get_Available_Loanable_ValueAsync(string grpID, string Liq_totaValAfterConcRule, string NonLiq_totaValAfterConcRule, string LimUti_TotallimitMargin, string LimUti_TotallimitMargin_NonLiq, string LiqEarmarkAmount, string NonLiqEarmarkAmount)
        {
            return base.Channel.Get_Available_Loanable_ValueAsync(grpID, Liq_totaValAfterConcRule, NonLiq_totaValAfterConcRule, LimUti_TotallimitMargin, LimUti_TotallimitMargin_NonLiq, LiqEarmarkAmount, NonLiqEarmarkAmount);
        }
        
        public Get_ReportSource_DTO[] Get_ReportSource(string grpID, string iEntityId)
        {
            return base.Channel.Get_ReportSource(grpID, iEntityId);
        }
        
        public System.Threading.Tasks.Task<Get_ReportSource_DTO[]> Get_ReportSourceAsync(string grpID, string iEntityId)
        {
            return base.Channel.Get_ReportSourceAsync(grpID, iEntityId);
        }
        
        public PledgedUnpledgedDetails[] Get_PledgedUnpledgedDetails(string CustID, string DealStatus)
        {
            return base.Channel.Get_PledgedUnpledgedDetails(CustID, DealStatus);
        }
        
        public System.Threading.Tasks.Task<PledgedUnpledgedDetails[]> Get_PledgedUnpledgedDetailsAsync(string CustID, string DealStatus)
        {
            return base.Channel.Get_PledgedUnpledgedDetailsAsync(CustID, DealStatus);
        }
    }
}
