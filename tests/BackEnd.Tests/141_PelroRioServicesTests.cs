/*
 * Checks the JSON transformer's three operations over SOAP. TransformJSON fills a template from an
 * input. JSONModifier edits an input using data and a modification template.
 * JSONExpandoPelriVoExecutor compiles and runs a C# script against the input. Here Call returns
 * the status as an int, so codes such as 500 can be compared directly. No rows are seeded and
 * SqlOutput is never read; every result is checked in the response body.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>141_PelroRioServices (the JSON transformer), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class JSONTransformerTests
    {
        private const string Part = "141_PelroRioServices";
        private readonly BackEndFixture _b;

        public JSONTransformerTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string parameters)
        {
            var (status, body) = _b.Soap(_b.Address(Part, "JSONTransformer"), "IJSONTransformer", operation, parameters);
            return ((int)status, body);
        }

        [Fact]
        public void TransformJSON_FillsTheTemplateFromTheInputWithItsConversions()
        {
            // Template strings that start with JSON. are paths into the input. A |int suffix
            // converts the value, so "7" becomes 7. A path without a suffix keeps its JSON form,
            // such as the array [1,2], and any other string, such as fixed, is copied as it is.
            var (status, body) = Call("TransformJSON", "<inputJSON>{\"a\":{\"b\":\"7\",\"c\":[1,2]}}</inputJSON>"
                + "<jsonTemplate>{\"x\":\"JSON.a.b|int\",\"y\":{\"z\":\"JSON.a.c\"},\"k\":\"fixed\"}</jsonTemplate>");
            Assert.True(status == 200, body);
            Assert.True(body.Contains("<TransformJSONResult>{\"x\":7,\"y\":{\"z\":[1,2]},\"k\":\"fixed\"}</TransformJSONResult>"), body);
        }

        [Fact]
        public void TransformJSON_FillsTheObjectsOfATemplateArray()
        {
            // A path inside an object inside a template array is still resolved; without a
            // conversion, "7" stays a string.
            var (status, body) = Call("TransformJSON", "<inputJSON>{\"a\":{\"b\":\"7\"}}</inputJSON><jsonTemplate>{\"x\":[{\"v\":\"JSON.a.b\"}]}</jsonTemplate>");
            Assert.True(status == 200, body);
            Assert.True(body.Contains("<TransformJSONResult>{\"x\":[{\"v\":\"7\"}]}</TransformJSONResult>"), body);
        }

        [Fact]
        public void TransformJSON_KeepsABooleanThroughItsBoolConversion()
        {
            // A |bool conversion on a value that is already true keeps it an unquoted true.
            var (status, body) = Call("TransformJSON", "<inputJSON>{\"a\":{\"f\":true}}</inputJSON><jsonTemplate>{\"f\":\"JSON.a.f|bool\"}</jsonTemplate>");
            Assert.True(status == 200, body);
            Assert.True(body.Contains("<TransformJSONResult>{\"f\":true}</TransformJSONResult>"), body);
        }

        [Fact]
        public void TransformJSON_AnswersNothingForInputThatIsNoJson()
        {
            // Input that is not JSON still answers 200.
            var (status, body) = Call("TransformJSON", "<inputJSON>not json</inputJSON><jsonTemplate>{\"x\":\"JSON.a\"}</jsonTemplate>");
            Assert.Equal(200, status);
            // No { after the response element shows the result is empty, not a partial object.
            Assert.DoesNotContain("{", body.Substring(body.IndexOf("TransformJSONResponse")));
        }

        [Fact]
        public void JSONModifier_AnswersTheModifiedInput_AndFailsOnInputThatIsNoJson()
        {
            // DELETE removes key a, and the dotted key d.e builds nested d.e. U takes its value
            // from data path b.v, and |int turns "7" into 7, giving {"c":3,"d":{"e":7}}.
            var (ok, body) = Call("JSONModifier", "<inputJSON>{\"a\":1,\"c\":3}</inputJSON><dataJSON>{\"b\":{\"v\":\"7\"}}</dataJSON>"
                + "<modJSONTemplate>{\"a\":\"DELETE\",\"d.e\":\"U|b.v|int\"}</modJSONTemplate>");
            Assert.Equal(200, ok);
            // All whitespace is removed from the result so that its formatting does not affect the
            // comparison.
            var result = Regex.Replace(body.Substring(body.IndexOf("<JSONModifierResult>")), @"\s", "");
            Assert.True(result.StartsWith("<JSONModifierResult>{\"c\":3,\"d\":{\"e\":7}}</JSONModifierResult>"), body);
            // Data that is not JSON fails the whole call with 500, unlike TransformJSON's empty
            // answer.
            Assert.Equal(500, Call("JSONModifier", "<inputJSON>{\"a\":1}</inputJSON><dataJSON>nope</dataJSON><modJSONTemplate>{}</modJSONTemplate>").Status);
        }

        [Fact]
        public void JSONExpandoPelriVoExecutor_RunsTheCompiledScriptOnTheInput_AndFailsOnAScriptThatDoesNotCompile()
        {
            // The script reads the input by member paths such as JSON.a.c. Here b is "7", c has
            // Count 2, and 1 + 2 sums to 3, so the result is 7:2:3. Sum needs System.Linq, so the
            // script's compile context must include it.
            var (status, body) = Call("JSONExpandoPelriVoExecutor", "<inputJSON>{\"a\":{\"b\":\"7\",\"c\":[1,2]}}</inputJSON>"
                + "<inputPelriVo>return (string)JSON.a.b + \":\" + JSON.a.c.Count + \":\" + new[] { (int)JSON.a.c[0], (int)JSON.a.c[1] }.Sum();</inputPelriVo>");
            Assert.True(status == 200, body);
            Assert.Contains("<JSONExpandoPelriVoExecutorResult>7:2:3</JSONExpandoPelriVoExecutorResult>", body);
            // The name nope is unknown, so the script does not compile and the call answers 500.
            Assert.Equal(500, Call("JSONExpandoPelriVoExecutor", "<inputJSON>{}</inputJSON><inputPelriVo>return nope;</inputPelriVo>").Status);
        }
    }
}
