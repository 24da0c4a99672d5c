/*
 * Builds the recipient lists of a MailMessage from single addresses or from mapped email groups.
 * Each candidate address is checked in turn for format with IsValidEmail, for duplicates in the
 * target list, and for domain restriction with RestrictDomainName. Addresses that fail the domain
 * check are added to the RestrictedEmail text on the shared MonitorTableParameter, and the
 * per-address methods also add them to a restricted-address list. The group-based methods look up
 * each group identifier through SendEmailSetting_DB and write the accepted addresses back to the
 * monitoring parameter, and some checks add reasons to a FailureReasons builder. Most methods
 * catch every exception and log it, so callers get no exception and only partial results.
 */
using System;
using System.Collections;
using System.Data;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;

using PelroRio.NDLib.Common;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.Util;
using PelroRio.NDLib.Services.EnterpriseNotification;
using PelroRio.NDLib.Services.ServiceHelpers;
using PelroRio.NDLib.Services.SystemSetting;
using PelroRio.NDLib.Services.UtilityMethods;
using PelroRio.NDLib.SystemParameterSettings;
using PelroRio.NDLib.XmlTemplateReader;
using PelroRio.SVCLib.Common.ServiceHelpers;
using PelroRio.SVCLib.Common.ServiceHelpers.Logger;
using PelroRio.SVCLib.Common.Utility;
using PelroRio.Services.DocGen;
using PelroRio.NDLib.Service.MarketData;
using PelroRio.NDLib.Services.StaticData;

