/*
 * Drives the Common_Data maintenance service through SOAP calls made by the shared fixture. Each
 * test seeds Common_Data rows before the call, then checks both the SOAP answer and the SQL text
 * the fixture records in SqlOutput. Every test goes through Call, which fixes the service address
 * and contract name, so only the operation and its XML arguments vary. Reads are checked for the
 * rows they return and the filter they bind. Writes are checked for a true result and their bound
 * values. A row that cannot be read must come back as a SOAP fault.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>045_PelroRioServicesCommonDataV45: the Common_Data maintenance service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelroRioCommonDataTests
    {
        private readonly BackEndFixture _b;

        public PelroRioCommonDataTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the HTTP status as an int and the raw response text. The body is the XML of the
        /// operation's arguments, so an empty string calls an operation with no arguments, as
        /// Fill_DataType does.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("045_PelroRioServicesCommonDataV45", "PelroRioCommonData"), "IPelroRioCommonData", operation, body);
            return ((int)status, answer);
        }

        [Fact]
        public void Fill_DataType_ListsTheTypes()
        {
            // Rows takes the table, a comma-separated column list, then one comma-separated string
            // per row.
            _b.Rows("Common_Data", "Data_Type", "CCY", "TENOR");

            var (status, body) = Call("Fill_DataType", "");

            // The body is the assertion message, so a failing call shows the service's answer.
            Assert.True(status == 200, body);
            Assert.Contains("Data_Type>CCY<", body);
            Assert.Contains("Data_Type>TENOR<", body);
            Assert.Contains("SELECT DISTINCT(Data_Type) FROM PelroRioCommon..Common_Data WITH(NOLOCK) ORDER BY Data_Type", _b.SqlOutput);
        }

        [Fact]
        public void Fill_Grid_MapsTheRowsOfTheType()
        {
            // Only the CCY row should come back, so the TENOR row's value 1M must not appear
            // anywhere in the body.
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1,Misc2", "CCY,USD,US Dollar,2", "TENOR,1M,One month,");

            var (status, body) = Call("Fill_Grid", "<strdatatype>CCY</strdatatype>");

            Assert.True(status == 200, body);
            Assert.Contains("Data_Value>USD<", body);
            Assert.Contains("Misc1>US Dollar<", body);
            Assert.DoesNotContain("1M", body);
            // The type is bound as @strdatatype rather than written into the text, and the rows
            // are ordered by misc1.
            Assert.Contains("Where Data_Type= @strdatatype order by misc1 asc", _b.SqlOutput);
        }

        [Fact]
        public void CheckDuplicate_Records_IsTrueOnlyWhenTheTypeHasTheValue()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value", "CCY,USD");

            // Two calls against one seeded row: type CCY with USD matches, with EUR it does not.
            // The status is ignored and only the boolean result is read.
            var (_, found) = Call("CheckDuplicate_Records", "<strDataType>CCY</strDataType><strDataValue>USD</strDataValue>");
            var (_, missing) = Call("CheckDuplicate_Records", "<strDataType>CCY</strDataType><strDataValue>EUR</strDataValue>");

            Assert.Contains("CheckDuplicate_RecordsResult>true<", found);
            Assert.Contains("CheckDuplicate_RecordsResult>false<", missing);
        }

        [Fact]
        public void Insert_GridRecords_InsertsTheLongNameAndMiscInfo()
        {
            // Nothing is seeded. The write is judged only by its result and by the recorded INSERT
            // with each argument bound under its own name.
            var (status, body) = Call("Insert_GridRecords",
                "<str_DataType>CCY</str_DataType><str_DataValue>JPY</str_DataValue><str_LongName>Yen</str_LongName><str_MiscInfo>0</str_MiscInfo>");

            Assert.True(status == 200, body);
            Assert.Contains("Insert_GridRecordsResult>true<", body);
            Assert.Contains("INSERT INTO PelroRioCommon..Common_Data (Data_Type, Data_Value,Misc1,Misc2)", _b.SqlOutput);
            Assert.Contains("@str_DataType=CCY @str_DataValue=JPY @str_LongName=Yen @str_MiscInfo=0", _b.SqlOutput);
        }

        [Fact]
        public void Find_DataType_SearchesTheTextAnywhereInTheType()
        {
            _b.Rows("Common_Data", "Data_Type", "CCY_LIST");

            // The search text CY is bound as %CY%, so the LIKE finds CCY_LIST even though CY sits
            // inside the type.
            var (status, body) = Call("Find_DataType", "<strFind>CY</strFind>");

            Assert.True(status == 200, body);
            Assert.Contains("Data_Type>CCY_LIST<", body);
            Assert.Contains("WHERE Data_Type Like @strFind", _b.SqlOutput);
            Assert.Contains("@strFind=%CY%", _b.SqlOutput);
        }

        [Fact]
        public void Delete_Records_DeletesTheTypeAndValue()
        {
            var (status, body) = Call("Delete_Records", "<strDataType>CCY</strDataType><strDataValue>JPY</strDataValue>");

            Assert.True(status == 200, body);
            Assert.Contains("Delete_RecordsResult>true<", body);
            // The SOAP arguments strDataType and strDataValue reach the statement as @str_DataType
            // and @str_DataValue.
            Assert.Contains("DELETE FROM PelroRioCommon..Common_Data WHERE Data_Type = @str_DataType AND Data_Value = @str_DataValue", _b.SqlOutput);
            Assert.Contains("@str_DataType=CCY @str_DataValue=JPY", _b.SqlOutput);
        }

        [Fact]
        public void AFailedRead_IsAFault()
        {
            // Data_Value is declared int but holds x, so reading the row fails. The service must
            // then answer with status 500 and a fault, not a partial list.
            _b.Rows("Common_Data", "Data_Type,Data_Value:int", "CCY,x");

            var (status, body) = Call("Fill_Grid", "<strdatatype>CCY</strdatatype>");

            Assert.True(status == 500, body);
            Assert.Contains("s:Fault", body);
        }
    }
}
