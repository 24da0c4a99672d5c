using System;
using Microsoft.VisualBasic.CompilerServices;
using System.Globalization;
using System.ComponentModel;
using Microsoft.VisualBasic;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.CompilerServices;
using PelroRio.DataContracts.Enums.CustomerPicker;

namespace PelroRio.DataContracts.CustomerPicker
{
	/// <summary>
	/// this class is used to convert from string to CustomerPickerParams data object.
	/// </summary>
	internal class CustomerPickerParamsConverter : ExpandableObjectConverter
	{

		/// <summary>
		/// Determines whether this converter can convert an object to the specified type.
		/// </summary>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
		/// <param name="destinationType">A <see cref="T:System.Type"/> that represents the type you want to convert to.</param>
		/// <returns>
		/// true if this converter can perform the conversion; otherwise, false.
		/// </returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			bool functionReturnValue = false;
			if (destinationType == typeof(InstanceDescriptor)) {
				functionReturnValue = true;
			} else {
				functionReturnValue = base.CanConvertTo(context, destinationType);
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Determines whether this converter can convert an object of the given type to the type of this converter, using the specified context.
		/// </summary>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
		/// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you want to convert from.</param>
		/// <returns>
		/// true if this converter can perform the conversion; otherwise, false.
		/// </returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool functionReturnValue = false;
			if (sourceType == typeof(string)) {
				functionReturnValue = true;
			} else {
				functionReturnValue = base.CanConvertFrom(context, sourceType);
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Converts the given object to the type of this converter, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
		/// <param name="culture">The <see cref="T:System.Globalization.CultureInfo"/> to use as the current culture.</param>
		/// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
		/// <returns>
		/// An <see cref="T:System.Object"/> that represents the converted value.
		/// </returns>
		/// <exception cref="T:System.ArgumentException">
		/// An exception has occured while performing the operation
		/// </exception>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string) {
				try {
					// Splitting on commas means a comma inside any text field (name, filter, ID)
					// shifts every later position, so text values must not contain commas for a
					// round trip through ConvertTo to work.
					string[] v = Strings.Split(Conversions.ToString(value), ",", -1, CompareMethod.Binary);
					// Split with a limit of -1 keeps empty entries, so "a,,b" yields three items
					// and empty text fields keep their position.
					if (!Information.IsNothing(v)) {
						CustomerPickerParams p = new CustomerPickerParams();
						bool flag;
						// Positions are fixed: index 0 is Account_Type through index 23 SSICheck,
						// matching the order written by ConvertTo. Adding a field means appending
						// it at the same index in both methods.
						if (!Information.IsNothing(v[0]))
							p.Account_Type = (EN_Account_Type)Conversions.ToInteger(Enum.Parse(typeof(EN_Account_Type), v[0]));
						if (!Information.IsNothing(v[1]))
							p.AccountHolderIDFilter = v[1];
						if (!Information.IsNothing(v[2]))
							p.AutoPickIfSearchCriteriaMatchesSingleCustomer = Conversions.ToBoolean(v[2]);
						if (!Information.IsNothing(v[3]))
							p.Banking_Type_Filter = (EN_Banking_Type_Filter)Conversions.ToInteger(Enum.Parse(typeof(EN_Banking_Type_Filter), v[3]));
						if (!Information.IsNothing(v[4]))
							p.CA_Filter = (EN_Customer_Or_Account_Filter)Conversions.ToInteger(Enum.Parse(typeof(EN_Customer_Or_Account_Filter), v[4]));
						if (!Information.IsNothing(v[5]))
							p.CounterPartyFilter = v[5];
						if (!Information.IsNothing(v[6]))
							p.Customer_Filter = (EN_Customer_Filter)Conversions.ToInteger(Enum.Parse(typeof(EN_Customer_Filter), v[6]));
						if (!Information.IsNothing(v[7]))
							p.Customer_ID = v[7];
						if (!Information.IsNothing(v[8]))
							p.Customer_Name = v[8];
						if (!Information.IsNothing(v[9]))
							p.Customer_Type = (EN_Customer_Type)Conversions.ToInteger(Enum.Parse(typeof(EN_Customer_Type), v[9]));
						if (!Information.IsNothing(v[10]))
							p.Deactivated = (EN_ActivationFilter)Conversions.ToInteger(Enum.Parse(typeof(EN_ActivationFilter), v[10]));
						// An empty entry here throws on integer conversion, so a string missing
						// Entity_Id cannot be read back.
						if (!Information.IsNothing(v[11]))
							p.Entity_Id = Conversions.ToInteger(v[11]);
						// Boolean fields use TryParse seeded with the current value, but TryParse
						// sets the out value to false on failure, so bad text yields false rather
						// than the default.
						if (!Information.IsNothing(v[12])) {
							flag = p.ExcludeCustomerInterfaceDefaultCustGroup;
							bool.TryParse(v[12], out flag);
							p.ExcludeCustomerInterfaceDefaultCustGroup = flag;
						}
						if (!Information.IsNothing(v[13]))
							p.Login_Id = v[13];
						if (!Information.IsNothing(v[14]))
							p.Produt_Filter = v[14];
						if (!Information.IsNothing(v[15]))
							p.RM_Name = v[15];
						if (!Information.IsNothing(v[16])) {
							flag = p.ShowCounterpartyCode;
							bool.TryParse(v[16], out flag);
							p.ShowCounterpartyCode = flag;
						}
						if (!Information.IsNothing(v[17])) {
							flag = p.ShowCustomerHavingAtleastOnePool;
							bool.TryParse(v[17], out flag);
							p.ShowCustomerHavingAtleastOnePool = flag;
						}
						if (!Information.IsNothing(v[18])) {
							flag = p.ShowOnlyCollateralPoolCustomers;
							bool.TryParse(v[18], out flag);
							p.ShowOnlyCollateralPoolCustomers = flag;
						}
						if (!Information.IsNothing(v[19])) {
							flag = p.ShowOnlyPrimaryPool;
							bool.TryParse(v[19], out flag);
							p.ShowOnlyPrimaryPool = flag;
						}
						if (!Information.IsNothing(v[20]))
							p.Unverified = (EN_Unverified_Filter)Conversions.ToInteger(Enum.Parse(typeof(EN_Unverified_Filter), v[20]));
						if (!Information.IsNothing(v[21])) {
							flag = p.UseCounterPartyFilter;
							bool.TryParse(v[21], out flag);
							p.UseCounterPartyFilter = flag;
						}
						if (!Information.IsNothing(v[22])) {
							flag = p.UseLimitStatusIndicatorForCustomer;
							bool.TryParse(v[22], out flag);
							p.UseLimitStatusIndicatorForCustomer = flag;
						}
						if (!Information.IsNothing(v[23])) {
							flag = p.SSICheck;
							bool.TryParse(v[23], out flag);
							p.SSICheck = flag;
						}
						// A string with fewer than 24 comma-separated entries fails at the first
						// missing index and is reported through the catch below.
						return p;
					}
				} catch (Exception ex) {
					// Any failure while parsing, including a short input, is rethrown as
					// ArgumentException and the original exception is not kept.
					throw new ArgumentException("Can not convert '" + Conversions.ToString(RuntimeHelpers.GetObjectValue(value)) + "' to type ExcelExportParams");
				}
			}
			return base.ConvertFrom(context, culture, RuntimeHelpers.GetObjectValue(value));
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
		/// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/>. If null is passed, the current culture is assumed.</param>
		/// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
		/// <param name="destinationType">The <see cref="T:System.Type"/> to convert the value parameter to.</param>
		/// <returns>
		/// An <see cref="T:System.Object"/> that represents the converted value.
		/// </returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Writes the 24 fields in the same order ConvertFrom reads them; enums go out by name
			// and booleans as True/False, which Conversions.ToBoolean and bool.TryParse both read
			// back.
			if (destinationType == typeof(string) && value is CustomerPickerParams) {
				CustomerPickerParams p = (CustomerPickerParams)value;
				return p.Account_Type.ToString() + "," + p.AccountHolderIDFilter + "," + p.AutoPickIfSearchCriteriaMatchesSingleCustomer + "," +
				 p.Banking_Type_Filter.ToString() + "," + p.CA_Filter.ToString() + "," + p.CounterPartyFilter + "," + p.Customer_Filter.ToString() + "," +
				 p.Customer_ID + "," + p.Customer_Name + "," + p.Customer_Type.ToString() + "," + p.Deactivated.ToString() + "," +
				 Conversions.ToString(p.Entity_Id) + "," + p.ExcludeCustomerInterfaceDefaultCustGroup + "," + p.Login_Id + "," +
				 p.Produt_Filter + "," + p.RM_Name + "," + p.ShowCounterpartyCode + "," + p.ShowCustomerHavingAtleastOnePool + "," + p.ShowOnlyCollateralPoolCustomers + "," +
				 p.ShowOnlyPrimaryPool + "," + p.Unverified.ToString() + "," + p.UseCounterPartyFilter + "," +
	 			 p.UseLimitStatusIndicatorForCustomer + "," + p.SSICheck;
			} else
				return new InstanceDescriptor(typeof(CustomerPickerParams).GetConstructor(Type.EmptyTypes), null, false);
		}
	}

}
