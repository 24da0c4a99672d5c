/*
 * Exercises the TwoWayMap SOAP service that pairs price providers with buyer entities per product.
 * Here Call returns the status with the body and asserts nothing, so each test checks for 200
 * itself or reads only Item2. Map builds the data-contract arguments: it fills in every required
 * member and orders them as the serializer reads them. Tests prime rows through the fixture, call
 * one operation, and check both the answer and the recorded SQL in SqlOutput.
 */
using System;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>248_PelroRioServicesTwoWayMap: the two-way map screen's service (TwoWayMap), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ServicesTwoWayMapTests
    {
        private readonly BackEndFixture _b;

        public ServicesTwoWayMapTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// The body defaults to empty for operations that take no arguments.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body = "")
        {
            return _b.Soap(_b.Address("248_PelroRioServicesTwoWayMap", "TwoWayMap"), "ITwoWayMap", operation, body);
        }

        [Fact]
        public void Get_Fill_DataGrid_InBuyerModeKeepsTheBuyersPairings()
        {
            // Two pairings with different buyers, Alpha and Beta. Buyer mode for Beta must keep
            // only HSBC's row.
            _b.Rows("Two_Way_Map", "id,Price_Provider,Buyer_Entity,Product,DeptName", "1,UBS,Alpha,FXD,Sales", "2,HSBC,Beta,FXD,Desk");

            var (status, body) = Call("Get_Fill_DataGrid", "<strMode>BUYER</strMode><strIssuerbuyerEntity>Beta</strIssuerbuyerEntity><strAppUser>ops</strAppUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Price_Provider>HSBC<", body);
            Assert.DoesNotContain("UBS", body);
            // The filter is on Buyer_Entity, bound to the strIssuerbuyerEntity argument.
            Assert.Contains("Where Buyer_Entity = @strIssuerbuyerEntity", _b.SqlOutput);
        }

        [Fact]
        public void Get_Delete_DeletesThePairingById()
        {
            var (status, body) = Call("Get_Delete", "<ID>9</ID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Get_DeleteResult>true<", body);
            // The id reaches the delete as the parameter @ID=9.
            Assert.Contains("@ID=9", _b.SqlOutput);
        }
            // Members that the data contract requires, in the order in which they are read (ordinal, as the serializer orders them).
        private static readonly string[] Required = { "Active", "Buyer_Entity", "Buyer_Entity_ID", "Buyer_Willing_YN", "Delete_Access", "DeptName", "External_ID", "Host",
            "IP_Address", "Insert_Access", "Issuer_Entity_ID", "Issuer_Willing_YN", "L_Id", "L_Password_Changed", "L_Password_Expiry", "L_Status", "L_Status_Reason",
            "Login_Entity_Id", "Misc1", "Misc2", "Misc3", "Misc4", "Mode", "Password_1", "Password_2", "Price_Provider", "Primary_Email_Address", "Printer", "Product",
            "Select_Access", "U_Id", "Update_Access", "Updated_At", "Updated_By", "id" };

        /// <summary>A TwoWayMap_DTO argument: the given members, and the required ones (empty) that are not given.</summary>
        private static string Map(string name, params string[] members)
        {
            // Each member is "Key=Value", split at '='. Giving the same key twice makes
            // ToDictionary throw.
            var values = members.Select(m => m.Split('=')).ToDictionary(m => m[0], m => m[1]);
            // Each required member not given is added empty. Updated_At gets a fixed date-time
            // instead, because an empty element would not read as a DateTime.
            foreach (string r in Required.Where(r => !values.ContainsKey(r))) values[r] = r == "Updated_At" ? "2024-01-02T00:00:00" : "";
            // Ordinal ordering puts uppercase before lowercase. For example, IP_Address sorts
            // before Insert_Access because 'P' comes before 'n', and id sorts last. Extra members
            // such as the buyer flags or Window_YN are sorted in among the required ones.
            return "<" + name + " xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.TwoWayMap.DataContract\">"
                + string.Concat(values.OrderBy(v => v.Key, StringComparer.Ordinal).Select(v => "<a:" + v.Key + ">" + v.Value + "</a:" + v.Key + ">")) + "</" + name + ">";
        }

        /// <summary>
        /// Fifteen products. The buyer update expects one UPDATE for each, through a member named
        /// after the product plus _Buyer_Willing_YN.
        /// </summary>
        private static readonly string[] BuyerFlags = { "ACC", "BEN", "DAC", "DRA", "DRASwap", "ELICertPlus", "ELIDD", "ELIFC", "ELN", "EQO", "FCN", "FCSWAP", "PHX", "SnowballSwap", "WOBasketAutocall" };

        [Fact]
        public void Get_Fill_DataGrid_Buyer_AnswersTheProcedureRowsWithAnEmptyDepartment()
        {
            // The procedure's row has no DeptName column.
            _b.Rows("usp_GetTwoWayMap_Details_Buyer", "id,Price_Provider,Buyer_Entity,Product", "3,UBS,Beta,ELN");

            var (status, body) = Call("Get_Fill_DataGrid_Buyer", "<strMode>BUYER</strMode><strIssuerbuyerEntity>Beta</strIssuerbuyerEntity><strAppUser>ops</strAppUser>"
                + "<strSelectedIssuer>UBS</strSelectedIssuer><strSelectedProduct>ELN</strSelectedProduct>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Price_Provider>UBS<", body);
            // DeptName still appears in the answer even though the procedure gave none.
            Assert.Contains("DeptName", body);
            // The procedure's parameters are recorded in this order, with strIssuerbuyerEntity
            // passed as @Buyer_Entity.
            Assert.Contains("usp_GetTwoWayMap_Details_Buyer @Buyer_Entity=Beta @strAppUser=ops @strMode=BUYER @strSelectedIssuer=UBS @strSelectedProduct=ELN", _b.SqlOutput);
        }

        // In buyer mode one UPDATE a product takes that product's flag; the time window is written only when Window_YN is Y or YES.
        [Theory]
        [InlineData("y", 15)]
        [InlineData("N", 0)]
        public void Update_TwoWayMap_Buyer_WritesEachProductsFlagAndTheWindowOnlyWhenSet(string window, int windows)
        {
            // ACC is set to NO and the other fourteen products to YES, so the ACC parameter can be
            // told apart in the SQL.
            var members = BuyerFlags.Select(f => f + "_Buyer_Willing_YN=" + (f == "ACC" ? "NO" : "YES")).Concat(new[] { "Mode=BUYER", "Price_Provider=UBS", "Buyer_Entity=Beta",
                "Window_YN=" + window, "Start_Time=09:00", "End_Time=17:00", "Buyer_Entity_ID=4", "Issuer_Entity_ID=7" }).ToArray();

            var (status, body) = Call("Update_TwoWayMap_Buyer", Map("objDBTwoWayMap", members) + "<I_StrAppUser>ops</I_StrAppUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Update_TwoWayMap_BuyerResult>true<", body);
            // The whole batch is one recorded line. Single fails if no line, or more than one
            // line, holds the table name.
            string sql = _b.SqlOutput.Split('\n').Single(l => l.Contains("Two_Way_Map with(ROWLOCK)"));
            // Splitting on " UPDATE " yields one piece more than the number of statements, so 16
            // pieces means 15 UPDATEs.
            Assert.Equal(15, sql.Split(new[] { " UPDATE " }, StringSplitOptions.None).Length - 1);
            Assert.Contains("SET Buyer_Willing_YN = @ACC_Buyer_Willing_YN,", sql);
            Assert.Contains("AND Product = 'WOBasketAutocall'", sql);
            // A lowercase "y" still writes the window, so the check ignores case. It gives 15
            // Start_Time setters, one per product, while "N" gives none.
            Assert.Equal(windows, sql.Split(new[] { "Start_Time= @Start_Time" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("@ACC_Buyer_Willing_YN=NO", sql);
            Assert.Contains("@Price_Provider=UBS @Buyer_Entity=Beta", sql);
        }

        // A pairing is inserted only when no row of that provider, buyer and product stands.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Get_Insert_TwoWayMap_InsertsOnlyANewPairing(bool standing)
        {
            // The standing row matches on provider, buyer and product (ELN) only when standing is
            // true. Otherwise it differs by product (FCN).
            _b.Rows("Two_Way_Map", "id,Price_Provider,Buyer_Entity,Product", standing ? "1,UBS,Beta,ELN" : "1,UBS,Beta,FCN");

            var (status, body) = Call("Get_Insert_TwoWayMap", Map("FillDataGridDTO", "Price_Provider=UBS", "Buyer_Entity=Beta", "Product=ELN", "Issuer_Willing_YN=YES",
                "Buyer_Willing_YN=NO", "Buyer_Entity_ID=4", "Issuer_Entity_ID=7") + "<I_StrAppUser>ops</I_StrAppUser>");

            Assert.True(200 == (int)status, body);
            // bool.ToString gives "True" or "False", which is lowercased to match the XML boolean.
            Assert.Contains("Get_Insert_TwoWayMapResult>" + (!standing).ToString().ToLowerInvariant() + "<", body);
            string sql = _b.SqlOutput;
            // The duplicate check runs in both cases, before any insert.
            Assert.Contains("WHERE Price_Provider=@Price_Provider And Buyer_Entity=@Buyer_Entity And Product=@Product", sql);
            // INSERT INTO appears only when no matching row stood.
            Assert.Equal(!standing, sql.Contains("INSERT INTO"));
            if (!standing) Assert.Contains("@Issuer_Willing_YN=YES @Buyer_Willing_YN=NO @Buyer_Entity_ID=4 @Issuer_Entity_ID=7", sql);
        }

        [Fact]
        public void Get_Update_TwoWayMap_InIssuerModeSetsTheIssuersFlag()
        {
            var (status, body) = Call("Get_Update_TwoWayMap", Map("FillDataGridDTO", "Mode=ISSUER", "Price_Provider=UBS", "Buyer_Entity=Beta", "Product=FCN",
                "Issuer_Willing_YN=NO", "Buyer_Entity_ID=4", "Issuer_Entity_ID=7") + "<I_StrAppUser>ops</I_StrAppUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Get_Update_TwoWayMapResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("SET Issuer_Willing_YN = @Issuer_Willing_YN,", sql);
            // Issuer mode writes only the issuer's flag and leaves the buyer's alone.
            Assert.DoesNotContain("SET Buyer_Willing_YN", sql);
            Assert.Contains("@Price_Provider=UBS @Buyer_Entity=Beta @Product=FCN @Issuer_Willing_YN=NO", sql);
        }

        [Fact]
        public void Get_CheckDuplicate_AnswersTheStandingPairingOrNone()
        {
            _b.Rows("Two_Way_Map", "id,Price_Provider,Buyer_Entity,Product", "5,UBS,Beta,ELN");
            // The local helper varies only the product and returns just the body.
            string Check(string product) => Call("Get_CheckDuplicate", Map("FillDataGridDTO", "Price_Provider=UBS", "Buyer_Entity=Beta", "Product=" + product)
                + "<I_StrAppUser>ops</I_StrAppUser>").Item2;

            Assert.Contains("id>5<", Check("ELN"));
            // With no match the result element is nil. Its own namespace declaration comes before
            // the i:nil attribute.
            Assert.Contains("TwoWayMap.DataContract\" i:nil=\"true\"", Check("FCN"));
        }

        // Providers and buyers are the entities of the other side: an issuer sees the buyers, a buyer the issuers; ALL lists issuers
        // as providers and buyers as buyer entities.
        [Theory]
        [InlineData("Get_Providers", "ISSUER", "Bank B")]
        [InlineData("Get_Providers", "ALL", "Issuer I")]
        [InlineData("Get_BuyerEntity", "BUYER", "Issuer I")]
        [InlineData("Get_BuyerEntity", "ALL", "Bank B")]
        public void Get_Providers_And_Get_BuyerEntity_ListTheOtherSidesEntities(string operation, string mode, string entity)
        {
            _b.Rows("Entity_Master", "entity_id,entity_name,entity_alias", "1,Bank B,BUYER", "2,Issuer I,ISSUER");

            var (status, body) = Call(operation, "<strMode>" + mode + "</strMode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("entity_name>" + entity + "<", body);
            // The entity of the other side must be absent from the answer.
            Assert.DoesNotContain(entity == "Bank B" ? "Issuer I" : "Bank B", body);
        }
            [Fact]
        public void Get_Product_And_Get_LoginEntity_ListTheProductClassesAndTheLoginsEntities()
        {
            _b.Rows("Product_Class", "Product_Id,Product_Code", "9,FCN");
            // Gamma is mapped to another login, so the ops lookup must leave it out.
            _b.Rows("VW_Entity_Mapped_To_Login", "entity_id,entity_name,Member_Id", "4,Beta,ops", "5,Gamma,other");

            Assert.Contains("Product_Code>FCN<", Call("Get_Product", "<strLoginId>ops</strLoginId>").Item2);
            string entities = Call("Get_LoginEntity", "<LoginId>ops</LoginId><LoginName>Ops</LoginName>").Item2;
            Assert.Contains("entity_name>Beta<", entities);
            Assert.DoesNotContain("Gamma", entities);
            // The login filter binds the LoginId argument. LoginName is sent but does not appear
            // in this condition.
            Assert.Contains("WHERE Member_Id = @LoginId", _b.SqlOutput);
        }
    }
}
