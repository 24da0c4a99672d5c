/*
 * Builds a per-day variance curve across the quoted maturities in SVs and turns it into term
 * volatilities, in three variants, and adds decay days after special days. Each One_BendLinear
 * variant picks an extrapolation day about a third of the way into each maturity interval and
 * marks it in dayType. It then walks the day offsets. From each quoted ('Q' or 'E') day it lays
 * one straight variance line up to that point. A second line fills the rest, sized so the interval
 * matches its cummulativeVar difference. Holiday ('H') days keep their input variance, and the
 * running average variance becomes dblFinal_Period_Vol.
 */
using System;
using System.Data.SqlClient;

using PelroRio.DataContracts.VolQuery;

namespace PelroRio.Services.VolQuery
{
	internal partial class DB_Provider
	{
		/// <summary>
		/// Day offsets (day minus firstMat) index dayType, Tenor, periodVar and dayPerVar, while
		/// absolute days index dailyVol, signDailyVar, cummulativeVar and dblFinal_Period_Vol.
		/// dayType and dailyVol are changed in place through their array references. The method
		/// returns NEGATIVE_VARIANCE as soon as a fitted day goes below zero. It returns
		/// PS_UNSUCCESSFUL on too few 'N' days, on a zero divisor or on any exception inside the
		/// try.
		/// </summary>
		public ProcessStatus One_BendLinear(
            string VolType,
			double[] Tenor,
			ref double[] dblFinal_Period_Vol,
            ref double[] dailyVol,
            char[] dayType,
            ref int recVSCount,
            ref int recSHCount,
            ref double[] cummulativeVar,
            ref double[] perVar,
            double ExpiryDay,
            ref double[] signDailyVar)
        {
			int index, i, j;
            // firstMat, the first quoted maturity, is offset 0. dayCount is the span to the last
            // quoted maturity, so periodVar and dayPerVar cover offsets 0 through dayCount.
            int firstMat = System.Convert.ToInt32(SVs[0].VS_Mat);
            int dayCount = System.Convert.ToInt32(SVs[recVSCount - 1].VS_Mat) - firstMat;
            // Slot i of these arrays belongs to the interval that ends at SVs[i]. Slot 0 is zeroed
            // and is never used as an interval.
            double[] NDays = new double[recVSCount+2];
            double[] HDays = new double[recVSCount+2];
            int[] ExtrapolatePoint = new int[recVSCount+2];
            double[] periodVar = new double[dayCount + 1];
            double[] dayPerVar = new double[dayCount + 1];
			int[] needed_interp_var = new int[2];
			double[] matching_vol = new double[2];
			int num_needed_interp_var = 0;
			// Sized to hold every SHd entry, the most WEEKEND days that can be gathered for one
			// interval.
			int[] newExpiryDays  = new int [recSHCount+2];
			double[] newDailyVol = new double [recSHCount+2];
			double vs_mat1 = 0, vs_mat2 = 0;
            double totalVar, dayVar;
			double nv3;
			int krow, kp, kp2, kj1;
			double fwdVarDisc, fwdVar, bendVar;
			double nn, above_Days, above_Var, k1, nn3, k4;
			int start;
			int SVrow1;
			int eom_rec, qrow, n, n3;
			double findayvar;
            j = 0;
            NDays[0] = 0.0;
			HDays[0] = 0.0;
			ExtrapolatePoint[0] = 0;

			// Any exception is caught, and the method returns PS_UNSUCCESSFUL. Outputs may
			// then be only partly written.
			try{
                // find total days to vol days(HDays) and to big holiday days(NDays) ,row to
				// start the estrapolation 	
				for (index = 0; index<recVSCount-1; index++) 
				{
					NDays[index+1] = 0;
                    HDays[index+1] = 0;

                    vs_mat1 = SVs[index].VS_Mat;
                    vs_mat2 = SVs[index + 1].VS_Mat;
					
					// Rounds to the day one third into the interval. For maturities 10 and 41, 10
					// + 31/3 + 0.5 = 20.83 gives day 21.
					ExtrapolatePoint[index+1] = System.Convert.ToInt32(vs_mat1 + (vs_mat2 - vs_mat1)/3 + 0.5);
                    
                    // Moves the point off holidays, so it lands on a day whose variance is fitted
                    // rather than fixed.
                    while (dayType[ExtrapolatePoint[index + 1] - firstMat] == 'H')
                    {
                        ExtrapolatePoint[index + 1]++;
                    }

					// Counts 'N' and 'H' days in (mat1, mat2] by offset.
					start = System.Convert.ToInt32(SVs[index].VS_Mat) - firstMat + 1;
					j = start;
					for (; j <= SVs[index+1].VS_Mat - firstMat; j++) 
					{
                        if (dayType[j] == 'N')
						{
							NDays[index+1]++;
						}
                        else if (dayType[j] == 'H')
						{
							HDays[index+1]++;
						}
					}
					// Each interval needs at least two 'N' days, or the whole call fails.
					if (NDays[index+1] < 2)
					{
						return ProcessStatus.PS_UNSUCCESSFUL;
                    }
				}

				// RESET extrapolate point if Days are not enough
				fwdVarDisc = 0.0;
				// start is the first offset after the previous maturity, so each count runs from
				// its own interval's beginning to its extrapolation point.
				start = 1;
				for (i=1; i < recVSCount; i++)
				{
					nn = 0.0;
					fwdVarDisc = 0.0;
					j = start;
					for (; j <= ExtrapolatePoint[i] - firstMat; j++) 
					{
                        if (dayType[j] == 'N')
						{
							nn++;
						}
						else if (dayType[j] == 'H')
						{
							fwdVarDisc ++;
						}
					}
					// Pushes the point later until 'N' days outnumber 'H' days before it, stepping
					// over a holiday when it lands on one. It stops at the day before the
					// interval's maturity.
					while(nn <= fwdVarDisc)
					{
						if (ExtrapolatePoint[i] >= SVs[i].VS_Mat-1)
						{
							break;
						}
						ExtrapolatePoint[i]++;
						nn++;
						if (dayType[ExtrapolatePoint[i] - firstMat] == 'H')
						{
							fwdVarDisc ++;
							ExtrapolatePoint[i]++;
						}					
					}		
					start = System.Convert.ToInt32(SVs[i].VS_Mat) - firstMat + 1;
                    // A quoted day chosen as the point becomes 'E', so the walk below still treats
                    // it as a boundary. Any other day becomes 'V'.
                    if (dayType[ExtrapolatePoint[i] - firstMat] == 'Q')
                    {
                        dayType[ExtrapolatePoint[i] - firstMat] = 'E';
                    }
                    else
                    {
                        dayType[ExtrapolatePoint[i] - firstMat] = 'V';
                    }
				}

                // solve per variance
				above_Var = 0.0; fwdVar = 0.0; k4 = 0.0;
				fwdVarDisc = 0.0; bendVar = 0.0;
				// eom_rec is raised before each use, so the first interval reads
				// ExtrapolatePoint[1].
				eom_rec = 0;
                j = 0;
                nv3 = 0.0;
				// j also advances inside the fill loops, once per day stepped, so after an
				// interval is filled the walk lands on its closing boundary.
				while (j < SVs[recVSCount-1].VS_Mat - firstMat) 
				{					
					// An 'E' day gets a combined variance (nv3) when filled as an extrapolation
					// point. When the walk later opens an interval at that day, its entry is
					// re-seeded from dailyVol. Once the walk reaches that interval's end tenor,
					// nv3 is written back.
					if ((j != 0) && (dayType[(int)(vs_mat1 - firstMat)] == 'E') && (Tenor[j] >= vs_mat2))
                    {
                        dayPerVar[(int)(vs_mat1 - firstMat)] = nv3;
                    }
                    // Days of any other type fall to the else branch at the bottom and are
                    // skipped.
                    if ((dayType[j] == 'Q') || (dayType[j] == 'N') || (dayType[j] == 'V') || (dayType[j] == 'H') || (dayType[j] == 'E'))
					{
                        // A boundary seeds its own variance and the next boundary's variance from
                        // dailyVol squared times signDailyVar. The interval's target variance
                        // comes from the cummulativeVar difference.
                        if ((dayType[j] == 'Q') || (dayType[j] == 'E'))
                        {
                            vs_mat1 = Tenor[j];
                            dayPerVar[j] = dailyVol[j + firstMat] * dailyVol[j + firstMat] * signDailyVar[j + firstMat];
                            SVrow1 = j + 1;
                            // Scans forward to the next 'Q' or 'E' day, which closes the interval.
                            while ((dayType[SVrow1] != 'Q') && (dayType[SVrow1] != 'E'))
                            {
                                SVrow1++;
                            }
                            vs_mat2 = Tenor[SVrow1];
                            dayPerVar[SVrow1] = dailyVol[SVrow1 + firstMat] * dailyVol[SVrow1 + firstMat] * signDailyVar[SVrow1 + firstMat];
                            periodVar[SVrow1] = cummulativeVar[SVrow1 + firstMat] - cummulativeVar[j + firstMat];
                            // ExtrapolatePoint values are absolute days, so dailyVol and
                            // signDailyVar are indexed by them without adding firstMat.
                            eom_rec++;
                            dayPerVar[ExtrapolatePoint[eom_rec] - firstMat] = dailyVol[ExtrapolatePoint[eom_rec]] * dailyVol[ExtrapolatePoint[eom_rec]] * signDailyVar[ExtrapolatePoint[eom_rec]]; 
                            above_Var = 0.0;
                            fwdVarDisc = 0.0;
							j++;
						}			
						else if ((Tenor[j] > vs_mat1) && (Tenor[j] <= vs_mat2))
						{
                            nn = 0.0;
                            above_Days = 0.0;
							n3 = System.Convert.ToInt32(ExtrapolatePoint[eom_rec] - vs_mat1);
							// After the first interval, WEEKEND special days lying strictly
							// between two maturities are gathered for QuotedDay_Daily_Var. Both
							// branches still take bendVar from dayPerVar.
							if (vs_mat1 != firstMat)
							{
								for (qrow = 0; qrow < recVSCount; qrow++) 					
								{
									// The loop does not break, so the last SVs row whose maturity
									// equals vs_mat1 supplies the pair: its predecessor's and its
									// own maturity and ATM vol.
									if (vs_mat1 == SVs[qrow].VS_Mat) 
									{
										needed_interp_var[0] = System.Convert.ToInt32(SVs[qrow-1].VS_Mat);
										needed_interp_var[1] = System.Convert.ToInt32(SVs[qrow].VS_Mat);
										matching_vol[0]      = SVs[qrow-1].VS_ATM;
										matching_vol[1]      = SVs[qrow].VS_ATM;
                                    }
								}
								num_needed_interp_var = 0;
								for (n=0; n<recSHCount; n++) 					
								{
                                    // Passing true to string.Compare makes the WEEKEND match
                                    // ignore case.
                                    if ((SHd[n].SD_ExpiryDays > needed_interp_var[0]) && (SHd[n].SD_ExpiryDays < needed_interp_var[1]) && (string.Compare("WEEKEND", SHd[n].SD_HolidayType, true) == 0))
									{
										newExpiryDays[num_needed_interp_var] = SHd[n].SD_ExpiryDays;
										newDailyVol[num_needed_interp_var]   = SHd[n].SD_DailyVol ;												
										num_needed_interp_var++;
									}
								}
								
								findayvar = QuotedDay_Daily_Var(ref needed_interp_var, ref matching_vol, num_needed_interp_var, ref newExpiryDays, ref newDailyVol);

								// bendVar is the variance drop from the opening day to the
								// extrapolation point.
								bendVar = dayPerVar[(int)(vs_mat1 - firstMat)] - dayPerVar[ExtrapolatePoint[eom_rec] - firstMat];
							}						
							else
								bendVar = dayPerVar[(int)(vs_mat1 - firstMat)] - dayPerVar[ExtrapolatePoint[eom_rec] - firstMat];
					
                            // Over (start, EP], nn counts non-holiday days and fwdVarDisc sums 1 +
                            // 2 + ... + nn, so three such days give fwdVarDisc = 6. Holiday
                            // variance is fixed from the inputs and summed into above_Var.
                            for (kp = System.Convert.ToInt32(vs_mat1 - firstMat + 1); kp <= ExtrapolatePoint[eom_rec] - firstMat; kp++)
                            {
                                if ((dayType[kp] == 'N') || (dayType[kp] == 'V') || (dayType[kp] == 'Q') || (dayType[kp] == 'E'))
                                {
                                    nn++;
                                    fwdVarDisc = fwdVarDisc + nn;
                                }
                                else if (dayType[kp] == 'H')
                                {
                                    above_Days++;
                                    dayPerVar[kp] = dailyVol[kp + firstMat] * dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];
                                    above_Var = above_Var + dailyVol[kp + firstMat] * dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];	
                                }
                            }
                            // Taking the fixed holiday variance out leaves the part the straight
                            // line must carry.
                            fwdVar = bendVar - above_Var;
                            // fwdVarDisc is zero when no non-holiday day lies in (start, EP]. The
                            // call fails rather than divide by zero.
                            if (fwdVarDisc == 0.0)
                            {
                                return ProcessStatus.PS_UNSUCCESSFUL;
                            }
                            k4 = fwdVar / fwdVarDisc; // = daily fwd variance
                            // Walks backward from the day before EP to the day after the boundary.
                            // Each non-holiday day takes the last filled day's variance plus k4,
                            // so EP variance 4 and k4 of 1 give 5, then 6.
                            krow = ExtrapolatePoint[eom_rec];
                            for (int k0 = krow - firstMat - 1; k0 > vs_mat1 - firstMat; k0--)
                            {
                                if (dayType[k0] != 'H')
                                {
                                    dayPerVar[k0] = dayPerVar[krow - firstMat] + k4;
                                    krow = k0 + firstMat;
                                    // A negative fitted variance stops the call. Days already
                                    // written to dailyVol stay changed.
                                    if (dayPerVar[k0] < 0.0)
                                    {
                                        return ProcessStatus.NEGATIVE_VARIANCE;
                                    }
                                    else
                                    {
                                        dailyVol[k0 + firstMat] = Math.Pow(Math.Abs(dayPerVar[k0]), 0.5);
                                    }
                                }
                                j++;
                            }

							// Re-sums the filled bend segment, holidays and EP included.
							// Subtracting it leaves periodVar[end] holding what remains for (EP,
							// end].
							bendVar = 0.0; above_Var = 0.0;
                            for (kp = System.Convert.ToInt32(vs_mat1 - firstMat + 1); kp <= ExtrapolatePoint[eom_rec] - firstMat; kp++)
							{
                                bendVar = bendVar + dayPerVar[kp];
							}

							kj1 = System.Convert.ToInt32(vs_mat2) - firstMat;
							periodVar[kj1] = periodVar[kj1] - bendVar;
                            // If EP is an 'E' (quoted) day, the whole remainder is loaded onto it
                            // and saved in nv3 for the write-back.
                            if (dayType[ExtrapolatePoint[eom_rec] - firstMat] == 'E')
							{
                                dayPerVar[ExtrapolatePoint[eom_rec] - firstMat] = periodVar[kj1] + dayPerVar[ExtrapolatePoint[eom_rec] - firstMat];
								nv3 = dayPerVar[ExtrapolatePoint[eom_rec] - firstMat];
							}
							else
							{
								// Otherwise the remainder goes on a falling line: the k-th
								// non-holiday day after EP gets dayPerVar[EP] - k*k4.
								nn = 0;
								above_Days = 0; 
								fwdVarDisc = 0;
                                for (kp = ExtrapolatePoint[eom_rec] - firstMat + 1; kp <= vs_mat2 - firstMat; kp++)
                                {
                                    if ((dayType[kp] == 'N') || (dayType[kp] == 'Q') || (dayType[kp] == 'V'))
                                    {
                                        nn++;
                                        fwdVarDisc = fwdVarDisc + nn;
                                    }
                                    else if (dayType[kp] == 'H')
                                    {
                                        above_Days++;
                                        dayPerVar[kp] = dailyVol[kp + firstMat] * dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];
                                        above_Var = above_Var + dailyVol[kp + firstMat] * dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];
                                    }
                                } 

								// With k4 = (nn*vEP - periodVar + above_Var) / fwdVarDisc, the
								// fitted days sum to periodVar - above_Var. Example: vEP 5, nn 2,
								// fwdVarDisc 3, periodVar 7 and no holidays give k4 = 1 and days 4
								// and 3, totalling 7.
								k1 = dayPerVar[ExtrapolatePoint[eom_rec] - firstMat] * nn;
								nn3 = k1 - periodVar[(int)(vs_mat2 - firstMat)];

								nn3 = nn3 + above_Var;
								k4 = nn3/fwdVarDisc; // = daily fwd variance
								krow = System.Convert.ToInt32(vs_mat2);
								kp2  = ExtrapolatePoint[eom_rec];
                                for (kp = ExtrapolatePoint[eom_rec] - firstMat + 1; kp <= vs_mat2 - firstMat; kp++)
                                {
                                    if (dayType[kp] != 'H')
                                    {
                                        // kp2 is the last filled absolute day, so each day steps
                                        // down from its predecessor.
                                        dayPerVar[kp] = dayPerVar[kp2 - firstMat] - k4;
                                        krow = kp + firstMat;
                                        kp2 = kp + firstMat;
                                        if (dayPerVar[kp] < 0.0)
                                        {
                                            return ProcessStatus.NEGATIVE_VARIANCE;
                                        }
                                        else
                                        {
                                            dailyVol[kp + firstMat] = Math.Pow(Math.Abs(dayPerVar[kp]), 0.5);
                                        }
                                    }
                                    j++;
                                }	
							}
						}
					}
					else 
					{	
						j = j+1;	
						continue;	
					}			
				}
				// Repeats the nv3 write-back for an 'E' interval whose end tenor is where the walk
				// stopped.
				if ((dayType[(int)(vs_mat1 - firstMat)] == 'E') && (Tenor[j] == vs_mat2))
                {
                    dayPerVar[(int)(vs_mat1 - firstMat)] = nv3;
                }
                // calculate dailyVar and Cum.Var for each day

				totalVar = 0.0;
                // Sums variance from firstMat to the day before the last maturity. The first day's
                // variance counts for all firstMat days, so firstMat 5 and variance 0.0004 give
                // total 0.002 and volatility sqrt(0.002/5) = 0.02.
                for (index = firstMat; index < SVs[recVSCount - 1].VS_Mat; index++)
                {
                    if (index == firstMat)
                    {
                        dayVar = dayPerVar[index - firstMat] * index;
                    }
                    else
                    {
                        dayVar = dayPerVar[index - firstMat];
                    }
                    totalVar = totalVar + dayVar;
                    // On 'Q' days the output is written only when the running total is zero, and
                    // the caller's value is kept otherwise. Other days get sqrt(totalVar / index).
                    if (totalVar == 0.0)
                    {
                        dblFinal_Period_Vol[index] = 0.0;
                    }
                    if (dayType[index - firstMat] != 'Q')
                    {
						dblFinal_Period_Vol[index] = Math.Pow((totalVar / index),0.5); 
					}
				}
			} 
			catch 
			{ 			
				return ProcessStatus.PS_UNSUCCESSFUL;
			}
			return ProcessStatus.PS_SUCCESSFUL;		
		
		}

        /// <summary>
        /// Same steps as One_BendLinear with three differences. It never calls QuotedDay_Daily_Var,
        /// and it has no negative-variance return. It also returns early when recVSCount is below
        /// 1, so SVs[recVSCount - 1] is never read at index -1. dailyVol is a plain parameter but
        /// is still filled in place through its array reference.
        /// </summary>
        public ProcessStatus One_BendLinear_VBMatched(
			string VolType,
			double[] Tenor,
			ref double[] dblFinal_Period_Vol,
            double[] dailyVol,
            ref char[] dayType,
            ref int recVSCount,
            ref int recSHCount,
            ref double[] cummulativeVar,
            ref double[] perVar,
            double ExpiryDay,
            ref double[] signDailyVar)
        {
            if (recVSCount < 1) //There are no VS points
            {
                return ProcessStatus.PS_UNSUCCESSFUL;
            }

			int index, i, j;
            int firstMat = System.Convert.ToInt32(SVs[0].VS_Mat);
            int dayCount = System.Convert.ToInt32(SVs[recVSCount - 1].VS_Mat) - firstMat;
            double[] NDays = new double[recVSCount + 2];
            double[] HDays = new double[recVSCount + 2];
            int[] ExtrapolatePoint = new int[recVSCount + 2];
            double[] periodVar = new double[dayCount + 1];
            double[] dayPerVar = new double[dayCount + 1];
			double vs_mat1 = 0.0, vs_mat2 = 0.0;
            double totalVar, dayVar;
			double nv3;
			int krow, kp, kp2, kj1;
			double fwdVarDisc, fwdVar, bendVar;
			double nn, above_Days, above_Var, k1, nn3, k4;
			int start;
			int SVrow1;
			int eom_rec, n3;
            j = 0;
            NDays[0] = 0.0;
			HDays[0] = 0.0;
			ExtrapolatePoint[0] = 0;
	
			try{//to catch exceptions
                // find total days to vol days(HDays) and to big holiday days(NDays) ,row to
				// start the estrapolation 	
				for (index = 0; index<recVSCount-1; index++) 
				{
					NDays[index+1] = 0;
                    HDays[index+1] = 0;

                    vs_mat1 = SVs[index].VS_Mat;
                    vs_mat2 = SVs[index + 1].VS_Mat;
					
					// Same one-third point and holiday skip as the first variant.
					ExtrapolatePoint[index+1] = System.Convert.ToInt32(vs_mat1 + (vs_mat2 - vs_mat1)/3 + 0.5);
                    
                    while (dayType[ExtrapolatePoint[index + 1] - firstMat] == 'H')
                    {
                        ExtrapolatePoint[index + 1]++;
                    }

					start = System.Convert.ToInt32(SVs[index].VS_Mat) - firstMat + 1;
					j = start;
					for (; j <= SVs[index+1].VS_Mat - firstMat; j++) 
					{
                        if (dayType[j] == 'N')
						{
							NDays[index+1]++;
						}
                        else if (dayType[j] == 'H')
						{
							HDays[index+1]++;
						}
					}
					// At least two 'N' days per interval are required here too.
					if (NDays[index+1] < 2)
					{
						return ProcessStatus.PS_UNSUCCESSFUL;
                    }
				}

				// RESET extrapolate point if Days are not enough
				fwdVarDisc = 0.0;
				start = 1;
				for (i=1; i < recVSCount; i++)
				{
					nn = 0.0;
					fwdVarDisc = 0.0;
					j = start;
					for (; j <= ExtrapolatePoint[i] - firstMat; j++) 
					{
                        if (dayType[j] == 'N')
						{
							nn++;
						}
						else if (dayType[j] == 'H')
						{
							fwdVarDisc ++;
						}
					}
					while(nn <= fwdVarDisc)
					{
						if (ExtrapolatePoint[i] >= SVs[i].VS_Mat-1)
						{
							break;
						}
						ExtrapolatePoint[i]++;
						nn++;
						if (dayType[ExtrapolatePoint[i] - firstMat] == 'H')
						{
							fwdVarDisc ++;
							ExtrapolatePoint[i]++;
						}					
					}		
					start = System.Convert.ToInt32(SVs[i].VS_Mat - firstMat + 1);
                    // Quoted points become 'E' boundaries and others 'V', exactly as in the first
                    // variant.
                    if (dayType[ExtrapolatePoint[i] - firstMat] == 'Q')
                    {
                        dayType[ExtrapolatePoint[i] - firstMat] = 'E';
                    }
                    else
                    {
                        dayType[ExtrapolatePoint[i] - firstMat] = 'V';
                    }
				}

                // solve per variance
				above_Var = 0.0; fwdVar = 0.0;
				fwdVarDisc = 0.0; bendVar = 0.0;
				eom_rec = 0;
                j = 0;
                nv3 = 0.0;
				while (j < SVs[recVSCount-1].VS_Mat - firstMat) 
				{					
					if ((j != 0) && (dayType[(int)(vs_mat1 - firstMat)] == 'E') && (Tenor[j] >= vs_mat2))
                    {
                        dayPerVar[(int)(vs_mat1 - firstMat)] = nv3;
                    }
                    if ((dayType[j] == 'Q') || (dayType[j] == 'N') || (dayType[j] == 'V') || (dayType[j] == 'H') || (dayType[j] == 'E'))
					{
                        // Opens an interval and seeds the boundary, closing-boundary and
                        // extrapolation-point variances from dailyVol.
                        if ((dayType[j] == 'Q') || (dayType[j] == 'E'))
                        {
                            vs_mat1 = Tenor[j];
                            dayPerVar[j] = dailyVol[j + firstMat] * dailyVol[j + firstMat] * signDailyVar[j + firstMat];
                            SVrow1 = j + 1;
                            while ((dayType[SVrow1] != 'Q') && (dayType[SVrow1] != 'E'))
                            {
                                SVrow1++;
                            }
                            vs_mat2 = Tenor[SVrow1];
                            dayPerVar[SVrow1] = dailyVol[SVrow1 + firstMat] * dailyVol[SVrow1 + firstMat] * signDailyVar[SVrow1 + firstMat];
                            periodVar[SVrow1] = cummulativeVar[SVrow1 + firstMat] - cummulativeVar[j + firstMat];
                            eom_rec++;
                            dayPerVar[ExtrapolatePoint[eom_rec] - firstMat] = dailyVol[ExtrapolatePoint[eom_rec]] * dailyVol[ExtrapolatePoint[eom_rec]] * signDailyVar[ExtrapolatePoint[eom_rec]]; 
                            above_Var = 0.0;
                            fwdVarDisc = 0.0;
							j++;
						}			
						else if ((Tenor[j] > vs_mat1) && (Tenor[j] <= vs_mat2))
						{
                            nn = 0.0;
                            above_Days = 0.0;
							n3 = System.Convert.ToInt32(ExtrapolatePoint[eom_rec] - vs_mat1);
							// Both branches give the same bendVar: the drop from the opening day
							// to EP.
							if (vs_mat1 != firstMat)
							{
								bendVar = dayPerVar[(int)(vs_mat1 - firstMat)] - dayPerVar[ExtrapolatePoint[eom_rec] - firstMat];
							}						
							else
								bendVar = dayPerVar[(int)(vs_mat1 - firstMat)] - dayPerVar[ExtrapolatePoint[eom_rec] - firstMat];
                            for (kp = System.Convert.ToInt32(vs_mat1 - firstMat + 1); kp <= ExtrapolatePoint[eom_rec] - firstMat; kp++)
                            {
                                if ((dayType[kp] == 'N') || (dayType[kp] == 'V') || (dayType[kp] == 'Q') || (dayType[kp] == 'E'))
                                {
                                    nn++;
                                    fwdVarDisc = fwdVarDisc + nn;
                                }
                                else if (dayType[kp] == 'H')
                                {
                                    above_Days++;
                                    dayPerVar[kp] = dailyVol[kp + firstMat] * dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];
                                    above_Var = above_Var + dailyVol[kp + firstMat] * dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];	
                                }
                            }
                            // The holiday-adjusted bend is spread over the triangular count in
                            // fwdVarDisc.
                            fwdVar = bendVar - above_Var;
                            if (fwdVarDisc == 0.0)
                            {
                                return ProcessStatus.PS_UNSUCCESSFUL;
                            }
                            k4 = fwdVar / fwdVarDisc; // = daily fwd variance
                            krow = ExtrapolatePoint[eom_rec];
                            for (int k0 = krow - firstMat - 1; k0 > vs_mat1 - firstMat; k0--)
                            {
                                if (dayType[k0] != 'H')
                                {
                                    dayPerVar[k0] = dayPerVar[krow - firstMat] + k4;
                                    krow = k0 + firstMat;
                                    // No sign check here. Math.Abs turns a negative fitted
                                    // variance into a real volatility instead of stopping.
                                    dailyVol[k0 + firstMat] = Math.Pow(Math.Abs(dayPerVar[k0]), 0.5);
                                }
                                j++;
                            }
                            //The dates at which pervar is missing are appropriated by assuming a fwd straight line(as it was in vb)
                            bendVar = 0.0; above_Var = 0.0;
                            for (kp = System.Convert.ToInt32(vs_mat1 - firstMat + 1); kp <= ExtrapolatePoint[eom_rec] - firstMat; kp++)
							{
                                bendVar = bendVar + dayPerVar[kp];
							}
							kj1 = System.Convert.ToInt32(vs_mat2 - firstMat);
							periodVar[kj1] = periodVar[kj1] - bendVar;
                            // A quoted extrapolation point absorbs the whole remainder, saved in
                            // nv3.
                            if (dayType[ExtrapolatePoint[eom_rec] - firstMat] == 'E')
							{
                                dayPerVar[ExtrapolatePoint[eom_rec] - firstMat] = periodVar[kj1] + dayPerVar[ExtrapolatePoint[eom_rec] - firstMat];
								nv3 = dayPerVar[ExtrapolatePoint[eom_rec] - firstMat];
							}
							else
							{
								nn = 0;
								above_Days = 0; 
								fwdVarDisc = 0;
                                for (kp = ExtrapolatePoint[eom_rec] - firstMat + 1; kp <= vs_mat2 - firstMat; kp++)
                                {
                                    if ((dayType[kp] == 'N') || (dayType[kp] == 'Q') || (dayType[kp] == 'V'))
                                    {
                                        nn++;
                                        fwdVarDisc = fwdVarDisc + nn;
                                    }
                                    else if (dayType[kp] == 'H')
                                    {
                                        above_Days++;

                                        dayPerVar[kp] = dailyVol[kp + firstMat] * dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];
                                        above_Var = above_Var + dailyVol[kp + firstMat] * dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];
                                    }
                                }

								// Same remainder line as the first variant: it falls by k4 per
								// non-holiday day, so the interval's total matches periodVar.
								k1 = dayPerVar[ExtrapolatePoint[eom_rec] - firstMat] * nn;
								nn3 = k1 - periodVar[(int)(vs_mat2 - firstMat)];
								nn3 = nn3 + above_Var;
								k4 = nn3/fwdVarDisc; // = daily fwd variance
								krow = System.Convert.ToInt32(vs_mat2);
								kp2  = ExtrapolatePoint[eom_rec];
								for (kp = ExtrapolatePoint[eom_rec] - firstMat + 1; kp <= vs_mat2 - firstMat; kp++) 
								{
									if (dayType[kp] != 'H') 
									{
										dayPerVar[kp] = dayPerVar[kp2 - firstMat] - k4;
										krow = kp + firstMat;
								        kp2  = kp + firstMat;
							  			// Again no negative check: the magnitude of a negative
							  			// variance is used.
							  			dailyVol[kp + firstMat] = Math.Pow (Math.Abs (dayPerVar[kp]), 0.5);
									}
									j++;
								}	
							}
						}
					}
					else 
					{	
						j = j+1;	
						continue;	
					}			
				}
				if ((dayType[(int)(vs_mat1 - firstMat)] == 'E') && (Tenor[j] == vs_mat2))
                {
                    dayPerVar[(int)(vs_mat1 - firstMat)] = nv3;
                }
                // calculate dailyVar and Cum.Var for each day

				totalVar = 0.0;
                // Same running-average conversion into dblFinal_Period_Vol as the first variant.
                for (index = firstMat; index < SVs[recVSCount - 1].VS_Mat; index++)
                {
                    if (index == firstMat)
                    {
                        dayVar = dayPerVar[index - firstMat] * index;
                    }
                    else
                    {
                        dayVar = dayPerVar[index - firstMat];
                    }
                    totalVar = totalVar + dayVar;
                    if (totalVar == 0.0)
                    {
                        dblFinal_Period_Vol[index] = 0.0;
                    }
                    if (dayType[index - firstMat] != 'Q')
                    {
						dblFinal_Period_Vol[index] = Math.Pow((totalVar / index),0.5); 
					}
				}
			} 
			catch 
			{ 			
				return ProcessStatus.PS_UNSUCCESSFUL;
			}
			return ProcessStatus.PS_SUCCESSFUL;		
		
		}

        /// <summary>
        /// Differs from One_BendLinear in two places. After the first interval, bendVar starts from
        /// the value QuotedDay_Daily_Var returns for the gathered WEEKEND days. After EP, a 'Q' day
        /// is handled like a holiday once a day's tenor has matched both an SHd expiry and an SVs
        /// maturity. Negative fitted variance still returns NEGATIVE_VARIANCE.
        /// </summary>
        public ProcessStatus One_BendLinear_new(
			string VolType,
			double[] Tenor,
			ref double[] dblFinal_Period_Vol,
            double[] dailyVol,
            ref char[] dayType,
            ref int recVSCount,
            ref int recSHCount,
            ref double[] cummulativeVar,
            ref double[] perVar,
            double ExpiryDay,
            ref double[] signDailyVar)
        {
            if (recVSCount < 1) //There are no VS points
            {
                return ProcessStatus.PS_UNSUCCESSFUL;
            }

			int index, i, j;
            int firstMat = System.Convert.ToInt32(SVs[0].VS_Mat);
            int dayCount = System.Convert.ToInt32(SVs[recVSCount - 1].VS_Mat - firstMat);
            double[] NDays = new double[recVSCount + 2];
            double[] HDays = new double[recVSCount + 2];
            int[] ExtrapolatePoint = new int[recVSCount + 2];
            double[] periodVar = new double[dayCount + 1];
            double[] dayPerVar = new double[dayCount + 1];
			int[] needed_interp_var = new int[2];
			double[] matching_vol = new double[2];
			int num_needed_interp_var = 0;
			int[] newExpiryDays  = new int [recSHCount+2];
			double[] newDailyVol = new double [recSHCount+2];
			double vs_mat1 = 0, vs_mat2 = 0;
            double totalVar, dayVar;
			double nv3;
			int krow, kp, kp2, kj1;
			double fwdVarDisc, fwdVar, bendVar;
			double nn, above_Days, above_Var, k1, nn3, k4;
			int numHolidays, start;
			int s;
			int SVrow1;
			int eom_rec, qrow, n, n3;
			double findayvar;
            j = 0;
            NDays[0] = 0.0;
			HDays[0] = 0.0;
			ExtrapolatePoint[0] = 0;
	
			try{
                // find total days to vol days(HDays) and to big holiday days(NDays) ,row to
				// start the estrapolation 	
				for (index = 0; index<recVSCount-1; index++) 
				{
					NDays[index+1] = 0;
                    HDays[index+1] = 0;
                    vs_mat1 = SVs[index].VS_Mat;
                    vs_mat2 = SVs[index + 1].VS_Mat;
					
					ExtrapolatePoint[index+1] = System.Convert.ToInt32(vs_mat1 + (vs_mat2 - vs_mat1)/3 + 0.5);
                    
                    while (dayType[ExtrapolatePoint[index + 1] - firstMat] == 'H')
                    {
                        ExtrapolatePoint[index + 1]++;
                    }

					start = System.Convert.ToInt32(SVs[index].VS_Mat - firstMat + 1);
					j = start;
					for (; j <= SVs[index+1].VS_Mat - firstMat; j++) 
					{
                        if (dayType[j] == 'N')
						{
							NDays[index+1]++;
						}
                        else if (dayType[j] == 'H')
						{
							HDays[index+1]++;
						}
					}
					if (NDays[index+1] < 2)
					{
						return ProcessStatus.PS_UNSUCCESSFUL;
                    }
				}

				// RESET extrapolate point if Days are not enough
				fwdVarDisc = 0.0;
				start = 1;
				for (i=1; i < recVSCount; i++)
				{
					nn = 0.0;
					fwdVarDisc = 0.0;
					j = start;
					for (; j <= ExtrapolatePoint[i] - firstMat; j++) 
					{
                        if (dayType[j] == 'N')
						{
							nn++;
						}
						else if (dayType[j] == 'H')
						{
							fwdVarDisc ++;
						}
					}
					while(nn <= fwdVarDisc)
					{
						if (ExtrapolatePoint[i] >= SVs[i].VS_Mat-1)
						{
							break;
						}
						ExtrapolatePoint[i]++;
						nn++;
						if (dayType[ExtrapolatePoint[i] - firstMat] == 'H')
						{
							fwdVarDisc ++;
							ExtrapolatePoint[i]++;
						}					
					}		
					start = System.Convert.ToInt32(SVs[i].VS_Mat - firstMat + 1);
                    if (dayType[ExtrapolatePoint[i] - firstMat] == 'Q')
                    {
                        dayType[ExtrapolatePoint[i] - firstMat] = 'E';
                    }
                    else
                    {
                        dayType[ExtrapolatePoint[i] - firstMat] = 'V';
                    }
				}

                // solve per variance
				above_Var = 0.0; fwdVar = 0.0;
				fwdVarDisc = 0.0; bendVar = 0.0;
				eom_rec = 0;
                nv3 = 0.0;
                j = 0; 
				while (j < SVs[recVSCount-1].VS_Mat - firstMat) 
				{					
                    if ((j != 0) && (dayType[(int)(vs_mat1 - firstMat)] == 'E') && (Tenor[j] >= vs_mat2))
                    {
                        dayPerVar[(int)(vs_mat1 - firstMat)] = nv3;
                    }
                    if ((dayType[j] == 'Q') || (dayType[j] == 'N') || (dayType[j] == 'V') || (dayType[j] == 'H') || (dayType[j] == 'E'))
					{
                        if ((dayType[j] == 'Q') || (dayType[j] == 'E'))
                        {
                            vs_mat1 = Tenor[j];
                            dayPerVar[j] = dailyVol[j + firstMat] * dailyVol[j + firstMat] * signDailyVar[j + firstMat];
                            SVrow1 = j + 1;
                            while ((dayType[SVrow1] != 'Q') && (dayType[SVrow1] != 'E'))
                            {
                                SVrow1++;
                            }
                            vs_mat2 = Tenor[SVrow1];
                            dayPerVar[SVrow1] = dailyVol[SVrow1 + firstMat] * dailyVol[SVrow1 + firstMat] * signDailyVar[SVrow1 + firstMat];
                            periodVar[SVrow1] = cummulativeVar[SVrow1 + firstMat] - cummulativeVar[j + firstMat];
                            eom_rec++;
                            dayPerVar[ExtrapolatePoint[eom_rec] - firstMat] = dailyVol[ExtrapolatePoint[eom_rec]] * dailyVol[ExtrapolatePoint[eom_rec]] * signDailyVar[ExtrapolatePoint[eom_rec]]; 
                            above_Var = 0.0;
                            fwdVarDisc = 0.0;
							j++;
						}			
						else if ((Tenor[j] > vs_mat1) && (Tenor[j] <= vs_mat2))
						{
                            nn = 0.0;
                            above_Days = 0.0;
							n3 = System.Convert.ToInt32(ExtrapolatePoint[eom_rec] - vs_mat1);
							if (vs_mat1 != firstMat)
							{
								// The last SVs row matching vs_mat1 gives the two maturities and
								// ATM vols that frame the interval for the interpolation call.
								for (qrow = 0; qrow < recVSCount; qrow++) 					
								{
									if (vs_mat1 == SVs[qrow].VS_Mat) 
									{
										needed_interp_var[0] = System.Convert.ToInt32(SVs[qrow-1].VS_Mat);
										needed_interp_var[1] = System.Convert.ToInt32(SVs[qrow].VS_Mat);							
										matching_vol[0]      = SVs[qrow-1].VS_ATM;
										matching_vol[1]      = SVs[qrow].VS_ATM;
                                    }
								}
								num_needed_interp_var = 0;
								for (n=0; n<recSHCount; n++) 					
								{
                                    if ((SHd[n].SD_ExpiryDays > needed_interp_var[0]) && (SHd[n].SD_ExpiryDays < needed_interp_var[1]) && (string.Compare("WEEKEND", SHd[n].SD_HolidayType, true) == 0))
									{
										newExpiryDays[num_needed_interp_var] = SHd[n].SD_ExpiryDays;
										newDailyVol[num_needed_interp_var]   = SHd[n].SD_DailyVol ;												
										num_needed_interp_var++;
									}
								}
								
								findayvar = QuotedDay_Daily_Var(ref needed_interp_var, ref matching_vol, num_needed_interp_var, ref newExpiryDays, ref newDailyVol);
                                // The bend runs from the interpolated quoted-day variance
                                // findayvar down to EP's variance.
                                bendVar = findayvar - dayPerVar[ExtrapolatePoint[eom_rec] - firstMat];
							}						
							else
                                bendVar = dayPerVar[(int)(vs_mat1 - firstMat)] - dayPerVar[ExtrapolatePoint[eom_rec] - firstMat];
							for (kp = System.Convert.ToInt32(vs_mat1 - firstMat + 1); kp <= ExtrapolatePoint[eom_rec] - firstMat; kp++)
							{
								if ((dayType[kp] == 'N') || (dayType[kp] == 'V') ||  (dayType[kp] == 'Q') || (dayType[kp] == 'E'))
                                {
									nn++;
									fwdVarDisc = fwdVarDisc + nn; 
								}
								else if (dayType[kp] == 'H')
								{
									above_Days++;
									dayPerVar[kp] = dailyVol[kp + firstMat] * dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];
									above_Var = above_Var + dailyVol[kp + firstMat] * dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];	
								}
							}
                            fwdVar = bendVar - above_Var;
                            if (fwdVarDisc == 0.0)
                            {
                                return ProcessStatus.PS_UNSUCCESSFUL;
                            }
                            k4 = fwdVar / fwdVarDisc; // = daily fwd variance
                            krow = ExtrapolatePoint[eom_rec];
                            for (int k0 = krow - firstMat - 1; k0 > vs_mat1 - firstMat; k0--)
                            {
                                if (dayType[k0] != 'H')
                                {
                                    dayPerVar[k0] = dayPerVar[krow - firstMat] + k4;
                                    krow = k0 + firstMat;

                                    if (dayPerVar[k0] < 0.0)
                                    {
                                        return ProcessStatus.NEGATIVE_VARIANCE;
                                    }
                                    else
                                    {
                                        dailyVol[k0 + firstMat] = Math.Pow(Math.Abs(dayPerVar[k0]), 0.5);
                                    }
                                }
                                j++;
                            }
                            //The dates at which pervar is missing are appropriated by assuming a fwd straight line(as it was in vb)
                            bendVar = 0.0; above_Var = 0.0;
                            for (kp = System.Convert.ToInt32(vs_mat1 - firstMat + 1); kp <= ExtrapolatePoint[eom_rec] - firstMat; kp++)
							{
                                bendVar = bendVar + dayPerVar[kp];
							}
                            kj1 = System.Convert.ToInt32(vs_mat2 - firstMat);
							periodVar[kj1] = periodVar[kj1] - bendVar;
                            if (dayType[ExtrapolatePoint[eom_rec] - firstMat] == 'E')
							{
                                dayPerVar[ExtrapolatePoint[eom_rec] - firstMat] = periodVar[kj1] + dayPerVar[ExtrapolatePoint[eom_rec] - firstMat];
								nv3 = dayPerVar[ExtrapolatePoint[eom_rec] - firstMat];
							}
							else{
								nn = 0;
								above_Days = 0; 
								fwdVarDisc = 0;
								numHolidays = 0;
                                // numHolidays turns 1 when a day's tenor equals an SHd expiry that
                                // is also an SVs maturity. It is reset only before this loop, so
                                // it stays 1 for every later day of the interval.
                                for (kp = ExtrapolatePoint[eom_rec] - firstMat + 1; kp <= vs_mat2 - firstMat; kp++)
                                {
									for (n = 0; n < recSHCount; n++)
									{
										if (Tenor[kp] == SHd[n].SD_ExpiryDays)
										{
											for (s = 0; s < recVSCount; s++)
											{
												if (Tenor[kp] == SVs[s].VS_Mat)
												{
													numHolidays = 1;
													break;
												}
											}
										}
									}									
                                    // Only 'N' and 'V' days always join the line. An 'E' day
                                    // matches no branch here and is neither counted nor fixed.
                                    if ((dayType[kp] == 'N') || (dayType[kp] == 'V'))                                    
									{
										nn++;
										fwdVarDisc = fwdVarDisc + nn;
									}
                                    else if (dayType[kp] == 'H')                                    
									{
										above_Days++;
                                        dayPerVar[kp] = dailyVol[kp + firstMat] * dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];
										above_Var = above_Var + dailyVol[kp + firstMat] * dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];
									}
                                    else if ((dayType[kp] == 'Q') && (numHolidays == 0)) // fwd variance
									{ 
										// A quoted day met before the flag is set is fitted like
										// an ordinary day.
										nn ++; 
                                        fwdVarDisc = fwdVarDisc + nn;
									}
                                    else if ((dayType[kp] == 'Q') && (numHolidays == 1))
									{ 
										// Once the flag is set, a quoted day keeps its input
										// variance and adds to above_Var.
										above_Days ++;
                                        dayPerVar[kp] = dailyVol[kp + firstMat] * dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];
										above_Var = above_Var + dailyVol[kp + firstMat]* dailyVol[kp + firstMat] * signDailyVar[kp + firstMat];
									}
								}
                                k1 = dayPerVar[ExtrapolatePoint[eom_rec] - firstMat] * nn;
								nn3 = k1 - periodVar[(int)(vs_mat2 - firstMat)]; 
								nn3 = nn3 + above_Var;
								k4 = nn3/fwdVarDisc; // = daily fwd variance
								krow = System.Convert.ToInt32(vs_mat2);
								kp2  = ExtrapolatePoint[eom_rec];
								// The flag restarts at 0 for the fill loop and is rebuilt the same
								// way, so both loops see the same days as flagged.
								numHolidays = 0;
                                for (kp = ExtrapolatePoint[eom_rec] - firstMat + 1; kp <= vs_mat2 - firstMat; kp++)
                                {
									for (n = 0; n < recSHCount; n++)
									{
										if (Tenor[kp] == SHd[n].SD_ExpiryDays)
										{
											for (s = 0; s < recVSCount; s++)
											{
												if (Tenor[kp] == SVs[s].VS_Mat)
												{
													numHolidays = 1;
													break;
												}
											}
										}
									}
                                    // Holidays and flagged days keep their input variance and are
                                    // not stepped from, so kp2 stays on the last fitted day.
                                    if ((dayType[kp] != 'H') && (numHolidays != 1))
                                    {
                                        dayPerVar[kp] = dayPerVar[kp2 - firstMat] - k4;
                                        krow = kp + firstMat;
                                        kp2 = kp + firstMat;
                                        if (dayPerVar[kp] < 0.0)
                                        {
                                            return ProcessStatus.NEGATIVE_VARIANCE;
                                        }
                                        else
                                        {
                                            dailyVol[kp + firstMat] = Math.Pow(Math.Abs(dayPerVar[kp]), 0.5);
                                        }
                                    }
                                    j++;
                                }	
							}
						}
					}
					else 
					{	
						j = j+1;	
						continue;	
					}			
				}
                if ((dayType[(int)(vs_mat1 - firstMat)] == 'E') && (Tenor[j] == vs_mat2))
                {
                    dayPerVar[(int)(vs_mat1 - firstMat)] = nv3;
                }
                // calculate dailyVar and Cum.Var for each day

				totalVar = 0.0;
                for (index = firstMat; index < SVs[recVSCount - 1].VS_Mat; index++)
                {
                    if (index == firstMat)
                    {
                        dayVar = dayPerVar[index - firstMat] * index;
                    }
                    else
                    {
                        dayVar = dayPerVar[index - firstMat];
                    }
                    totalVar = totalVar + dayVar;
                    if (totalVar == 0.0)
                    {
                        dblFinal_Period_Vol[index] = 0.0;
                    }
                    if (dayType[index - firstMat] != 'Q')
                    {
						dblFinal_Period_Vol[index] = Math.Pow((totalVar / index),0.5); 
					}
				}
			} 
			catch 
			{ 			
				return ProcessStatus.PS_UNSUCCESSFUL;
			}
			return ProcessStatus.PS_SUCCESSFUL;		
		
		}

		/// <summary>
		/// For each OTHER special day with positive SD_DecayDays, finds that many following days
		/// that are not special days. It then spreads daily vols geometrically from the special
		/// day's vol toward the vol on the last of them: vol_i = ExpiryVol * exp(i *
		/// ln(vol/ExpiryVol) / n). It returns PS_SUCCESSFUL unless an exception occurs, such as a
		/// non-numeric SD_DecayDays.
		/// </summary>
		public ProcessStatus PELRORIO_DECAY_DAYS(double[] dailyVol, int SHCount)
        {
            int index;
			int row;
			int i;
			double decay;
			double vol;
			double ExpiryVol;
            // Collected days for all special days share this array, with k as the running write
            // position. More than 10 in total raises an index error, which the catch turns into
            // PS_UNSUCCESSFUL.
            int[] newExpiryDays  = new int  [10];
			int total_decay_days;
			ProcessStatus status;
			status = ProcessStatus.PS_SUCCESSFUL;
			int k = 0;
            // SHCount is a by-value copy. Raising it below lengthens this method's outer loop but
            // not the caller's count, and tempCnt keeps the starting value.
            int tempCnt = SHCount;

            try
            {
                for (index = 0; index < SHCount; index++)
                {
                    if ((string.Compare("OTHER", SHd[index].SD_HolidayType, true) == 0) && (Convert.ToInt32(SHd[index].SD_DecayDays) > 0))
                    {
                        total_decay_days = Convert.ToInt32(SHd[index].SD_DecayDays);
                        ExpiryVol = SHd[index].SD_DailyVol;
                        // Candidate decay days start on the day after the expiry.
                        row = SHd[index].SD_ExpiryDays + 1;
                        bool flag = true;
                        i = 1;
                        do
                        {
                            // A row past every special day is not a special day, so flag stays true.
                            flag = true;
                            // The scan stops at the first entry with a larger expiry, so a match
                            // is only found when SHd is in ascending expiry order.
                            for (int n = 0; n < SHCount; n++)
                            {
                                if (row == SHd[n].SD_ExpiryDays)
                                {
                                    flag = false;
                                    break;
                                }
                                else if (row < SHd[n].SD_ExpiryDays)
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            // Only days that are not special days count toward the decay days.
                            // Special days are stepped over without raising i.
                            if (flag)
                            {
                                newExpiryDays[k] = row;
                                row++;
                                i++;
                                k++;
                            }
                            else
                            {
                                row++;
                            }
                        }
                        while (i <= total_decay_days);
                        // row was advanced past the last collected day, so row - 1 is that day. A
                        // zero vol there makes the ratio 1 and the decay 0.
                        vol = dailyVol[row - 1];
                        if (vol == 0.0)
                        {
                            vol = ExpiryVol;
                        }
                        // Example: ExpiryVol 0.02, vol 0.01 and 2 decay days give decay =
                        // ln(0.5)/2 ≈ -0.347. Then i = 1 gives 0.02 * exp(-0.347) ≈ 0.0141.
                        decay = Math.Log(vol / ExpiryVol) / total_decay_days;
                        for (i = 1; i <= total_decay_days - 1; i++)
                        {
                            // newExpiryDays[k - total_decay_days + i - 1] is the i-th day
                            // collected for this special day. Every pass writes the entry at index
                            // tempCnt + 1.
                            SHd[tempCnt + 1].SD_ExpiryDays = Convert.ToInt32(newExpiryDays[k - total_decay_days + i - 1]);
                            SHd[tempCnt + 1].SD_DailyVol = Math.Exp(decay * i) * ExpiryVol;
                            // The written entry carries decay days "0" and type OTHER, so if the
                            // outer loop reaches it, the test above skips it.
                            SHd[tempCnt + 1].SD_DecayDays = "0";
                            SHd[tempCnt + 1].SD_HolidayType = "OTHER";
                            SHCount++;
                        }



                    }


                }
            }

            catch
            {
                return ProcessStatus.PS_UNSUCCESSFUL;
            }


			return status;		            
        }

	}
}
