namespace PelroRio.Services.DCI.WR_STATIC {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetAllDefaultPersonalSettingsInfoCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetAllDefaultPersonalSettingsInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetBookDetailsCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetBookDetailsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetCustomerGroupNameCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetCustomerGroupNameCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetCustomerProductSubscriptionCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetCustomerProductSubscriptionCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetCustomerResidentFlagCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetCustomerResidentFlagCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetCustomerSSICompletedEventHandler(object sender, PELRORIO_WEBMTD_GetCustomerSSICompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetCustomerSSI_For_DCDCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetCustomerSSI_For_DCDCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetDealingRMCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetDealingRMCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetDealingRMDetailsCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetDealingRMDetailsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetDefault_Book_and_RMCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetDefault_Book_and_RMCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetOptionCutCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetOptionCutCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetPersonalSettingsCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetPersonalSettingsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetRMDetailsCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetRMDetailsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetRMDetails_NewCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetRMDetails_NewCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetRMNameCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetRMNameCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetTaxDetailsCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetTaxDetailsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetTaxUnderlyingTypesCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetTaxUnderlyingTypesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetTenorListByProductCodeCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetTenorListByProductCodeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetTenorListCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetTenorListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetTradableValueDaysListCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetTradableValueDaysListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetTradableValueDaysList_DCXCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetTradableValueDaysList_DCXCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetValueDaysListCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetValueDaysListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_Get_CounterpartyCompletedEventHandler(object sender, PELRORIO_WEBMTD_Get_CounterpartyCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_Get_Mapped_Customer_Name_From_RMCompletedEventHandler(object sender, PELRORIO_WEBMTD_Get_Mapped_Customer_Name_From_RMCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_Get_NLRC_RMDetailsCompletedEventHandler(object sender, PELRORIO_WEBMTD_Get_NLRC_RMDetailsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_ISCUstomerMappedtORMCompletedEventHandler(object sender, PELRORIO_WEBMTD_ISCUstomerMappedtORMCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PelroRio_Validate_PersonalSettingsCompletedEventHandler(object sender, PelroRio_Validate_PersonalSettingsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void PelroRio_WEBMTD_GetTopLRCCustomerCompletedEventHandler(object sender, PelroRio_WEBMTD_GetTopLRCCustomerCompletedEventArgs e);
}

namespace PelroRio.Services.DCI.WR_VALIDATOR {
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void IsValidRequestHeaderCompletedEventHandler(object sender, IsValidRequestHeaderCompletedEventArgs e);
}
