using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 245_PelroRioServicesTradeCapture: the trade capture service (SOAP), as the host hosts it: dealer, branch, note,
    /// customer and product look-ups, and the order saves through USP_MultiProductOrderEntry_Save.
    /// </summary>
    [Collection("BackEnd")]
    public class TradeCaptureTests
    {
        private const string A = "http://schemas.datacontract.org/2004/07/PelroRio.Services.TradeCapture.DataContract";
        private readonly BackEndFixture _b;

        public TradeCaptureTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("245_PelroRioServicesTradeCapture", "TradeCapture"), "ITradeCapture", operation, body);
            Assert.True((int)status == 200, answer);
            return answer;
        }

        // The amounts carry thousands separators, which the order XML drops.
        private static string Order(string issuer)
        {
            string[] fields = { "Customer_ID", "C7", "Customer_Price", "99.5", "Customer_Yield", "1.2", "Issuer", issuer, "LoginID", "ops", "Max_Launch_Amount", "9,000",
                "Min_Invest_Launch", "10", "Min_Launch_Amount", "100", "Min_Tolerance_Amount", "0", "Nominal_Amount", "1,250,000", "Note_Master_Id", "N1",
                "PayoutAmountVal", "0", "PerUnit_Equivalent_Amount", "1", "PrimaryAmountVal", "5", "PrincipalAmountVal", "6", "SecondaryAmountVal", "7",
                "Template_Id", "3", "Trigger_Amount", "0" };
            var x = new System.Text.StringBuilder("<orderxmlparams xmlns:a=\"" + A + "\">");
            for (int i = 0; i < fields.Length; i += 2) x.Append("<a:" + fields[i] + ">" + fields[i + 1] + "</a:" + fields[i] + ">");
            return x.Append("</orderxmlparams>").ToString();
        }

        // With a customer, the dealers mapped to it.
        [Fact]
        public void GetDealerDetails_WithACustomerReadsItsRmMap()
        {
            Call("GetDealerDetails", "<I_strEntityID>E1</I_strEntityID><I_strUser>u</I_strUser><I_strCustomerID>C7</I_strCustomerID>");

            Assert.Contains("RM_Customer_Group_Map", _b.SqlOutput);
            Assert.Contains("@I_CustomerID=C7", _b.SqlOutput);
        }

        // With orders on the note, the remaining size is asked of the open orders; without, the note's maximum.
        [Fact]
        public void GetRemainingIssueSize_TakesTheOrdersIntoAccountWhereThereAreAny()
        {
            _b.Rows("Note_Master", "maximum_issue_size:decimal,Note_Master_Id", "4000.5,N1");

            Assert.Contains(">4000.5<", Call("Get_Remaining_Issue_Size", "<I_strNoteMasterID>N1</I_strNoteMasterID>"));
            Assert.Contains("ISNULL(maximum_issue_size,0)", _b.SqlOutput);

            _b.Rows("Note_Order_RM", "Note_Master_Id,Nominal_Amount:decimal", "N1,100");
            Call("Get_Remaining_Issue_Size", "<I_strNoteMasterID>N1</I_strNoteMasterID>");
            Assert.Contains("SUM(NORM.Nominal_Amount)", _b.SqlOutput);
        }

        // Tenor, customer name and product group: the first column of the row found, trimmed, else empty.
        [Fact]
        public void SingleValueLookups_AnswerTheValueFoundOrEmpty()
        {
            _b.Rows("Note_Master", "Tenor,Note_Master_Id", "12M ,N1");
            _b.Rows("CustomerDetails", "CustomerName,CustomerID", "Jane Roe,C7");
            _b.Rows("Product_Group_Master", "PGM_Product_Group_Name,PGM_Product_Group_Code", "Structured,SP");

            Assert.Contains("<Get_Tenor_DaysResult>12M</Get_Tenor_DaysResult>", Call("Get_Tenor_Days", "<I_strNoteMasterID>N1</I_strNoteMasterID>"));
            Assert.Contains(">Jane Roe<", Call("Get_Customer_Name", "<I_strCustomerID>C7</I_strCustomerID>"));
            Assert.Contains(">Structured<", Call("Get_Product_Group", "<I_strProductGroupCode>SP</I_strProductGroupCode>"));
            Assert.Contains("<Get_Customer_NameResult/>", Call("Get_Customer_Name", "<I_strCustomerID>C8</I_strCustomerID>").Replace("<Get_Customer_NameResult></Get_Customer_NameResult>", "<Get_Customer_NameResult/>"));
        }

        // A dealer's books; dealer "0" asks for the books of every dealer.
        [Fact]
        public void GetBranchName_ListsTheDealersBooksOrAllForDealerZero()
        {
            _b.Rows("DealerDetails", "BookId:bigint,BookName,DealerId", "4,Main,D1", "5,Side,D2");

            string body = Call("Get_Branch_Name", "<I_strDealerID>D1</I_strDealerID>");
            Assert.Contains("BookName>Main<", body);
            Assert.DoesNotContain("Side", body);
            Assert.Contains("BookId>5<", Call("Get_Branch_Name", "<I_strDealerID>0</I_strDealerID>"));
        }

        // The note's product info (the template id is matched against the note master id).
        [Fact]
        public void GetProductInfo_MapsTheNotesRow()
        {
            _b.Rows("Note_Master", "Scheme_Alias,Template_Id:bigint,Product_Name,Maximum_Launch_Amt:decimal,Note_Master_Id", "ELN,3,Note A,5000.5,17", "FCN,4,Note B,1,18");

            string body = Call("Get_ProductInfo", "<I_intTemplateID>17</I_intTemplateID>");
            Assert.Contains("Product_Name>Note A<", body);
            Assert.Contains("Maximum_Launch_Amt>5000.5<", body);
            Assert.DoesNotContain("Note B", body);
            Assert.Contains("@I_intTemplateID=17", _b.SqlOutput);
        }

        // The customer's type with the product code's id; an unknown customer answers no row.
        [Fact]
        public void GetCustomerTypeProductId_AnswersTheTypeAndTheProductsId()
        {
            _b.Rows("CustomerDetails", "CustomerType,CustomerID", "Retail,C7");
            _b.Rows("product_class", "Product_Id:bigint,Product_Code", "12,ELN");

            string body = Call("GET_CUSTOMERTYPE_PRODUCT_ID", "<I_strCustomerID>C7</I_strCustomerID><I_strProductCode>ELN</I_strProductCode>");
            Assert.Contains("CustomerType>Retail<", body);
            Assert.Contains("Product_Id>12<", body);
            Assert.DoesNotContain("CustomerType>", Call("GET_CUSTOMERTYPE_PRODUCT_ID", "<I_strCustomerID>C8</I_strCustomerID><I_strProductCode>ELN</I_strProductCode>"));
        }

        // The note master's issuer overrides the caller's; a note with orders is saved as an add-on; the new id comes back.
        [Fact]
        public void SetOrderXml_SavesTheOrderAndAnswersItsId()
        {
            _b.Rows("Note_Master", "Issuer,Type,Note_Issuer_Type,Product_Catagory,Note_Product_Rating,Note_Asset_Class,note_master_Id", "Bank A,ELN,,Cat1,AA,EQ,N1");
            _b.Rows("Note_Order_Product", "Order_Count:int,Note_Master_Id", "2,N1");
            _b.Rows("USP_MultiProductOrderEntry_Save", "O_strOrderID,O_errOut", "R42,");

            Assert.Contains(">R42<", Call("Set_Order_XML", Order("Mine")));
            string sql = _b.SqlOutput;
            Assert.Contains("@OrderCreationMode=ADDON", sql);
            Assert.Contains("Nominal_Amount = \"1250000\"", sql);
            Assert.Contains("Note_Issuer = \"Bank A\"", sql);
            Assert.Contains("BS_Direction = \"\"", sql);
            Assert.Contains("@OrderNo=R42", sql);
        }

        // The tranche entry keeps the caller's issuer; a note without orders is a new one; no id answers empty.
        [Fact]
        public void SetOrderXmlForTranche_KeepsTheCallersIssuerAndAnswersEmptyWithoutAnId()
        {
            _b.Rows("Note_Master", "Issuer,Type,Note_Issuer_Type,Product_Catagory,Note_Product_Rating,Note_Asset_Class,note_master_Id", "Bank A,ELN,,Cat1,AA,EQ,N1");

            string body = Call("Set_Order_XML_For_TrancheOrderEntry", Order("Mine"));

            Assert.Contains("<Set_Order_XML_For_TrancheOrderEntryResult/>", body.Replace("<Set_Order_XML_For_TrancheOrderEntryResult></Set_Order_XML_For_TrancheOrderEntryResult>", "<Set_Order_XML_For_TrancheOrderEntryResult/>"));
            Assert.Contains("@OrderCreationMode=NEW_SP", _b.SqlOutput);
            Assert.Contains("Note_Issuer = \"Mine\"", _b.SqlOutput);
        }
    }
}
