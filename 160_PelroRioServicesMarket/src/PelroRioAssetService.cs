/*
 * Serves single attributes of a market asset, looked up by asset code, along with whole asset
 * records or filtered lists from the Asset data class. Each single-field getter creates a fresh
 * Asset, calls FindAssetInfo, reads one column from the first returned row and converts it. When
 * no row comes back, it falls back to an empty string, zero or false. The Asset object and the row
 * array live in instance fields that every call overwrites, and most methods clear the Asset field
 * in a finally block. Every method except GetAssetID reduces any exception to its innermost
 * message and rethrows it as a FaultException for the service client.
 */
using System;
using System.Data;
using System.ServiceModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;



namespace PelroRio.Services.Market
{
	/// <summary>
	/// Implements IPelroRioAssetService; its methods share the two fields below, so each call sets
	/// them itself before reading them.
	/// </summary>
	public class PelroRioAssetService : IPelroRioAssetService
	{
		/// <summary>
		/// Holds the data-access object only for the duration of a call; each method creates a new
		/// one, and most set it back to null when done.
		/// </summary>
		private Asset _oDBClass;
		/// <summary>
		/// Rows from the latest FindAssetInfo call. Only the first row is ever read, and only
		/// GetAssetInfo clears this field afterwards.
		/// </summary>
		private DataRow[] dr;
		private int counter;
		
		public PelroRioAssetService() : base()
		{
			counter = 0;
		}

		public bool GetActivationFlag(string i_AssetCode)
		{
			bool result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				// A null or empty row array is treated as an unknown asset and yields false rather
				// than an error.
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// ToBoolean on the column text accepts words such as True or False and numeric
					// text, where "0" gives false and "1" gives true. Empty or other text throws
					// and reaches the client as a fault.
					result = Conversions.ToBoolean(dr[0]["ActivationFlag"].ToString());
				}
				else
				{
					result = false;
				}
				
			}
			catch(Exception ex)
			{
				// Records the error in the Visual Basic Err object before it is wrapped.
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = false;
				// GetBaseException picks the innermost exception, so the client sees only its
				// message, not the type or stack trace of the failure.
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				// Runs on success and failure alike, dropping the Asset object once the lookup
				// ends.
				_oDBClass = null;
				
			}
			
