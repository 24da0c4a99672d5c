/*
 * Declares the read-write settings a customer picker is configured with: enum filters, text
 * filters, identifiers and boolean display switches. CustomerPickerParamsConverter turns
 * properties of these names into a 24-field comma-separated string in a fixed order, and parses
 * that string back.
 */
using PelroRio.DataContracts.Enums.CustomerPicker;

namespace PelroRio.DataContracts.CustomerPicker
{
	public interface ICustomerPickerAttributes
	{

		bool ShowOnlyCollateralPoolCustomers { get; set; }

		EN_ActivationFilter Deactivated { get; set; }

		int Entity_Id { get; set; }

		string Produt_Filter { get; set; }

		EN_Customer_Or_Account_Filter CA_Filter { get; set; }

		EN_Customer_Filter Customer_Filter { get; set; }

		string Customer_ID { get; set; }

		string Customer_Name { get; set; }

		string Login_Id { get; set; }

		string RM_Name { get; set; }

		EN_Customer_Type Customer_Type { get; set; }

		EN_Account_Type Account_Type { get; set; }

		EN_Banking_Type_Filter Banking_Type_Filter { get; set; }

		bool ShowCounterpartyCode { get; set; }

		EN_Unverified_Filter Unverified { get; set; }

		bool UseLimitStatusIndicatorForCustomer { get; set; }

		bool UseCounterPartyFilter { get; set; }

		string CounterPartyFilter { get; set; }

		bool ShowOnlyPrimaryPool { get; set; }

		bool ShowCustomerHavingAtleastOnePool { get; set; }

		/// <summary>
		/// The converter's comma-separated text has no field for this value.
		/// </summary>
		string SearchedCustomerNameFragment { get; set; }

		bool ExcludeCustomerInterfaceDefaultCustGroup { get; set; }

		bool AutoPickIfSearchCriteriaMatchesSingleCustomer { get; set; }

		string AccountHolderIDFilter { get; set; }

		bool SSICheck { get; set; }

        /// <summary>
        /// This is the only array-valued setting; like IncludeChildCustomers, it has no field in
        /// the converter's text.
        /// </summary>
        string[] ParentCompanyIDFilter { get; set; }
        bool IncludeChildCustomers { get; set; }
    }
}