namespace PelroRio.Services.SendEmailSettings
{
	public partial class SendEmail : ISendEmailSetting
	{
		#region "Customer+Pan+Facility Based Email ID Adding in Mail Object"
		/// <summary>
		/// Adds one address to the list chosen by ToCCType, which is compared after ToUpper, so
		/// "to", "Cc" and "bcc" all match. Any other value does nothing. Accepted addresses also go
		/// into the matching single-group ArrayList. Restricted addresses are recorded in both
		/// objPAram.RestrictedEmail and arrRestrictedEmailID. Any exception, for example from
		/// building a MailAddress, is logged by the catch at the end, and the address is dropped.
		/// </summary>
		private void AddEmailIDInMailObject(MailMessage mail, string ToCCType, string EmailID,
										   ArrayList ArrTOSingleGroup, ArrayList ArrCCSingleGroup, ArrayList ArrBCCSingleGroup,
										   bool bolRestrictDomainName, DataTable dtRestrictDomainName, MonitorTableParameter objPAram, ArrayList arrRestrictedEmailID)
		{
			try
			{
				this.Logit.LogInformationMessage("AddEmailIDInMailObject : " + ToCCType + ", EmailID : " + EmailID);
				//'#BEGIN : ********* TO Type***********
				if (ToCCType.ToUpper() == "TO")
				{
					if (IsValidEmail(EmailID.Trim()) == true)
					{
						// The duplicate test builds a MailAddress from the untrimmed EmailID,
						// while the list itself receives the trimmed value.
						if (!(mail.To.Contains(new MailAddress(EmailID))))
						{
							if (RestrictDomainName(EmailID.Trim(), bolRestrictDomainName, dtRestrictDomainName) == true)
							{
								mail.To.Add(EmailID.Trim());
								if (!ArrTOSingleGroup.Contains(EmailID))
								{
									ArrTOSingleGroup.Add(EmailID);
								}
								this.Logit.LogInformationMessage(" TO Group ID email ids added in mail object: " + EmailID.Trim());
							}
							else
							{
								objPAram.RestrictedEmail = objPAram.RestrictedEmail + EmailID.Trim() + ",";
								if (!arrRestrictedEmailID.Contains(EmailID.Trim()))
								{
									arrRestrictedEmailID.Add(EmailID.Trim());
								}
								this.Logit.LogInformationMessage("AddEmailIDInMailObject RestrictDomainName email id found in TO " + EmailID.Trim());
							}
						}
						else
						{
							this.Logit.LogInformationMessage(" Duplicate TO email ids found " + EmailID.Trim());
						}
					}
					else
					{
						this.Logit.LogInformationMessage(" TO Email id is not in valid format " + EmailID.Trim());
					}
				}
				//'#END : ********* TO Type***********

				//'#BEGIN : ********* CC Type***********
				if (ToCCType.ToUpper() == "CC")
				{
					if (IsValidEmail(EmailID.Trim()) == true)
					{
						if (!(mail.CC.Contains(new MailAddress(EmailID))))
						{
							if (RestrictDomainName(EmailID.Trim(), bolRestrictDomainName, dtRestrictDomainName) == true)
							{
								mail.CC.Add(EmailID.Trim());
								if (!ArrCCSingleGroup.Contains(EmailID))
								{
									ArrCCSingleGroup.Add(EmailID);
								}
								this.Logit.LogInformationMessage(" CC Group ID email ids added in mail object: " + EmailID.Trim());
							}
							else
							{
								objPAram.RestrictedEmail = objPAram.RestrictedEmail + EmailID.Trim() + ",";
								if (!arrRestrictedEmailID.Contains(EmailID.Trim()))
								{
									arrRestrictedEmailID.Add(EmailID.Trim());
								}
								this.Logit.LogInformationMessage("AddEmailIDInMailObject RestrictDomainName email id found in CC " + EmailID.Trim());
							}
						}
						else
						{
							this.Logit.LogInformationMessage(" Duplicate CC email ids found " + EmailID.Trim());
						}
					}
					else
					{
						this.Logit.LogInformationMessage(" CC Email id is not in valid format " + EmailID.Trim());
					}
				}
				//'#END : ********* CC Type***********

				//'#BEGIN : ********* BCC Type***********
				if (ToCCType.ToUpper() == "BCC")
				{
					if (IsValidEmail(EmailID.Trim()) == true)
					{
						if (!(mail.Bcc.Contains(new MailAddress(EmailID))))
						{
							if (RestrictDomainName(EmailID.Trim(), bolRestrictDomainName, dtRestrictDomainName) == true)
							{
								mail.Bcc.Add(EmailID.Trim());
								if (!ArrBCCSingleGroup.Contains(EmailID))
								{
									ArrBCCSingleGroup.Add(EmailID);
								}
								this.Logit.LogInformationMessage(" BCC Group ID email ids added in mail object: " + EmailID.Trim());
							}
							else
							{
								objPAram.RestrictedEmail = objPAram.RestrictedEmail + EmailID.Trim() + ",";
								if (!arrRestrictedEmailID.Contains(EmailID.Trim()))
								{
									arrRestrictedEmailID.Add(EmailID.Trim());
								}
								this.Logit.LogInformationMessage("AddEmailIDInMailObject RestrictDomainName email id found in BCC " + EmailID.Trim());
							}
						}
						else
						{
							this.Logit.LogInformationMessage(" Duplicate BCC email ids found " + EmailID.Trim());
						}
					}
					else
					{
						this.Logit.LogInformationMessage(" BCC Email id is not in valid format " + EmailID.Trim());
					}
				} //'END : ********* BCC Type***********
			}
			catch (Exception ex)
			{
				this.Logit.LogErrorMessage("AddEmailIDInMailObject : " + ex.ToString());
			}
		}
		/// <summary>
		/// Same routing as AddEmailIDInMailObject, but no single-group lists are kept. The caller
		/// only gets the mail object and the restricted-address records.
		/// </summary>
		private void AddEmailIDInMailObjectForSingleOnly(MailMessage mail, string ToCCType, string EmailID,
														  bool bolRestrictDomainName, DataTable dtRestrictDomainName, MonitorTableParameter objPAram, ArrayList arrRestrictedEmailID)
		{
			try
			{
				// Logs the raw EmailID before any validation, so the log shows untrimmed and
				// invalid input too.
				this.Logit.LogInformationMessage("AddEmailIDInMailObjectForSingleOnly : " + ToCCType + ", EmailID : " + EmailID);
				//'#BEGIN : ********* TO Type***********
				if (ToCCType.ToUpper() == "TO")
				{
					if (IsValidEmail(EmailID.Trim()) == true)
					{
						if (!(mail.To.Contains(new MailAddress(EmailID))))
						{
							if (RestrictDomainName(EmailID.Trim(), bolRestrictDomainName, dtRestrictDomainName) == true)
							{
								mail.To.Add(EmailID.Trim());
								this.Logit.LogInformationMessage(" TO Group ID email ids added in mail object: " + EmailID.Trim());
							}
							else
							{
								this.Logit.LogInformationMessage("AddEmailIDInMailObjectForSingleOnly RestrictDomainName email id found in TO " + EmailID.Trim());
							}
						}
						else
						{
							objPAram.RestrictedEmail = objPAram.RestrictedEmail + EmailID.Trim() + ",";
							if (!arrRestrictedEmailID.Contains(EmailID.Trim()))
							{
								arrRestrictedEmailID.Add(EmailID.Trim());
							}
							this.Logit.LogInformationMessage(" Duplicate TO email ids found " + EmailID.Trim());
						}
					}
					else
					{
						this.Logit.LogInformationMessage(" TO Email id is not in valid format " + EmailID.Trim());
					}
				}
				//'#END : ********* TO Type***********

				//'#BEGIN : ********* CC Type***********
				if (ToCCType.ToUpper() == "CC")
				{
					if (IsValidEmail(EmailID.Trim()) == true)
					{
						if (!(mail.CC.Contains(new MailAddress(EmailID))))
						{
							if (RestrictDomainName(EmailID.Trim(), bolRestrictDomainName, dtRestrictDomainName) == true)
							{
								mail.CC.Add(EmailID.Trim());
								this.Logit.LogInformationMessage(" CC Group ID email ids added in mail object: " + EmailID.Trim());
							}
							else
							{
								// Restricted CC addresses are recorded both in the
								// comma-terminated RestrictedEmail text and, once only, in
								// arrRestrictedEmailID.
								objPAram.RestrictedEmail = objPAram.RestrictedEmail + EmailID.Trim() + ",";
								if (!arrRestrictedEmailID.Contains(EmailID.Trim()))
								{
									arrRestrictedEmailID.Add(EmailID.Trim());
								}
								this.Logit.LogInformationMessage("AddEmailIDInMailObjectForSingleOnly RestrictDomainName email id found in cc " + EmailID.Trim());
							}
						}
						else
						{
							this.Logit.LogInformationMessage(" Duplicate CC email ids found " + EmailID.Trim());
						}
					}
					else
					{
						this.Logit.LogInformationMessage(" CC Email id is not in valid format " + EmailID.Trim());
					}
				}
				//'#END : ********* CC Type***********

				//'#BEGIN : ********* BCC Type***********
				if (ToCCType.ToUpper() == "BCC")
				{
					if (IsValidEmail(EmailID.Trim()) == true)
					{
						if (!(mail.Bcc.Contains(new MailAddress(EmailID))))
						{
							if (RestrictDomainName(EmailID.Trim(), bolRestrictDomainName, dtRestrictDomainName) == true)
							{
								mail.Bcc.Add(EmailID.Trim());
								this.Logit.LogInformationMessage(" BCC Group ID email ids added in mail object: " + EmailID.Trim());
							}
							else
							{
								objPAram.RestrictedEmail = objPAram.RestrictedEmail + EmailID.Trim() + ",";
								if (!arrRestrictedEmailID.Contains(EmailID.Trim()))
								{
									arrRestrictedEmailID.Add(EmailID.Trim());
								}
								this.Logit.LogInformationMessage("AddEmailIDInMailObjectForSingleOnly RestrictDomainName email id found in bcc " + EmailID.Trim());
							}
						}
						else
						{
							this.Logit.LogInformationMessage(" Duplicate BCC email ids found " + EmailID.Trim());
						}
					}
					else
					{
						this.Logit.LogInformationMessage(" BCC Email id is not in valid format " + EmailID.Trim());
					}
				} //'#END : ********* BCC Type***********
			}
			catch (Exception ex)
			{
				this.Logit.LogErrorMessage("AddEmailIDInMailObject : " + ex.ToString());
			}
		}
		/// <summary>
		/// Group variant of the per-address routing. It passes the untrimmed EmailID to
		/// RestrictDomainName. A badly formatted address is logged as an error and also added to
		/// FailureReasons, which the other two per-address methods do not do.
		/// </summary>
		private void AddEmailIDInMailObjectForGroup(MailMessage mail, string ToCCType, string EmailID,
												   bool ConfigRestrictDomainName, DataTable dtRestrictDomainName, MonitorTableParameter objPAram, ArrayList arrRestrictedEmailID,
												   StringBuilder FailureReasons)
		{
			try
			{
				this.Logit.LogInformationMessage("AddEmailIDInMailObjectForGroup : " + ToCCType + ", EmailID : " + EmailID);
				//'#BEGIN : ********* TO Type***********
				if (ToCCType.ToUpper() == "TO")
				{
					if (IsValidEmail(EmailID.Trim()) == true)
					{
						if (!(mail.To.Contains(new MailAddress(EmailID))))
						{
							if (RestrictDomainName(EmailID, ConfigRestrictDomainName, dtRestrictDomainName) == true)
							{
								mail.To.Add(EmailID.Trim());
								this.Logit.LogInformationMessage(" TO Group ID email ids added in mail object: " + EmailID.Trim());
							}
							else
							{
								objPAram.RestrictedEmail = objPAram.RestrictedEmail + EmailID.Trim() + ",";
								if (!arrRestrictedEmailID.Contains(EmailID.Trim()))
								{
									arrRestrictedEmailID.Add(EmailID.Trim());
								}
								this.Logit.LogInformationMessage(" AddEmailIDInMailObjectForGroup RestrictDomainName email id found to: " + EmailID.Trim());
							}
						}
						else
						{
							this.Logit.LogInformationMessage(" Duplicate TO email ids found " + EmailID.Trim());
						}
					}
					else
					{
						this.Logit.LogErrorMessage(" TO Email id is not in valid format " + EmailID.Trim());
						// Each reason ends with a comma, so FailureReasons builds up as a
						// comma-separated list across calls.
						FailureReasons.Append(" TO Email id is not in valid format " + EmailID.Trim()).Append(",");
					}
				}
				//'#END : ********* TO Type***********

				//'#BEGIN : ********* CC Type***********
				if (ToCCType.ToUpper() == "CC")
				{
					if (IsValidEmail(EmailID.Trim()) == true)
					{
						if (!(mail.CC.Contains(new MailAddress(EmailID))))
						{
							if (RestrictDomainName(EmailID, ConfigRestrictDomainName, dtRestrictDomainName) == true)
							{
								mail.CC.Add(EmailID.Trim());
								this.Logit.LogInformationMessage(" CC Group ID email ids added in mail object: " + EmailID.Trim());
							}
							else
							{
								objPAram.RestrictedEmail = objPAram.RestrictedEmail + EmailID.Trim() + ",";
								if (!arrRestrictedEmailID.Contains(EmailID.Trim()))
								{
									arrRestrictedEmailID.Add(EmailID.Trim());
								}
								this.Logit.LogInformationMessage(" AddEmailIDInMailObjectForGroup RestrictDomainName email id found cc: " + EmailID.Trim());
							}
						}
						else
						{
							this.Logit.LogInformationMessage(" Duplicate CC email ids found " + EmailID.Trim());
						}
					}
					else
					{
						this.Logit.LogErrorMessage(" CC Email id is not in valid format " + EmailID.Trim());
						FailureReasons.Append(" CC Email id is not in valid format " + EmailID.Trim()).Append(",");
					}
				}
				//'#END : ********* CC Type***********

				//'#BEGIN : ********* BCC Type***********
				if (ToCCType.ToUpper() == "BCC")
				{
					if (IsValidEmail(EmailID.Trim()) == true)
					{
						if (!(mail.Bcc.Contains(new MailAddress(EmailID))))
						{
							if (RestrictDomainName(EmailID, ConfigRestrictDomainName, dtRestrictDomainName) == true)
							{
								mail.Bcc.Add(EmailID.Trim());
								this.Logit.LogInformationMessage(" BCC Group ID email ids added in mail object: " + EmailID.Trim());
							}
							else
							{
								objPAram.RestrictedEmail = objPAram.RestrictedEmail + EmailID.Trim() + ",";
								if (!arrRestrictedEmailID.Contains(EmailID.Trim()))
								{
									arrRestrictedEmailID.Add(EmailID.Trim());
								}
								this.Logit.LogInformationMessage(" AddEmailIDInMailObjectForGroup RestrictDomainName email id found bcc: " + EmailID.Trim());
							}
						}
						else
						{
							this.Logit.LogInformationMessage(" Duplicate BCC email ids found " + EmailID.Trim());
						}
					}
					else
					{
						this.Logit.LogErrorMessage(" BCC Email id is not in valid format " + EmailID.Trim());
						FailureReasons.Append(" BCC Email id is not in valid format " + EmailID.Trim()).Append(",");
					}
				} //'#END : ********* BCC Type***********
			}
			catch (Exception ex)
			{
				this.Logit.LogErrorMessage("AddEmailIDInMailObjectForGroup : " + ex.ToString());
			}
		}
		/// <summary>
		/// Loads the new-mapping rows for an alert name and Ens_Misc7 into the caller's table
		/// through ref. It passes empty strings for the three middle filters. It returns true only
		/// when at least one row comes back. Any exception returns false without logging, and the
		/// ref table then holds whatever it held before.
		/// </summary>
		private bool CheckNewMappingEvents(ref DataTable dtNewMappingTOCC, string EmailAlertName, string Ens_Misc7)
		{
			try
			{
				// A new DB helper is created on each call, using this instance's logger, login id
				// and log-limit flag.
				SendEmailSetting_DB objCheckMappingDB = new SendEmailSetting_DB(this.Logit, this.LoginId, Email_Show_Limited_Log);
				dtNewMappingTOCC = objCheckMappingDB.GetNewMappingLogic(EmailAlertName, "", "", "", Ens_Misc7);
				if (dtNewMappingTOCC.Rows.Count > 0)
				{
					return true;
				}
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion


		/// <summary>
		/// Splits on commas only and makes one string row per piece, without trimming. "a,b," gives
		/// three rows: "a", "b" and "". An empty input gives one row holding "". There is no try
		/// block, so a null data value throws to the caller.
		/// </summary>
		private DataTable convertStringToDataTable(string data, string ColumnName)
		{
			string[] Datas = data.Split(',');
			DataTable dt = new DataTable();
			dt.Columns.Add(ColumnName, typeof(string));

			for (int index = 0; index < Datas.Length; index++)
			{
				dt.Rows.Add(Datas[index].ToString());
			}
			// AcceptChanges marks the new rows Unchanged, so the table does not report them as
			// pending additions.
			dt.AcceptChanges();
			return dt;
		}

		/// <summary>
		/// Joins the non-empty SecondaryTransactionNumber values of all rows with commas. Rows
		/// "S1", "" and "S2" give "S1,S2". No rows, or only blank values, give "". If the column is
		/// missing, the exception is logged and "" is returned.
		/// </summary>
		private string CollectAllCustomer(DataTable dtAttachment_termsheet)
		{
			string strCustomerList = string.Empty;
			try
			{

				for (int i = 0; i < dtAttachment_termsheet.Rows.Count; i++)
				{
					if (dtAttachment_termsheet.Rows[i]["SecondaryTransactionNumber"].ToString() != "")
					{
						strCustomerList = strCustomerList + dtAttachment_termsheet.Rows[i]["SecondaryTransactionNumber"].ToString() + ",";
					}
				}

				// The loop leaves a trailing comma, which is cut at its last index. This branch
				// holds whenever at least one value was collected.
				if (strCustomerList != "" && strCustomerList.EndsWith(","))
					return strCustomerList = strCustomerList.Substring(0, strCustomerList.LastIndexOf(","));
				else
					return "";
			}
			catch (Exception ex)
			{
				Logit.LogErrorMessage("CollectAllCustomer : " + ex.ToString());
				return "";
			}
		}


		/// <summary>
		/// Reads the TO group identifiers from the EmailGroupTo column of row 0. It looks up each
		/// identifier, trimmed and upper-cased, through
		/// GetCustomerGroupEmailMappingUsingCustomerPan, always with an empty customer value. Each
		/// returned Email_id cell is split into addresses, which are validated, domain-checked and
		/// added to mail.To. Unlike the per-address methods, it does not check for duplicates. The
		/// dtCustomerEmailGroup argument is replaced by each lookup result.
		/// </summary>
		private void AddTOEmailObjectTO(DataTable dtEmailGroupMapping, DataTable dtReadEmailSettings, DataTable dtCustomerEmailGroup, StringBuilder strEmailIDCollection, MonitorTableParameter objPAram, string _Deal_No, MailMessage mail, SendEmailSetting_DB objDB, bool bolRestrictDomainName, DataTable dtRestrictDomainName, StringBuilder FailureReasons, string Ens_id, string Ens_misc1, string CommaSeparatedDealId)
		{
			string[] strCustomerSplited = null;
			char[] spliter = { ',', ';' };
			try
			{
				string strCustomer_Pan = "";

				if (dtEmailGroupMapping.Rows.Count > 0)
				{
					string[] emailSplitedByComma = null;
					// Empty entries are kept, so "G1;;G2" produces an empty identifier that is
					// still looked up and can add a "2-" failure reason.
					strCustomerSplited = dtEmailGroupMapping.Rows[0]["EmailGroupTo"].ToString().Split(spliter);

					if (strCustomerSplited.Length > 0)
					{
						// EMAIL_GROUP CUST_GROUP
						for (Int16 cntEmailGroupWise = 0; cntEmailGroupWise < strCustomerSplited.Length; cntEmailGroupWise++)
						{
							dtCustomerEmailGroup = objDB.GetCustomerGroupEmailMappingUsingCustomerPan(
																					strCustomer_Pan,
																					strCustomerSplited[cntEmailGroupWise].ToString().Trim().ToUpper(), _Deal_No, objPAram.Ed_DealType, objPAram.Entity_ID.ToString(), objPAram.ED_EmailAlertName, Ens_id, Ens_misc1, CommaSeparatedDealId);

							if (dtCustomerEmailGroup.Rows.Count > 0)
							{
								for (int j = 0; j < dtCustomerEmailGroup.Rows.Count; j++)
								{
									// One mapping row may hold several addresses separated by
									// commas or semicolons. Each address is handled on its own.
									emailSplitedByComma = dtCustomerEmailGroup.Rows[j]["Email_id"].ToString().Split(spliter);

									if (emailSplitedByComma.Length > 0)
									{
										for (Int32 cntLiterlEmailID = 0; cntLiterlEmailID < emailSplitedByComma.Length; cntLiterlEmailID++)
										{
											if (IsValidEmail(emailSplitedByComma[cntLiterlEmailID].ToString().Trim()) == true)
											{

												// Only addresses that pass both the format check and
												// the domain check reach mail.To and the monitoring
												// collection.
												if (RestrictDomainName(emailSplitedByComma[cntLiterlEmailID].ToString().Trim(), bolRestrictDomainName, dtRestrictDomainName) == true)
												{
													mail.To.Add(emailSplitedByComma[cntLiterlEmailID].ToString().Trim());
													strEmailIDCollection.Append(emailSplitedByComma[cntLiterlEmailID].ToString().Trim() + ",");
													this.Logit.LogInformationMessage(" To email ids added in mail object: " + emailSplitedByComma[cntLiterlEmailID].ToString().Trim());
												}
												else
												{
													// Restricted TO addresses are recorded only in the
													// RestrictedEmail text, not in any list.
													objPAram.RestrictedEmail = objPAram.RestrictedEmail + emailSplitedByComma[cntLiterlEmailID].ToString().Trim() + ",";
													this.Logit.LogInformationMessage("Restricted Email_Show_Limited_Log id fround " + emailSplitedByComma[cntLiterlEmailID].ToString().Trim());
												}
											}
											else
											{
												// The failure text names the group identifier, not
												// the rejected address, so several bad addresses in
												// one group give repeated identical reasons.
												Logit.LogErrorMessage("1-Valid TO email id format not found for email identifier " + strCustomerSplited[cntEmailGroupWise].ToString());
												FailureReasons.Append("1-Valid TO email id format not found for email identifier " + strCustomerSplited[cntEmailGroupWise].ToString()).Append(",");
											}
										}
									}
									else
									{
										Logit.LogErrorMessage("To email id not found or blank for selected mapping from module SP.");
									}
								}
							}
							else
							{
								// A group identifier with no mapped rows is logged as an error and
								// added to FailureReasons.
								Logit.LogErrorMessage("2-TO email id not found from module SP " + strCustomerSplited[cntEmailGroupWise].ToString());
								FailureReasons.Append("2-TO email id not found from module SP " + strCustomerSplited[cntEmailGroupWise].ToString()).Append(",");
							}
						}
					}
					else
					{
						this.Logit.LogInformationMessage("No valid email identifier found/mapped for " + dtReadEmailSettings.Rows[0]["emailalertname"].ToString() + "-" + dtEmailGroupMapping.Rows[0]["EmailGroupTo"].ToString());
						FailureReasons.Append("No valid email identifier found/mapped for " + dtReadEmailSettings.Rows[0]["emailalertname"].ToString() + "-" + dtEmailGroupMapping.Rows[0]["EmailGroupTo"].ToString()).Append(",");
					}

					// NOTE: MONITORING TABLE
					if (strEmailIDCollection.Length > 0 && strEmailIDCollection.ToString().EndsWith(","))
					{
						objPAram.ED_EmailIDTO = strEmailIDCollection.ToString().Substring(0, strEmailIDCollection.ToString().LastIndexOf(","));
					}
					else
					{
						this.Logit.LogInformationMessage("No valid email id collection found for To ");
					}

					// This rebinds only the local parameter. The StringBuilder the caller passed
					// still holds the appended addresses.
					strEmailIDCollection = new StringBuilder();

					emailSplitedByComma = null;
				}
			}
			catch (Exception ex)
			{
				Logit.LogErrorMessage("AddTOEmailObjectTO : " + ex.ToString());
			}
			finally
			{
				strCustomerSplited = null;
				spliter = null;
			}
		}

		/// <summary>
		/// CC counterpart of AddTOEmailObjectTO, reading the EmailGroupCC column. There is no
		/// row-count guard, so the mapping table must have at least one row. Otherwise the row
		/// indexer throws, and the catch logs it without changing the mail.
		/// </summary>
		private void AddTOEmailObjectCC(DataTable dtEmailGroupMapping, DataTable dtReadEmailSettings, DataTable dtCustomerEmailGroup, StringBuilder strEmailIDCollection, MonitorTableParameter objPAram, string _Deal_No, MailMessage mail, SendEmailSetting_DB objDB, bool bolRestrictDomainName, DataTable dtRestrictDomainName, StringBuilder FailureReasons, string ENS_ID, string Ens_Misc1, string CommaSeparatedDealId)
		{
			string[] strCustomerSplited = null;
			char[] spliter = { ',', ';' };
			try
			{
				string strCustomer_Pan = "";

				string[] emailSplitedByComma = null;

				// As in the TO version, empty entries are kept, so consecutive separators lead to
				// a lookup with an empty identifier.
				strCustomerSplited = dtEmailGroupMapping.Rows[0]["EmailGroupCC"].ToString().Split(spliter);


				if (strCustomerSplited.Length > 0)
				{
					// EMAIL_GROUP CUST_GROUP
					for (Int16 cntEmailGroupWise = 0; cntEmailGroupWise < strCustomerSplited.Length; cntEmailGroupWise++)
					{
						dtCustomerEmailGroup = objDB.GetCustomerGroupEmailMappingUsingCustomerPan(
																				strCustomer_Pan, strCustomerSplited[cntEmailGroupWise].ToString().Trim().ToUpper(), _Deal_No, objPAram.Ed_DealType, objPAram.Entity_ID.ToString(), objPAram.ED_EmailAlertName, ENS_ID, Ens_Misc1, CommaSeparatedDealId);

						if (dtCustomerEmailGroup.Rows.Count > 0)
						{
							for (int j = 0; j < dtCustomerEmailGroup.Rows.Count; j++)
							{
								emailSplitedByComma = dtCustomerEmailGroup.Rows[j]["Email_id"].ToString().ToString().Split(spliter);
								if (emailSplitedByComma.Length > 0)
								{
									for (Int32 cntLiterlEmailID = 0; cntLiterlEmailID < emailSplitedByComma.Length; cntLiterlEmailID++)
									{
										if (IsValidEmail(emailSplitedByComma[cntLiterlEmailID].ToString().Trim()) == true)
										{

											if (RestrictDomainName(emailSplitedByComma[cntLiterlEmailID].ToString().Trim(), bolRestrictDomainName, dtRestrictDomainName) == true)
											{
												// Addresses are added to mail.CC without a duplicate
												// check. The same address mapped under two groups is
												// added twice.
												mail.CC.Add(emailSplitedByComma[cntLiterlEmailID].ToString().Trim());
												strEmailIDCollection.Append(emailSplitedByComma[cntLiterlEmailID].ToString().Trim() + ",");
												this.Logit.LogInformationMessage(" CC email ids added in mail object: " + emailSplitedByComma[cntLiterlEmailID].ToString().Trim());
											}
											else
											{
												objPAram.RestrictedEmail = objPAram.RestrictedEmail + emailSplitedByComma[cntLiterlEmailID].ToString().Trim() + ",";
												this.Logit.LogInformationMessage("Restricted Email_Show_Limited_Log id fround " + emailSplitedByComma[cntLiterlEmailID].ToString().Trim());
											}
										}
										else
										{
											Logit.LogErrorMessage("1-Valid CC email id format not found for email identifier " + strCustomerSplited[cntEmailGroupWise].ToString());
											FailureReasons.Append("1-Valid CC email id format not found for email identifier " + strCustomerSplited[cntEmailGroupWise].ToString()).Append(",");
										}
									}
								}
								else
								{
									this.Logit.LogInformationMessage("CC email id not found for selected type.");
								}
							}
						}
						else
						{
							Logit.LogErrorMessage("2-CC email id not found from module SP " + strCustomerSplited[cntEmailGroupWise].ToString());
							FailureReasons.Append("2-CC email id not found from module SP " + strCustomerSplited[cntEmailGroupWise].ToString()).Append(",");
						}
					}
				}
				else
				{
					Logit.LogErrorMessage("No valid email identifier found/mapped for " + dtReadEmailSettings.Rows[0]["emailalertname"].ToString() + "-" + dtEmailGroupMapping.Rows[0]["EmailGroupTo"].ToString());
					FailureReasons.Append("No valid email identifier found/mapped for " + dtReadEmailSettings.Rows[0]["emailalertname"].ToString() + "-" + dtEmailGroupMapping.Rows[0]["EmailGroupTo"].ToString()).Append(",");
				}

				// NOTE: MONITORING TABLE
				if (strEmailIDCollection.Length > 0 && strEmailIDCollection.ToString().EndsWith(","))
				{
					// Stores the accepted CC addresses without the trailing comma, the same way
					// ED_EmailIDTO is stored.
					objPAram.ED_EmailIDCC = strEmailIDCollection.ToString().Substring(0, strEmailIDCollection.ToString().LastIndexOf(","));
				}
				else
				{
					this.Logit.LogInformationMessage("No valid email id collection found for CC ");
				}

				strEmailIDCollection = new StringBuilder();

				emailSplitedByComma = null;
			}
			catch (Exception ex)
			{
				Logit.LogErrorMessage("AddTOEmailObjectCC : " + ex.ToString());
			}
			finally
			{
				strCustomerSplited = null;
				spliter = null;
			}
		}

		/// <summary>
		/// BCC counterpart of the group methods, reading EmailGroupBCC. It drops empty identifiers
		/// before any lookup. A blank cell, or one holding only separators, gives no identifiers
		/// and takes the "No valid email identifier" branch. This branch only logs and adds no
		/// failure reason.
		/// </summary>
		private void AddTOEmailObjectBCC(DataTable dtEmailGroupMapping, DataTable dtReadEmailSettings, DataTable dtCustomerEmailGroup, StringBuilder strEmailIDCollection, MonitorTableParameter objPAram, string _Deal_No, MailMessage mail, SendEmailSetting_DB objDB, bool bolRestrictDomainName, DataTable dtRestrictDomainName, StringBuilder FailureReasons, string ENS_ID, string Ens_Misc1, string CommaSeparatedDealId)
		{
			string[] strCustomerSplited = null;
			char[] spliter = { ',', ';' };
			try
			{
				string strCustomer_Pan;

				strCustomer_Pan = "";

				if (dtEmailGroupMapping.Rows.Count > 0)
				{
					string[] emailSplitedByComma = null;

					// RemoveEmptyEntries makes "G1;;G2" give just "G1" and "G2", so no empty
					// identifier is sent to the lookup.
					strCustomerSplited = dtEmailGroupMapping.Rows[0]["EmailGroupBCC"].ToString().Split(spliter, StringSplitOptions.RemoveEmptyEntries);
					if (strCustomerSplited.Length > 0)
					{
						// EMAIL_GROUP CUST_GROUP
						for (Int16 cntEmailGroupWise = 0; cntEmailGroupWise < strCustomerSplited.Length; cntEmailGroupWise++)

						{
							dtCustomerEmailGroup = objDB.GetCustomerGroupEmailMappingUsingCustomerPan(
																				strCustomer_Pan, strCustomerSplited[cntEmailGroupWise].ToString().Trim().ToUpper(), _Deal_No, objPAram.Ed_DealType, objPAram.Entity_ID.ToString(), objPAram.ED_EmailAlertName, ENS_ID, Ens_Misc1, CommaSeparatedDealId);

							if (dtCustomerEmailGroup.Rows.Count > 0)
							{
								for (int j = 0; j < dtCustomerEmailGroup.Rows.Count; j++)
								{
									// The addresses inside Email_id are still split without
									// removing empty entries. An empty piece fails IsValidEmail
									// and adds a "3-" reason.
									emailSplitedByComma = dtCustomerEmailGroup.Rows[j]["Email_id"].ToString().ToString().Split(spliter);
									if (emailSplitedByComma.Length > 0)
									{
										for (Int32 cntLiterlEmailID = 0; cntLiterlEmailID < emailSplitedByComma.Length; cntLiterlEmailID++)
										{
											if (IsValidEmail(emailSplitedByComma[cntLiterlEmailID].ToString().Trim()) == true)
											{
												if (RestrictDomainName(emailSplitedByComma[cntLiterlEmailID].ToString().Trim(), bolRestrictDomainName, dtRestrictDomainName) == true)
												{
													mail.Bcc.Add(emailSplitedByComma[cntLiterlEmailID].ToString().Trim());
													strEmailIDCollection.Append(emailSplitedByComma[cntLiterlEmailID].ToString().Trim() + ",");
													//HidePII
													if (this.Email_Show_Limited_Log == "N")
													{
														this.Logit.LogInformationMessage(" BCC email ids added in mail object: " + emailSplitedByComma[cntLiterlEmailID].ToString().Trim().Trim());
													}
												}
												else
												{
													// Restricted BCC addresses are still written to
													// RestrictedEmail and logged, whatever the
													// Email_Show_Limited_Log setting.
													objPAram.RestrictedEmail = objPAram.RestrictedEmail + emailSplitedByComma[cntLiterlEmailID].ToString().Trim() + ",";
													this.Logit.LogInformationMessage("Restricted Email_Show_Limited_Log id fround " + emailSplitedByComma[cntLiterlEmailID].ToString().Trim());
												}
											}
											else
											{
												Logit.LogErrorMessage("3-Valid TO email id format not found for email identifier " + strCustomerSplited[cntEmailGroupWise].ToString());
												FailureReasons.Append("3-Valid TO email id format not found for email identifier " + strCustomerSplited[cntEmailGroupWise].ToString()).Append(",");
											}
										}
									}
									else
									{
										Logit.LogErrorMessage("BCC email id not found for selected type.");
										FailureReasons.Append("BCC email id not found for selected type.").Append(",");
									}
								}
							}
							else
							{
								this.Logit.LogInformationMessage("3-BCC email id not found from module SP " + strCustomerSplited[cntEmailGroupWise].ToString());
								// A BCC group with no mapped rows is logged at information level,
								// but is still added to FailureReasons.
								FailureReasons.Append("3-BCC email id not found from module SP " + strCustomerSplited[cntEmailGroupWise].ToString()).Append(",");
							}
						}
					}
					else
					{
						this.Logit.LogInformationMessage("No valid email identifier found/mapped for " + dtReadEmailSettings.Rows[0]["emailalertname"].ToString() + "-" + dtEmailGroupMapping.Rows[0]["EmailGroupTo"].ToString());
					}
					// NOTE: MONITORING TABLE
					if (strEmailIDCollection.Length > 0 && strEmailIDCollection.ToString().EndsWith(","))
					{
						// Stores the accepted BCC addresses for the monitoring table without the
						// trailing comma.
						objPAram.ED_EmailIDBCC = strEmailIDCollection.ToString().Substring(0, strEmailIDCollection.ToString().LastIndexOf(","));
					}
					else
					{
						this.Logit.LogInformationMessage("No valid email id collection found for BCC ");
					}

					strEmailIDCollection = new StringBuilder();

					emailSplitedByComma = null;
				}
			}
			catch (Exception ex)
			{
				Logit.LogErrorMessage("AddTOEmailObjectBCC : " + ex.ToString());
			}
			finally
			{
				strCustomerSplited = null;
				spliter = null;
			}
		}
	}
}