			return result;
		}

		public string GetAlternateAlias(string i_AssetCode)
		{
			string result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// A DBNull column turns into an empty string through ToString, so a missing
					// alias comes back as an empty string.
					result = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dr[0]["AlternateIdentifierAlias"].ToString()), string.Empty, dr[0]["AlternateIdentifierAlias"].ToString()));
				}
				else
				{
					result = string.Empty;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = string.Empty;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}

		public int GetAmtDecimalPlaces(string i_AssetCode)
		{
			int result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// Val reads the leading number of the text and Math.Round rounds halves to
					// even, so "3" gives 3, "2.5" gives 2, and the empty text from a null column
					// gives 0. IIf evaluates both branches, so this conversion runs in every case.
					result = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(dr[0]["DecimalAmount"].ToString()), 0, Math.Round(Conversion.Val(dr[0]["DecimalAmount"].ToString()))));
				}
				else
				{
					result = 0;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = 0;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}

		public string GetAssetCategory(string i_AssetCode)
		{
			string result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// The category is read from the Misc1 column; a null column comes back as an
					// empty string through ToString.
					result = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dr[0]["Misc1"].ToString()), string.Empty, dr[0]["Misc1"].ToString()));
				}
				else
				{
					result = string.Empty;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = string.Empty;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}

		public int GetAssetID(string i_AssetCode)
		{
			int result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// Uses the same Val-and-round path as the decimal getters: text "42" gives 42,
					// and a null column gives 0.
					result = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(dr[0]["AssetId"].ToString()), 0, Math.Round(Conversion.Val(dr[0]["AssetId"].ToString()))));
				}
				else
				{
					result = 0;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = 0;
				// Unlike the other getters, failures here are rethrown as a plain Exception rather
				// than a FaultException, and no finally block resets the Asset field.
				throw new Exception(oException.GetBaseException().Message);
			}
			
			return result;
		}

		public string GetCategoryRisk(string i_AssetCode)
		{
			string result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// A null column yields an empty string through ToString.
					result = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dr[0]["CategoryRisk"].ToString()), string.Empty, dr[0]["CategoryRisk"].ToString()));
				}
				else
				{
					result = string.Empty;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = string.Empty;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}

		public string GetExchangeName(string i_AssetCode)
		{
			string result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// The exchange name is read from the SettlementMode column, the same column
					// GetAssetInfo puts into ExchangeName.
					result = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dr[0]["SettlementMode"].ToString()), string.Empty, dr[0]["SettlementMode"].ToString()));
				}
				else
				{
					result = string.Empty;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = string.Empty;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}

		public int GetIntRateDecimalPlaces(string i_AssetCode)
		{
			int result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// Rounds like GetAmtDecimalPlaces: "4.6" gives 5, and an empty text gives 0.
					result = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(dr[0]["DecimalRate"].ToString()), 0, Math.Round(Conversion.Val(dr[0]["DecimalRate"].ToString()))));
				}
				else
				{
					result = 0;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = 0;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}
		
		public string GetLongName(string i_AssetCode)
		{
			string result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					result = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dr[0]["LongName"].ToString()), string.Empty, dr[0]["LongName"].ToString()));
				}
				else
				{
					result = string.Empty;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = string.Empty;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}

		public int GetLongTermBasis(string i_AssetCode)
		{
			int result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// Here the text goes straight to ToInteger instead of through Val. An empty
					// text from a null column, or any non-numeric text, therefore throws and
					// reaches the client as a fault instead of giving 0. IIf evaluates this branch
					// in every case.
					result = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(dr[0]["YearBasisLongTerm"].ToString()), 0, Conversions.ToInteger(dr[0]["YearBasisLongTerm"].ToString())));
				}
				else
				{
					result = 0;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = 0;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}
		
		public double GetLotSize(string i_AssetCode) 
		{
			double result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// Val keeps the fraction and nothing is rounded: "100.5" gives 100.5, "12abc"
					// gives 12, and an empty text gives 0.
					result = Conversions.ToDouble(Interaction.IIf(Information.IsDBNull(dr[0]["LotSize"].ToString()), 0, Conversion.Val(dr[0]["LotSize"].ToString())));
				}
				else
				{
					result = 0.0;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = 0.0;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}
		
		public string GetQuotedAgainst(string i_AssetCode)
		{
			string result;
			try
			{
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// Returns the column text as is; a null column becomes an empty string through
					// ToString.
					result = dr[0]["QuotedAgainst"].ToString();
				}
				else
				{
					result = string.Empty;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = string.Empty;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}

		public string GetSettlementCutOff(string i_AssetCode)
		{
			string result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					result = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dr[0]["SettlementCutOff"].ToString()), string.Empty, dr[0]["SettlementCutOff"].ToString()));
				}
				else
				{
					result = string.Empty;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = string.Empty;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}

		public int GetShortTermBasis(string i_AssetCode)
		{
			int result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// Val plus Math.Round, so unlike GetLongTermBasis, non-numeric text gives 0
					// instead of a fault: "360" gives 360 and "x" gives 0.
					result = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(dr[0]["YearBasisShortTerm"].ToString()), 0, Math.Round(Conversion.Val(dr[0]["YearBasisShortTerm"].ToString()))));
				}
				else
				{
					result = 0;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = 0;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}
		
		public string GetTypeAsset(string i_AssetCode)
		{
			string result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// A null column yields an empty string through ToString.
					result = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dr[0]["TypeAsset"].ToString()), string.Empty, dr[0]["TypeAsset"].ToString()));
				}
				else
				{
					result = string.Empty;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = string.Empty;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}
		
		public string GetTypeMarket(string i_AssetCode)
		{
			string result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					result = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dr[0]["TypeMarket"].ToString()), string.Empty, dr[0]["TypeMarket"].ToString()));
				}
				else
				{
					result = string.Empty;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = string.Empty;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			
			return result;
		}

		public double GetUnit(string i_AssetCode) 
		{
			double result;
			try
			{
				
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// Parsed like GetLotSize, keeping fractions: "0.25" gives 0.25.
					result = Conversions.ToDouble(Interaction.IIf(Information.IsDBNull(dr[0]["Unit"].ToString()), 0, Conversion.Val(dr[0]["Unit"].ToString())));
				}
				else
				{
					result = 0.0;
				}
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				result = 0.0;
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				
			}
			return result;
		}

		/// <summary>
		/// Passes the market type, asset type and active filter through to Asset.GetAllAsset and
		/// returns its result unchanged. Only a failure is converted, into a FaultException.
		/// </summary>
		public PelroRioAssetInfo GetAllAssets(string i_TypeMarket, string i_TypeAsset, bool i_ActiveYN)
		{
			PelroRioAssetInfo result;
			try
			{
				
				_oDBClass = new Asset();
				result = _oDBClass.GetAllAsset(i_TypeMarket, i_TypeAsset, i_ActiveYN);
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				
				result = null;
				throw new FaultException(oException.GetBaseException().Message);
			}
			return result;
		}
		
		/// <summary>
		/// When no row matches, this returns a new PelroRioAssetInfo with default field values
		/// rather than null. Callers have to check a field, such as AssetCode, to detect a missing
		/// asset.
		/// </summary>
		public PelroRioAssetInfo GetAssetInfo(string i_AssetCode)
		{
			PelroRioAssetInfo result;
			try
			{
				_oDBClass = new Asset();
				dr = _oDBClass.FindAssetInfo(i_AssetCode);
				PelroRioAssetInfo objResult = new PelroRioAssetInfo();
				if (! Information.IsNothing(dr) && dr.Length > 0)
				{
					// These conversions work on the raw column values, not on strings. A null
					// column gives 0, false or an empty string. A column that cannot otherwise be
					// converted makes the whole record fail as a fault, where the single-field
					// getters would return 0 or an empty string.
					objResult.AssetID = Conversions.ToInteger(ValueOrDefault(dr[0]["AssetId"], 0));
					objResult.AssetCode = Conversions.ToString(ValueOrDefault(dr[0]["AssetCode"], string.Empty));
					objResult.LongName = Conversions.ToString(ValueOrDefault(dr[0]["LongName"], string.Empty));
					objResult.AlternateAlias = Conversions.ToString(ValueOrDefault(dr[0]["AlternateIdentifierAlias"], string.Empty));
					objResult.QuotedAgainst = Conversions.ToString(ValueOrDefault(dr[0]["QuotedAgainst"], string.Empty));
					objResult.ShortTermBasis = Conversions.ToInteger(ValueOrDefault(dr[0]["YearBasisShortTerm"], 0));
					objResult.LongTermBasis = Conversions.ToInteger(ValueOrDefault(dr[0]["YearBasisLongTerm"], 0));
					// ToInteger on a numeric raw value rounds halves to even, so a stored 2.5
					// gives 2, the same as the Val-and-round path of GetAmtDecimalPlaces.
					objResult.AmtDecimalPlaces = Conversions.ToInteger(ValueOrDefault(dr[0]["DecimalAmount"], 0));
					objResult.IntRateDecimalPlaces = Conversions.ToInteger(ValueOrDefault(dr[0]["DecimalRate"], 0));
					objResult.SettlementCutOff = Conversions.ToString(ValueOrDefault(dr[0]["SettlementCutOff"], string.Empty));
					objResult.ExchangeName = Conversions.ToString(ValueOrDefault(dr[0]["SettlementMode"], string.Empty));
					objResult.TypeAsset = Conversions.ToString(ValueOrDefault(dr[0]["TypeAsset"], string.Empty));
					objResult.TypeMarket = Conversions.ToString(ValueOrDefault(dr[0]["TypeMarket"], string.Empty));
					objResult.ActivationFlag = Conversions.ToBoolean(ValueOrDefault(dr[0]["ActivationFlag"], false));
					objResult.LotSize = Conversions.ToDouble(ValueOrDefault(dr[0]["LotSize"], 0.0));
					objResult.Unit = Conversions.ToDouble(ValueOrDefault(dr[0]["Unit"], 0.0));
					objResult.CategoryRisk = Conversions.ToString(ValueOrDefault(dr[0]["CategoryRisk"], string.Empty));
					objResult.AssetCategory = Conversions.ToString(ValueOrDefault(dr[0]["Misc1"], string.Empty));
				}
				// Assigned only after every column converts, so a conversion failure never hands
				// back a partly filled record.
				result = objResult;
				
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception oException = ex;
				
				// No result is assigned on this path because the throw always leaves the method.
				throw new FaultException(oException.GetBaseException().Message);
			}
			finally
			{
				_oDBClass = null;
				// Clears the row array as well, so no rows from this lookup stay on the instance.
				dr = null;
			}
			return result;
		}

		/// <summary>
		/// Swaps in the default only for DBNull. Any other value, including an empty string, passes
		/// through unchanged to the caller's conversion, where non-convertible text throws.
		/// </summary>
		private static object ValueOrDefault(object value, object defaultValue)
		{
			return Information.IsDBNull(value) ? defaultValue : value;
		}
		
	}
}
