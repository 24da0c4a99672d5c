/*
 * Tests the two-way map SOAP operations end to end through the shared back-end fixture. Each test
 * registers rows under the table names the service reads and calls one operation through Call with
 * an XML body of argument elements. It then checks the HTTP status, the answer text and the SQL
 * text the fixture recorded in SqlOutput. Grid builds the three FillGrid filters, and MapRows
 * registers three mappings whose values differ so that each filter combination keeps a different
 * subset. Values holds the argument elements that Insert_Data and Update_Data share.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>249_PelroRioServiceServiceTwoWayMap: the two-way map service (Service_TwoWayMap), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ServiceTwoWayMapTests
    {
        private readonly BackEndFixture _b;

        public ServiceTwoWayMapTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Addresses this part and service with the IService_TwoWayMap contract. The body is the
        /// inner XML of the operation's arguments and defaults to empty for the drop-down
        /// operations, which take none.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body = "")
        {
            return _b.Soap(_b.Address("249_PelroRioServiceServiceTwoWayMap", "Service_TwoWayMap"), "IService_TwoWayMap", operation, body);
        }

        /// <summary>
        /// An empty value leaves that column unfiltered: with all three empty, the recorded SQL has
        /// no where clause at all.
        /// </summary>
        private static string Grid(string provider, string buyer, string product)
        {
            return "<Price_Provider>" + provider + "</Price_Provider><Buyer_Entity>" + buyer + "</Buyer_Entity><Product>" + product + "</Product>";
        }

        private void MapRows()
        {
            // Row 1 shares its provider with row 3 and its buyer and product with row 2. Each
            // filter in the next test therefore keeps row 1 alone or row 1 and exactly one other
            // row.
            _b.Rows("Two_Way_Map", "ID:bigint,Price_Provider,Buyer_Entity,Product,Issuer_Entity_ID:bigint,Product_Name",
                "1,UBS,Alpha,FXD,7,Forward", "2,HSBC,Alpha,FXD,8,Forward", "3,UBS,Beta,ELN,7,Note");
        }

        [Fact]
        public void FillGrid_WithNoFilterAnswersEveryMappingJoinedToItsProductAndIssuer()
        {
            MapRows();

            var (status, body) = Call("FillGrid", Grid("", "", ""));

            Assert.True(200 == (int)status, body);
            Assert.Contains("ID>3<", body);
            Assert.Contains("Product_Name>Note<", body);
            Assert.Contains("Issuer_Entity_ID>8<", body);
            // Even unfiltered, the query reaches the common database's template table through a
            // left outer join, so mappings without a matching template still come back.
            Assert.Contains("left Outer join PelroRioCommon..template_master", _b.SqlOutput);
            Assert.DoesNotContain(" where ", _b.SqlOutput);
        }

        [Fact]
        public void FillGrid_FiltersByTheGivenValuesOnly()
        {
            MapRows();
            // With all three values given, only row 1 matches; row 2 differs in provider.
            var (_, all) = Call("FillGrid", Grid("UBS", "Alpha", "FXD"));
            Assert.Contains("ID>1<", all);
            Assert.DoesNotContain("ID>2<", all);

            // With buyer and product only, rows 1 and 2 match and row 3 differs in both.
            var (_, productBuyer) = Call("FillGrid", Grid("", "Alpha", "FXD"));
            Assert.Contains("ID>2<", productBuyer);
            Assert.DoesNotContain("ID>3<", productBuyer);

            // With the provider only, rows 1 and 3 match and row 2 has the other provider.
            var (_, provider) = Call("FillGrid", Grid("UBS", "", ""));
            Assert.Contains("ID>3<", provider);
            Assert.DoesNotContain("ID>2<", provider);

            // A quote in a value is doubled, so it stays a value.
            var (_, quoted) = Call("FillGrid", Grid("", "O'Neil", ""));
            // No registered row has this buyer, so the answer holds no ID element. The recorded
            // where clause shows the single quote doubled inside a quoted literal.
            Assert.DoesNotContain("ID>", quoted);
            Assert.Contains("Buyer_Entity='O''Neil'", _b.SqlOutput);
        }

        /// <summary>FillDropDownProductNames, FillDropDownPriceProvider, FillDropDownBuyerEntity and their grid forms
        /// (FillDropDownGrd..., with an empty first choice in SQL) answer the rows of their tables.</summary>
        [Fact]
        public void FillDropDowns_AnswerTheRowsOfTheirTables()
        {
            _b.Rows("Template_Master", "Product,Product_Code", "Forward,FXD");
            _b.Rows("Price_Provider", "Price_Provider", "UBS");
            _b.Rows("Entity_Master", "Buyer_Entity", "Alpha");

            // The strings "" and "Grd" pick the plain and grid form of each operation; both forms
            // must answer the same registered rows.
            foreach (string grd in new[] { "", "Grd" })
            {
                var (status, products) = Call("FillDropDown" + grd + "ProductNames");
                Assert.True(200 == (int)status, products);
                Assert.Contains("Product>Forward<", products);
                Assert.Contains("Product_Code>FXD<", products);
                Assert.Contains("Price_Provider>UBS<", Call("FillDropDown" + grd + "PriceProvider").Item2);
                Assert.Contains("Buyer_Entity>Alpha<", Call("FillDropDown" + grd + "BuyerEntity").Item2);
            }
            Assert.Contains("where entity_alias = 'Buyer'", _b.SqlOutput);
            // The recorded provider query selects an empty Price_Provider in a union ahead of the
            // distinct provider codes.
            Assert.Contains("select '' As Price_Provider  union select distinct(PP_Code)", _b.SqlOutput);
        }

        /// <summary>
        /// The provider is padded with spaces so that the recorded calls of both Insert_Data and
        /// Update_Data can show it trimmed to the bare code.
        /// </summary>
        private const string Values = "<PriceProvider> UBS </PriceProvider><BuyerEntity>Alpha</BuyerEntity><Product>FXD</Product><IssuerYN>Y</IssuerYN>"
            + "<BuyerYN>N</BuyerYN><BuyerEntityID>11</BuyerEntityID><IssuerEntityID>7</IssuerEntityID><StartTime>09:00</StartTime><EndTime>17:00</EndTime>"
            + "<WindowYN>Y</WindowYN><SendRFQ>N</SendRFQ><ModeOfCommunication>FIX</ModeOfCommunication><Priority>1</Priority>";

        [Fact]
        public void Insert_Data_SavesTheTrimmedValuesByTheProcedure()
        {
            var (status, body) = Call("Insert_Data", Values);

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_DataResult>true<", body);
            // The recorded call lists the parameters in argument order with each value trimmed;
            // the time and window values in between are not checked here.
            Assert.Contains("EXEC PelroRioCommon..usp_Insert_TwoWayMap @PriceProvider=UBS @BuyerEntity=Alpha @Product=FXD @IssuerYN=Y @BuyerYN=N @BuyerEntityID=11 @IssuerEntityID=7", _b.SqlOutput);
            Assert.Contains("@SendRfqToCp=N @ModeOfComm=FIX @Priority=1", _b.SqlOutput);
        }

        [Fact]
        public void Update_Data_SavesTheMappingByItsIdAndFaultsOnAMissingValue()
        {
            // Update_Data takes the Values elements between a leading ID and trailing UpdatedAt
            // and UpdatedBy elements.
            var (status, body) = Call("Update_Data", "<ID>5</ID>" + Values + "<UpdatedAt>x</UpdatedAt><UpdatedBy>ops</UpdatedBy>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Update_DataResult>true<", body);
            Assert.Contains("EXEC PelroRioCommon..usp_Update_TwoWayMap @ID=5 @PriceProvider=UBS", _b.SqlOutput);
            // The UpdatedAt value x reaches the procedure empty, while UpdatedBy is passed as
            // given.
            Assert.Contains("@Priority=1 @UpdatedAt= @UpdatedBy=ops", _b.SqlOutput);

            // Leaving out UpdatedAt and UpdatedBy makes the call answer HTTP 500 rather than a
            // false result.
            Assert.Equal(500, (int)Call("Update_Data", "<ID>5</ID>" + Values).Item1);
        }
    }
}
