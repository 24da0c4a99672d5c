/*
 * Implements the order log service contract by handing each request to a DB_OrderLog instance and
 * returning its result. Read operations get back a DataTable and turn it into an array of the
 * contract's DTO type through the ToList extension and then ToArray. Update and status operations
 * pass the boolean or string through unchanged. Two fields are shared by the methods: dtGridData
 * holds the table fetched by several read methods, and oDB is the data-access object created with
 * the instance and set to null in the finally block of many methods. Failures surface either as a
 * FaultException carrying the innermost exception's message or as the innermost exception
 * rethrown.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.OrderLog;

namespace PelroRio.Services.OrderLog
{
	/// <summary>
	/// No constructor is shown; oDB is built by its field initializer when WCF creates the service
	/// instance, before any operation runs.
	/// </summary>
	public class OrderLog : IOrderLog
	{
		/// <summary>
		/// Fetches rows for one entity, date range and currency and maps each row to DC_OrderLog;
		/// the table is kept in dtGridData so the finally block can dispose it whether mapping
		/// succeeded or threw.
		/// </summary>
		public DC_OrderLog[] Get_DisplayGridData(string EntityID, string FromDate, string ToDate, string ccy)
		{
			DC_OrderLog[] result;
			try
			{
				this.dtGridData = this.oDB.DB_DisplayGridData(EntityID, FromDate, ToDate, ccy);
				result = this.dtGridData.ToList<DC_OrderLog>().ToArray();
			}
			catch (Exception ex)
			{
				// GetBaseException follows InnerException to the innermost exception, so an error
				// wrapped by the data layer reaches the client as its own message inside a fault.
				throw new FaultException(ex.GetBaseException().Message);
			}
			finally
			{
				// Runs on success and failure alike, after the array has been built from the
				// table; the explicit IDisposable cast does the same as calling Dispose directly,
				// as GetOrderLog_currencyPair does.
				this.oDB = null;
				DataTable dataTable = this.dtGridData;
				if (dataTable != null)
				{
					((IDisposable)dataTable).Dispose();
				}
			}
			return result;
		}

		public OrderLog_expandedDetails[] GetOrderLog_expandedDetails(string EntityID, string OM_ID, string fromDate, string ToDate, string ccy)
		{
			OrderLog_expandedDetails[] result;
			try
			{
				this.dtGridData = this.oDB.DBOrderLog_expandedDetails(EntityID, OM_ID, fromDate, ToDate, ccy);
				result = this.dtGridData.ToList<OrderLog_expandedDetails>().ToArray();
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
			finally
			{
				this.oDB = null;
				DataTable dataTable = this.dtGridData;
				if (dataTable != null)
				{
					((IDisposable)dataTable).Dispose();
				}
			}
			return result;
		}

		public OrderLog_currencyPair[] GetOrderLog_currencyPair()
		{
			OrderLog_currencyPair[] result;
			try
			{
				this.dtGridData = this.oDB.DBOrderLog_currencyPair();
				result = this.dtGridData.ToList<OrderLog_currencyPair>().ToArray();
			}
			catch (Exception baseException)
			{
				// Here the innermost exception is rethrown as it is, not wrapped in a
				// FaultException, so WCF handles it as an unhandled exception rather than a fault
				// raised by the service.
				throw baseException.GetBaseException();
			}
			finally
			{
				this.oDB = null;
				if (this.dtGridData != null)
				{
					this.dtGridData.Dispose();
				}
			}
			return result;
		}

		public DC_FxOrderLogDetails[] GetFxOrderLogData(string FromDate, string ToDate, string ccy, string EntityID)
		{
			DC_FxOrderLogDetails[] result;
			try
			{
				this.dtGridData = this.oDB.DBFxOrderLogData(FromDate, ToDate, ccy, EntityID);
				result = this.dtGridData.ToList<DC_FxOrderLogDetails>().ToArray();
			}
			catch (Exception baseException)
			{
				throw baseException.GetBaseException();
			}
			finally
			{
				this.oDB = null;
				if (this.dtGridData != null)
				{
					this.dtGridData.Dispose();
				}
			}
			return result;
		}

		public bool UpdateFxOrderLog(DC_FxOrderLogDetails strAddQueue)
		{
			bool result;
			try
			{
				result = this.oDB.DB_UpdateFxOrderLog(strAddQueue);
			}
			catch (Exception baseException)
			{
				throw baseException.GetBaseException();
			}
			finally
			{
				this.oDB = null;
			}
			return result;
		}

		public bool UpdateTradeExecutedYN(DC_FxOrderLogDetails strAddQueue)
		{
			bool result;
			try
			{
				result = this.oDB.DB_UpdateTradeExecutedYN(strAddQueue);
			}
			catch (Exception baseException)
			{
				throw baseException.GetBaseException();
			}
			finally
			{
				this.oDB = null;
			}
			return result;
		}

		public DisplayRmName_DTO[] Get_RmName(string EntityID, string DealerID)
		{
			// Uses a local table instead of dtGridData; it starts as null so the finally block
			// disposes only a table the data call actually returned.
			DataTable dataTable = null;
			DisplayRmName_DTO[] result;
			try
			{
				dataTable = this.oDB.DB_DisplayRmName(EntityID, DealerID);
				result = dataTable.ToList<DisplayRmName_DTO>().ToArray();
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
			finally
			{
				this.oDB = null;
				if (dataTable != null)
				{
					((IDisposable)dataTable).Dispose();
				}
			}
			return result;
		}

		public GetWFButtonInfo_DTO[] GetWFButtonInfo(string ButtonType, string ButtonSubType)
		{
			DataTable dataTable = null;
			GetWFButtonInfo_DTO[] result;
			try
			{
				dataTable = this.oDB.DB_WFButtonInfo(ButtonType, ButtonSubType);
				result = dataTable.ToList<GetWFButtonInfo_DTO>().ToArray();
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
			finally
			{
				this.oDB = null;
				if (dataTable != null)
				{
					((IDisposable)dataTable).Dispose();
				}
			}
			return result;
		}

		public GetTokenID_DTO[] GetWFToken(string OrderID)
		{
			DataTable dataTable = null;
			GetTokenID_DTO[] result;
			try
			{
				dataTable = this.oDB.DB_WFTokenID(OrderID);
				result = dataTable.ToList<GetTokenID_DTO>().ToArray();
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
			finally
			{
				this.oDB = null;
				if (dataTable != null)
				{
					((IDisposable)dataTable).Dispose();
				}
			}
			return result;
		}

		public bool UpdateDealQueue(string loginid, string tokenid, string buttonid)
		{
			bool result;
			try
			{
				result = this.oDB.DB_UpdateDealQueue(loginid, tokenid, buttonid);
			}
			catch (Exception ex)
			{
				// Rethrows the caught exception object itself, without taking its base exception
				// or wrapping it in a fault as the neighbouring methods do.
				throw ex;
			}
			finally
			{
				this.oDB = null;
			}
			return result;
		}

		/// <summary>
		/// This method and the status methods below have no finally block, so oDB is left set when
		/// they return.
		/// </summary>
		public string Get_DealExecutedStatus(DC_FxOrderLogDetails strAddQueue)
		{
			string result;
			try
			{
				result = this.oDB.DB_DealExecutedStatus(strAddQueue);
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
			return result;
		}

		public string Get_OrderFilledStatus(string OrderID, string Direction, string OrderType, string BlockType, string LegNo, string OrderStatus, string Pair, string EntityId)
		{
			string result;
			try
			{
				result = this.oDB.DB_OrderFilledStatus(OrderID, Direction, OrderType, BlockType, LegNo, OrderStatus, Pair, EntityId);
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
			return result;
		}

		public string Get_FinalTradeExecutedStatus(string OrderType, string OrderId, string BlockType, string LegNo, string EntityId)
		{
			string result;
			try
			{
				result = this.oDB.DB_FinalTradeExecutedStatus(OrderType, OrderId, BlockType, LegNo, EntityId);
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
			return result;
		}

		public bool UpdateMasterExecutedStatus(string OrderId)
		{
			bool result;
			try
			{
				result = this.oDB.DB_UpdateMasterExecutedStatus(OrderId);
			}
			catch (Exception baseException)
			{
				throw baseException.GetBaseException();
			}
			finally
			{
				this.oDB = null;
			}
			return result;
		}

		public bool DBUpdateOrderMaster(string OrderID, string EntityID)
		{
			bool result;
			try
			{
				result = this.oDB.DB_DBUpdateOrderMaster(OrderID, EntityID);
			}
			catch (Exception baseException)
			{
				throw baseException.GetBaseException();
			}
			finally
			{
				this.oDB = null;
			}
			return result;
		}

		public string Get_OrderStatus(string OrderID, string Direction, string BlockType, string LegNo, string Pair, string EntityId)
		{
			string result;
			try
			{
				result = this.oDB.DB_OrderStatus(OrderID, Direction, BlockType, LegNo, Pair, EntityId);
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
			return result;
		}

		public bool UpdateOrderDetailsAmount(string OrderID, string BlockType, string LegNo, string Amount1, string Amount2, string EntityId)
		{
			bool result;
			try
			{
				result = this.oDB.DB_UpdateOrderAmount(OrderID, BlockType, LegNo, Amount1, Amount2, EntityId);
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
			return result;
		}

		public DC_FxOrderLogDetails[] getFXOrderDetails_SLTP(string FromDate, string ToDate, string EntityID)
		{
			DC_FxOrderLogDetails[] result;
			try
			{
				// No finally block here, so the fetched table stays referenced by dtGridData after
				// the call returns, until another read method assigns the field.
				this.dtGridData = this.oDB.DB_getFXOrderDetails_SLTP(FromDate, ToDate, EntityID);
				result = this.dtGridData.ToList<DC_FxOrderLogDetails>().ToArray();
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
			return result;
		}

		public DC_HistoricalTrade[] getHistoricalTrades(string FromDate, string ToDate, string EntityID)
		{
			DC_HistoricalTrade[] result;
			try
			{
				this.dtGridData = this.oDB.DB_getHistoricalTrades(FromDate, ToDate, EntityID);
				result = this.dtGridData.ToList<DC_HistoricalTrade>().ToArray();
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
			return result;
		}

		public bool FirstLegExecutedOrNot(string OrderID, string EntityID)
		{
			bool result;
			try
			{
				result = this.oDB.DB_FirstLegExecutedOrNot(OrderID, EntityID);
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
			return result;
		}

		/// <summary>
		/// Set by the read methods that do not use a local table, and disposed in the finally block
		/// of some of them; no method reads it except to map or dispose the table it just stored.
		/// </summary>
		private DataTable dtGridData;

		/// <summary>
		/// Created once per service instance by this initializer; the methods with a finally block
		/// set it to null when their call ends.
		/// </summary>
		private DB_OrderLog oDB = new DB_OrderLog();
	}
}
