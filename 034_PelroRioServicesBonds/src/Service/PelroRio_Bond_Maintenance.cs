/*
 * Exposes bond maintenance operations as a service by forwarding each call to a
 * DB_PelroRio_Bond_Maintenance data-access object and reshaping what it returns. Reader operations
 * receive a DataTable from the DB layer, turn it into an array of the matching data-contract type
 * with the ToList extension, and return null when the table has no rows. Writers and scalar
 * lookups pass the DB method's bool, string, long or object back unchanged. Most methods put a
 * fresh data-access object into the shared oDB field on entry and set that field to null in
 * finally, so the field only holds an instance between those two points. Failures are logged and
 * rethrown as PelroRioServiceException, except in one method that returns an empty string; a few
 * methods read oDB without assigning it first and so depend on it still being set.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Bonds.DBProvider;
using PelroRio.Services.Bonds.DataContract;
using PelroRio.Services.Bonds.ServiceContract;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.Bonds.Service
{
    /// <summary>
    /// Allowed means the service can be hosted with ASP.NET compatibility mode either switched on
    /// or off; it does not require the mode. Setting it to Required would make hosting fail
    /// wherever compatibility is off.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class PelroRio_Bond_Maintenance : IPelroRio_Bond_Maintenance
    {
        /// <summary>
        /// Shared data-access slot used by every operation on this service instance. The
        /// constructor fills it, and most methods overwrite it on entry and null it in finally.
        /// GetBondOfflineDetails, GetBondMapDetail_Count, Insert_dataforMakerChecker,
        /// CheckMakerChecker and Reject_dataformakerchecker call through whatever it holds at that
        /// moment instead of creating their own.
        /// </summary>
        DB_PelroRio_Bond_Maintenance oDB;

        /// <summary>
        /// Built once per service object by a separate, short-lived data-access instance whose
        /// InitializeLogger call is given the name "Bonds". Every catch block in this class writes
        /// through this one logger, so it must exist before any operation runs, which the field
        /// initializer ensures.
        /// </summary>
        Logger oLogger = new DB_PelroRio_Bond_Maintenance().InitializeLogger("Bonds");

        /// <summary>
        /// Fills oDB at construction, so the operations that read the field without assigning it
        /// find an object, as long as no earlier operation on this same service instance has
        /// already set the field to null in its finally block.
        /// </summary>
        public PelroRio_Bond_Maintenance()
        {
            oDB = new DB_PelroRio_Bond_Maintenance(); 
        }

        /// <summary>
        /// Returns one page of filtered bond rows. Every filter arrives as a string and is
        /// forwarded positionally, in declaration order, to DB_Get_Bond_Browser_Data, and nothing
        /// here parses, trims or validates the values. The coupon pair is declared with I_Coupon_to
        /// first and I_Coupon_From second, unlike the other From/to pairs. For coupons between 2
        /// and 5, a caller therefore passes "5" first and "2" second. Adding or reordering a
        /// parameter must be mirrored in the DB call, or the values shift silently into the wrong
        /// slots.
        /// </summary>
        public Pelrorio_Bonds_Browser_Data_DataContract[] Get_Bond_Browser_Data(string Searchby, string I_Coupon_to, string I_Coupon_From, string I_Date_From, string I_Date_to, string I_Ccy, string I_other, string I_ISIN_Name, string I_Product_Name, string product_type, string strCommandId, int EntityID, int PageNo, int RowsPerPage, string sortingStr, string I_BidPrice_From, string I_BidPrice_to, string I_AskPrice_From, string I_AskPrice_to, string I_BidYield_From, string I_BidYield_to, string I_AskYield_From, string I_AskYield_to, string I_Tenor_From, string I_Tenor_to, string I_LTV1_From, string I_LTV1_to, string I_PublishtoSales,string I_prrfilter,string I_Coupontype,string I_CouponFrequency,string I_Ytmfrom,string I_Ytmto)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                // Replaces whatever the constructor or an earlier call left in the field. Without
                // this line the call below would run against a null field after any previous
                // operation on this instance.
                oDB = new DB_PelroRio_Bond_Maintenance();


                // PageNo, RowsPerPage, sortingStr and EntityID are passed through untouched. Any
                // range checks on them, such as what page 0 or a negative row count means, are
                // left to the DB method.
                resultDataTable = oDB.DB_Get_Bond_Browser_Data(Searchby, I_Coupon_to, I_Coupon_From, I_Date_From, I_Date_to,
                                                               I_Ccy, I_other, I_ISIN_Name, I_Product_Name, product_type,
                                                               strCommandId, EntityID, PageNo, RowsPerPage, sortingStr, I_BidPrice_From,
                                                               I_BidPrice_to, I_AskPrice_From, I_AskPrice_to,
                                                               I_BidYield_From, I_BidYield_to, I_AskYield_From,
                                                               I_AskYield_to, I_Tenor_From, I_Tenor_to, I_LTV1_From, I_LTV1_to, I_PublishtoSales,I_prrfilter,I_Coupontype,I_CouponFrequency,
                                                               I_Ytmfrom,I_Ytmto);

                // An empty table becomes null rather than an empty array, so clients must test for
                // null before reading the result. If the DB call returned a null table instead,
                // this Rows access would throw, and the catch below would log and wrap that
                // exception like any other failure.
                if (resultDataTable.Rows.Count > 0)
                {

                    // ToList<T> comes from the PelroRio.NDLib.Core.ExtendedMethods namespace and
                    // yields a list of the contract type. ToArray then produces the array type
                    // that the service contract declares for this operation.
                    return resultDataTable.ToList<Pelrorio_Bonds_Browser_Data_DataContract>().ToArray();

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is written to the log, so the stack trace does not appear there.
                // The stack trace can still be reached through the wrapped exception thrown below.
                oLogger.LogErrorMessage("Error in function 'Get_Bond_Browser_Data' " + ex.Message);
                // Every failure is wrapped in PelroRioServiceException, so the client sees one
                // service fault type whatever the underlying error was. The original exception is
                // carried inside it.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                // Runs after the return expression has been evaluated and also on the throw path.
                // The field is therefore null whenever this method ends, whichever way it exits,
                // and the value already returned is not affected.
                oDB = null;
            }
        }
		
		///<summary>
        ///Function for Get_Bonds_Checkerdata
        ///</summary>  
        public Pelrorio_Bonds_Checker_Data_DataContract[] Get_Bonds_Checkerdata(string strCommandId, int EntityID, string login)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // The login string is handed to DB_Get_Bonds_Checkerdata exactly as received,
                // together with the command id and entity. No per-user filtering or check takes
                // place in this service layer. Rows are mapped into the checker contract type,
                // which differs from the browser contract type used by Get_Bond_Browser_Data.
                resultDataTable = oDB.DB_Get_Bonds_Checkerdata(strCommandId, EntityID, login);

                if (resultDataTable.Rows.Count > 0)
                {

                    return resultDataTable.ToList<Pelrorio_Bonds_Checker_Data_DataContract>().ToArray();

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Bond_Browser_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Takes the same filters as Get_Bond_Browser_Data, in the same order and including the
        /// reversed coupon pair, but drops PageNo, RowsPerPage and sortingStr. It returns rows in
        /// the browser contract type rather than a plain number. Keeping the two signatures aligned
        /// lets a caller send one filter set to both operations; a parameter added to one needs the
        /// matching change in the other.
        /// </summary>
        public Pelrorio_Bonds_Browser_Data_DataContract[] Get_Bond_Browser_Data_Filter_Total_Count(string Searchby, string I_Coupon_to, string I_Coupon_From, string I_Date_From, string I_Date_to, string I_Ccy, string I_other, string I_ISIN_Name, string I_Product_Name, string product_type, string strCommandId, int EntityID, string I_BidPrice_From, string I_BidPrice_to, string I_AskPrice_From, string I_AskPrice_to, string I_BidYield_From, string I_BidYield_to, string I_AskYield_From, string I_AskYield_to, string I_Tenor_From, string I_Tenor_to, string I_LTV1_From, string I_LTV1_to, string I_PublishtoSales, string I_prrfilter, string I_Coupontype, string I_CouponFrequency, string I_Ytmfrom, string I_Ytmto)
        {
            DataTable resultDataTable = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // Filters are forwarded positionally just as in the paged query. EntityID is the
                // only non-string input, so a string slipped into the wrong place is not caught by
                // the compiler.
                resultDataTable = oDB.DB_Get_Bond_Browser_Data_Filter_Total_Count(Searchby, I_Coupon_to, I_Coupon_From, I_Date_From, I_Date_to,
                                                               I_Ccy, I_other, I_ISIN_Name, I_Product_Name, product_type,
                                                               strCommandId, EntityID, I_BidPrice_From, I_BidPrice_to, I_AskPrice_From, I_AskPrice_to,
                                                               I_BidYield_From, I_BidYield_to, I_AskYield_From,
                                                               I_AskYield_to, I_Tenor_From, I_Tenor_to, I_LTV1_From, I_LTV1_to, I_PublishtoSales, I_prrfilter,
                                                               I_Coupontype, I_CouponFrequency, I_Ytmfrom, I_Ytmto);

                if (resultDataTable.Rows.Count > 0)
                {

                    return resultDataTable.ToList<Pelrorio_Bonds_Browser_Data_DataContract>().ToArray();

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Bond_Browser_Data_Filter_Total_Count' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }

        }

        /// <summary>
        /// Takes no filters at all. Whatever DB_Get_Bond_Browser_Data_Count counts is returned as
        /// rows of the _Count contract type, or null if the table has no rows.
        /// </summary>
        public Pelrorio_Bonds_Browser_Data_DataContract_Count[] Get_Bond_Browser_Data_Count()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Bond_Browser_Data_Count();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<Pelrorio_Bonds_Browser_Data_DataContract_Count>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Bond_Browser_Data_Count' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Uses the same Pelrorio_Bonds_Browser_Data_DataContract_Count type as
        /// Get_Bond_Browser_Data_Count, so a client reads both results with one shape. Only the DB
        /// method that supplies the table differs; a change to that contract type affects both
        /// operations.
        /// </summary>
        public Pelrorio_Bonds_Browser_Data_DataContract_Count[] Get_Bonds_Checkerdata_Count()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Bonds_Checkerdata_Count();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<Pelrorio_Bonds_Browser_Data_DataContract_Count>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Bonds_Checkerdata_Count' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Takes a single Note_Master_Id string, yet returns an array. Callers must therefore
        /// handle null when there are no rows, and must also allow for more than one element if the
        /// view yields several rows for that id. The DB method it calls is
        /// DB_Get_VW_Bond_Browser_Data.
        /// </summary>
        public Pelrorio_Bonds_Browser_Data_DataContract[] Get_VW_Bond_Browser_Data_Details(string Note_Master_Id)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_VW_Bond_Browser_Data(Note_Master_Id);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<Pelrorio_Bonds_Browser_Data_DataContract>().ToArray();

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_VW_Bond_Browser_Data_Details' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// A narrower variant of the browser query with eleven string inputs. It has no EntityID,
        /// paging, sorting, price, yield, tenor or LTV filters, and results go into the same
        /// browser contract type. The coupon pair is again declared with the upper bound first.
        /// </summary>
        public Pelrorio_Bonds_Browser_Data_DataContract[] Get_Bond_Browser_Data_JSON(string Searchby, string I_Coupon_to, string I_Coupon_From, string I_Date_From, string I_Date_to, string I_Ccy, string I_other, string I_ISIN_Name, string I_Product_Name, string product_type, string strCommandId)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Bond_Browser_Data_JSON(Searchby, I_Coupon_to, I_Coupon_From, I_Date_From, I_Date_to, I_Ccy, I_other, I_ISIN_Name, I_Product_Name, product_type, strCommandId);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<Pelrorio_Bonds_Browser_Data_DataContract>().ToArray();

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Bond_Browser_Data_JSON' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                // Clearing the local has no effect on what the caller receives, because the return
                // value was already evaluated before this finally block runs.
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Forwards the issuer string to DB_CreditRating_Addon, whose name has no Get_ prefix, and
        /// maps the resulting rows into PelroRio_Bonds_CreditRating_Addon. An empty or unknown
        /// issuer is not checked here; it simply produces whatever rows the DB method finds.
        /// </summary>
        public PelroRio_Bonds_CreditRating_Addon[] Get_CreditRating_Addon(string strissuer)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_CreditRating_Addon(strissuer);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_CreditRating_Addon>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_CreditRating_Addon' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Returns rows rather than a bool. A null result means the DB call produced no rows for
        /// this Isin; what a returned row indicates is defined by
        /// PelroRio_Bonds_Get_ISIN_Validation and the DB query. No length or format check is
        /// applied to Isin before it is forwarded.
        /// </summary>
        public PelroRio_Bonds_Get_ISIN_Validation[] Get_ISIN_Validation(string Isin)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_get_ISIN_Validation(Isin);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_ISIN_Validation>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_ISIN_Validation' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Parameterless lookup list read from DB_Get_SchemeCode. As with every reader here, an
        /// empty list reaches the client as null rather than as a zero-length array.
        /// </summary>
        public PelroRio_Bonds_Get_SchemeCode[] Get_SchemeCode()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_SchemeCode();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_SchemeCode>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_SchemeCode' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Takes the same kind of Template_id string as Get_TemplateNames below but calls
        /// DB_Get_Selected_TemplateName, and returns its own contract type.
        /// </summary>
        public PelroRio_Bonds_Get_Selected_TemplateName[] Get_Selected_TemplateName(string Template_id)
        {
            DataTable resultDataTable = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Selected_TemplateName(Template_id);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Selected_TemplateName>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Selected_TemplateName' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Scalar lookup: the string from DB_Get_Template_Sr_No is returned unchanged. No
        /// null-on-empty conversion is applied, so a null or empty value reaches the client exactly
        /// as the DB layer produced it.
        /// </summary>
        public string Get_Template_Sr_No(string TemplateName)
        {

            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                return oDB.DB_Get_Template_Sr_No(TemplateName);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Template_Sr_No' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Same Template_id input as Get_Selected_TemplateName, but a different DB method and
        /// contract type, PelroRio_Bonds_Get_TemplateNames. The two operations are not
        /// interchangeable even though their inputs match.
        /// </summary>
        public PelroRio_Bonds_Get_TemplateNames[] Get_TemplateNames(string Template_id)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_TemplateNames(Template_id);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_TemplateNames>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_TemplateNames' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Keyed by guarantor name as a free string; exact or partial matching is decided by
        /// DB_Get_Guarantor_Rating, not here.
        /// </summary>
        public PelroRio_Bonds_Get_Guarantor_Rating[] Get_Guarantor_Rating(string guarantor_Name)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Guarantor_Rating(guarantor_Name);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Guarantor_Rating>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Guarantor_Rating' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Parameterless list from DB_Get_Issuer, mapped into PelroRio_Bonds_Get_Issuer.
        /// </summary>
        public PelroRio_Bonds_Get_Issuer[] Get_Issuer()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Issuer();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Issuer>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Issuer' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Parameterless list from DB_Get_IssuerCountry, mapped into
        /// PelroRio_Bonds_Get_IssuerCountry.
        /// </summary>
        public PelroRio_Bonds_Get_IssuerCountry[] Get_IssuerCountry()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_IssuerCountry();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_IssuerCountry>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_IssuerCountry' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Keyed by a country name string. Get_CountryMaster below is keyed by a country code
        /// instead, and each has its own DB method and contract type.
        /// </summary>
        public PelroRio_Bonds_Get_CountryCode[] Get_CountryCode(string Country_Name)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_CountryCode(Country_Name);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_CountryCode>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_CountryCode' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Keyed by Country_Code and forwarded unchanged to DB_Get_CountryMaster. Rows go into
        /// PelroRio_Bonds_Get_CountryMaster.
        /// </summary>
        public PelroRio_Bonds_Get_CountryMaster[] Get_CountryMaster(string Country_Code)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_CountryMaster(Country_Code);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_CountryMaster>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_CountryMaster' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Parameterless list from DB_Get_Guarantor. Get_Guarantor_Rating above looks up ratings
        /// for one guarantor name.
        /// </summary>
        public PelroRio_Bonds_Get_Guarantor[] Get_Guarantor()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Guarantor();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Guarantor>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Guarantor' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }


        /// <summary>
        /// This reader and Get_GuarantorRating1 and Get_GuarantorRating2 below all map into
        /// PelroRio_Bonds_Get_GuarantorRating. They differ only in which DB method supplies the
        /// table, so a change to that contract type must suit all three result sets.
        /// </summary>
        public PelroRio_Bonds_Get_GuarantorRating[] Get_GuarantorRating()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_GuarantorRating();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_GuarantorRating>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_GuarantorRating' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Second of the three rating readers, fed by DB_Get_GuarantorRating1 and sharing the
        /// contract type with the other two.
        /// </summary>
        public PelroRio_Bonds_Get_GuarantorRating[] Get_GuarantorRating1()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_GuarantorRating1();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_GuarantorRating>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_GuarantorRating1' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Third of the three rating readers, fed by DB_Get_GuarantorRating2.
        /// </summary>
        public PelroRio_Bonds_Get_GuarantorRating[] Get_GuarantorRating2()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_GuarantorRating2();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_GuarantorRating>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_GuarantorRating2' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Passes the guarantor name and then credit_Rating, credit_Rating1 and credit_Rating2, in
        /// that order, to the DB update, and returns its bool unchanged. A false result is neither
        /// logged nor turned into a fault here; only exceptions take the catch path.
        /// </summary>
        public bool Update_GuarantorRating(string guarantor_Name, string credit_Rating, string credit_Rating1, string credit_Rating2)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                return oDB.DB_Update_GuarantorRating(guarantor_Name, credit_Rating, credit_Rating1, credit_Rating2);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_GuarantorRating' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Exposed to clients under a DB_ prefix, but it works like the Get_ readers. It maps
        /// DB_Get_Frequency rows into PelroRio_Bonds_Get_Frequency.
        /// </summary>
        public PelroRio_Bonds_Get_Frequency[] DB_Get_Frequency()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Frequency();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Frequency>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Frequency' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Takes one rule id string and returns its schedule rows as
        /// PelroRio_Bonds_Get_Rule_Schedule. Get_Rule_Master_Details further down returns a
        /// different schedule contract, keyed by note id.
        /// </summary>
        public PelroRio_Bonds_Get_Rule_Schedule[] Get_Rule_Schedule(string i_strRuleID)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Rule_Schedule(i_strRuleID);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Rule_Schedule>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Rule_Schedule' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Parameterless currency list from DB_Get_CCY_Data.
        /// </summary>
        public PelroRio_Bonds_Get_CCY_Data[] Get_CCY_Data()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_CCY_Data();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_CCY_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_CCY_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Parameterless list from DB_Get_Curve_Code. fill_YieldCurve further down reads a separate
        /// list of type PelroRio_Bonds_Get_Curve_Name.
        /// </summary>
        public PelroRio_Bonds_Get_Curve_Code[] Get_Curve_Code()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Curve_Code();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Curve_Code>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Curve_Code' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Parameterless list from DB_Get_bond_Fav. No login or entity is passed, so this layer
        /// applies no per-user scoping.
        /// </summary>
        public PelroRio_Bonds_Get_bond_Fav[] Get_bond_Fav()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_bond_Fav();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_bond_Fav>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_bond_Fav' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }


        /// <summary>
        /// Parameterless list from DB_Get_Custodian.
        /// </summary>
        public PelroRio_Bonds_Get_Custodian[] Get_Custodian()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Custodian();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Custodian>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Custodian' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Parameterless list from DB_Get_Country, separate from the name- and code-keyed country
        /// lookups above.
        /// </summary>
        public PelroRio_Bonds_Get_Country[] Get_Country()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Country();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Country>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Country' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// The input is named product_Rating and the output type is
        /// PelroRio_Bonds_Get_ProductGroup_Name. Get_Product_Rating below goes the other way,
        /// taking a GroupName and returning PelroRio_Bonds_Get_Product_Rating.
        /// </summary>
        public PelroRio_Bonds_Get_ProductGroup_Name[] Get_ProductGroup_Name(string product_Rating)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_ProductGroup_Name(product_Rating);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_ProductGroup_Name>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_ProductGroup_Name' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Parameterless list from DB_Get_ProductGroup.
        /// </summary>
        public PelroRio_Bonds_Get_ProductGroup[] Get_ProductGroup()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_ProductGroup();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_ProductGroup>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_ProductGroup' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Forwards GroupName unchanged to DB_Get_Product_Rating.
        /// </summary>
        public PelroRio_Bonds_Get_Product_Rating[] Get_Product_Rating(string GroupName)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Product_Rating(GroupName);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Product_Rating>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Product_Rating' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Parameterless list from DB_Get_TraderPortfolio.
        /// </summary>
        public PelroRio_Bonds_Get_TraderPortfolio[] Get_TraderPortfolio()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_TraderPortfolio();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_TraderPortfolio>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_TraderPortfolio' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Parameterless list from DB_Get_SalesPortfolio; like the trader list, it takes no user or
        /// entity filter.
        /// </summary>
        public PelroRio_Bonds_Get_SalesPortfolio[] Get_SalesPortfolio()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_SalesPortfolio();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_SalesPortfolio>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_SalesPortfolio' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// The schedule array is forwarded as one argument, together with RM_ID and the
        /// RM_Active_YN flag string. No null check, per-item check or count limit is applied here.
        /// Whether all items are written together or one by one is up to
        /// DB_Insert_Rule_Schedule_Data.
        /// </summary>
        public bool Insert_Rule_Schedule_Data(string RM_ID, string RM_Active_YN, PelroRio_Bonds_Rule_Scheudule_Data[] objRule_Schedule_Data)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                return oDB.DB_Insert_Rule_Schedule_Data(RM_ID, RM_Active_YN, objRule_Schedule_Data);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Insert_Rule_Schedule_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Reads schedule rows for a note id into PelroRio_Bonds_Get_Rule_Scheudule_Data. That is a
        /// different contract from PelroRio_Bonds_Rule_Scheudule_Data, the type the insert methods
        /// accept.
        /// </summary>
        public PelroRio_Bonds_Get_Rule_Scheudule_Data[] Get_Rule_Master_Details(string note_master_id)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Rule_Master_Details(note_master_id);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Rule_Scheudule_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Rule_Master_Details' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Eleven inputs are forwarded in declaration order: ten strings (start date, end date and
        /// off days among them, none parsed here) followed by the schedule array. The bool returned
        /// is the DB method's result, passed through as is.
        /// </summary>
        public bool Insert_Rule_Master_Data(string I_strTemplate_ID, string I_strDescription, string I_strRuleLevel, string I_strUser, string I_strNote_Master_ID, string I_strEvent, string I_strFrequency, string I_startDate, string I_EndDate, string I_OffDays, PelroRio_Bonds_Rule_Scheudule_Data[] objRule_Schedule_Data)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                return oDB.DB_Insert_Rule_Master_Data(I_strTemplate_ID, I_strDescription, I_strRuleLevel, I_strUser, I_strNote_Master_ID, I_strEvent, I_strFrequency, I_startDate, I_EndDate, I_OffDays, objRule_Schedule_Data);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Insert_Rule_Master_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Exposed with a DB_ prefix. It reads IPO order rows for one note id into
        /// PelroRio_Bonds_Get_IPO_Order_Of_Note_ID.
        /// </summary>
        public PelroRio_Bonds_Get_IPO_Order_Of_Note_ID[] DB_Get_IPO_Order_Of_Note_ID(string note_master_id)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_IPO_Order_Of_Note_ID(note_master_id);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_IPO_Order_Of_Note_ID>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_IPO_Order_Of_Note_ID' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Uses the same two keys as Get_File, Note_Ref_id and Dgt_id. A document fetched through
        /// Get_File is therefore addressed by the same pair when it is deleted here.
        /// </summary>
        public bool Delete_Uploaded_PDS_Info(string Note_Ref_id, string Dgt_id)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                return oDB.DB_Delete_Uploaded_PDS_Info(Note_Ref_id, Dgt_id);
            }

            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Delete_Uploaded_PDS_Info' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Five strings are forwarded unchanged; LaunchDate and Verified_At are not parsed in this
        /// layer, so their format must match what DB_Verify_Prod expects. The DB method's bool is
        /// returned directly.
        /// </summary>
        public bool Verify_Prod(string Note_Master_id, string Uname, string LaunchDate, string launchby, string Verified_At)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                return oDB.DB_Verify_Prod(Note_Master_id, Uname, LaunchDate, launchby, Verified_At);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Verify_Prod' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        public PelroRio_Bonds_Uploaded_Bond_Data[] Get_Uploaded_Bond_Data(string strBondId)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // The DB method name has no Get_ prefix. Unlike most readers, this method's
                // finally block only clears oDB, which makes no difference to the result.
                resultDataTable = oDB.DB_Uploaded_Bond_Data(strBondId);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Uploaded_Bond_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Uploaded_Bond_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// The file arrives as a byte array inside the message and is passed whole to
        /// DB_Bond_Upload_PDS, along with its name, note id, template code, type, extension and
        /// chk_flag. No size, extension or content check happens in this method, and the DB
        /// method's bool is returned directly.
        /// </summary>
        public bool Bond_Upload_PDS(string FileName, string Note_Master_Id, string TemplateCode, string type, string ext, byte[] file, string chk_flag)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                return oDB.DB_Bond_Upload_PDS(FileName, Note_Master_Id, TemplateCode, type, ext, file, chk_flag);
            }

            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Bond_Upload_PDS' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Takes a template id and returns its field-visibility rows as
        /// PelroRio_Bonds_Get_Field_Visibility.
        /// </summary>
        public PelroRio_Bonds_Get_Field_Visibility[] Get_Field_Visibility(string template_ID)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Field_Visibility(template_ID);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Field_Visibility>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Field_Visibility' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        public PelroRio_Bonds_Get_Note_Template_Default_Data[] Get_Note_Template_Default_Data()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // The DB-side method has no DB_ prefix; it shares its name with this operation.
                resultDataTable = oDB.Get_Note_Template_Default_Data();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Note_Template_Default_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Note_Template_Default_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Three keys are forwarded in the same order. The serial-number argument is a string, the
        /// same type that Get_Template_Sr_No returns for a template name.
        /// </summary>
        public PelroRio_Bonds_Get_Template_Data[] Get_Template_Data(string template_Id, string TemplateName, string Template_SrNo)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Template_Data(template_Id, TemplateName, Template_SrNo);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Template_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Template_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Scalar lookup by instrument type string. The string returned by DB_Get_Template_ID goes
        /// back as is, with no empty or null handling here.
        /// </summary>
        public string Get_Template_ID(string Instrutype)
        {


            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                return oDB.DB_Get_Template_ID(Instrutype);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Template_ID' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Forwards the note id and an update flag string. What values the flag may take is decided
        /// by DB_Update_Yield_Status; this layer passes the flag through without checking it.
        /// </summary>
        public bool Update_Yield_Status(string I_strNoteMasterID, string I_strUpdateFlag)
        {


            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                return oDB.DB_Update_Yield_Status(I_strNoteMasterID, I_strUpdateFlag);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Update_Yield_Status' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Returns a single id string from DB_Get_Issuer_ID. Get_Issuer_Id further down takes a
        /// similar name but returns an array built from DB_Get_Issuer_Code.
        /// </summary>
        public string DB_Get_Issuer_ID(string IssuerName)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                return oDB.DB_Get_Issuer_ID(IssuerName);
            }

            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Issuer_ID' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Unlike the other operations, a failure here is not rethrown. The full exception text is
        /// logged and the client receives an empty string. On success the DB method's string is
        /// returned unchanged, so an empty string cannot be told apart from an empty DB result.
        /// Insert_dataforMakerChecker takes the same five inputs but rethrows its failures.
        /// </summary>
        public string Insert_Bond_Data_Use_StorPrc(string ProductSaveMode, string Note_master_Id, string StrXML, PelroRio_Bonds_Insert_Update_Template_Data objTemplateData, string LoginID)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                return oDB.DB_Insert_Bond_Data_Use_StorPrc(ProductSaveMode, Note_master_Id, StrXML, objTemplateData, LoginID);

            }
            catch (Exception ex)
            {
                // Uses ToString rather than Message, so the exception type, message, inner
                // exceptions and stack trace all go to the log.
                oLogger.LogErrorMessage("Error in function 'Insert_Bond_Data_Use_StorPrc' " + ex.ToString());
                // Returned in place of a fault, so the exception goes no further than the log. The
                // finally block below still clears oDB.
                return "";
            }
            finally
            {
                oDB = null;
            }
        }



        public PelroRio_Bonds_Get_Underlying_Asset[] Get_Underlying_Asset()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // Calls the DB-side Get_Underlying_Asset, which has no DB_ prefix, and maps the
                // rows into PelroRio_Bonds_Get_Underlying_Asset.
                resultDataTable = oDB.Get_Underlying_Asset();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Underlying_Asset>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Underlying_Asset' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }





        public PelroRio_Bonds_Get_Curve_Name[] fill_YieldCurve()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // Maps DB_fill_YieldCurve rows into PelroRio_Bonds_Get_Curve_Name.
                resultDataTable = oDB.DB_fill_YieldCurve();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Curve_Name>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'fill_YieldCurve' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Takes a yield-curve string and forwards it unchanged to DB_fillFloatingRateIndex. The
        /// rows come back as PelroRio_Bonds_fillFloatingRateIndex.
        /// </summary>
        public PelroRio_Bonds_fillFloatingRateIndex[] fillFloatingRateIndex(string strYieldCurve)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_fillFloatingRateIndex(strYieldCurve);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_fillFloatingRateIndex>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'fillFloatingRateIndex' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Reads the note master rows for one id. The result is an array, so callers handle null
        /// when there are no rows and should not assume there is exactly one element.
        /// </summary>
        public PelroRio_Bonds_Get_Note_Master_Data[] Get_Note_Master_Data(string I_strNoteMasterID)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Note_Master_Data(I_strNoteMasterID);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Get_Note_Master_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Note_Master_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }



        /// <summary>
        /// Returns a single PelroRio_Get_Coupon_dates object built by
        /// DB_Update_Next_Last_CouponDate from the settlement date string and note id. There is no
        /// row check, so whatever that call returns, including null, goes straight to the client.
        /// </summary>
        public PelroRio_Get_Coupon_dates Bonds_Get_Next_Last_CouponDate(string settlmentDate, string Note_master_Id)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();


                return oDB.DB_Update_Next_Last_CouponDate(settlmentDate, Note_master_Id);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Bonds_Get_Next_Last_CouponDate' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }



        public bool DB_Delete_bonds(string Template_Name, string Template_Sr_No, string Note_master_id)
        {


            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // The if and the two returns together yield exactly the DB method's bool; false
                // comes back without any log entry.
                if (oDB.DB_Delete_bonds(Template_Name, Template_Sr_No, Note_master_id))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Delete_bonds' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }


        /// <summary>
        /// Returns rule master rows for a note as PelroRio_Get_Rule_Master. Get_Schedule_Details
        /// takes one such element as input.
        /// </summary>
        public PelroRio_Get_Rule_Master[] Get_Rule_Master(string Note_Master_Id)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Rule_Master(Note_Master_Id);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Get_Rule_Master>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Rule_Master' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }


        /// <summary>
        /// Exposed with a DB_ prefix. It maps rows into PelroRio_Bonds_Rule_Scheudule_Data_details,
        /// which is a separate type from the other schedule contracts in this service.
        /// </summary>
        public PelroRio_Bonds_Rule_Scheudule_Data_details[] DB_Get_Rule_Schedule_Details(string Note_Master_Id)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Rule_Schedule_Details(Note_Master_Id);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Bonds_Rule_Scheudule_Data_details>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Rule_Schedule_Details' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Takes a whole PelroRio_Get_Rule_Master object, the element type that Get_Rule_Master
        /// returns, alongside the note id. Both go to the DB layer unchanged, and a null
        /// objRuleMaster is not rejected here.
        /// </summary>
        public PelroRio_Get_Schedule_Details[] Get_Schedule_Details(string Note_Master_Id,
                  PelroRio_Get_Rule_Master objRuleMaster)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Schedule_Details(Note_Master_Id, objRuleMaster);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Get_Schedule_Details>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Schedule_Details' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }



        public PelroRio_Get_File[] Get_File(string Note_Ref_Id, string Dgt_id)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // Rows are keyed by the same Note_Ref_Id and Dgt_id pair that
                // Delete_Uploaded_PDS_Info uses. File content comes back inside the
                // PelroRio_Get_File contract.
                resultDataTable = oDB.DB_Get_File(Note_Ref_Id, Dgt_id);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Get_File>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_File' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        /// <summary>
        /// Thirteen inputs are forwarded in order. The two repayment amounts are doubles, while the
        /// rates, call price, frequency and all dates stay strings. Eleven adjacent string
        /// parameters mean a swapped pair compiles without warning, so callers must match the order
        /// exactly.
        /// </summary>
        public bool DB_Update_Schedule_Details(string strRS_ID, string strscheduledate,
                    string I_strUser, string strdependentdate, string RS_ActiveYN, string strRemarks,
                    string strPeriodStartdate, string strPeriodEnddate, string frequency, string couponrate, string callPrice, double PrincipleRepay, double CouponRepay)
        {


            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // The if with its true and false returns simply passes on the DB method's bool.
                if (oDB.DB_Update_Schedule_Details(strRS_ID, strscheduledate,
                    I_strUser, strdependentdate, RS_ActiveYN, strRemarks,
                    strPeriodStartdate, strPeriodEnddate, frequency, couponrate, callPrice, PrincipleRepay, CouponRepay))
                {
                    return true;
                }

                return false;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Update_Schedule_Details' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }



        /// <summary>
        /// Forwards a single rule-master id to DB_Delete_Data. What gets deleted for that id is
        /// decided entirely by the DB method.
        /// </summary>
        public bool DB_Delete_Data(string RM_id)
        {

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                if (oDB.DB_Delete_Data(RM_id))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Delete_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }


        /// <summary>
        /// Forwards the rating string unchanged to DB_Get_Rating and maps the rows into
        /// PelroRio_Get_Rating.
        /// </summary>
        public PelroRio_Get_Rating[] Get_Rating(string Rating)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Rating(Rating);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Get_Rating>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Rating' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }


        /// <summary>
        /// Parameterless list from DB_Get_AgencyCode.
        /// </summary>
        public PelroRio_Get_AgencyCode[] Get_AgencyCode()
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_AgencyCode();

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Get_AgencyCode>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_AgencyCode' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }


        /// <summary>
        /// Takes a rating code and an agency code, in that order, and returns rank rows. Passing
        /// the two strings the other way round compiles, but changes the lookup.
        /// </summary>
        public PelroRio_Get_Rating_Rank[] Get_Rating_Rank(string Rating_Code, string Agency_Code)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_Rating_Rank(Rating_Code, Agency_Code);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Get_Rating_Rank>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Rating_Rank' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }


        /// <summary>
        /// Reads common data rows for one data_type string. Get_CommonData_TypeActiveYN further
        /// down returns the same contract type from a different DB method.
        /// </summary>
        public PelroRio_Get_CommonData_Type[] Get_CommonData_Type(string data_type)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_CommonData_Type(data_type);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Get_CommonData_Type>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_CommonData_Type' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }



        public PelroRio_Get_Issuer_Id[] Get_Issuer_Id(string Issuer_Name)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // The DB method called here is DB_Get_Issuer_Code, although this operation returns
                // PelroRio_Get_Issuer_Id rows.
                resultDataTable = oDB.DB_Get_Issuer_Code(Issuer_Name);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Get_Issuer_Id>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Issuer_Id' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }


        /// <summary>
        /// Exposed with a DB_ prefix. Here entity_id is a string, whereas the browser queries take
        /// EntityID as an int.
        /// </summary>
        public PelroRio_News_Publish[] DB_GET_News_Details(string I_Note_Master_id, string entity_id)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_GET_News_Details(I_Note_Master_id, entity_id);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_News_Publish>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GET_News_Details' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }

        public bool DB_Insert_News_Details(PelroRio_News_Publish_Input objinput)
        {

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // Returns the DB method's bool as is. A null objinput is passed on unchanged
                // rather than rejected here.
                if (oDB.DB_Insert_News_Details(objinput))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Insert_News_Details' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        public string Get_TemplateCode(string strTemplateID)
        {


            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // Scalar template-code lookup by template id; the string comes back without any
                // empty or null handling.
                return oDB.DB_Get_TemplateCode(strTemplateID);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_TemplateCode' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }



        /// <summary>
        /// Clients call DeactivateAllActiveInactiveBonds, but the DB method it reaches is
        /// DB_DeactivateAllBonds. Which bonds change under templateCode is decided by that DB
        /// method, and its bool is returned unchanged.
        /// </summary>
        public bool DeactivateAllActiveInactiveBonds(string templateCode)
        {

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();


                return oDB.DB_DeactivateAllBonds(templateCode);


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DeactivateAllActiveInactiveBonds' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Mirrors DeactivateAllActiveInactiveBonds and calls DB_ActivateAllBonds with the same
        /// template code input.
        /// </summary>
        public bool ActivateAllActiveInactiveBonds(string templateCode)
        {

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();


                return oDB.DB_ActivateAllBonds(templateCode);


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'ActivateAllActiveInactiveBonds' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }


        /// <summary>
        /// Paging values arrive as strings. This method creates no data-access object and has no
        /// finally block; it calls through oDB as it stands, so it needs the field to still hold an
        /// instance. There is also no row-count check, so the null-on-empty rule of the other
        /// readers does not apply here.
        /// </summary>
        public PelroRio_Bonds_Online_Offline[] GetBondOfflineDetails(string rowsperpage, string pageno)
        {
            DataTable rs = null;
            try
            {
                rs = new DataTable();
                return oDB.DB_GetBondOfflineDetails(rowsperpage, pageno).ToList<PelroRio_Bonds_Online_Offline>().ToArray();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetBondOfflineDetails' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the long from DB_GetBondOfflineDetails_count directly. It relies on oDB in the
        /// same way as GetBondOfflineDetails and leaves the field as it found it.
        /// </summary>
        public long GetBondMapDetail_Count()
        {
            DataTable rs = null;
            try
            {
                rs = new DataTable();
                return oDB.DB_GetBondOfflineDetails_count();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetBondMapDetail_Count' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        public bool MakeOffline(PelroRio_Bonds_Online_Offline objOnlineOffline, string Template)
        {

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();


                // The record and the template string are forwarded together, and the DB method's
                // bool is returned.
                return oDB.DB_MakeOffline(objOnlineOffline, Template);


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'MakeOffline' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        public bool Delete_Bond_OnOff_Activate(string OffID)
        {

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();


                // Deletes by a single OffID string; no check on OffID is made before it is
                // forwarded.
                return oDB.DB_Delete_Bond_OnOff_Activate(OffID);


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Delete_Bond_OnOff_Activate' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Takes no key at all; which rows are removed is decided entirely by DB_Delete_FCO.
        /// </summary>
        public bool Delete_FCO()
        {

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();


                return oDB.DB_Delete_FCO();


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Delete_FCO' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        public bool PelroRio_Criteria_Online_Offline_Data(PelroRio_Bonds_Online_Offline objBondsOnlineOffline)
        {

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // Passed by ref to the DB method. Whatever it writes into this local is dropped
                // when the method returns, so only the bool reaches the client.
                string result = string.Empty;

                return oDB.DB_PelroRio_Criteria_Online_Offline_Data(objBondsOnlineOffline, ref result);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'PelroRio_Criteria_Online_Offline_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Same data_type input and same PelroRio_Get_CommonData_Type output as
        /// Get_CommonData_Type, but backed by DB_Get_CommonData_TypeActiveYN. Clients receive one
        /// shape from two different queries.
        /// </summary>
        public PelroRio_Get_CommonData_Type[] Get_CommonData_TypeActiveYN(string data_type)
        {
            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                resultDataTable = oDB.DB_Get_CommonData_TypeActiveYN(data_type);

                if (resultDataTable.Rows.Count > 0)
                {
                    return resultDataTable.ToList<PelroRio_Get_CommonData_Type>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_CommonData_TypeActiveYN' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                resultDataTable = null;
            }
        }


        public PelroRio_Event_Master[] Get_Event()
        {

            DataTable resultDataTable = new DataTable("Dummy");

            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();

                // Converts the table directly with no row-count check, so an empty table is not
                // turned into null here as it is in the other readers.
                return oDB.DB_Get_Event().ToList<PelroRio_Event_Master>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Event' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Calls through oDB without creating one first, then clears it in finally. Any later
        /// operation that also reads the field without assigning it therefore finds null. Unlike
        /// Insert_Bond_Data_Use_StorPrc, which takes the same five inputs, failures here are
        /// rethrown as faults.
        /// </summary>
        public string Insert_dataforMakerChecker(string ProductSaveMode, string Note_master_Id, string StrXML, PelroRio_Bonds_Insert_Update_Template_Data objTemplateData, string LoginID)
        {

            try
            {
                return oDB.DB_Insert_dataforMakerChecker(ProductSaveMode, Note_master_Id, StrXML, objTemplateData, LoginID);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Insert_dataforMakerChecker' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Uses oDB as it stands, like Insert_dataforMakerChecker, and nulls it afterwards. The
        /// login and note id go to DB_CheckMakerChecker in that order, and its bool is returned
        /// unchanged.
        /// </summary>
        public bool CheckMakerChecker(string LoginID, string NoteMasterID)
        {

            try
            {
                return oDB.DB_CheckMakerChecker(LoginID, NoteMasterID);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CheckMakerChecker' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }


        /// <summary>
        /// Takes only the note id. Like the other two maker-checker operations, it uses the current
        /// oDB without assigning it and clears the field in finally.
        /// </summary>
        public bool Reject_dataformakerchecker( string NoteMasterID)
        {
            
            try
            {
                return oDB.DB_Reject_dataformakerchecker(NoteMasterID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CheckMakerChecker' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

       public Pelrorio_Bonds_Browser_CheckerData_Mapping[] GetCheckerdataMapping(string NoteMasterID)
        {

            DataTable resultDataTable = new DataTable("Dummy");
            try
            {
                oDB = new DB_PelroRio_Bond_Maintenance();
                
                // Creates its own data-access object but skips the row-count check. An empty
                // mapping is therefore not turned into null, and the result is whatever ToList and
                // ToArray make of the table.
                return oDB.DB_GetCheckerdataMapping(NoteMasterID).ToList<Pelrorio_Bonds_Browser_CheckerData_Mapping>().ToArray();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetCheckerdataMapping' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }

        }
    }
}
