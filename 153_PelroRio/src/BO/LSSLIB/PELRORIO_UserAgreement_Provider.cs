/*
 * Loads and saves the application's user agreement text, which is kept as a Misc_Text row in the
 * common database under a fixed purpose code. The constructor reads the matching rows once into a
 * DataTable. The content and created/updated properties read the first row of that snapshot and
 * fall back to empty strings or default dates when there is no row. UpdateUserAgreementContent
 * saves new content through a stored procedure as ASCII bytes but does not reload the snapshot, so
 * a new instance is needed to read the saved values.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib.Core.DB;

namespace PelroRio.BO.LSSLIB
{
    internal class PELRORIO_UserAgreement_Provider : IDisposable
    {
        /// <summary>
        /// This snapshot is filled only in the constructor and is released by Dispose.
        /// </summary>
        private DataTable dtUserAgreement;

        /// <summary>
        /// True when the query returned at least one row; every property getter checks it before
        /// touching Rows[0].
        /// </summary>
        internal readonly bool UserAgreementRecordExist;
        private const string PURPOSE_CODE = "PelroRio_User_Agreement";

        internal PELRORIO_UserAgreement_Provider() : base()
        {
            try
            {
                // Any query failure is thrown out of the constructor, so an instance only exists
                // once the load has succeeded.
                dtUserAgreement = GetUserAgreementContent();

                UserAgreementRecordExist = (dtUserAgreement != null) && (dtUserAgreement.Rows.Count > 0);
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        private DataTable GetUserAgreementContent()
        {
            DataTable GetContentRet = default;

            IFINIQDBAccess oDBAccessor = null;
            StringBuilder sbSQLStatement = null;
            try
            {
                sbSQLStatement = new StringBuilder();
                sbSQLStatement.Append(" SELECT *  ");
                // The purpose code is bound as the @PurposeCode parameter instead of being
                // concatenated into the SQL text.
                sbSQLStatement.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Misc_Text WITH(NOLOCK) ");
                sbSQLStatement.Append(" WHERE Purpose = @PurposeCode ");

                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> oParams = new List<IDbDataParameter>();

                oParams.Add(oDBAccessor.GetINParameter("@PurposeCode", PURPOSE_CODE, DbType.String));

                GetContentRet = oDBAccessor.GetDataTable(sbSQLStatement.ToString(), oParams.ToArray());
            }
            catch (Exception ex)
            {
                throw;
            }
            return GetContentRet;
        }

        /// <summary>
        /// ASCIIEncoding replaces characters outside ASCII with '?'. A null input throws inside the
        /// try, and the method then returns null.
        /// </summary>
        private byte[] GetASCIIEncodedBytes(string TextValue)
        {
            byte[] ret = default;

            try
            {
                System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                ret = encoding.GetBytes(TextValue);
            }
            catch (Exception)
            {
            }
            finally
            {
            }

            return ret;
        }

        internal bool UpdateUserAgreementContent(string NewUserAgreementContent, string SavedBy,
                                 ref int ErrorCode, ref string ErrorMessage)
        {
            bool returnValue = default;

            IFINIQDBAccess oDBAccessor;

            IDataParameter[] oParams = new IDataParameter[5];

            try
            {
                ErrorMessage = string.Empty;

                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams[0] = oDBAccessor.GetINParameter("@SavedBy", SavedBy, DbType.String);
                // The parameter is created with an empty value and then given the encoded byte
                // array, so the binary content is what gets sent.
                oParams[1] = oDBAccessor.GetINParameter("@Content", "", DbType.Binary);
                oParams[1].Value = GetASCIIEncodedBytes(NewUserAgreementContent);
                oParams[2] = oDBAccessor.GetINParameter("@PURPOSE_CODE", PURPOSE_CODE, DbType.AnsiString);

                oParams[3] = oDBAccessor.GetOUTParameter("@ErrorCode", 0, DbType.Int32);
                oParams[4] = oDBAccessor.GetOUTParameter("@ErrorMessage", 4000, DbType.AnsiString);

                oDBAccessor.ExecuteStoredProc("uspSavePelroRioUserAgreementContent", oParams);

                // ErrorMessage is cleared at the start and is replaced only when the procedure
                // returns a non-null message.
                if (!Information.IsDBNull(oParams[4].Value))
                {
                    ErrorMessage = Conversions.ToString(oParams[4].Value);
                }

                if (!Information.IsDBNull(oParams[3].Value))
                {
                    ErrorCode = Conversions.ToInteger(oParams[3].Value);
                }

                returnValue = ErrorCode == 0;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                oDBAccessor = null;
                oParams = null;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the raw column value of the first row, or an empty string when there is no row
        /// or the value is DBNull.
        /// </summary>
        internal object UserAgreementContent
        {
            get
            {
                object returnValue = default;

                if (UserAgreementRecordExist)
                {
                    if (dtUserAgreement.Rows[0]["value"] is DBNull)
                    {
                        returnValue = "";
                    }
                    else
                    {
                        returnValue = dtUserAgreement.Rows[0]["value"];
                    }
                }
                else
                {
                    returnValue = "";
                }

                return returnValue;
            }
        }


        /// <summary>
        /// Parses the Inserted_At text; when there is no row or the text does not parse, the result
        /// is default(DateTime).
        /// </summary>
        internal System.DateTime CreatedAt
        {
            get
            {
                System.DateTime returnValue = default;

                if (UserAgreementRecordExist)
                {
                    DateTime.TryParse(DB_Com_Methods.Get_Record_Value(dtUserAgreement.Rows[0], "Inserted_At"), out returnValue);
                }

                return returnValue;
            }
        }

        internal System.DateTime UpdatedAt
        {
            get
            {
                System.DateTime returnValue = default;

                if (UserAgreementRecordExist)
                {
                    DateTime.TryParse(DB_Com_Methods.Get_Record_Value(dtUserAgreement.Rows[0], "Updated_At"), out returnValue);
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Reads Inserted_By from the first row, or an empty string when no row exists.
        /// </summary>
        internal string CreatedBy
        {
            get
            {
                string returnValue = default;

                if (UserAgreementRecordExist)
                {
                    returnValue = DB_Com_Methods.Get_Record_Value(dtUserAgreement.Rows[0], "Inserted_By");
                }
                else
                {
                    returnValue = "";
                }

                return returnValue;
            }
        }

        internal string UpdatedBy
        {
            get
            {
                string returnValue = default;

                if (UserAgreementRecordExist)
                {
                    returnValue = DB_Com_Methods.Get_Record_Value(dtUserAgreement.Rows[0], "Updated_BY");
                }
                else
                {
                    returnValue = "";
                }

                return returnValue;
            }
        }

        #region "IDisposable Support"
        // To detect redundant calls
        private bool disposedValue;

        // IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // Disposes the snapshot table once; later calls find disposedValue set and do nothing.
            if (!disposedValue)
            {
                if (dtUserAgreement != null)
                {
                    dtUserAgreement.Dispose();
                }

            }
            this.disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

    }
}
