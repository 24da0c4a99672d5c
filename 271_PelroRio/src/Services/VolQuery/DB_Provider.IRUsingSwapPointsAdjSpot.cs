/*
 * Derives interest-rate arrays for a currency pair from FX swap points quoted against USD, using
 * spot rates adjusted to today. It first loads the USD yield curve into the shared objIR_SWAP
 * entries, then checks whether the pair contains USD: a USD pair is handled in one pass, and a
 * cross pair is split into two USD legs handled in two passes. Each pass reads the non-USD
 * currency's definition and, when its interpolation basis is SWAP, the spot and swap points, then
 * hands them to PELRORIO_GET_IR_FROM_SWAP_POINTS_ForAdjSpot, which fills two working arrays. A
 * basis other than SWAP returns CALCULATE_WITHOUT_SWAP_POINTS at once, and missing data or an
 * exception returns PS_UNSUCCESSFUL. On success the working arrays are copied into IR1 and IR2.
 */
#pragma warning disable 1591

namespace PelroRio.Services.VolQuery
{
using System;
using System.Resources;
using PelroRio.NDLib.Core.Com;
using System.Data; 
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.VolQuery;


internal partial class DB_Provider  
{
 
  /// <summary>
  /// Results come back through IR1 and IR2. Rate_Interpolation_Basis is set to 1 when swap points
  /// are used and 0 when they are not. CcyPair needs a "-" with a currency on each side, otherwise
  /// indexing the second part of the split throws and the method returns PS_UNSUCCESSFUL. IR1 and
  /// IR2 need at least IR_Day_Count + 1 entries for the final copy.
  /// </summary>
  public ProcessStatus PELRORIO_IR_USING_SWAP_POINTS_AdjSpot(string CcyPair, string InterpolationMethod, ref double[] IR1, ref double[] IR2, ref double[] Forward_Days, double IR_Day_Count, double Ccy1Basis, double Ccy2Basis, ref double Rate_Interpolation_Basis, string CPFlag, string BSFlag, bool Reverse_Flag, string Entity_Id, double todToSpotDays) 
  {
	
	// VARIABLES SPECIFIC TO USD AND USDEQV CURRENCY   
	IFINIQDBAccess dbaccess= PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
	DataTable resultDataTable = new DataTable();
	System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
	System.Text.StringBuilder strSQL1 = new System.Text.StringBuilder();
	System.Text.StringBuilder strSQL2 = new System.Text.StringBuilder();
	IDbDataParameter[] parms = new IDbDataParameter[1];   
	// Holds the tenor codes of the swap-point rows, indexed like objIR_SWAP; only entries 0 and 1
	// are inspected. More than 1000 rows would index past its end and end in the loop's catch as a
	// failure.
	String[] objIR_SWAP_Maturity = new string[1000];
	ProcessStatus func_return_value = ProcessStatus.PS_SUCCESSFUL;
	// VARIABLES SPECIFIC TO USD AND USDEQV CURRENCY
  
	// USD VALUES
	double USD_Decimal_Rate = 0.00; 
	double USD_Basis = 0.00;
	string USD_Rate_Interpolation_Basis = "";
	int USD_Counter = 0;
	int USD_Final_Counter = 0;
	int Final_Counter = 0 ;
	double Basis = 0.00;
	// USD VALUES
    
	// DEFINING TEMPORARY VARIABLES
	int Implied_Flag = 0;   
	int Flag = 0;   
	string Left_Currency_Pair = "";    // THE LEFT CURRENCY PAIR USED IN IMPLIED CALCULATION
	string Right_Currency_Pair = "";   // THE RIGHT CURRENCY PAIR USED IN IMPLIED CALCULATION
	string Currency_Pair = "";         // THE CURRENCY PAIR USED TO CALCULATE INTEREST RATE
	int Iterator = 0;
	string Left_Currency = "";
	string Right_Currency = "";
	string LeftPassValue = "";         // DUMMY VARIABLE TO CONSTRUCT CURRENCY PAIRS
	string RightPassValue = "";       // DUMMY VARIABLE TO CONSTRUCT CURRENCY PAIRS
	double ioption = 0;
	// Working arrays that the helper fills on each pass. The cast truncates the day count, and the
	// size is twice that value: 365 gives 730 entries, of which indices 0 to 365 are copied out at
	// the end.
	double[] arrIR1 = new double[(int)IR_Day_Count *2];
	double[] arrIR2 = new double[(int)IR_Day_Count *2];
	int Flag_Swap =0;
	// DEFINING TEMPORARY VARIABLES
   
	#region retreiving raw data for USD

	try
	{
      strSQL =null;
	  strSQL = new System.Text.StringBuilder();
      // Reads the USD curve: tenor days from today and the continuous bid and ask rates, with
      // NULLs read as 0. Zero-day tenors are excluded, and rows are ordered by tenor days.
      strSQL.Append("SELECT YCCURRENCY, ISNULL(YCTenorDaysFromTOD,'0') AS QUOTED_USD_IR_DAYS, ISNULL(YCRateContinuousBid,'0') AS BID_USD_IR,  ");
      strSQL.Append("ISNULL(YCRateContinuousAsk,'0') AS ASK_USD_IR  FROM ");
	  strSQL.Append(PELRORIO_DBN.Instance().RatesDBName);
	  strSQL.Append("..RATESYIELDCURVE with (nolock) WHERE YCCURRENCY = ");
	  strSQL.Append("@BenchMarkCurrency");
	  strSQL.Append(" AND YCTENORDAYS <> '0' ORDER BY QUOTED_USD_IR_DAYS ");
	  parms[0]= new SqlParameter("@BenchMarkCurrency", "USD");
	  resultDataTable = dbaccess.GetDataTable(strSQL.ToString(), parms);
	  if(resultDataTable != null && resultDataTable.Rows.Count > 0 )
	  {
	
		// Each row fills only the USD fields of the matching objIR_SWAP entry, creating the entry
		// when absent. Existing entries are reused, so fields from earlier calls remain until they
		// are overwritten.
		for(USD_Counter =0; USD_Counter < resultDataTable.Rows.Count; ++USD_Counter)
		{
			if(objIR_SWAP[USD_Counter]==null)
			{
				objIR_SWAP[USD_Counter]= new IR_SWAP_POINTS();
			}
			objIR_SWAP[USD_Counter].Quoted_USD_IR_Days = Convert.ToDouble(resultDataTable.Rows[USD_Counter]["QUOTED_USD_IR_DAYS"]);
			objIR_SWAP[USD_Counter].BID_USD_IR = Convert.ToDouble(resultDataTable.Rows[USD_Counter]["BID_USD_IR"]);
			objIR_SWAP[USD_Counter].ASK_USD_IR = Convert.ToDouble(resultDataTable.Rows[USD_Counter]["ASK_USD_IR"]);

             if (Debug_ini)
             {
                 oLogger.LogInformationMessage("Quoted_USD_IR_Days : " + objIR_SWAP[USD_Counter].Quoted_USD_IR_Days.ToString());
                 oLogger.LogInformationMessage("BID_USD_IR : " + objIR_SWAP[USD_Counter].BID_USD_IR.ToString());
                 oLogger.LogInformationMessage("ASK_USD_IR : " + objIR_SWAP[USD_Counter].ASK_USD_IR.ToString());
             }


		}
		// This is the number of USD curve entries. It is passed to the helper along with
		// Final_Counter, because USD points and swap points share the same objIR_SWAP entries.
		USD_Final_Counter = USD_Counter;
	   }
	   else
	   {
		oLogger.LogInformationMessage("FUNCTION NAME: PELRORIO_IR_USING_SWAP_POINTS. FAILED TO RETRIEVE DATA FROM DATABASE");
		return ProcessStatus.PS_UNSUCCESSFUL;
	   }
    }
	catch(Exception e)
	{
		 // A failure here is logged and the method returns PS_UNSUCCESSFUL, as the USD curve
		 // is needed by the rate calculation.
		 oLogger.LogInformationMessage(e.GetBaseException().Message);
		 return ProcessStatus.PS_UNSUCCESSFUL;
	}
	finally
	{
	 // These locals are cleared whether the read succeeded or not; every later query builds a new
	 // StringBuilder and parameter array first.
	 dbaccess =null;
	 resultDataTable = null;   
	 strSQL = null;
	 strSQL1 = null;
	 strSQL2 = null;
	 parms = null;   
	}
	#endregion

	#region checking currency pairs to know if reqd. currencies are present in currency pair asked for
	
	string Left_Section = "";  // FOR CCYPAIR : EURNZD, THIS WOULD BE EUR.
	string Right_Section = ""; // FOR CCYPAIR : EURNZD, THIS WOULD BE NZD.

	bool func_retun_val = false; 
	try
	{
      // For example, "EUR-NZD" gives EUR and NZD. A pair without "-" has no second element, so the
      // catch below returns PS_UNSUCCESSFUL.
      Left_Section = CcyPair.Split("-".ToCharArray())[0].ToString().Trim();
      Right_Section = CcyPair.Split("-".ToCharArray())[1].ToString().Trim();

      // Comparisons ignore case. With USD on the left, the other currency is the second one, so
      // Basis takes Ccy2Basis; with USD on the right, it takes Ccy1Basis.
      if(string.Compare(Left_Section,"USD",true) == 0)
      {
         Implied_Flag = 1;
           Basis = Ccy2Basis;
      }
      else if(string.Compare(Right_Section,"USD",true) == 0)
      {
         Implied_Flag = 2;
           Basis = Ccy1Basis;
      }
        else 
        {
            // For a cross, each currency is paired with USD. For example, EUR-NZD gives "EUR -
            // USD" and "USD - NZD", which makeGoodOrderPair rewrites into its output; its boolean
            // result is not checked. Flag = 2 makes the loop below run once per leg.
            if(Implied_Flag == 0)
            {
                Left_Currency_Pair = Left_Section+" - USD";
                Right_Currency_Pair = "USD - "+Right_Section;   
                func_retun_val = makeGoodOrderPair(Left_Currency_Pair,ref LeftPassValue,false); 
                Left_Currency_Pair = LeftPassValue; 
                func_retun_val = makeGoodOrderPair(Right_Currency_Pair,ref RightPassValue,false); 
                Right_Currency_Pair = RightPassValue; 
                Flag = 2;
            } // END OF IF
        }
        // ioption is 1 or 2 for a USD pair and 0 for a cross. It stays fixed for both passes and
        // goes to the helper.
        ioption = Implied_Flag;
   	}
	catch
	{
		oLogger.LogInformationMessage(" NAME: PELRORIO_IR_USING_SWAP_POINTS. FAILED TO CONSTRUCT STRING, LOGICAL ERROR!! ");
		return ProcessStatus.PS_UNSUCCESSFUL;
	}

	#endregion

	// Runs once for a USD pair, because Flag is forced to 0 and becomes -1 at the end. It runs
	// twice for a cross, with Flag at 2 and then 1.
	do
	{
		#region retreive computed basis and Decimal rate for respective currency
		
        try
		{
		 Left_Section = "";
		 Right_Section = "";  
		 dbaccess= PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
		 resultDataTable = new DataTable();
		   
		   if (Implied_Flag != 0)
		   {
			 Currency_Pair = CcyPair;
			 Flag = 0;
		   }
		   else
		   {
			 // On the second pass of a cross, Left_Currency_Pair already holds the right leg and
			 // Ccy1Basis holds Ccy2Basis, both set at the end of the first pass.
			 Currency_Pair = Left_Currency_Pair;
			 Basis = Ccy1Basis;
		   }
		   Left_Section = Currency_Pair.Split("-".ToCharArray())[0].ToString().Trim();
		   Right_Section = Currency_Pair.Split("-".ToCharArray())[1].ToString().Trim();
		   int Flag_Section = 0;
			 
		  
		  // Flag_Section records which side USD is on in the current pair: 1 for left, 2 for
		  // right. This decides which end of the pair names the non-USD currency in the definition
		  // and swap-point queries.
		  if(string.Compare(Left_Section,"USD",true) == 0)
		  {
		   Flag_Section = 1;
		   Left_Currency = Currency_Pair;
		  }
		  else if(string.Compare(Right_Section,"USD",true) == 0)
		  {
		   Flag_Section = 2;
		   Right_Currency = Currency_Pair;
		  }


		  parms = new IDbDataParameter[1];
		  if (Flag_Section == 1)
		  {
		   strSQL = null;
		   strSQL = new System.Text.StringBuilder();
           // When USD leads, the currency looked up is the last three characters of the pair, e.g.
           // "USD-JPY" gives JPY. The Flag_Section 2 branch takes the first three instead.
           strSQL.Append("SELECT CODE, DECIMALRATE, UPPER(ISNULL(RATEINTERPOLATIONBASIS,'0')) AS RATEINTERPOLATIONBASIS, ISNULL(YEARBASISSHORTTERM,'0') AS USDBASIS FROM ");
		   strSQL.Append(PELRORIO_DBN.Instance().DefinitionDBName);
		   strSQL.Append("..ASSETDEF WITH (NOLOCK) WHERE CODE = Right(");
		   strSQL.Append("@Currency_Pair");
		   strSQL.Append(", 3)");
		   parms[0]= new SqlParameter("@Currency_Pair", Currency_Pair);		
		  }
		  else if (Flag_Section == 2)
		  {
		   strSQL = null;
		   strSQL = new System.Text.StringBuilder();
     	   strSQL.Append("SELECT CODE, DECIMALRATE, UPPER(ISNULL(RATEINTERPOLATIONBASIS,'0')) AS RATEINTERPOLATIONBASIS, ISNULL(YEARBASISSHORTTERM,'0') AS USDBASIS FROM ");
		   strSQL.Append(PELRORIO_DBN.Instance().DefinitionDBName);
		   strSQL.Append("..ASSETDEF WITH (NOLOCK) WHERE CODE = Left(");
		   strSQL.Append("@Currency_Pair");
		   strSQL.Append(", 3)");
		   parms[0]= new SqlParameter("@Currency_Pair", Currency_Pair);
		  }
		  // The spot and swap-point queries below name the rates tables with their database
		  // prefix, so they run through this same accessor opened on the definition database.
		  resultDataTable = dbaccess.GetDataTable(strSQL.ToString(), parms);   
		  if(resultDataTable != null && resultDataTable.Rows.Count > 0 )
		  {
			// Every iteration reads Rows[0], so with several matching rows the first row's values
			// are the ones kept.
			for(USD_Counter =0 ; USD_Counter < resultDataTable.Rows.Count; ++USD_Counter)
			{
				USD_Decimal_Rate = Convert.ToDouble(resultDataTable.Rows[0]["DECIMALRATE"]);
				USD_Rate_Interpolation_Basis = Convert.ToString(resultDataTable.Rows[0]["RATEINTERPOLATIONBASIS"]);	
				USD_Basis = Convert.ToDouble(resultDataTable.Rows[0]["USDBASIS"]);
                if (Debug_ini)
                {
                    oLogger.LogInformationMessage("DecimalRate : " + USD_Decimal_Rate.ToString());
                    oLogger.LogInformationMessage("RateInterpolationBasis : " + USD_Rate_Interpolation_Basis.ToString());
                    oLogger.LogInformationMessage("USD_BASIS : " + USD_Basis.ToString());
                }
			}
		  }
		  else
		  {
			oLogger.LogInformationMessage("FUNCTION NAME: PELRORIO_IR_USING_SWAP_POINTS. FAILED TO RETRIEVE DATA FROM DATABASE");
			return ProcessStatus.PS_UNSUCCESSFUL;
		  }
		#endregion

		#region retreive spot rate for the respective currency pair

		parms = null;
		parms = new IDbDataParameter[1];
		// A basis of "0" (the ISNULL default), DEPO or empty stops here, as does any value other
		// than SWAP through the else below. On a cross, this can happen on the second leg after
		// the first leg has already been computed, and IR1 and IR2 are then left unchanged.
		if(string.Compare(USD_Rate_Interpolation_Basis,"0",true) == 0 || string.Compare(USD_Rate_Interpolation_Basis,"DEPO",true) == 0 || string.Compare(USD_Rate_Interpolation_Basis,"", true) == 0)
		{
		   Rate_Interpolation_Basis = 0.00;
		   return ProcessStatus.CALCULATE_WITHOUT_SWAP_POINTS;
		}
		else if(string.Compare(USD_Rate_Interpolation_Basis,"SWAP",true) == 0)
		{
		 if(Debug_ini == true)
		 {
          oLogger.LogInformationMessage("RateInterpolationBasis : " +USD_Rate_Interpolation_Basis.ToString());   
		 }

		 Rate_Interpolation_Basis = 1.00;

		 #region Using RatesSpotBidAsk

		  strSQL = null;
		  strSQL = new StringBuilder();
		  // Matches PairCode against the pair string exactly, so a format that differs from the
		  // stored code finds no rows and fails.
		  strSQL.Append("Select SpotBid_AdjTod, SpotAsk_AdjTod from ");
          strSQL.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName);
		  strSQL.Append("..RatesSpotBidAsk WITH (NOLOCK)  ");
		  strSQL.Append(" WHERE PairCode = ");
		  strSQL.Append("@Currency_Pair");
		  parms[0] = new SqlParameter("@Currency_Pair", Currency_Pair);
		  resultDataTable = dbaccess.GetDataTable(strSQL.ToString(), parms);
		  if(resultDataTable != null && resultDataTable.Rows.Count > 0 )
		  {
		   for(USD_Counter =0 ; USD_Counter < resultDataTable.Rows.Count; ++USD_Counter)
			{
			   if(objIR_SWAP[USD_Counter]==null)
			   {
					objIR_SWAP[USD_Counter]= new IR_SWAP_POINTS();
			   }
				// A NULL spot bid or ask leaves no valid mid, so the request fails as it does
				// when no spot rate is found.
				if (resultDataTable.Rows[USD_Counter]["SpotBid_AdjTod"].Equals(DBNull.Value))
				{
				  oLogger.LogInformationMessage("Error on Spot Rate ");
				  return ProcessStatus.PS_UNSUCCESSFUL;
				}
				else
				{	
				  objIR_SWAP[USD_Counter].BID_Spot = Convert.ToDouble(resultDataTable.Rows[USD_Counter]["SpotBid_AdjTod"]);
				}
				if (resultDataTable.Rows[USD_Counter]["SpotAsk_AdjTod"].Equals(DBNull.Value))
				{
				  oLogger.LogInformationMessage("Error on Spot Rate ");
				  return ProcessStatus.PS_UNSUCCESSFUL;
				}
				else
				{
				  objIR_SWAP[USD_Counter].ASK_Spot = Convert.ToDouble(resultDataTable.Rows[USD_Counter]["SpotAsk_AdjTod"]);
				}
				
				// The mid is the plain average of bid and ask; for example, 1.1000 and 1.1004 give
				// 1.1002.
				objIR_SWAP[USD_Counter].MID_Spot = (objIR_SWAP[USD_Counter].ASK_Spot + objIR_SWAP[USD_Counter].BID_Spot)/2;

				if (Debug_ini)
                {
                    oLogger.LogInformationMessage("BID_Spot : " + objIR_SWAP[USD_Counter].BID_Spot.ToString());
                    oLogger.LogInformationMessage("ASK_Spot : " + objIR_SWAP[USD_Counter].ASK_Spot.ToString());
                    oLogger.LogInformationMessage("MID_Spot : " + objIR_SWAP[USD_Counter].MID_Spot.ToString());
                }
			}
		  }
		  else
		  {
			 oLogger.LogInformationMessage("Error on Spot Rate ");
			 return ProcessStatus.PS_UNSUCCESSFUL; 
		  }

		 #endregion

		#endregion

		#region retreive swappoints.

		  parms = null;
		  parms = new IDbDataParameter[3];
		  if(Flag_Section == 1)
		  {
			strSQL = null;
			strSQL = new System.Text.StringBuilder();
			// Reads the non-USD currency's swap points measured from today, with their add-on
			// spreads. SQL maps NULLs to '0', and the loop below also guards against DBNull.
			// Zero-day tenors are excluded, and rows are sorted ascending by tenor days.
			strSQL.Append("SELECT YCTenorCode, YCCURRENCY, ISNULL(YCTENORDAYSFromTOD,'0') AS QUOTED_SWAP_POINTS_DAYS, ISNULL(YCSWAPPOINTSBID_Tod,'0') AS  BID_SWAP_POINTS, ");
            strSQL.Append("ISNULL(YCSWAPPOINTSASK_Tod,'0') AS ASK_SWAP_POINTS , ISNULL(YCSWAPPOINTSMID,'0') AS  MID_SWAP_POINTS, ISNULL(YCADDONSPREAD1,'0') AS BID_SWAP_POINTS_ADDON, ");
			strSQL.Append(" ISNULL(YCADDONSPREAD2,'0') AS ASK_SWAP_POINTS_ADDON, ISNULL(YCADDONSPREAD3,'0') AS MID_SWAP_POINTS_ADDON FROM ");
			strSQL.Append(PELRORIO_DBN.Instance().RatesDBName);
			strSQL.Append("..RATESYIELDCURVE WITH (NOLOCK) WHERE YCCURRENCY = ");
			strSQL.Append("@RightCcy");
			strSQL.Append(" AND YCTENORDAYSFromTOD <> '0' ");
			strSQL.Append(" ORDER BY QUOTED_SWAP_POINTS_DAYS ASC ");
			parms[0]= new SqlParameter("@RightCcy", Right_Section);
		  }
		  else if(Flag_Section == 2)
		  {
			strSQL = null;
			strSQL = new System.Text.StringBuilder();
			strSQL.Append("SELECT YCTenorCode, YCCURRENCY, ISNULL(YCTENORDAYSFromTOD,'0') AS QUOTED_SWAP_POINTS_DAYS, ISNULL(YCSWAPPOINTSBID_Tod,'0') AS  BID_SWAP_POINTS, ");
			strSQL.Append("ISNULL(YCSWAPPOINTSASK_Tod,'0') AS ASK_SWAP_POINTS , ISNULL(YCSWAPPOINTSMID,'0') AS  MID_SWAP_POINTS, ISNULL(YCADDONSPREAD1,'0') AS BID_SWAP_POINTS_ADDON, ");
			strSQL.Append(" ISNULL(YCADDONSPREAD2,'0') AS ASK_SWAP_POINTS_ADDON, ISNULL(YCADDONSPREAD3,'0') AS MID_SWAP_POINTS_ADDON FROM ");
			strSQL.Append(PELRORIO_DBN.Instance().RatesDBName);
			strSQL.Append("..RATESYIELDCURVE WITH (NOLOCK) WHERE YCCURRENCY = ");
			strSQL.Append("@LeftCcy");
			strSQL.Append(" AND YCTENORDAYSFromTOD <> '0' ");
			strSQL.Append(" ORDER BY QUOTED_SWAP_POINTS_DAYS ASC ");
			parms[0]= new SqlParameter("@LeftCcy", Left_Section);
		  }
		  
		  resultDataTable = dbaccess.GetDataTable(strSQL.ToString(), parms);   
		  if(resultDataTable != null && resultDataTable.Rows.Count > 0 )
		  { 
			for(USD_Counter =0 ; USD_Counter < resultDataTable.Rows.Count; ++USD_Counter)
			{
			   if(objIR_SWAP[USD_Counter]==null)
			   {
					objIR_SWAP[USD_Counter]= new IR_SWAP_POINTS();
			   }
			   // A NULL tenor code becomes an empty string, and each NULL numeric field becomes 0,
			   // so every row yields a complete entry.
			   if (resultDataTable.Rows[USD_Counter]["YCTenorCode"].Equals(DBNull.Value))
			   {
	             objIR_SWAP_Maturity[USD_Counter] = "";
			   }
			   else
			   {
			     objIR_SWAP_Maturity[USD_Counter] = Convert.ToString(resultDataTable.Rows[USD_Counter]["YCTenorCode"]);
			   }
			   if (resultDataTable.Rows[USD_Counter]["QUOTED_SWAP_POINTS_DAYS"].Equals(DBNull.Value))
			   {
			       objIR_SWAP[USD_Counter].Quoted_Swap_Points_Days = 0.00;
			   }
			   else
			   {
				   objIR_SWAP[USD_Counter].Quoted_Swap_Points_Days = Convert.ToDouble(resultDataTable.Rows[USD_Counter]["QUOTED_SWAP_POINTS_DAYS"]);
			   }
		       if (resultDataTable.Rows[USD_Counter]["BID_SWAP_POINTS"].Equals(DBNull.Value))
			   {
			       objIR_SWAP[USD_Counter].BID_Swap_Points = 0.00;
			   }
			   else
			   {
				   objIR_SWAP[USD_Counter].BID_Swap_Points = Convert.ToDouble(resultDataTable.Rows[USD_Counter]["BID_SWAP_POINTS"]);
			   }
			   if (resultDataTable.Rows[USD_Counter]["ASK_SWAP_POINTS"].Equals(DBNull.Value))
			   {
			       objIR_SWAP[USD_Counter].ASK_Swap_Points = 0.00;
			   }
			   else
			   {
			    	objIR_SWAP[USD_Counter].ASK_Swap_Points = Convert.ToDouble(resultDataTable.Rows[USD_Counter]["ASK_SWAP_POINTS"]);
			   }
			   if (resultDataTable.Rows[USD_Counter]["MID_SWAP_POINTS"].Equals(DBNull.Value))
			   {
			    	objIR_SWAP[USD_Counter].MID_Swap_Points = 0.00;
			   }
			   else
			   {
				   objIR_SWAP[USD_Counter].MID_Swap_Points = Convert.ToDouble(resultDataTable.Rows[USD_Counter]["MID_SWAP_POINTS"]);
			   }
				 
 			   if (resultDataTable.Rows[USD_Counter]["BID_SWAP_POINTS_ADDON"].Equals(DBNull.Value))
			   {
			        objIR_SWAP[USD_Counter].BID_Swap_Points_AddOn = 0.00;
			   }
			   else
			   {
			    	objIR_SWAP[USD_Counter].BID_Swap_Points_AddOn = Convert.ToDouble(resultDataTable.Rows[USD_Counter]["BID_SWAP_POINTS_ADDON"]);
			   }
			   if (resultDataTable.Rows[USD_Counter]["ASK_SWAP_POINTS_ADDON"].Equals(DBNull.Value))
			   {
			   		objIR_SWAP[USD_Counter].ASK_Swap_Points_AddOn = 0.00;
			   }
			   else
			   {
					objIR_SWAP[USD_Counter].ASK_Swap_Points_AddOn = Convert.ToDouble(resultDataTable.Rows[USD_Counter]["ASK_SWAP_POINTS_ADDON"]);
			   }
			   if (resultDataTable.Rows[USD_Counter]["MID_SWAP_POINTS_ADDON"].Equals(DBNull.Value))
			   {
			       objIR_SWAP[USD_Counter].MID_Swap_Points_AddOn= 0.00;
			   }
			   else
			   {
				   objIR_SWAP[USD_Counter].MID_Swap_Points_AddOn = Convert.ToDouble(resultDataTable.Rows[USD_Counter]["MID_SWAP_POINTS_ADDON"]);
			   }
              
			   if (Debug_ini)
               {
                    oLogger.LogInformationMessage("softMaturityCode : " + objIR_SWAP_Maturity[USD_Counter].ToString());
                    oLogger.LogInformationMessage("Quoted_Swap_Points_Days : " + objIR_SWAP[USD_Counter].Quoted_Swap_Points_Days.ToString());
                    oLogger.LogInformationMessage("BID_Swap_Points : " + objIR_SWAP[USD_Counter].BID_Swap_Points.ToString());
                    oLogger.LogInformationMessage("ASK_Swap_Points : " + objIR_SWAP[USD_Counter].ASK_Swap_Points.ToString());
                    oLogger.LogInformationMessage("MID_Swap_Points : " + objIR_SWAP[USD_Counter].MID_Swap_Points.ToString());
                }


			}
		  // Final_Counter is the number of swap-point entries written on this pass. On a cross, it
		  // is replaced on the second pass.
		  Final_Counter = USD_Counter;
		  }
		  else
		  {
		   oLogger.LogErrorMessage("PELRORIO_IR_USING_SWAP_POINTS. FAILED TO RETRIEVE ALTERNATE CURRENCY DATA FROM DATABASE");
		   return ProcessStatus.PS_UNSUCCESSFUL;
		  }

		  bool Flag_ON = false;
		  bool Flag_TN = false;
		  // Entry 0 counts as overnight and entry 1 as tom-next only when their tenor codes match
		  // these spellings exactly; the comparison is case-sensitive.
		  if (objIR_SWAP_Maturity[0] == "O/N" || objIR_SWAP_Maturity[0] =="ON") { Flag_ON = true; }
		  if (objIR_SWAP_Maturity[1] == "T/N" || objIR_SWAP_Maturity[1] == "TN") { Flag_TN = true; }

		#region calculating implied rate for respective currency
	
		
		  parms = null;
		  // For a cross, Flag 2 on the first pass gives Flag_Swap 1, and Flag 1 on the second pass
		  // gives Flag_Swap 2, so the helper receives a marker for each leg. For a USD pair,
		  // Flag_Swap stays 0.
		  if (ioption == 0) 
		  {
			if(Flag == 1) Flag_Swap = 2;
			if(Flag == 2) Flag_Swap = 1;
		  }

		  // The helper receives the counts, bases, decimal rate and USD side by reference and
		  // writes into arrIR1 and arrIR2. IR_Day_Count is also passed by reference, so the copy
		  // at the end uses whatever value it holds after the last call.
		  func_return_value = PELRORIO_GET_IR_FROM_SWAP_POINTS_ForAdjSpot(Currency_Pair, Forward_Days, ref USD_Basis, ref Basis, ref Final_Counter, ref USD_Final_Counter, ref Flag_Section, ref USD_Decimal_Rate, InterpolationMethod,
			                                                ref arrIR1, ref arrIR2, ref Flag, CPFlag, BSFlag, ref IR_Day_Count, ioption, Flag_Swap, Entity_Id, Flag_ON, Flag_TN, todToSpotDays);

			// Only PS_UNSUCCESSFUL stops the method; any other status continues and becomes the
			// return value if it came from the last pass.
			if (func_return_value == ProcessStatus.PS_UNSUCCESSFUL)
			{
			  oLogger.LogErrorMessage("FUNCTION NAME: PELRORIO_IR_USING_SWAP_POINTS:FAILED TO CALCULATE INTEREST RATE");
			  return func_return_value;
			}

		#endregion
	    }
	    else
	    {
		Rate_Interpolation_Basis = 0.00;
		return ProcessStatus.CALCULATE_WITHOUT_SWAP_POINTS;
	   }

	#endregion

	// For a USD pair, Flag goes from 0 to -1 and the loop ends. For a cross, 2 becomes 1, which
	// switches to the right leg, and 1 becomes 0, which ends the loop.
	--Flag;
	if (Flag > 0)
	{
		Left_Currency_Pair = Right_Currency_Pair;
		Ccy1Basis = Ccy2Basis;
	}
		}
		catch
		{
			// Any exception in a pass, such as a failed split or too many swap-point rows, is
			// logged and returns PS_UNSUCCESSFUL. Results from a completed first leg are not
			// copied out in that case.
			oLogger.LogErrorMessage(" FUNCTION NAME: PELRORIO_IR_USING_SWAP_POINTS. FAILED DUE TO SOME UNKNOWN ERROR");
			return ProcessStatus.PS_UNSUCCESSFUL;
		}

	}
	while(Flag > 0);

	Iterator=0;
	// Copies indices 0 through IR_Day_Count inclusive, i.e. IR_Day_Count + 1 values; 365 copies
	// 366. For a cross, these are the arrays as left after the second leg.
	for(int i=0;i<=IR_Day_Count;i++)
	{
		IR1[i] = arrIR1[Iterator];
		IR2[i] = arrIR2[Iterator];
		Iterator = Iterator+1;
	}
	arrIR1 = null;
	arrIR2 = null;
   // The status returned is the one from the last helper call.
   return func_return_value;

  } 
 
}

}
#pragma warning restore 1591
