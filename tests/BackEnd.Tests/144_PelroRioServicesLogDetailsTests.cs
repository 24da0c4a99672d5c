/*
 * Exercises the LogDetails SOAP service: deal details, currency rounding, four deletion viewer
 * lookups and the relationship manager list. Each test seeds rows under a procedure or table name
 * and calls through Call. It then checks mapped fields in the body and the EXEC or query text in
 * SqlOutput. Column types after a colon, such as :bigint or :float, matter here: the failure cases
 * come from a column type or a value that the service cannot map.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>144_PelroRioServicesLogDetails: the deal log and deletion viewer service (LogDetails, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class LogDetailsTests
    {
        /// <summary>
        /// Declares the a: prefix for the members of IDCDeletionViewerParams.
        /// </summary>
        private const string Ns = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.LogDetails.DataContract\"";
        private readonly BackEndFixture _b;

        public LogDetailsTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("144_PelroRioServicesLogDetails", "LogDetails"), "ILogDetails", operation, body);
        }

        [Fact]
        public void DB_Get_Data_MapsTheDealRows()
        {
            _b.Rows("usp_DealDetails", "OptionID:bigint,CustomerName,DepositCurrency", "501,Ann Lee,USD");
            // Gathers one top-level element per Name=value pair.
            string args = "";
            foreach (var p in new[] { "DealNo=D1", "Deal_Type=DCD", "Entity_ID=3", "FromDate=01-Mar-2026", "ToDate=31-Mar-2026", "Product=OPT",
                "DateFilterChoice=T", "Deleted=N", "Matured=Y", "GlobalServerDate=14-Dec-2026", "SegmentCode=S1", "HomeEntityId=3", "RelManager=Bob" })
            {
                // Only the first two parts are used, so a value that contained '=' would be cut at
                // it.
                string[] kv = p.Split('=');
                args += "<" + kv[0] + ">" + kv[1] + "</" + kv[0] + ">";
            }

            var (status, body) = Call("DB_Get_Data", args);

            Assert.True(200 == (int)status, body);
            Assert.Contains("OptionID>501<", body);
            Assert.Contains("CustomerName>Ann Lee<", body);
            // Two names change on the way to the procedure, DateFilterChoice to @I_Date_Filter and
            // Deleted to @Deleated; the others keep their names and order.
            Assert.Contains("EXEC usp_DealDetails @DealNo=D1 @Deal_Type=DCD @Entity_ID=3 @FromDate=01-Mar-2026 @ToDate=31-Mar-2026 @Product=OPT "
                + "@I_Date_Filter=T @Deleated=N @Matured=Y @GlobalServerDate=14-Dec-2026 @SegmentCode=S1 @HomeEntityId=3 @RelManager=Bob", _b.SqlOutput);
        }

        [Fact]
        public void GetAssetDefAmountRounding_AnswersTheCurrencysDecimalAmount_OrZero()
        {
            // DecimalAmount is typed float. XYZ has no seeded row, and its answer must be 0.
            _b.Rows("AssetDef", "Code,DecimalAmount:float", "USD,2", "JPY,0");

            var (status, body) = Call("GetAssetDefAmountRounding", "<Ccy>USD</Ccy>");
            var (_, unknown) = Call("GetAssetDefAmountRounding", "<Ccy>XYZ</Ccy>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetAssetDefAmountRoundingResult>2<", body);
            Assert.Contains("GetAssetDefAmountRoundingResult>0<", unknown);
            // The rounding read goes to AssetDef in the PelroRioDefinition database.
            Assert.Contains("PelroRioDefinition..AssetDef", _b.SqlOutput);
        }

        /// <summary>A lookup that fails (here a DecimalAmount that is no float) is a fault, not a rounding of 0.</summary>
        [Fact]
        public void GetAssetDefAmountRounding_AFailedLookupIsAFault()
        {
            // Same row as the float case; only the column type differs.
            _b.Rows("AssetDef", "Code,DecimalAmount:decimal", "USD,2");

            var (_, body) = Call("GetAssetDefAmountRounding", "<Ccy>USD</Ccy>");

            Assert.Contains("s:Fault", body);
            Assert.DoesNotContain("GetAssetDefAmountRoundingResult", body);
        }

        // Family: GetDeletionViewerDetails, GetDeletionDueToAmendment, GetDeletionDueToCancellation and GetDeletionDueToWrongEntry
        // pass the viewer's filters to their procedure and map its rows.
        [Theory]
        [InlineData("GetDeletionViewerDetails", "usp_DeletionViewer", "@CancellationStatus=C @CustomerGroup=G1 @EntityId=3 @rdVal=R @EnableMultiProductFunctionality=Y @DealId=D9")]
        [InlineData("GetDeletionDueToAmendment", "usp_DeletionDueToAmendment", "@CustomerGroup=G1 @EntityId=3 @DealStatus=Pending @EnableMultiProductFunctionality=Y")]
        [InlineData("GetDeletionDueToCancellation", "usp_DeletionDueToCancellation", "@DealStatus=Pending @DealId=D9")]
        [InlineData("GetDeletionDueToWrongEntry", "usp_DeletionDueToWrongEntry", "@OverdraftFeatureEnabled=N @DealStatus=Pending")]
        public void DeletionLookups_PassTheFiltersAndMapTheRows(string operation, string procedure, string sent)
        {
            // Every operation gets the same columns, seeded under its own procedure name.
            _b.Rows(procedure, "OptionID:bigint,CustomerName", "77,Ann Lee");

            // Every filter member is sent to all four operations. The expected text lists only
            // those each procedure receives, e.g. cancellation passes just DealStatus and DealId.
            var (status, body) = Call(operation, "<IDCDeletionViewerParams " + Ns + "><a:ProductId>OPT</a:ProductId><a:EntityId>3</a:EntityId>"
                + "<a:FromDate>01-Mar-2026</a:FromDate><a:Todate>31-Mar-2026</a:Todate><a:rdVal>R</a:rdVal><a:AutogenOptionExportDetails>N</a:AutogenOptionExportDetails>"
                + "<a:EnableMultiEntity>Y</a:EnableMultiEntity><a:CustomerGroup>G1</a:CustomerGroup><a:CancellationStatus>C</a:CancellationStatus>"
                + "<a:DealStatus>Pending</a:DealStatus><a:EnableMultiProductFunctionality>Y</a:EnableMultiProductFunctionality>"
                + "<a:OverdraftFeatureEnabled>N</a:OverdraftFeatureEnabled><a:UserId>ops</a:UserId><a:DealId>D9</a:DealId></IDCDeletionViewerParams>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("OptionID>77<", body);
            // The trailing space makes the check match the exact procedure name, not a longer one
            // with the same start.
            Assert.Contains("EXEC " + procedure + " ", _b.SqlOutput);
            Assert.Contains(sent, _b.SqlOutput);
        }

        [Fact]
        public void DB_GetRelManager_MapsTheEntitysManagers_AndAnswersNoneOnAFailure()
        {
            // An All row is seeded before a real manager. Members come alphabetically within a
            // row, so DealerID 12 precedes Bob Tan.
            _b.Rows("Login_RM_Map", "Rel_Manager_Name,DealerID,Misc5", "All,0,All", "Bob Tan,12,RM");

            var (status, body) = Call("DB_GetRelManager", "<strEntity>3,4</strEntity>");
            // Seeds again with a DealerID that is not a number, for the failure call.
            _b.Rows("Login_RM_Map", "Rel_Manager_Name,DealerID,Misc5", "Bob Tan,twelve,RM");
            var (_, failed) = Call("DB_GetRelManager", "<strEntity>3</strEntity>");

            Assert.True(200 == (int)status, body);
            Assert.Matches("Rel_Manager_Name>All<[\\s\\S]*DealerID>12<[\\s\\S]*Rel_Manager_Name>Bob Tan<", body);
            // The entity list goes as one string parameter and is split on commas in SQL by
            // ParmsToList.
            Assert.Contains("[ParmsToList](@strEntity,',')", _b.SqlOutput);
            Assert.Contains("@strEntity=3,4", _b.SqlOutput);
            // A row that does not map (a DealerID that is no number) is logged and answered as none.
            Assert.Matches("DB_GetRelManagerResult[^>]*nil=\"true\"", failed);
        }
    }
}
