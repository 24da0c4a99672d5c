/*
 * Stores two blocks of C# source text for a Monte Carlo pricer and provides a constructor for it.
 * GMCFunctions holds basket helpers: discounting, best and worst performer, barrier memory flags,
 * element-wise array arithmetic, min, max, average and lookup. DupireFunctions derives a local
 * volatility from a surface, using finite differences of a two-stage cubic spline interpolation.
 * Both are plain strings here, so their code is not compiled with this class and only runs inside
 * a type that supplies the fields it reads. The constructor records the log path and user, builds
 * a logger from INI settings, and loads random numbers only when none are present.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using PelroRio.SVCLib.Core.Util;


public partial class MonteCarloThreadingClass
{
    
    /// <summary>
    /// Verbatim C# text, so edits here are not checked until the text is compiled, and it reads
    /// startDay without declaring it. discounted multiplies by
    /// exp(-rate*(tenor-startDay+1)/dayBasis); amount 100, rate 0.05, tenor 365, startDay 1 and
    /// dayBasis 365 give about 95.12. The best and worst pickers rank spot_sim[i]/initSpot_list[i]
    /// with a strict comparison, so ties keep the first index. The quanto variants skip entries
    /// flagged 1 and return 0 if every entry is skipped. Min and Max return a position; MinVal and
    /// MaxVal return a value. Memory flags are only ever set to 1, when the ratio is at least
    /// KOBarrierPerc/100.
    /// </summary>
    public string GMCFunctions = @"

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double discounted(double amount, int tenor, double rate, double dayBasis)
        {
            return (amount * Math.Exp((-1 * rate) * ((tenor - startDay + 1) / dayBasis)));
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int getWorstPerforming(double[] initSpot_list, double[] spot_sim)
        {

            double performance = double.PositiveInfinity;
            int index = 0;
            for (int i = 0; i < initSpot_list.Length; i++)
            {
                if (spot_sim[i] / initSpot_list[i] < performance)
                {
                    performance = spot_sim[i] / initSpot_list[i];
                    index = i;
                }
            }
            return index;
        }
        //####################################################################################################################################################################################
        //Added by Dev A on 20th October 2021
        //Changes made to account for Quanto FX. Assigned by Dev B
        // Changes made on 25th October 2021 after discussion with Dev B to keep quanto and non-quanto function in one function.
        // JIRA ID: INT1FIN47-176
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int getWorstPerformingQuanto(double[] initSpot_list, double[] spot_sim, int[] quantoArray, bool quantoFlag)
        {
            if (quantoFlag)
            {
                double performance = double.PositiveInfinity;
                int index = 0;
                int indexQuanto = 0;
                //for (int i = 0; i < quantoArray.Length; i++)
                //{
                //    if (quantoArray[i] == 0)
                //    {
                //        indexQuanto = i;
                //    }
                //}
                //double[] initSpot_listQuanto = new double[initSpot_list.Length];
                //double[] spot_simQuanto = new double[spot_sim.Length];
                //for (int i = 0; i < spot_sim.Length; i++)
                //{
                //        initSpot_listQuanto[i] = initSpot_list[i];
                //        spot_simQuanto[i] = spot_sim[i];
                //}                        
                for (int i = 0; i < initSpot_list.Length; i++)
                {
                    if (quantoArray[i] != 1)
                    {
                        if (spot_sim[i] / initSpot_list[i] < performance)
                        {
                            performance = spot_sim[i] / initSpot_list[i];
                            index = i;
                        }
                    }
                }
                return index;
            }
            else 
            {
                double performance = double.PositiveInfinity;
                int index = 0;
                for (int i = 0; i < initSpot_list.Length; i++)
                {
                    if (spot_sim[i] / initSpot_list[i] < performance)
                    {
                        performance = spot_sim[i] / initSpot_list[i];
                        index = i;
                    }
                }
                return index;
            }
        }
        //####################################################################################################################################################################################
        //Added by Dev A on 20th October 2021
        //Changes made to account for Quanto FX. Assigned by Dev B
        // Changes made on 25th October 2021 after discussion with Dev B to keep quanto and non-quanto function in one function.
        // JIRA ID: INT1FIN47-176
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int[] checkMemoryEffectQuanto(int[] memArray,int basketSize,double[] spot_sim,double[] InitialSpotList,double KOBarrierPerc, int[] quantoArray, bool quantoFlag)
        {
                //int indexQuanto = 0;
                //for (int i = 0; i < quantoArray.Length; i++)
                //{
                //    if (quantoArray[i] == 0)
                //    {
                //        indexQuanto = i;
                //    }
                //}
//                double[] initSpot_listQuanto = new double[InitialSpotList.Length - 1];
//                double[] spot_simQuanto = new double[spot_sim.Length - 1];
//                for (int i = 0; i < spot_sim.Length; i++)
//                {
//                    if (i != indexQuanto)
//                    {
//                        initSpot_listQuanto[i] = InitialSpotList[i];
//                        spot_simQuanto[i] = spot_sim[i];
//                    }
//                }
            if (quantoFlag)
            {
                try
                {
                    int tempIndex = 0;
                    double shareFinalPrice = 0;
                    double shareInitialPrice = 0;

                    while (tempIndex < basketSize)
                    {
                        shareFinalPrice = spot_sim[tempIndex];
                        shareInitialPrice = InitialSpotList[tempIndex];

                        if (quantoArray[tempIndex] == 1)
                        {
                            memArray[tempIndex] = 1;
                            tempIndex = tempIndex + 1;
                        }
                        else
                        {
                            if ((shareFinalPrice / shareInitialPrice) >= (KOBarrierPerc / 100))
                                memArray[tempIndex] = 1;
                            tempIndex = tempIndex + 1;
                        }
                    }
                    return memArray;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else
            {
                try
                {
                    int tempIndex = 0;
                    double shareFinalPrice = 0;
                    double shareInitialPrice = 0;

                    while (tempIndex < basketSize)
                    {
                        shareFinalPrice = spot_sim[tempIndex];
                        shareInitialPrice = InitialSpotList[tempIndex];
                        if ((shareFinalPrice / shareInitialPrice) >= (KOBarrierPerc / 100))
                            memArray[tempIndex] = 1;
                        tempIndex = tempIndex + 1;
                    }
                    return memArray;
                }
                catch (Exception)
                {
                    throw;
                }
            }
           }

        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
       // Changes made on 25th October 2021 after discussion with Dev B to keep quanto and non-quanto function in one function.
        // JIRA ID: INT1FIN47-176
        public int getBestPerformingQuanto(double[] initSpot_list, double[] spot_sim, int[] quantoArray, bool quantoFlag)
        {
            if (quantoFlag)
            {
                double performance = double.NegativeInfinity;
                int index = 0;
                int indexQuanto = 0;
                //for (int i = 0; i < quantoArray.Length; i++)
                //{
                //    if (quantoArray[i] == 0)
                //    {
                //        indexQuanto = i;
                //    }
                //}
                //double[] initSpot_listQuanto = new double[initSpot_list.Length - 1];
                //double[] spot_simQuanto = new double[spot_sim.Length - 1];
                //for (int i = 0; i < spot_sim.Length; i++)
                //{
                //    if (i != indexQuanto)
                //    {
                //        initSpot_listQuanto[i] = initSpot_list[i];
                //        spot_simQuanto[i] = spot_sim[i];
                //    }
                //}
                for (int i = 0; i < initSpot_list.Length; i++)
                {
                    if (quantoArray[i] != 1)
                    {
                        if (spot_sim[i] / initSpot_list[i] > performance)
                        {
                            performance = spot_sim[i] / initSpot_list[i];
                            index = i;
                        }
                    }
                }
                return index;
            }
            else
            {
                double performance = double.NegativeInfinity;
                int index = 0;
                for (int i = 0; i < initSpot_list.Length; i++)
                {
                    if (spot_sim[i] / initSpot_list[i] > performance)
                    {
                        performance = spot_sim[i] / initSpot_list[i];
                        index = i;
                    }
                }
                return index;                
            }
         }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int getBestPerforming(double[] initSpot_list, double[] spot_sim)
        {
            double performance = double.NegativeInfinity;
            int index = 0;
            for (int i = 0; i < initSpot_list.Length; i++)
            {
                if (spot_sim[i] / initSpot_list[i] > performance)
                {
                    performance = spot_sim[i] / initSpot_list[i];
                    index = i;
                }
            }
            return index;
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void divideList(double[] numerator, double[] denominator, double[] div)
        {
            if (numerator.Length == denominator.Length && numerator.Length == div.Length)
            {
                for (int i = 0; i < numerator.Length; i++)
                {
                    if (denominator[i] != 0)
                    {
                        div[i] = numerator[i] / denominator[i];
                    }
                }
            }
            return;
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void addList(double[] numerator, double[] denominator, double[] div)
        {
            if (numerator.Length == denominator.Length && numerator.Length == div.Length)
            {
                for (int i = 0; i < numerator.Length; i++)
                {
                    div[i] = numerator[i] + denominator[i];
                }
            }
            return;
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public void subtractList(double[] numerator, double[] denominator, double[] div)
            {
                if (numerator.Length == denominator.Length && numerator.Length == div.Length)
                {
                    for (int i = 0; i < numerator.Length; i++)
                    {
                        div[i] = numerator[i] - denominator[i];
                    }
                }
                return;
            }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public void multiplyList(double[] numerator, double[] denominator, double[] div)
        {
            if (numerator.Length == denominator.Length && numerator.Length == div.Length)
            {
                for (int i = 0; i < numerator.Length; i++)
                {
                    div[i] = numerator[i] * denominator[i];
                }
            }
            return;
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public static int Min(params int[] list)
        {
            try
            {
                double minVal = double.PositiveInfinity;
                int flag = 0;
                int retVal = 0;
                double tempVal = 0;

                foreach (object o in list)
                {
                    if (o != null)
                    {
                        tempVal = Convert.ToDouble(o);

                        if (minVal > tempVal)
                        {
                            minVal = tempVal;
                            retVal = flag;
                        }
                    }
                    flag++;
                }
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public static double Min(params double[] list)
        {
            try
            {
                double minVal = double.PositiveInfinity;
                int flag = 0;
                int retVal = 0;
                double tempVal = 0;

                foreach (object o in list)
                {
                    if (o != null)
                    {
                        tempVal = Convert.ToDouble(o);

                        if (minVal > tempVal)
                        {
                            minVal = tempVal;
                            retVal = flag;
                        }
                    }
                    flag++;
                }
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################                              
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int Max(params int[] list)
        {
            try
            {
                double maxVal = double.NegativeInfinity;
                int flag = 0;
                int retVal = 0;
                double tempVal = 0;

                foreach (object o in list)
                {
                    if (o != null)
                    {
                        tempVal = Convert.ToDouble(o);

                        if (maxVal < tempVal)
                        {
                            maxVal = tempVal;
                            retVal = flag;
                        }
                    }
                    flag++;
                }
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double Max(params double[] list)
        {
            try
            {
                double maxVal = double.NegativeInfinity;
                int flag = 0;
                double retVal = 0;
                double tempVal = 0;

                foreach (object o in list)
                {
                    if (o != null)
                    {
                        tempVal = Convert.ToDouble(o);

                        if (maxVal < tempVal)
                        {
                            maxVal = tempVal;
                            retVal = flag;
                        }
                    }
                    flag++;
                }
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################                              
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double Average(params int[] list)
        {
            try
            {
                int count = 0;
                double tempVal = 0;

                foreach (object o in list)
                {
                    if (o != null)
                    {
                        tempVal += Convert.ToDouble(o);
                        count++;
                    }

                }
                return tempVal / count;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################                             
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double Average(params double[] list)
        {
            try
            {
                int count = 0;
                double tempVal = 0;

                foreach (object o in list)
                {
                    if (o != null)
                    {
                        tempVal += Convert.ToDouble(o);
                        count++;
                    }

                }
                return tempVal / count;
            }
            catch (Exception)
            {
                throw;
            }
        }
       //####################################################################################################################################################################################
        //###########################################################Funtion to calcualte memory effect for a basket of shares###############################################################                    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int[] checkMemoryEffect(int[] memArray,int basketSize,double[] spot_sim,double[] InitialSpotList,double KOBarrierPerc)
           {
               try
               {
                   int tempIndex = 0;
                   double shareFinalPrice = 0;
                   double shareInitialPrice = 0;
       
                   while(tempIndex < basketSize)
                   {
                     shareFinalPrice = spot_sim[tempIndex];
        	         shareInitialPrice = InitialSpotList[tempIndex];
        	         if((shareFinalPrice / shareInitialPrice) >= (KOBarrierPerc / 100))
        	          memArray[tempIndex] = 1;
        	         tempIndex = tempIndex + 1;
                   }                   
                   return memArray;
               }
               catch (Exception)
               {
                   throw;
               }
           }
        //####################################################################################################################################################################################    
        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public static double MinVal(params double[] list)
            {
                try
                {
                    double minVal = double.PositiveInfinity;
                    double tempVal = 0;
                    
                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToDouble(o);

                            if (minVal > tempVal)
                            {
                                minVal = tempVal;
                            }
                        }
                    }
                    return minVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int MinVal(params int[] list)
            {
                try
                {
                    int minVal = Int32.MaxValue;
                    int tempVal = 0;


                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToInt32(o);

                            if (minVal > tempVal)
                            {
                                minVal = tempVal;
                            }
                        }
                    }
                    return minVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        //####################################################################################################################################################################################      
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public static double MaxVal(params double[] list)
            {
                try
                {
                    double maxVal = double.NegativeInfinity;
                    double tempVal = 0;


                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToDouble(o);

                            if (maxVal < tempVal)
                            {
                                maxVal = tempVal;
                            }
                        }
                    }
                    return maxVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public static int MaxVal(params int[] list)
            {
                try
                {
                    int maxVal = Int32.MinValue;
                    int tempVal = 0;
                    
                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToInt32(o);

                            if (maxVal < tempVal)
                            {
                                maxVal = tempVal;
                            }
                        }
                    }
                    return maxVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetVal(int[] list,int value)
           {
               try
               {
                   for(int i =0;i<list.Length;i++)
                   {
                       if (list[i]!= null)
                       {
                           list[i]=value;
                       }
                   }
               }
               catch (Exception)
               {
                   throw;
               }
           }

        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
          public static void SetVal(double[] list, double value)
        {
            try
            {
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != null)
                    {
                        list[i] = value;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool Contains(double[] list, double value)
        {
            try
            {
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != null)
                    {
                        if ( list[i] == value)
                            return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool Contains(int[] list, int value)
        {
            try
            {
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != null)
                    {
                        if ( list[i] == value)
                            return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int GetIndex(double[] list, double value)
        {
            try
            {
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != null)
                    {
                        if (list[i] == value)
                        return i;
                    }
                }
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int GetIndex(int[] list, int value)
        {
            try
            {
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != null)
                    {
                       if( list[i] == value)
                        return i;
                    }
                }
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int GetValAt(int[] list, int position)
        {
            try
            {
                if (list!= null)
                {
                    if (position < list.Length)
                        {
                            return list[position];
                        }
                }
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //####################################################################################################################################################################################    
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double GetValAt(double[] list, int position)
        {
            try
            {
                if (list!= null)
                {
                    if (position < list.Length)
                        {
                            return list[position];
                        }
                }
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################    
      
";

    /// <summary>
    /// Local-volatility text over volsurf[share, row, col], where row 0 from column 1 holds strikes
    /// and rows and columns from 1 hold vols; the tenor axis comes from tenorList_spline2D.
    /// spline2D and its Strikes/Tenors variants read strikeList_spline2D without filling it, so
    /// localvol and localvol2 copy it before their own interpolation calls. All of these write
    /// shared buffers and scalars (tempVols, tempSpline, yt_ and u_ arrays, optvol, d1, klo, khi),
    /// so interleaved calls on one instance overwrite each other's intermediates. Strike steps are
    /// h_Dupire*initialSpot, or plain h_Dupire in the FX branch. finddelta bisects [0,100] to 1e-6,
    /// which takes 27 halvings.
    /// </summary>
    public string DupireFunctions = @"
          [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double localvol2(double[, ,] volsurf, double initialSpot, double currentSpot, double tenor, double costOfCarry, double sqrtIncrtDtenor, int share)
        {
            // Dev C added this for performance
            for (int i = 1; i < colsize; i++)
                strikeList_spline2D[i - 1] = volsurf[share, 0, i];
                      

            // Dev C added changes WRT h for Spot and Tenor
            // sqrtIncrtDtenor = Math.Sqrt(tenor);
						
            // changed by Dev C and Dev D
					  // optvol = spline2D(volsurf, currentSpot, tenor, share);
						
						 for (int i = 1; i < rowsize; i++)
              {
                  for (int j = 1; j < colsize; j++)
                  {
                      tempVols[j - 1] = volsurf[share, i, j];
                  }
                  // copy the strikes for each tenor row in tempVols
                  // we will first interpolate the strike axis to get 
                  // tenor number of points
                  // these points are stored in tempSpline
         
                  tempSpline[i - 1] = splinevolsurf(strikeList_spline2D, tempVols, currentSpot);
              }
              //tempSpline is again interpolated for getting the value of Vol for given Tenor
         
              // Dev C changed here for performance            
              // 2D interpolated value of Vol is returned
              optvol = spline(tenorList_spline2D, tempSpline, tenor);
 
 
            // Dev C changed this for performance
         //   spline2D_forStrikes(volsurf, currentSpot + (h_Dupire * initialSpot), currentSpot - (h_Dupire * initialSpot), tenor, share, out optvolspotfwd, out optvolspotbkwd);


						 //Dev C optimized this for performance
            //// double spline2Dval;
            //for (int i = 1; i < colsize; i++)
            //    strikeList_spline2D[i - 1] = volsurf[share, 0, i];
            //// copy strikes into strike List
            //for (int i = 1; i < rowsize; i++)
            //    tenorList_spline2D[i - 1] = volsurf[share, i, 0];
            ///  copy tenors into tenor List

            for (int i = 1; i < rowsize; i++)
            {
                for (int j = 1; j < colsize; j++)
                {
                    tempVols[j - 1] = volsurf[share, i, j];
                }
                // copy the strikes for each tenor row in tempVols
                // we will first interpolate the strike axis to get 
                // tenor number of points
                // these points are stored in tempSpline
                tempSplineIncH[i - 1] = splinevolsurf(strikeList_spline2D, tempVols, currentSpot + (h_Dupire * initialSpot));
                tempSplineDecH[i - 1] = splinevolsurf(strikeList_spline2D, tempVols,  currentSpot - (h_Dupire * initialSpot));
            }
            //tempSpline is again interpolated for getting the value of Vol for given Tenor

            // Dev C changed here for performance            
            // 2D interpolated value of Vol is returned
            optvolspotfwd = spline(tenorList_spline2D, tempSplineIncH, tenor);
            optvolspotbkwd = spline(tenorList_spline2D, tempSplineDecH, tenor);
						

            // Dev C changed this for performance
            //optvoltenorfwd = spline2D(volsurf, currentSpot, tenor + h_tenor, share);
            //optvoltenorbkwd = spline2D(volsurf, currentSpot, tenor - h_tenor, share);
						//   spline2D_forTenors(volsurf, currentSpot, tenor + h_tenor, tenor - h_tenor, share, out optvoltenorfwd, out optvoltenorbkwd);

						//Dev C optimized this for performance
              
              for (int i = 1; i < rowsize; i++)
              {
                  for (int j = 1; j < colsize; j++)
                  {
                      tempVols[j - 1] = volsurf[share, i, j];
                  }
                  // copy the strikes for each tenor row in tempVols
                  // we will first interpolate the strike axis to get 
                  // tenor number of points
                  // these points are stored in tempSpline
                  tempSplineIncH[i - 1] = splinevolsurf(strikeList_spline2D, tempVols, currentSpot);
              }
              //tempSpline is again interpolated for getting the value of Vol for given Tenor
          
              // Dev C changed here for performance            
              // 2D interpolated value of Vol is returned
              optvoltenorfwd = spline(tenorList_spline2D, tempSplineIncH,  tenor + h_tenor);
              optvoltenorbkwd = spline(tenorList_spline2D, tempSplineIncH, tenor - h_tenor);

            delvoldelk = (optvolspotfwd - optvolspotbkwd) / (2 * h_Dupire * initialSpot);
            delvoldelt = (optvoltenorfwd - optvoltenorbkwd) / (2 * h_tenor);
            del2voldelk2 = (optvolspotfwd - 2 * optvol + optvolspotbkwd) / (4 * h_Dupire * h_Dupire * initialSpot * initialSpot);
            d1 = (Math.Log(initialSpot / currentSpot) + (costOfCarry + (optvol * optvol) / 2) * tenor) / (optvol * sqrtIncrtDtenor);


            return Math.Sqrt(((optvol * optvol) + 2 * optvol * tenor * (delvoldelt + (costOfCarry) * currentSpot * delvoldelk) / (1 + 2 * d1 * currentSpot * sqrtIncrtDtenor * delvoldelk + (currentSpot * currentSpot) * (tenor) * (d1 * (d1 - optvol * sqrtIncrtDtenor) * (delvoldelk * delvoldelk) + optvol * del2voldelk2))));
       


}

        //####################################################################################################################################################################################    
         [MethodImpl(MethodImplOptions.AggressiveInlining)]
     public double localvol(double[, ,] volsurf, double initialSpot, double currentSpot, double tenor, double costOfCarry, double sqrtIncrtDtenor, int share,double rdForDelta,double rfForDelta)
        {

          

            // Added by Dev C for supporting FX and EQ both models
            if (FX_EQ_FLAG.ToUpper().StartsWith(""FX""))
            {
                deltaforFXDupire = finddelta(currentSpot, tenor, rdForDelta, rfForDelta, initialSpot, share, volsurf);
                // change current spot to Delta
                currentSpot = deltaforFXDupire;

                // Dev C added this for performance
                for (int i = 1; i < colsize; i++)
                    strikeList_spline2D[i - 1] = volsurf[share, 0, i];
                
                // Dev C added changes WRT h for Spot and Tenor
                // sqrtIncrtDtenor = Math.Sqrt(tenor);
                optvol = spline2D(volsurf, currentSpot, tenor, share);

                // Dev C changed this for performance
                spline2D_forStrikes(volsurf, currentSpot + (h_Dupire), currentSpot - (h_Dupire), tenor, share, out optvolspotfwd, out optvolspotbkwd);

                // Dev C changed this for performance
                //optvoltenorfwd = spline2D(volsurf, currentSpot, tenor + h_tenor, share);
                //optvoltenorbkwd = spline2D(volsurf, currentSpot, tenor - h_tenor, share);
                spline2D_forTenors(volsurf, currentSpot, tenor + h_tenor, tenor - h_tenor, share, out optvoltenorfwd, out optvoltenorbkwd);


                delvoldelk = (optvolspotfwd - optvolspotbkwd) / (2 * h_Dupire);
                delvoldelt = (optvoltenorfwd - optvoltenorbkwd) / (2 * h_tenor);
                del2voldelk2 = (optvolspotfwd - 2 * optvol + optvolspotbkwd) / (4 * h_Dupire * h_Dupire);
                d1 = (Math.Log(initialSpot / currentSpot) + (costOfCarry + (optvol * optvol) / 2) * tenor) / (optvol * sqrtIncrtDtenor);
                
                return Math.Sqrt(((optvol * optvol) + 2 * optvol * tenor * (delvoldelt + (costOfCarry) * currentSpot * delvoldelk) / (1 + 2 * d1 * currentSpot * sqrtIncrtDtenor * delvoldelk + (currentSpot * currentSpot) * (tenor) * (d1 * (d1 - optvol * sqrtIncrtDtenor) * (delvoldelk * delvoldelk) + optvol * del2voldelk2))));
                
            }

            // Dev C added this for performance
            for (int i = 1; i < colsize; i++)
                strikeList_spline2D[i - 1] = volsurf[share, 0, i];


            // Dev C added changes WRT h for Spot and Tenor
            // sqrtIncrtDtenor = Math.Sqrt(tenor);
            optvol = spline2D(volsurf, currentSpot, tenor, share);

            // Dev C changed this for performance
            spline2D_forStrikes(volsurf, currentSpot + (h_Dupire * initialSpot), currentSpot - (h_Dupire * initialSpot), tenor, share, out optvolspotfwd, out optvolspotbkwd);

            // Dev C changed this for performance
            //optvoltenorfwd = spline2D(volsurf, currentSpot, tenor + h_tenor, share);
            //optvoltenorbkwd = spline2D(volsurf, currentSpot, tenor - h_tenor, share);
            spline2D_forTenors(volsurf, currentSpot, tenor + h_tenor, tenor - h_tenor, share, out optvoltenorfwd, out optvoltenorbkwd);


            delvoldelk = (optvolspotfwd - optvolspotbkwd) / (2 * h_Dupire * initialSpot);
            delvoldelt = (optvoltenorfwd - optvoltenorbkwd) / (2 * h_tenor);
            del2voldelk2 = (optvolspotfwd - 2 * optvol + optvolspotbkwd) / (4 * h_Dupire * h_Dupire * initialSpot * initialSpot);
            d1 = (Math.Log(initialSpot / currentSpot) + (costOfCarry + (optvol * optvol) / 2) * tenor) / (optvol * sqrtIncrtDtenor);


            return Math.Sqrt(((optvol * optvol) + 2 * optvol * tenor * (delvoldelt + (costOfCarry) * currentSpot * delvoldelk) / (1 + 2 * d1 * currentSpot * sqrtIncrtDtenor * delvoldelk + (currentSpot * currentSpot) * (tenor) * (d1 * (d1 - optvol * sqrtIncrtDtenor) * (delvoldelk * delvoldelk) + optvol * del2voldelk2))));


}

        //####################################################################################################################################################################################    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double finddelta(double currentspot, double tenor, double domrate, double div, double s0, int underlying,double[,,] volsurf)
        {
            double a = 0;
            double b = 100;
            double c = 0;
            double vol = 0;
            while (Math.Abs(a - b) > 0.000001)
            {
                c = (a + b) / 2;
                vol = spline2D(volsurf, currentspot, tenor, underlying);
                if (s0 * Math.Exp(-(normsinv(1 - c / 100) * vol * Math.Sqrt(tenor) - (domrate - div + Math.Pow(vol, 2) / 2) * tenor)) > currentspot)
                {
                    b = c;
                }
                else
                {
                    a = c;
                }
            }
            return c;
        }
        //####################################################################################################################################################################################    
      
        public static double normsinv(double p)
        {
            const double a1 = -39.6968302866538, a2 = 220.946098424521, a3 = -275.928510446969, a4 = 138.357751867269, a5 = -30.6647980661472, a6 = 2.50662827745924, B1 = -54.4760987982241, B2 = 161.585836858041, b3 = -155.698979859887, b4 = 66.8013118877197, b5 = -13.2806815528857, c1 = -7.78489400243029E-03, c2 = -0.322396458041136, c3 = -2.40075827716184, c4 = -2.54973253934373, c5 = 4.37466414146497, c6 = 2.93816398269878, d1 = 7.78469570904146E-03, d2 = 0.32246712907004, d3 = 2.445134137143, d4 = 3.75440866190742, p_low = 0.02425, p_high = 1 - p_low;
            double q;
            double r;

            if (p < p_low)
            {
                q = Math.Pow((-2 * Math.Log(p)), 0.5);
                return ((((((c1 * q + c2) * q + c3) * q + c4) * q + c5) * q + c6) / ((((d1 * q + d2) * q + d3) * q + d4) * q + 1));
            }
            else if (p <= p_high)
            {
                q = p - 0.5;
                r = q * q;
                return ((((((a1 * r + a2) * r + a3) * r + a4) * r + a5) * r + a6) * q / (((((B1 * r + B2) * r + b3) * r + b4) * r + b5) * r + 1));
            }
            else
            {
                q = Math.Pow((-2 * Math.Log(1 - p)), 0.5);
                return (-(((((c1 * q + c2) * q + c3) * q + c4) * q + c5) * q + c6) / ((((d1 * q + d2) * q + d3) * q + d4) * q + 1));
            }
        }
  //####################################################################################################################################################################################    
      
         [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public double spline2D(double[, ,] volsurf, double strike, double tenor, int share)
          {
              //Dev C optimized this for performance
         
              //// double spline2Dval;
              //for (int i = 1; i < colsize; i++)
              //    strikeList_spline2D[i - 1] = volsurf[share, 0, i];
              //// copy strikes into strike List
              //for (int i = 1; i < rowsize; i++)
              //    tenorList_spline2D[i - 1] = volsurf[share, i, 0];
              ///  copy tenors into tenor List
         
              for (int i = 1; i < rowsize; i++)
              {
                  for (int j = 1; j < colsize; j++)
                  {
                      tempVols[j - 1] = volsurf[share, i, j];
                  }
                  // copy the strikes for each tenor row in tempVols
                  // we will first interpolate the strike axis to get 
                  // tenor number of points
                  // these points are stored in tempSpline
         
                  tempSpline[i - 1] = splinevolsurf(strikeList_spline2D, tempVols, strike);
              }
              //tempSpline is again interpolated for getting the value of Vol for given Tenor
         
              // Dev C changed here for performance            
              // 2D interpolated value of Vol is returned
              return spline(tenorList_spline2D, tempSpline, tenor);
          }
         
        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void spline2D_forStrikes(double[, ,] volsurf, double strikeIncH, double strikeDecH, double tenor, int share, out double xIncH, out double xDecH)
        {
            //Dev C optimized this for performance
            //// double spline2Dval;
            //for (int i = 1; i < colsize; i++)
            //    strikeList_spline2D[i - 1] = volsurf[share, 0, i];
            //// copy strikes into strike List
            //for (int i = 1; i < rowsize; i++)
            //    tenorList_spline2D[i - 1] = volsurf[share, i, 0];
            ///  copy tenors into tenor List

            for (int i = 1; i < rowsize; i++)
            {
                for (int j = 1; j < colsize; j++)
                {
                    tempVols[j - 1] = volsurf[share, i, j];
                }
                // copy the strikes for each tenor row in tempVols
                // we will first interpolate the strike axis to get 
                // tenor number of points
                // these points are stored in tempSpline
                tempSplineIncH[i - 1] = splinevolsurf(strikeList_spline2D, tempVols, strikeIncH);
                tempSplineDecH[i - 1] = splinevolsurf(strikeList_spline2D, tempVols, strikeDecH);
            }
            //tempSpline is again interpolated for getting the value of Vol for given Tenor

            // Dev C changed here for performance            
            // 2D interpolated value of Vol is returned
            xIncH = spline(tenorList_spline2D, tempSplineIncH, tenor);
            xDecH = spline(tenorList_spline2D, tempSplineDecH, tenor);

        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public void spline2D_forTenors(double[, ,] volsurf, double strike, double tenorIncH, double tenorDecH, int share, out double xIncH, out double xDecH)
          {
              //Dev C optimized this for performance
              
              for (int i = 1; i < rowsize; i++)
              {
                  for (int j = 1; j < colsize; j++)
                  {
                      tempVols[j - 1] = volsurf[share, i, j];
                  }
                  // copy the strikes for each tenor row in tempVols
                  // we will first interpolate the strike axis to get 
                  // tenor number of points
                  // these points are stored in tempSpline
                  tempSplineIncH[i - 1] = splinevolsurf(strikeList_spline2D, tempVols, strike);
              }
              //tempSpline is again interpolated for getting the value of Vol for given Tenor
          
              // Dev C changed here for performance            
              // 2D interpolated value of Vol is returned
              xIncH = spline(tenorList_spline2D, tempSplineIncH, tenorIncH);
              xDecH = spline(tenorList_spline2D, tempSplineIncH, tenorDecH);
          
          }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double splinevolsurf(double[] X_input, double[] Y_input, double x)
         {
             // int n = colsize - 1;
             yt_spilneVolSurf[0] = 0;
             u_spilneVolSurf[0] = 0;
         
             for (int i = 1; i < colDataSize - 1; i++)
             {
                 sig = (X_input[i] - X_input[i - 1]) / (X_input[i + 1] - X_input[i - 1]);
                 P = sig * yt_spilneVolSurf[i - 1] + 2;
                 yt_spilneVolSurf[i] = (sig - 1) / P;
                 u_spilneVolSurf[i] = (Y_input[i + 1] - Y_input[i]) / (X_input[i + 1] - X_input[i]) - (Y_input[i] - Y_input[i - 1]) / (X_input[i] - X_input[i - 1]);
                 u_spilneVolSurf[i] = (6 * u_spilneVolSurf[i] / (X_input[i + 1] - X_input[i - 1]) - sig * u_spilneVolSurf[i - 1]) / P;
             }
         
             //double qn = 0;
             //double un = 0;
             //yt[n - 1] = (un - qn * u[n - 2]) / (qn * yt[n - 2] + 1);
             
             // Dev C optimized for performance
             //double qn = 0;
             //double un = 0;
             //yt[n - 1] = (un - qn * u[n - 2]) / (qn * yt[n - 2] + 1);
         
             yt_spilneVolSurf[colDataSize - 1] = 0;//(un - qn * u[n - 2]) / (qn * yt[n - 2] + 1);
         
             for (int K = colDataSize - 2; K >= 1; K--)
             {
                 yt_spilneVolSurf[K] = yt_spilneVolSurf[K] * yt_spilneVolSurf[K + 1] + u_spilneVolSurf[K];
             }
             // Dev C optimized for performance
             klo = 1;
             khi = colDataSize;
             //  k=0;
             do
             {
                 k = khi - klo;
                 if (X_input[k - 1] > x)
                 {
                     khi = k;
                 }
                 else
                 {
                     klo = k;
                 }
                 k = khi - klo;
             } while (k > 1);
         
         
             // Dev C optimized this part for performance
             h_splineVolsurf = X_input[khi - 1] - X_input[klo - 1];
             a_splineVolsurf = (X_input[khi - 1] - x) / h_splineVolsurf;
             b_splineVolsurf = (x - X_input[klo - 1]) / h_splineVolsurf;
             y_splineVolsurf = a_splineVolsurf * Y_input[klo - 1] + b_splineVolsurf * Y_input[khi - 1] + (((a_splineVolsurf * a_splineVolsurf * a_splineVolsurf) - a_splineVolsurf) * yt_spilneVolSurf[klo - 1] + ((b_splineVolsurf * b_splineVolsurf * b_splineVolsurf) - b_splineVolsurf) * yt_spilneVolSurf[khi - 1]) * (h_splineVolsurf * h_splineVolsurf) / 6;
             //double h = xin[(int)khi - 1] - xin[(int)klo - 1];
             //double a = (xin[(int)khi - 1] - x) / h;
             //double b = (x - xin[(int)klo - 1]) / h;
             //double y = a * yin[(int)klo - 1] + b * yin[(int)khi - 1] + (((a * a * a) - a) * yt[(int)klo - 1] + ((b * b * b) - b) * yt[(int)khi - 1]) * (h * h) / 6;
         
         
             /*double h=xin[int(khi)]-xin[int(klo)];
             double a=(xin[int(khi)]-x)/h;
             double b=(x-xin[int(klo)])/h;
             double y=a*yin[int(klo)]+b*yin[int(khi)]+((pow(a,3)-a)*yt[int(klo)]+(pow(b,3)-b)*yt[int(khi)])*pow(h,2)/6;*/
             return y_splineVolsurf;
         }


        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public double spline(double[] X_input, double[] Y_input, double x)
          {            
              // Dev C optimized for performance
              yt_spline[0] = 0;
              u_spline[0] = 0;

              for (int i = 1; i < rowDataSize - 1; i++)
              {
                  sig = (X_input[i] - X_input[i - 1]) / (X_input[i + 1] - X_input[i - 1]);
                  P = sig * yt_spline[i - 1] + 2;
                  yt_spline[i] = (sig - 1) / P;
                  u_spline[i] = (Y_input[i + 1] - Y_input[i]) / (X_input[i + 1] - X_input[i]) - (Y_input[i] - Y_input[i - 1]) / (X_input[i] - X_input[i - 1]);
                  u_spline[i] = (6 * u_spline[i] / (X_input[i + 1] - X_input[i - 1]) - sig * u_spline[i - 1]) / P;
              }

              //double qn = 0;
              //double un = 0;
              //yt[n - 1] = (un - qn * u[n - 2]) / (qn * yt[n - 2] + 1);

              // Dev C optimized for performance
              //double qn = 0;
              //double un = 0;
              //yt[n - 1] = (un - qn * u[n - 2]) / (qn * yt[n - 2] + 1);

              yt_spline[rowDataSize - 1] = 0;                      //(un - qn * u[n - 2]) / (qn * yt[n - 2] + 1);

              for (int K = rowDataSize - 2; K >= 1; K--)
              {
                  yt_spline[K] = yt_spline[K] * yt_spline[K + 1] + u_spline[K];
              }


              klo = 1;
              khi = rowDataSize;
              // k;


              do
              {
                  k = khi - klo;
                  if (X_input[k - 1] > x)
                  {
                      khi = k;
                  }
                  else
                  {
                      klo = k;
                  }
                  k = khi - klo;
              } while (k > 1);


              // Dev C optimized this for performance
              h_spline = X_input[khi - 1] - X_input[klo - 1];
              a_spline = (X_input[khi - 1] - x) / h_spline;
              b_spline = (x - X_input[klo - 1]) / h_spline;
              y_spline = a_spline * Y_input[klo - 1] + b_spline * Y_input[khi - 1] + (((a_spline * a_spline * a_spline) - a_spline) * yt_spline[klo - 1] + ((b_spline * b_spline * b_spline) - b_spline) * yt_spline[khi - 1]) * (h_spline * h_spline) / 6;

              //double h = xin[(int)khi - 1] - xin[(int)klo - 1];
              //double a = (xin[(int)khi - 1] - x) / h;
              //double b = (x - xin[(int)klo - 1]) / h;
              //double y = a * yin[(int)klo - 1] + b * yin[(int)khi - 1] + ((Math.Pow(a, 3) - a) * yt[(int)klo - 1] + (Math.Pow(b, 3) - b) * yt[(int)khi - 1]) * Math.Pow(h, 2) / 6;

              return y_spline;
          }

