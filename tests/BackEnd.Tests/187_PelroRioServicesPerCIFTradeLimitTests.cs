/*
 * Exercises the per-CIF trade limit SOAP service: product and sub-product lists, the limits grid,
 * and the saving, updating and deleting of limits. Send returns the raw status and body so fault
 * cases can be checked, while Call requires a 200. The tests check how request text is normalised
 * before it reaches SQL: trimming, upper-casing and comma removal. They also check which WHERE
 * clauses appear for given or empty filters, and that an existing limit blocks a repeat insert. No
 * test here clears seeded rows, so each seeds what its own call reads.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>187_PelroRioServicesPerCIFTradeLimit: the per-CIF trade limit service (PerCIFTradeLimitService, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PerCIFTradeLimitTests
    {
        /// <summary>
        /// Declares the data contract namespace under the "a" prefix. Save requests put it on
        /// dtAllUserList, either self-closed for single-user saves or wrapping one
        /// PerCIFTradeLimitDC item per user for "ALL".
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.PerCIFTradeLimitV45.DataContract\"";
        /// <summary>
        /// Column header for limit rows. Only ID carries a type suffix, so it is expected back as a
        /// number ("ID&gt;7&lt;").
        /// </summary>
        private const string Limits = "ID:int,ENTITY_ID,PRODUCT_CODE,SUB_PRODUCT_CODE,L_ID,CURRENCY,MIN_LIMIT,DENOMINATION,FXSPREAD,Misc1,Entity";
        private readonly BackEndFixture _b;

        public PerCIFTradeLimitTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the status without asserting it, for tests that expect a fault.
        /// </summary>
        private (HttpStatusCode Status, string Body) Send(string operation, string body)
        {
            return _b.Soap(_b.Address("187_PelroRioServicesPerCIFTradeLimit", "PerCIFTradeLimitService"), "IPerCIFTradeLimit", operation, body);
        }

        private string Call(string operation, string body = "")
        {
            var (status, answer) = Send(operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void FillProduct_ListsTheProductTypes()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1", "NOTES,ELN,Equity linked");

            Assert.Contains("Data_Type>NOTES<", Call("FillProduct"));
            // The product types come from a fixed list of data types in the query, not from a
            // request value.
            Assert.Contains("Data_Type in ('NOTES','AQ_DQ','OPTION', 'SWAPS')", _b.SqlOutput);
        }

        [Fact]
        public void Fill_SubProduct_ListsTheProductsSubProducts()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1", "NOTES,ELN,Equity linked");

            // The padded lower-case " notes " is expected as @Product=NOTES, so the product is
            // trimmed and upper-cased before it is bound.
            string body = Call("Fill_SubProduct", "<Product> notes </Product>");

            Assert.Contains("Misc1>Equity linked<", body);
            Assert.Contains("@Product=NOTES", _b.SqlOutput);
        }

        [Fact]
        public void FillGrid_MapsTheLoginsLimits()
        {
            _b.Rows("PERCIFLOGINLIMIT", Limits, "7,E1,NOTES,ELN,u1,USD,1000,100,0.5,Equity linked,Bank A");

            string body = Call("FillGrid", "<LoginID>ops</LoginID><Product_Code>notes</Product_Code><Sub_Product_Code>eln</Sub_Product_Code><UserID>u1</UserID><Currency>USD</Currency>");

            Assert.Contains("ID>7<", body);
            Assert.Contains("MIN_LIMIT>1000<", body);
            Assert.Contains("Entity>Bank A<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("UPPER(SUB_PRODUCT_CODE) = @Sub_Product_Code", sql);
            Assert.Contains("AND L_ID = @UserID", sql);
            // The product and sub-product codes are upper-cased (notes to NOTES, eln to ELN),
            // while the login, user and currency values pass through as given.
            Assert.Contains("@LoginID=ops @Product_Code=NOTES @Sub_Product_Code=ELN @UserID=u1 @Currency=USD", sql);
        }

        [Fact]
        public void FillGrid_AllSubProductsWithoutUserOrCurrency_FiltersByTheProductOnly()
        {
            // A sub-product of "all" (any case) swaps the equality test for a subquery over listed
            // values, and the empty user and currency drop their clauses entirely.
            Call("FillGrid", "<LoginID>ops</LoginID><Product_Code>NOTES</Product_Code><Sub_Product_Code>all</Sub_Product_Code><UserID></UserID><Currency></Currency>");

            string sql = _b.SqlOutput;
            Assert.Contains("UPPER(SUB_PRODUCT_CODE) IN  ( SELECT Data_Value", sql);
            Assert.DoesNotContain("L_ID = @UserID", sql);
            Assert.DoesNotContain("UPPER(CURRENCY) = @Currency", sql);
        }

        [Fact]
        public void GetCcy_ListsTheActiveFxCurrencies()
        {
            _b.Rows("AssetDef", "CODE", "EUR", "USD");

            string body = Call("getCcy");

            Assert.Contains("CODE>EUR<", body);
            Assert.Contains("CODE>USD<", body);
            // The currency list reads the asset definition table in another database, qualified by
            // database name.
            Assert.Contains("PelroRioDefinition..AssetDef", _b.SqlOutput);
        }

        [Fact]
        public void GetUserList_ListsTheEntitysApplicationUsers()
        {
            _b.Rows("Users", "U_ID", "u1");

            Assert.Contains("U_ID>u1<", Call("getUserList", "<EntityID>E1</EntityID>"));
            Assert.Contains("@EntityID=E1", _b.SqlOutput);
        }

        [Fact]
        public void PopupFillGrid_KeepsTheUsersLimits_AllUsersWithoutUserFilter()
        {
            // Seeds two limits for one entity, one for user u1 and one for u2, with different
            // amounts so the filter can be told apart.
            _b.Rows("PERCIFLOGINLIMIT", "ENTITY_ID,L_ID,User,Ccy,MinimumLimit,Denomination,FXSpread", "E1,u1,u1,USD,1000,100,0.5", "E1,u2,u2,EUR,2000,100,0.7");

            // Naming u2 must return only u2's 2000 limit, and u1's 1000 must be absent.
            string one = Call("PopupFillGrid", "<EntityID>E1</EntityID><Product_Code>NOTES</Product_Code><Sub_Product_Code>ELN</Sub_Product_Code><UserID>u2</UserID>");
            Assert.Contains("MinimumLimit>2000<", one);
            Assert.DoesNotContain("MinimumLimit>1000<", one);

            // "All" as the user keeps both users' rows.
            string all = Call("PopupFillGrid", "<EntityID>E1</EntityID><Product_Code>NOTES</Product_Code><Sub_Product_Code>ELN</Sub_Product_Code><UserID>All</UserID>");
            Assert.Contains("User>u1<", all);
            Assert.Contains("User>u2<", all);
        }

        [Fact]
        public void SaveTradeLimit_InsertsTheLimitWithoutThousandsSeparators()
        {
            // The limit is written as quoted literals, with every comma removed rather than
            // regrouped: "1,000" becomes '1000' and "1,00" becomes '100'. The insert ends with the
            // entity, GETDATE() and the saving login.
            string body = Call("SaveTradeLimit", "<EntityID>E1</EntityID><Product_Code>NOTES</Product_Code><Sub_Product_Code>ELN</Sub_Product_Code><UserID>u1</UserID><Currency>USD</Currency>"
                + "<MinLimit>1,000</MinLimit><Denom>1,00</Denom><FXSpread>0.5</FXSpread><LoginID>ops</LoginID><dtAllUserList " + Dc + "/>");

            Assert.Contains(">true<", body);
            Assert.Contains("Values(  'NOTES','ELN','u1','USD','1000','100','0.5','E1' ,GETDATE(),'ops' )", _b.SqlOutput);
        }

        [Fact]
        public void SaveTradeLimit_ForAllUsers_InsertsOneLimitAUser()
        {
            // For "ALL" the limit is repeated for each user in dtAllUserList, here u1 and u2, at
            // the same amounts.
            string body = Call("SaveTradeLimit", "<EntityID>E1</EntityID><Product_Code>NOTES</Product_Code><Sub_Product_Code>ELN</Sub_Product_Code><UserID>ALL</UserID><Currency>USD</Currency>"
                + "<MinLimit>1000</MinLimit><Denom>100</Denom><FXSpread>0.5</FXSpread><LoginID>ops</LoginID><dtAllUserList " + Dc
                + "><a:PerCIFTradeLimitDC><a:U_ID>u1</a:U_ID></a:PerCIFTradeLimitDC><a:PerCIFTradeLimitDC><a:U_ID>u2</a:U_ID></a:PerCIFTradeLimitDC></dtAllUserList>");

            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            // Each user's insert comes right after a condition on that user and the currency, so
            // every user gets its own check before its own insert.
            Assert.Contains("and L_id='u1' and Currency='USD' )BEGIN INSERT", sql);
            Assert.Contains("'NOTES','ELN','u2','USD','1000'", sql);
        }

        [Fact]
        public void SaveTradeLimit_ALimitThatStands_IsNotSavedAgain()
        {
            // The seeded row matches the request's entity, product, sub-product, user and
            // currency. Even though the new amounts differ, the save must answer false and issue
            // no INSERT.
            _b.Rows("PERCIFLOGINLIMIT", Limits, "7,E1,NOTES,ELN,u1,USD,1000,100,0.5,,");

            string body = Call("SaveTradeLimit", "<EntityID>E1</EntityID><Product_Code>NOTES</Product_Code><Sub_Product_Code>ELN</Sub_Product_Code><UserID>u1</UserID><Currency>USD</Currency>"
                + "<MinLimit>5</MinLimit><Denom>1</Denom><FXSpread>0</FXSpread><LoginID>ops</LoginID><dtAllUserList " + Dc + "/>");

            Assert.Contains(">false<", body);
            Assert.DoesNotContain("INSERT", _b.SqlOutput);
        }

        [Fact]
        public void SaveTradeLimit_ForAllUsersWithoutTheirList_Faults()
        {
            // "ALL" without any dtAllUserList element must fail with a 500 SOAP fault before any
            // SQL touching the limit table is recorded.
            var (status, body) = Send("SaveTradeLimit", "<EntityID>E1</EntityID><Product_Code>NOTES</Product_Code><Sub_Product_Code>ELN</Sub_Product_Code><UserID>ALL</UserID><Currency>USD</Currency>"
                + "<MinLimit>5</MinLimit><Denom>1</Denom><FXSpread>0</FXSpread><LoginID>ops</LoginID>");

            Assert.Equal(HttpStatusCode.InternalServerError, status);
            Assert.Contains("Fault", body);
            Assert.DoesNotContain("PERCIFLOGINLIMIT", _b.SqlOutput);
        }

        [Fact]
        public void UpdateTradeLimit_SetsTheLimitWithoutThousandsSeparators()
        {
            string body = Call("UpdateTradeLimit", "<ID>7</ID><LoginID>ops</LoginID><MinLimit>5,000</MinLimit><Denom>1,000</Denom><FXSpread>0.25</FXSpread>");

            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            // The update strips commas the same way ("5,000" to '5000', "1,000" to '1000'), leaves
            // the FX spread as given, and quotes the ID in the WHERE clause.
            Assert.Contains("SET MIN_LIMIT = '5000',DENOMINATION = '1000',FXSPREAD = '0.25'", sql);
            Assert.Contains("UPDATE_BY = 'ops'", sql);
            Assert.Contains("WHERE ID = '7'", sql);
        }

        [Fact]
        public void DeleteTradeLimit_DeletesTheLimit()
        {
            Assert.Contains(">true<", Call("DeleteTradeLimit", "<ID>7</ID>"));
            Assert.Contains("DELETE FROM PelroRioCommon..PERCIFLOGINLIMIT", _b.SqlOutput);
        }

        [Fact]
        public void GetEntity_ListsTheLoginsEntity()
        {
            _b.Rows("Entity_Master", "Entity", "Bank A");

            Assert.Contains("Entity>Bank A<", Call("getEntity", "<LoginID>ops</LoginID>"));
            Assert.Contains("@LoginID=ops", _b.SqlOutput);
        }

        [Fact]
        public void GetEntityID_FindsTheEntityByName()
        {
            // With two entities seeded, the name "Bank B" must answer E2, so the lookup is by name
            // and not by first row.
            _b.Rows("Entity_Master", "Entity_id,Entity_Name", "E1,Bank A", "E2,Bank B");

            Assert.Contains(">E2<", Call("getEntityID", "<EntityName>Bank B</EntityName>"));
        }
    }
}
