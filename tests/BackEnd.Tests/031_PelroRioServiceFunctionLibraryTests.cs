/*
 * Checks the function library. Some operations query Basket_Array_Entry by a column name; the
 * others compute over a table passed in as escaped XML. Call requires HTTP 200 and returns the
 * body, and Result cuts the text of one operation's result element out of that body. Aggregates
 * are checked mainly by the SQL they send; table operations are checked by the values they
 * compute.
 */
using System.Security;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>031_PelroRioServiceFunctionLibrary: the function library over Basket_Array_Entry and over tables sent as XML.</summary>
    [Collection("BackEnd")]
    public class FunctionLibraryTests
    {
        /// <summary>
        /// There are three rows. Amt holds 5, 9 and 2.5, which add to 16.5, Code repeats A, and
        /// Flag holds blank, 0.0000 and x, so each check has a column that matches and one that
        /// doesn't.
        /// </summary>
        private const string Table = "<D><R><Code>A</Code><Amt>5</Amt><Flag></Flag></R><R><Code>B</Code><Amt>9</Amt><Flag>0.0000</Flag></R>"
            + "<R><Code>A</Code><Amt>2.5</Amt><Flag>x</Flag></R></D>";
        private readonly BackEndFixture _b;

        public FunctionLibraryTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("031_PelroRioServiceFunctionLibrary", "FunctionLibrary"), "IFunctionLibrary", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// Returns the text after "&lt;operation&gt;Result&gt;" up to the next "&lt;"; for Min,
        /// "&lt;MinResult&gt;4.25&lt;/MinResult&gt;" gives 4.25. If the element is absent, IndexOf
        /// returns -1, start drops below operation.Length + 7 (the 7 being "Result&gt;"), and null
        /// is returned. A nil element also contains no "MinResult&gt;".
        /// </summary>
        private string Result(string operation, string column)
        {
            string body = Call(operation, "<ColName>" + column + "</ColName>");
            int start = body.IndexOf(operation + "Result>") + operation.Length + 7;
            return start < operation.Length + 7 ? null : body.Substring(start, body.IndexOf('<', start) - start);
        }

        /// <summary>Min, Max, Avg, Difference_Min_Max and Count: one scalar query each over the column; a column name that is no identifier is not sent.</summary>
        [Fact]
        public void Aggregates_SendTheirQueryOfTheColumnAndAnswerItsValue()
        {
            // Every aggregate's scalar query reads this one seeded row, so Min, Max, Avg and the
            // difference all answer 4.25 and Count answers 1. What differs between them is the
            // SQL, checked below.
            _b.Rows("Basket_Array_Entry", "Value:decimal", "4.25");

            Assert.Equal("4.25", Result("Min", "Strike"));
            // A bracketed name is accepted and sent exactly as written.
            Assert.Equal("4.25", Result("Max", "[Strike]"));
            Assert.Equal("4.25", Result("Avg", "Strike"));
            Assert.Equal("4.25", Result("Difference_Min_Max", "Strike"));
            Assert.Equal("1", Result("Count", "Strike"));
            string sql = _b.SqlOutput;
            // Min turns blank values into 0 through nullif and isnull before taking the minimum.
            Assert.Contains("select min(isnull(nullif( Strike,''),0)) FROM PelroRioCommon..Basket_Array_Entry", sql);
            Assert.Contains("select max([Strike]) FROM", sql);
            Assert.Contains("select avg(convert(float,Strike)) FROM", sql);
            Assert.Contains("select CONVERT(float,max(Strike)) - CONVERT(float, min(Strike)) FROM", sql);
            Assert.Contains("select count(Strike) FROM", sql);
            Assert.Contains("MinResult i:nil=\"true\"", Call("Min", "<ColName>1;drop</ColName>"));
            Assert.DoesNotContain("1;drop", _b.SqlOutput);
        }

        [Fact]
        public void IsBlank_IsTrueOnlyWhenARowHasTheColumnBlank()
        {
            // Columns with no rows: no row has the column blank, so the answer is false.
            _b.Rows("Basket_Array_Entry", "Strike");
            Assert.Contains("IsBlankResult>false<", Call("IsBlank", "<ColName>Strike</ColName>"));
            Assert.Contains("Where Strike is null OR Strike", _b.SqlOutput);

            // Seeding one row whose Strike is blank turns the answer to true.
            _b.Rows("Basket_Array_Entry", "Strike", "\"\"");
            Assert.Contains("IsBlankResult>true<", Call("IsBlank", "<ColName>Strike</ColName>"));
        }

        [Fact]
        public void Lookup_AnswersTheColumnOfTheRowWithTheValue()
        {
            _b.Rows("Basket_Array_Entry", "Underlying,Id:int", "AAPL,4", "MSFT,5");

            // Lookup returns ColName1 from the row where ColName2 equals Value, and the number 5
            // is written into the SQL unquoted.
            Assert.Contains("LookupResult>MSFT<", Call("Lookup", "<ColName1>Underlying</ColName1><ColName2>Id</ColName2><Value>5</Value>"));
            Assert.Contains("Select Underlying  FROM PelroRioCommon..Basket_Array_Entry  Where Id = 5", _b.SqlOutput);
            // A value that is neither a number nor a quoted text is not sent.
            Assert.Contains("LookupResult i:nil=\"true\"", Call("Lookup", "<ColName1>Underlying</ColName1><ColName2>Id</ColName2><Value>5 OR 1=1</Value>"));
        }

        [Fact]
        public void SummaryAndGetDataTable_AnswerTheRowsOfBasketArrayEntry()
        {
            _b.Rows("Basket_Array_Entry", "Underlying,Weight:decimal", "AAPL,0.6", "MSFT,0.4");

            // Summary joins the column's values across the rows with commas, in row order.
            Assert.Contains(">AAPL,MSFT<", Call("Summary", "<ColName>Underlying</ColName>"));
            // A bracketed name is read by the one column it selects (the row has no column "[Underlying]").
            Assert.Contains(">AAPL,MSFT<", Call("Summary", "<ColName>[Underlying]</ColName>"));
            // GetDataTable takes no parameters and returns each row with its columns as elements.
            string table = Call("GetDataTable", "");
            Assert.Contains("<Underlying>MSFT</Underlying><Weight>0.4</Weight>", table);
        }

        /// <summary>Minimum, Maximum, Count_DT, summary_DT, SummaryWithSeperator_DT and SumOf_DT over a table sent as XML (Minimum and Maximum compared the text).</summary>
        [Fact]
        public void TableFunctions_ComputeOverTheColumnOfTheXmlTable()
        {
            // The table travels as text inside <dt>, so its markup is escaped with
            // SecurityElement.Escape.
            string t = "<dt>" + SecurityElement.Escape(Table) + "</dt>";

            // Over Amt values of 5, 9 and 2.5, the minimum is 2.5 and the maximum 9; Count_DT
            // counts all three rows.
            Assert.Contains("MinimumResult>2.5<", Call("Minimum", t + "<ColName>Amt</ColName>"));
            Assert.Contains("MaximumResult>9<", Call("Maximum", t + "<ColName>Amt</ColName>"));
            Assert.Contains("Count_DTResult>3<", Call("Count_DT", t + "<ColName>Code</ColName>"));
            // summary_DT separates values with a comma and a space, while SummaryWithSeperator_DT
            // uses the separator it is given.
            Assert.Contains("summary_DTResult>A, B, A<", Call("summary_DT", t + "<ColName>Code</ColName>"));
            Assert.Contains("SummaryWithSeperator_DTResult>A|B|A<", Call("SummaryWithSeperator_DT", t + "<ColName>Code</ColName><outputSeperator>|</outputSeperator>"));
            Assert.Contains("SumOf_DTResult>16.5<", Call("SumOf_DT", t + "<ColName>Amt</ColName>"));
            // As numbers, not as text (where 100 comes before 9.75).
            string w = "<dt>" + SecurityElement.Escape("<D><R><W>12.5</W></R><R><W>9.75</W></R><R><W>100</W></R></D>") + "</dt><ColName>W</ColName>";
            // Under text order the two answers would swap, giving 100 as the minimum and 9.75 as
            // the maximum.
            Assert.Contains("MinimumResult>9.75<", Call("Minimum", w));
            Assert.Contains("MaximumResult>100<", Call("Maximum", w));
        }

        /// <summary>
        /// Flag's blank value matches IsBlank_DT and its 0.0000 matches IsZero_DT, so zero is read
        /// as a number. Code has no blank or zero value but repeats A, and Amt has no repeats.
        /// </summary>
        [Theory]
        [InlineData("IsBlank_DT", "Flag", true)]
        [InlineData("IsBlank_DT", "Code", false)]
        [InlineData("IsZero_DT", "Flag", true)]
        [InlineData("IsZero_DT", "Amt", false)]
        [InlineData("IsBlankOrZero_DT", "Flag", true)]
        [InlineData("IsBlankOrZero_DT", "Code", false)]
        [InlineData("IsDuplicate_DT", "Code", true)]
        [InlineData("IsDuplicate_DT", "Amt", false)]
        public void TableChecks_AnswerWhetherARowOfTheXmlTableMatches(string operation, string column, bool expected)
        {
            // By the test's name, a check answers true when any row of the column matches.
            string body = Call(operation, "<dt>" + SecurityElement.Escape(Table) + "</dt><ColName>" + column + "</ColName>");

            Assert.Contains(operation + "Result>" + (expected ? "true" : "false") + "<", body);
        }
    }
}