";

    

    /// <summary>
    /// Takes a log path and a user id, stores both, empties the result text, and builds the logger
    /// before it asks for random numbers, so random-number generation runs with oLog already
    /// assigned.
    /// </summary>
    public MonteCarloThreadingClass(string logpath, string userID)
    {
        // Stored in _logfilePath only; the logger below takes its folder from the INI
        // ServiceLogPath entry, not from this argument.
        _logfilePath = logpath;
        // The same userID is also passed to the logger below as its first argument.
        _userID = userID;
        // Starts as an empty string, so a caller that reads _finalResult before any run gets ""
        // rather than null.
        _finalResult = "";
        // The folder is Path.GetDirectoryName of the ServiceLogPath value, so a value of
        // logs/service.log yields logs. LogLevel and WriteLogFileFormat are passed on exactly as
        // the INI reader returns them, and the class name is the second argument.
        oLog = new PelroRio.NDLib.Core.Com.Logger(userID, "MonteCarloThreadingClass", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
            true, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), true);
        // The null check skips generation when randomNums already holds numbers at construction,
        // so those numbers are reused rather than regenerated.
        if (randomNums == null)
        {
            // Runs after oLog has been set, so anything it logs has a logger; no return value is
            // used here.
            getRandomNumbers();
        }
     }
    
}
