/*
 * Tests the two-way mapping service, which keys products by a numeric Product_ID where the two-way
 * map service uses product codes, and which reads its grid and buyers through stored procedures.
 * Each test registers rows under the table or procedure name an operation reads and calls the
 * operation through Call. It then checks the answer together with the recorded EXEC text, whose
 * parameter order is pinned exactly. Insert_Data and Update_Data share the Values elements, and
 * ImportData sends a list of data-contract items that reaches one procedure as a single table
 * parameter.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>250_PelroRioServiceTwoWayMapping: the two-way mapping service (TwoWayMapping), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class TwoWayMappingTests
    {
        private readonly BackEndFixture _b;

        public TwoWayMappingTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body = "")
        {
            // Builds the address from this part and service name with the ITwoWayMapping contract.
            // An empty body suits the drop-down operations, which take no arguments.
            return _b.Soap(_b.Address("250_PelroRioServiceTwoWayMapping", "TwoWayMapping"), "ITwoWayMapping", operation, body);
        }

        [Fact]
        public void FillGrid_AnswersTheProcedureRowsForTheTrimmedFilter()
        {
            // Rows registered under the procedure's own name are what the EXEC call answers,
            // mapped onto the grid contract by column name.
            _b.Rows("usp_GetData_For_TwoWayMap_Table", "ID:bigint,Price_Provider,Entity_Name,Issuer_Entity_ID:bigint,Product_ID",
                "4,UBS,Alpha Bank,7,12");

            // The provider arrives padded with spaces. The recorded call shows it trimmed and
            // lists the parameters as product, buyer, provider, the reverse of the argument order.
            var (status, body) = Call("FillGrid", "<Price_Provider> UBS </Price_Provider><Buyer_Entity>Alpha</Buyer_Entity><Product>12</Product>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ID>4<", body);
            Assert.Contains("Entity_Name>Alpha Bank<", body);
            Assert.Contains("Product_ID>12<", body);
            Assert.Contains("EXEC PelroRioCommon..usp_GetData_For_TwoWayMap_Table @Product=12 @Buyer_Entity=Alpha @Price_Provider=UBS", _b.SqlOutput);
            // A body with only the provider leaves buyer and product out, and the call answers
            // HTTP 500.
            Assert.Equal(500, (int)Call("FillGrid", "<Price_Provider>UBS</Price_Provider>").Item1);
        }

        /// <summary>FillDropDownProductNames, FillDropDownPriceProvider and their grid forms (FillDropDownGrd...)
        /// answer the rows of their tables.</summary>
        [Fact]
        public void FillDropDowns_AnswerTheRowsOfTheirTables()
        {
            // Products come from the template override table with their Product_ID, so each
            // drop-down row pairs ID 12 with its product name.
            _b.Rows("template_override_master", "Product_ID,Product", "12,Forward");
            _b.Rows("Price_Provider", "Price_Provider", "UBS");

            foreach (string grd in new[] { "", "Grd" })
            {
                var (status, products) = Call("FillDropDown" + grd + "ProductNames");
                Assert.True(200 == (int)status, products);
                Assert.Contains("Product>Forward<", products);
                Assert.Contains("Product_ID>12<", products);
                Assert.Contains("Price_Provider>UBS<", Call("FillDropDown" + grd + "PriceProvider").Item2);
            }
        }

        /// <summary>FillDropDownBuyerEntity and FillDropDownGrdBuyerEntity: the counterparties of the user's view, by the CVP procedure.</summary>
        [Fact]
        public void FillDropDownBuyerEntity_AnswersTheCvpRowsOfTheUser()
        {
            _b.Rows("PELRORIO_CVP_DATA_EmailPricer", "Entity_ID,Entity_Name", "11,Alpha Bank");

            foreach (string grd in new[] { "", "Grd" })
            {
                // The user is padded with spaces, and the recorded call shows it trimmed as
                // @prmFILTER; CVPType is passed on unchanged as @prmCVPType.
                var (status, body) = Call("FillDropDown" + grd + "BuyerEntity", "<user> ops </user><CVPType>BUYER</CVPType>");
                Assert.True(200 == (int)status, body);
                Assert.Contains("Entity_Name>Alpha Bank<", body);
            }
            // The procedure gets empty DM, VM and definition database values; only the common
            // database name is filled in, as the next line checks.
            Assert.Contains("EXEC PelroRioCommon..PELRORIO_CVP_DATA_EmailPricer @prmCVPType=BUYER @prmFILTER=ops @prmDM= @prmVM= @prmDefinitionDBName=", _b.SqlOutput);
            Assert.Contains("@prmCommonDBName=PelroRioCommon", _b.SqlOutput);
        }

        private const string Values = "<PriceProvider> UBS </PriceProvider><BuyerEntity>Alpha</BuyerEntity><Product>12</Product><IssuerYN>Y</IssuerYN>"
            + "<BuyerYN>N</BuyerYN><BuyerEntityID>11</BuyerEntityID><IssuerEntityID>7</IssuerEntityID><StartTime>09:00</StartTime><EndTime>17:00</EndTime>"
            + "<WindowYN>Y</WindowYN><SendRFQ>N</SendRFQ><ModeOfCommunication>FIX</ModeOfCommunication><Priority>1</Priority>";

        [Fact]
        public void Insert_Data_SavesTheProductIdAndTrimmedValues()
        {
            var (status, body) = Call("Insert_Data", Values);

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_DataResult>true<", body);
            Assert.Contains("EXEC PelroRioCommon..usp_Insert_TwoWayMap @PriceProvider=UBS @BuyerEntity=Alpha @Product_ID=12 @IssuerYN=Y", _b.SqlOutput);
            Assert.Contains("@SendRfqToCp=N @ModeOfComm=FIX @Priority=1", _b.SqlOutput);
        }

        [Fact]
        public void Update_Data_SavesTheMappingByItsIdAndFaultsOnAMissingValue()
        {
            // The ID comes first and UpdatedAt and UpdatedBy come last. As in the map service, the
            // recorded UpdatedAt is empty while UpdatedBy is passed through.
            var (status, body) = Call("Update_Data", "<ID>5</ID>" + Values + "<UpdatedAt>x</UpdatedAt><UpdatedBy>ops</UpdatedBy>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Update_DataResult>true<", body);
            Assert.Contains("EXEC PelroRioCommon..usp_Update_TwoWayMap @ID=5 @PriceProvider=UBS @BuyerEntity=Alpha @Product_ID=12", _b.SqlOutput);
            Assert.Contains("@Priority=1 @UpdatedAt= @UpdatedBy=ops", _b.SqlOutput);
            // Without UpdatedAt and UpdatedBy the call answers HTTP 500.
            Assert.Equal(500, (int)Call("Update_Data", "<ID>5</ID>" + Values).Item1);
        }

        [Fact]
        public void ImportData_SavesTheRowsAsOneTable()
        {
            // dtImport is a list of ImportTwoWayMapData items in the service's data-contract
            // namespace. One item with buyer, buyer ID, provider and product ID is enough to reach
            // the procedure.
            var (status, body) = Call("ImportData", "<dtImport xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.TwoWayMapping\"><a:ImportTwoWayMapData>"
                + "<a:Buyer_Entity>Alpha</a:Buyer_Entity><a:Buyer_Entity_ID>11</a:Buyer_Entity_ID><a:Price_Provider>UBS</a:Price_Provider><a:Product_Id>12</a:Product_Id>"
                + "</a:ImportTwoWayMapData></dtImport>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ImportDataResult>true<", body);
            // The whole list goes to the import procedure as one table-valued parameter, and the
            // recorded text of that parameter holds the item's buyer.
            Assert.Contains("EXEC PelroRioCommon..usp_Import_TwoWayMapData @UDT_TwoWayMapData=", _b.SqlOutput);
            Assert.Contains("Alpha", _b.SqlOutput);
        }
    }
}
