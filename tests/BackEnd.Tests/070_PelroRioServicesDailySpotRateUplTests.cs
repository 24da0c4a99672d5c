/*
 * Exercises the daily spot rate upload SOAP service through the shared BackEndFixture: each test
 * seeds table rows with Rows, calls an IDailySpotRateUpload operation, and checks both the XML
 * answer and the SQL text recorded in SqlOutput. Send posts one operation to the part's
 * DailySpotRateUpload address and returns the status as an int with the body. Call wraps Send and
 * fails the test unless the status is 200, so only Send can be used to observe a failure status.
 * Rate builds a SaveSpotRates request for one pair with fixed rates and entity, varying only the
 * pair code. The History column list is shared so every seeded history row carries the same
 * columns the pair queries read.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>070_PelroRioServicesDailySpotRateUpl: the daily spot rate upload service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DailySpotRateUploadTests
    {
        /// <summary>
        /// Part name that Address combines with the service name to give the endpoint.
        /// </summary>
        private const string Part = "070_PelroRioServicesDailySpotRateUpl";
        /// <summary>
        /// Columns seeded for RatesSpotRate_DailyHistory; the assetcross value, Y or N, is what
        /// decides whether a row counts as a cross pair in GetAllPairs.
        /// </summary>
        private const string History = "code,assetcross,rsd_bid_rate,rsd_mid_rate,rsd_ask_rate,RSD_Pair_Code";
        private readonly BackEndFixture _b;

        public DailySpotRateUploadTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Send(string operation, string body)
        {
            // Arguments are the address, the contract, the operation and the operation's
            // parameters as XML elements.
            var (status, answer) = _b.Soap(_b.Address(Part, "DailySpotRateUpload"), "IDailySpotRateUpload", operation, body);
            // The status is cast to int so tests can compare it with plain numbers such as 500.
            return ((int)status, answer);
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = Send(operation, body);
            // The answer is the assertion message, so a failing call shows the body the host sent
            // back.
            Assert.True(200 == status, answer);
            return answer;
        }

        [Fact]
        public void GetCurrencyOrAsset_ReadsTheActiveFXAssets()
        {
            // The row with activationflag 0 must be left out, so only active FX assets are listed.
            _b.Rows("assetdef", "code,typemarket,activationflag:int,typeasset", "EUR,FX,1,FX", "OLD,FX,0,FX");
            string body = Call("GetCurrencyOrAsset", "");
            Assert.Contains("Code>EUR</", body);
            Assert.DoesNotContain("OLD", body);
        }

        // Cross pairs or the others, each with its latest daily rates; none gives no list; a pair searched for is matched by LIKE.
        [Fact]
        public void GetAllPairs_ReadsThePairsOfTheTypeAsked()
        {
            // EURJPY is flagged Y in assetcross and EURUSD N, so Cross Pairs must list only
            // EURJPY, while another type, Major here, lists EURUSD.
            _b.Rows("RatesSpotRate_DailyHistory", History, "EURUSD,N,1.1,1.2,1.3,EURUSD", "EURJPY,Y,160,161,162,EURJPY");
            string body = Call("GetAllPairs", "<strDate/><strPairType>Cross Pairs</strPairType><strLocalCCY>SGD</strLocalCCY><strfindPair/>");
            Assert.Contains("code>EURJPY</", body);
            Assert.Contains("rsd_mid_rate>161</", body);
            Assert.DoesNotContain("EURUSD", body);
            Assert.Contains("code>EURUSD</", Call("GetAllPairs", "<strDate/><strPairType>Major</strPairType><strLocalCCY>SGD</strLocalCCY><strfindPair/>"));

            // Giving only the column list empties the history table, so the search finds nothing
            // and the result comes back marked nil rather than as an empty list.
            _b.Rows("RatesSpotRate_DailyHistory", History);
            Assert.Matches("<GetAllPairsResult [^>]*nil=\"true\"", Call("GetAllPairs", "<strDate/><strPairType>Major</strPairType><strLocalCCY>SGD</strLocalCCY><strfindPair>U'S</strfindPair>"));
            // The quote in the search text is doubled inside the LIKE pattern, and the text is
            // wrapped in percent signs on both sides.
            Assert.Contains("and  ( cd.code  LIKE  '%U''S%')", _b.SqlOutput);
        }

        private static string Rate(string pair)
        {
            // The DCSpotRatesReq members are in alphabetical order, as the DataContract serializer
            // expects by default; RSD_Pair_Id is 0, and the inserted row still gets the crossDef
            // id.
            return "<OA_udfSpotRate xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DailySpotRateUpload.DataContract\"><d:DCSpotRatesReq><d:EntityID>5</d:EntityID>"
                + "<d:RSD_Ask_Rate>1.3</d:RSD_Ask_Rate><d:RSD_AssetCross_YN>N</d:RSD_AssetCross_YN><d:RSD_AssetOrder_SR>S</d:RSD_AssetOrder_SR><d:RSD_Bid_Rate>1.1</d:RSD_Bid_Rate>"
                + "<d:RSD_Left_Currency>EUR</d:RSD_Left_Currency><d:RSD_Mid_Rate>1.2</d:RSD_Mid_Rate><d:RSD_Pair_Code>" + pair + "</d:RSD_Pair_Code><d:RSD_Pair_Id>0</d:RSD_Pair_Id>"
                + "<d:RSD_Right_Currency>USD</d:RSD_Right_Currency><d:UserID>amy</d:UserID></d:DCSpotRatesReq></OA_udfSpotRate><intCount>0</intCount><strCfgGL_FXRate_Rounding_Decimal>4</strCfgGL_FXRate_Rounding_Decimal>"
                + "<strEntityID>5</strEntityID><strUserID>amy</strUserID><StrRoundingRequired>N</StrRoundingRequired><StrCurrentHostIPAddress>10.0.0.1</StrCurrentHostIPAddress>";
        }

        // A pair without a daily rate is inserted with the crossDef id of its code; one with a rate is updated; an unknown pair fails.
        [Fact]
        public void SaveSpotRates_InsertsOrUpdatesThePairsRate()
        {
            // crossDef maps EURUSD to id 7 and no daily rate exists yet, so the first save must
            // insert, sending 7 as RSD_Pair_Id although the request carried 0.
            _b.Rows("crossDef", "id:int,Code", "7,EURUSD");
            Assert.Contains("SaveSpotRatesResult>true<", Call("SaveSpotRates", Rate("EURUSD")));
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO", sql);
            // The other parameters echo the request one for one: cross flag N, order S, the two
            // currencies, bid 1.1, mid 1.2, ask 1.3 and entity 5.
            Assert.Contains("@RSD_Pair_Id=7 @lngID=0 @RSD_Pair_Code=EURUSD @RSD_AssetCross_YN=N @RSD_AssetOrder_SR=S @RSD_Left_Currency=EUR @RSD_Right_Currency=USD @RSD_Bid_Rate=1.1 @RSD_Mid_Rate=1.2 @RSD_Ask_Rate=1.3 @EntityID=5 @UserID=amy", sql);
            Assert.Contains("COMMIT TRANSACTION", sql);

            // With a EURUSD history row now present, the same request takes the update path, keyed
            // by pair code and entity.
            _b.Rows("RatesSpotRate_DailyHistory", History, "EURUSD,N,1,1,1,EURUSD");
            Assert.Contains("SaveSpotRatesResult>true<", Call("SaveSpotRates", Rate("EURUSD")));
            Assert.Contains("RSD_Uploaded_BY=@UserID WHERE RSD_Pair_Code=@PairCode AND RSD_Entity_ID=@EntityID", _b.SqlOutput);

            // Emptying crossDef leaves GBPUSD with no id, and the host answers 500, which is why
            // Send is used here instead of Call.
            _b.Rows("crossDef", "id:int,Code");
            Assert.Equal(500, Send("SaveSpotRates", Rate("GBPUSD")).Status);
        }

        // A pair whose only daily rate is another entity's gets a row of its own, not an update that finds no row.
        [Fact]
        public void SaveSpotRates_InsertsThePairsRateWhenOnlyAnotherEntityHasOne()
        {
            _b.Rows("crossDef", "id:int,Code", "7,EURUSD");
            // The extra RSD_Entity_ID column places the only EURUSD rate under entity 9, while the
            // request is for entity 5.
            _b.Rows("RatesSpotRate_DailyHistory", History + ",RSD_Entity_ID", "EURUSD,N,1,1,1,EURUSD,9");
            Assert.Contains("SaveSpotRatesResult>true<", Call("SaveSpotRates", Rate("EURUSD")));
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO", sql);
            // The existence check filters by entity and binds @EntityID to 5, so entity 9's row
            // does not count and an insert follows.
            Assert.Matches(@"AND RSD_Entity_ID = @EntityID\s+@EntityID=5", sql);
        }
    }
}
