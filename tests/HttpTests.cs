/*
 * Checks the text and JSON readers against real HTTP responses from Server.Serve, with one local
 * server for each case.
 */
using Xunit;

namespace HttpRequester.Tests
{
    public class HttpStringTests
    {
        [Theory]
        [InlineData("42", "00000042")]
        [InlineData("123456789", "123456789")]
        [InlineData("ab\n\ncd", "0000abcd")]
        public void GetJoinsLinesAndPadsToEight(string body, string expected)
        {
            Assert.Equal(expected, HttpString.Get(Server.Serve(body)));
        }

        [Fact]
        public void GetGivesEmptyTextWhenTheRequestFails()
        {
            // A null body makes the server answer 404, which HttpString.Get is expected to turn
            // into empty text.
            Assert.Equal("", HttpString.Get(Server.Serve(null)));
        }
    }

    public class HttpJsonTests
    {
        /// <summary>
        /// A raw array, the array as a JSON string, trailing lines after a blank line and
        /// HTML-escaped quotes must all give the same array.
        /// </summary>
        [Theory]
        [InlineData("[\"a\",\"b\"]")]
        [InlineData("\"[\\\"a\\\",\\\"b\\\"]\"")]
        [InlineData("[\"a\",\"b\"]\n\nignored")]
        [InlineData("\"[&quot;a&quot;,&quot;b&quot;]\"")]
        public void GetDeserializesTheUnwrappedBody(string body)
        {
            Assert.Equal(new[] { "a", "b" }, HttpJson.Get<string[]>(Server.Serve(body)));
        }
    }
}
