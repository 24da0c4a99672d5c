/*
 * Manages packaged settlement schedules for notes through one DB_Package_Schedule made in the
 * constructor. It reads saved and extended schedules, adds, updates and deletes schedule rows, and
 * saves package, rule and product schedules together. Array inputs become DataTables before they
 * reach the provider, and table results are turned back into typed arrays. A schedule can also be
 * loaded from an uploaded workbook: the bytes are written to a configured folder, and Sheet1 is
 * read through OLE DB with its headers renamed before conversion. Some methods wrap failures in
 * PelroRioServiceException, while others rethrow the caught exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using PelroRio.SVCLib.Core.Com;
using PelroRio.DB_Provider.UCP_Package_Schedule;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using PelroRio.DataContracts.Package_Schedule;
using PelroRio.NDLib.Core.ExtendedMethods;


namespace PelroRio.Services.UCP_Package_Schedule
{
	public  class UCP_Package_Schedule : IUCP_Package_Schedule
    {
		/// <summary>
		/// Created once per service instance and used by every method, unlike the per-call provider
		/// in the MTM price service.
		/// </summary>
		private DB_Package_Schedule oDB;

        public UCP_Package_Schedule()
        {
            oDB = new DB_Package_Schedule();
        }

        public RuleDetails[] GetSavedPackagedSchedule(string noteMasterId, string PackegedScheduleCSVName)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                dtTemp = oDB.DB_GetPackagedRuleSchedule(noteMasterId, PackegedScheduleCSVName);
                return dtTemp.ToList<RuleDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The rows go to the provider as one DataTable built from the array, together with the
        /// note id and CSV name passed alongside.
        /// </summary>
        public bool DB_UpdateSettlementDatePackagedSchedule(UpdatePackageSchedule[] PackageSchedule, string sNoteMasterID, string PackegedScheduleCSVName)
        {
            DataTable dtSchedule = new DataTable();
            try
            {
               dtSchedule= PackageSchedule.ToDataTable<UpdatePackageSchedule>();
               return oDB.DB_UpdateSettlementDatePackagedSchedule(dtSchedule, sNoteMasterID, PackegedScheduleCSVName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string DB_GetIntersectionField(string strTemplateId)
        {
            try
            {
                return oDB.DB_GetIntersectionField(strTemplateId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool DB_Deleteschedule(string strRsId)
        {
            try
            {
                return oDB.DB_Deleteschedule(strRsId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool DB_Addschedule(string notemaster, string PackegedScheduleCSVName, string stratdate, string enddate, string fixdate)
        {
            try
            {
                return oDB.DB_Addschedule(notemaster, PackegedScheduleCSVName, stratdate, enddate, fixdate);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public PackageSchedule[] GetExtendedPackageScheduleData(int iNoteMasterID)
		{
			try
			{
				DataTable dtTemp = new DataTable();
				return oDB.DB_GetExtendedPackageScheduleData(iNoteMasterID).ToList<PackageSchedule>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// Any of the three arrays may be null, which leaves its table null; the provider then
		/// receives all three tables plus the user, mode and logic strings in a single call.
		/// </summary>
		public bool InsertPackageSchedule(long iNoteMasterId, PackageSchedule[] oPackageSchedule, string sUserName, RuleScheduleDetails[] oRuleSchedule, string InsertUpdateMode, ProductScheduleDetails[] oProductSchedule, string schedule_logic)
		{
			DataTable _dtPackageSchedule = null;
            DataTable _dtRuleSchedule = null;
            DataTable _dtProductSchedule = null;
          
            try
			{
                if (oPackageSchedule != null)
                {
                    _dtPackageSchedule = oPackageSchedule.ToDataTable<PackageSchedule>();
                    // Clearing the parameter only drops this method's reference; the caller's
                    // array is not affected.
                    oPackageSchedule = null;
                }
                if (oRuleSchedule != null)
                {
                    _dtRuleSchedule = oRuleSchedule.ToDataTable<RuleScheduleDetails>();
                   
                }
                if (oProductSchedule != null)
                {
                    _dtProductSchedule = oProductSchedule.ToDataTable<ProductScheduleDetails>();
                }

				return oDB.DB_InsertPackageSchedule(iNoteMasterId, _dtPackageSchedule, sUserName, _dtRuleSchedule, InsertUpdateMode, _dtProductSchedule, schedule_logic);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

        /// <summary>
        /// Writes the uploaded workbook under the entity's DOCGEN_TEMP_PATH folder and reads the
        /// sheet named Sheet1 into PackageSchedule rows; the written file stays in place
        /// afterwards.
        /// </summary>
        public PackageSchedule[] GenerateFilesFromByte(byte[] FileData, long ientity,string name)
        {
            string strLocalFilePath = string.Empty;
            string strTemplatePath = string.Empty;
            string conexcelfilespath = string.Empty;
            DataTable Dtexcelrecords = new DataTable();

            string strOLEDBVer = "";

            try
            {
                strLocalFilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");

				// An entity whose DOCGEN_TEMP_PATH setting comes back empty falls back to C:\temp.
				if (strLocalFilePath == string.Empty)
				{
					strLocalFilePath = @"C:\temp";
				}

				// Example: folder C:\temp and name Sched1 give C:\temp\Sched1.xlsx.
				strTemplatePath = strLocalFilePath + @"\" + name + ".xlsx";

				// Trimming and then re-adding one separator turns both C:\temp and C:\temp\ into
				// C:\temp\, so a sibling folder such as C:\temp2 cannot pass the prefix test
				// below.
				string strBaseFullPath = Path.GetFullPath(strLocalFilePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
				// A name like ..\Sched1 resolves to C:\Sched1.xlsx, which lies outside C:\temp\,
				// so it is rejected before any bytes are written.
				if (!Path.GetFullPath(strTemplatePath).StartsWith(strBaseFullPath, StringComparison.OrdinalIgnoreCase))
				{
					throw new Exception("Error : Invalid file name");
				}

				// WriteAllBytes replaces any existing file of the same name.
				File.WriteAllBytes(strTemplatePath, FileData);

                strOLEDBVer = PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");

                // Without an OLE DB provider name no connection string can be built, so the upload
                // stops here.
                if (strOLEDBVer == "")
                {
                    throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
                }

                // Double quotes inside the path are doubled, so the whole path stays within the
                // quoted Data Source value.
                conexcelfilespath = "Provider=" + strOLEDBVer + ";Data Source=\"" + strTemplatePath.Replace("\"", "\"\"") + "\";Extended Properties=Excel 8.0;";

                string sqlexcel = "SELECT * FROM [Sheet1$]";
                
                OleDbDataAdapter adapt = new OleDbDataAdapter(sqlexcel, conexcelfilespath);
                adapt.TableMappings.Add("Table", "ExcelTest");
                adapt.Fill(Dtexcelrecords);
                
                // The sheet must carry these five headers exactly. Columns[name] returns null for
                // a missing header, so the rename throws and the exception reaches the caller; the
                // renamed UPS_ columns are what the rows carry into PackageSchedule.
                Dtexcelrecords.Columns["Period"].ColumnName = "UPS_Period";
                Dtexcelrecords.Columns["Period Start Date"].ColumnName = "UPS_Period_Start_Date";
                Dtexcelrecords.Columns["Period End Date"].ColumnName = "UPS_Period_End_Date";
                Dtexcelrecords.Columns["Settlement Date"].ColumnName = "UPS_Settlement_Date";
                Dtexcelrecords.Columns["No of Business Days"].ColumnName = "UPS_No_business_Days";
                
                return Dtexcelrecords.ToList<PackageSchedule>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        
        /// <summary>
        /// Returns the provider's frequency source string for the action type unchanged.
        /// </summary>
        public string GetFrequency_Source(string sActionType)
		{
			try
			{
				return oDB.DB_GetFrequency_Source(sActionType);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}
    }
}
