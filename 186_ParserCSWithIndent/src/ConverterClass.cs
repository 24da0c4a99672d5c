/*
 * Converts indentation-structured script text into C# source text. It runs the text through a
 * generated ANTLR lexer and parser, then hands the parse tree to a visitor whose result is the
 * converted string. Main feeds one sample script through convertFromPelriVoSource and prints what
 * comes back. Tabs become spaces before lexing, and the thread culture is invariant for the whole
 * conversion, then restored. On any exception, the visitor's error text followed by the input is
 * returned instead.
 */
using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;

namespace ParserCSWithIndent
{
    public class ConverterClass
    {
        static void Main(string[] args)
        {
            ConverterClass converter = new ConverterClass();
            string code = String.Empty;
      
// Nested blocks in the sample are marked by leading tabs, one per level, and the lines that open
// them end in a colon; replaceTabs later turns each tab into one space.
code = @"
WorstShareIndex = getWorstPerforming(InitialSpotList, spot_sim)
WorstOfShareInitialPrice = InitialSpotList[WorstShareIndex]
WorstOfShareFinalPrice = spot_sim[WorstShareIndex]
if ((WorstOfShareFinalPrice / WorstOfShareInitialPrice) >= (LowerCouponBarrier / 100)) AND ((WorstOfShareFinalPrice / WorstOfShareInitialPrice) <= (UpperCouponBarrier / 100)):
	CouponAccruedDays = CouponAccruedDays + 1
TotalAccrualDays = TotalAccrualDays + 1
if(Contains(CouponFixingDays,tenor) AND (NOT KOFlag)):
	Coupon_CurrentCycle = Coupon_CurrentCycle+1
	DiscountRate = rateList[WorstShareIndex]
	if (CouponType == ""Phoenix Coupon"" OR CouponType == ""Phoenix Coupon plus Memory Coupon""):
		DueCoupons = DueCoupons + 1
		if((WorstOfShareFinalPrice / WorstOfShareInitialPrice) >= (LowerCouponBarrier / 100)) OR Coupon_CurrentCycle <= GuaranteePeriods  :
			AccruedCoupon = AccruedCoupon + discounted( ((CoupFrequency /dayBasis)*CouponPercent)*DueCoupons/100, (tenor-startDay)+1, DiscountRate, dayBasis)
			CouponSummary = CouponSummary + "" "" +(CouponPercent*DueCoupons)
			DueCoupons = 0
		else:
			CouponSummary = CouponSummary + "" 0""
		if (CouponType == ""Phoenix Coupon""):
			DueCoupons = 0
	elseif (CouponType == ""Fixed Rate Coupon""):
		AccruedCoupon = AccruedCoupon + discounted( ((CoupFrequency /dayBasis)*CouponPercent)/100, (tenor-startDay)+1, DiscountRate, dayBasis)
	elseif (CouponType == ""Range Accrual Coupon""):
		AccruedCoupon = AccruedCoupon + discounted( (CouponPercent*CouponAccruedDays*CoupFrequency/TotalAccrualDays/dayBasis)/100, (tenor-startDay)+1, DiscountRate, dayBasis)
		WhatIfCouponAccruedDays = WhatIfCouponAccruedDays + Math.Round(CouponAccruedDays,0)
		CouponAccruedDays = 0
		TotalAccrualDays = 0
	CouponAccruedOnKO = 0
	
if(Contains(KOFixingDays,tenor) AND (NOT KOFlag)):
	CurrentKOBarrierPercent = KOBarrierPercent - AutocallStepown*KO_CurrentCycle
	KO_CurrentCycle = KO_CurrentCycle + 1
	WorstShareIndex = getWorstPerforming(InitialSpotList, spot_sim)
	WorstOfShareInitialPrice = InitialSpotList[WorstShareIndex]
	WorstOfShareFinalPrice = spot_sim[WorstShareIndex]
	if CouponType == ""Snowball Coupon"":
		DueCoupons = DueCoupons + 1
	if (NonCallPeriod < KO_CurrentCycle):
		if(memoryEffect==true):
			shareMemory = checkMemoryEffect(shareMemory,noOfUnderlying,spot_sim,initSpot_list,CurrentKOBarrierPercent)
			minVal = MinVal(shareMemory)
			if(minVal==1):
				KODay = tenor
				KOFlag = true
		if((WorstOfShareFinalPrice / WorstOfShareInitialPrice) >= (CurrentKOBarrierPercent / 100)):
			KOFlag = True
			KODay= tenor
		DiscountRate = rateList[WorstShareIndex]
		if CouponType == ""Snowball Coupon"" AND KOFlag == True:
			AccruedCoupon = AccruedCoupon + discounted( ((CoupFrequency /dayBasis)*CouponPercent)*DueCoupons/100, (tenor-startDay)+1, DiscountRate, dayBasis)

if ((KIPresent) AND (Contains(KIFixingDays,tenor) AND (NOT KOFlag)):
	WorstShareIndex = getWorstPerforming(InitialSpotList, spot_sim)
	WorstOfShareInitialPrice = InitialSpotList[WorstShareIndex]
	WorstOfShareFinalPrice = spot_sim[WorstShareIndex]
	if((WorstOfShareFinalPrice / WorstOfShareInitialPrice) < (KIPercent / 100)):
		KIFlag = True
";
            
            
            Console.WriteLine(converter.convertFromPelriVoSource(code));

            // Blocks until a character is read so the printed result stays visible.
            Console.Read();

        }

 

        public string convertFromPelriVoSource(string pyCode)
        {
            // Created before the try so the catch can still read its errorText after a failure
            // partway through lexing, parsing or visiting.
            ParserCSVisitor visitor = new ParserCSVisitor();
            // The visitor writes numbers as the current culture does, so a comma culture is set
            // aside while converting: 2.5 stays 2.5 in the C#.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                // Runs before lexing, so the lexer only ever sees spaces as indentation.
                pyCode = replaceTabs(pyCode);
                AntlrInputStream inputStream = new AntlrInputStream(pyCode);
                ParserCSLexer lexer = new ParserCSLexer(inputStream);

                CommonTokenStream commonTokenStream = new CommonTokenStream(lexer);
                ParserCSParser parser = new ParserCSParser(commonTokenStream);
                // prog is the start rule here, so the whole input becomes one tree.
                var tree = parser.prog();
                // Visit returns object; a non-string result makes this cast throw, which the catch
                // below turns into error output.
                return (string)visitor.Visit(tree);
            }
            catch (Exception ex)
            {
                // If the failure came after tab replacement, the echoed input has spaces where its
                // tabs were.
                return visitor.errorText + pyCode;
            }
            finally
            {
                // Runs on both the return path and the catch path, so the caller's culture is
                // restored either way.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }



        /// <summary>
        /// Each tab becomes exactly one space, so two tabs of indentation become two spaces and a
        /// tab counts the same as one space.
        /// </summary>
        string replaceTabs(string pyCode)
        {
            return pyCode.Replace("\t", " ");

        }
    }
}
