/*
 * Exposes database monitoring and reporting queries as service operations, each a thin
 * pass-through to the DB_MDI provider method of the same name. List-shaped provider results are
 * converted with the ToList<T> extension from the imported ExtendedMethods namespace, then
 * ToArray, so the operation returns a typed array. Single-object and bool results are returned as
 * they are. Caller arguments are forwarded unchanged in the order received. The class holds no
 * fields, so the operations can be invoked in any order.
 */
using PelroRio.SVCLib.Core.Com;
using System;
using PelroRio.NDLib.Core.ExtendedMethods;
namespace PelroRio.Services.MDI
{
	/// <summary>
	/// Service implementation behind IMDI. Each operation creates a fresh DB_MDI per call, so no
	/// provider state is shared between requests, and any exception is rethrown as a
	/// PelroRioServiceException tagged with the operation name.
	/// </summary>
	public class MDI : IMDI
	{
		public DataContract.DB_Availability[] Check_DBAvailability()
		{
			try
			{
				// The conversion runs inside the try, so a failure while converting the provider
				// result is wrapped the same way as a failure in the query itself.
				return new DB_Provider.DB_MDI().check_DBAvailability().ToList<DataContract.DB_Availability>().ToArray();
			}
			catch (Exception ex)
			{
				// The original exception is passed in as ex, so its details travel with the
				// wrapper, while the tag carries only the operation name.
				throw new PelroRioServiceException(ex, "Check_DBAvailability()");
			}
			finally
			{
			}
		}
		public DataContract.OrphanUsers[] Check_OrphanUsers()
		{
			try
			{
				return new DB_Provider.DB_MDI().Check_OrphanUsers().ToList<DataContract.OrphanUsers>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "Check_OrphanUsers()");
			}
			finally
			{
			}
		}
		public DataContract.DBWiseCPU_Activity[] Check_DBWiseCPUActivity()
		{
			try
			{
				return new DB_Provider.DB_MDI().Check_DBWiseCPUActivity().ToList<DataContract.DBWiseCPU_Activity>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "Check_DBWiseCPUActivity()");
			}
			finally
			{
			}
		}
		public DataContract.GetData_Fragmentation Check_Fragmentation()
		{
			try
			{
				// Returns the provider's fragmentation object as is, with no array conversion,
				// unlike GetFilteredData_Fragmentation, which returns rows.
				return new DB_Provider.DB_MDI().Check_Fragmentation();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "Check_Fragmentation()");
			}
			finally
			{
			}
		}
		public DataContract.GetData_DL[] GetData_Deadlock()
		{
			try
			{
				return new DB_Provider.DB_MDI().GetData_Deadlock().ToList<DataContract.GetData_DL>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "GetData_Deadlock()");
			}
			finally
			{
			}
		}
		public DataContract.WaitStatistics GetData_WaitStatistics()
		{
			try
			{
				// Follows the same single-object pattern: the wait statistics object from the
				// provider is the result, whereas GetFilteredData_WaitStatistics returns an array.
				return new DB_Provider.DB_MDI().GetData_WaitStatistics();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "GetData_WaitStatistics()");
			}
			finally
			{
			}
		}
		public DataContract.getData_SQ[] GetData_SlowQueries()
		{
			try
			{
				return new DB_Provider.DB_MDI().GetData_SlowQueries().ToList<DataContract.getData_SQ>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "GetData_SlowQueries()");
			}
			finally
			{
			}
		}
		public DataContract.activeSessions[] Check_activeSessions()
		{
			try
			{
				return new DB_Provider.DB_MDI().Check_activeSessions().ToList<DataContract.activeSessions>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "Check_activeSessions()");
			}
			finally
			{
			}
		}
		public bool SummaryReport(string from, string to, string recipients)
		{
			try
			{
				// The bool is whatever the provider reports. The from, to and recipients values
				// are plain strings with no parsing or checks here.
				return new DB_Provider.DB_MDI().SummaryReport(from, to, recipients);
			}
			catch (Exception ex)
			{
				// The tag omits the arguments, so the report range and recipients are not part of
				// this wrapper's label.
				throw new PelroRioServiceException(ex, "SummaryReport()");
			}
			finally
			{
			}
		}
		public DataContract.MissingIndexes[] Check_missingIndexes()
		{
			try
			{
				return new DB_Provider.DB_MDI().Check_missingIndexes().ToList<DataContract.MissingIndexes>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "Check_missingIndexes()");
			}
			finally
			{
			}
		}
		public DataContract.GetData_DL[] GetFilteredData_Deadlock(string from, string to)
		{
			try
			{
				// The from and to values are forwarded as strings, and any date interpretation is
				// left to the provider. The element type matches GetData_Deadlock, so callers can
				// handle both results alike.
				return new DB_Provider.DB_MDI().GetFilteredData_Deadlock(from, to).ToList<DataContract.GetData_DL>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "GetFilteredData_Deadlock()");
			}
			finally
			{
			}
		}
		public DataContract.Fragmentation[] GetFilteredData_Fragmentation(string FilterFragmentationThreshhold)
		{
			try
			{
				// The threshold arrives as a string and is not converted to a number here.
				return new DB_Provider.DB_MDI().GetFilteredData_Fragmentation(FilterFragmentationThreshhold).ToList<DataContract.Fragmentation>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "GetFilteredData_Fragmentation()");
			}
			finally
			{
			}
		}
		public DataContract.GetData_WaitStatistics[] GetFilteredData_WaitStatistics(string from, string to, string duration)
		{
			try
			{
				// The duration is forwarded alongside the range without checks, so a null argument
				// reaches the provider unchanged.
				return new DB_Provider.DB_MDI().GetFilteredData_WaitStatistics(from, to, duration).ToList<DataContract.GetData_WaitStatistics>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "GetFilteredData_WaitStatistics()");
			}
			finally
			{
			}
		}
		public DataContract.getData_SQ[] GetFilteredData_SlowQueries(string from, string to, string duration)
		{
			try
			{
				return new DB_Provider.DB_MDI().GetFilteredData_SlowQueries(from, to, duration).ToList<DataContract.getData_SQ>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "GetFilteredData_SlowQueries()");
			}
			finally
			{
			}
		}
		public DataContract.DBOrder_Trend[] Get_DBOrder_Trend(string ProductType, string TimeInterval, string OrderDate)
		{
			try
			{
				// ProductType, TimeInterval and OrderDate go to the provider in that order.
				// Get_RFQ_Trend follows the same shape, with RFQDate in the last position.
				return new DB_Provider.DB_MDI().Get_DBOrder_Trend(ProductType, TimeInterval, OrderDate).ToList<DataContract.DBOrder_Trend>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "Get_DBOrder_Trend()");
			}
			finally
			{
			}
		}
		public DataContract.RFQ_Trend[] Get_RFQ_Trend(string ProductType, string TimeInterval, string RFQDate)
		{
			try
			{
				return new DB_Provider.DB_MDI().Get_RFQ_Trend(ProductType, TimeInterval, RFQDate).ToList<DataContract.RFQ_Trend>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "Get_RFQ_Trend()");
			}
			finally
			{
			}
		}
		public DataContract.LiveWaits[] LiveWaits()
		{
			try
			{
				return new DB_Provider.DB_MDI().LiveWaits().ToList<DataContract.LiveWaits>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "LiveWaits()");
			}
			finally
			{
			}
		}
		public DataContract.Database_Details[] Get_DatabaseDetails(string Action, string Object_Type, string Table_Name)
		{
			try
			{
				// Action, Object_Type and Table_Name pass straight through, and the provider's
				// result for these values is returned as an array.
				return new DB_Provider.DB_MDI().Get_DatabaseDetails(Action, Object_Type, Table_Name).ToList<DataContract.Database_Details>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, "Get_DatabaseDetails()");
			}
			finally
			{
			}
		}
	}
}
