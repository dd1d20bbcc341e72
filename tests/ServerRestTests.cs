/*
 * Drives the Web API in memory through the routes WebApiConfig registers, with no network
 * listener. Successful responses are flattened into row strings and compared with the expected
 * query results; a rejected SQL statement must give 400 and only a message.
 */
namespace Tests
{
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;
    using Newtonsoft.Json.Linq;
    using Server_Rest;
    using Xunit;

    public class ServerRestTests
    {
        // runs the request through the routes and controllers that Application_Start registers
        private static JObject Get(string url, HttpStatusCode status)
        {
            HttpConfiguration config = new HttpConfiguration();
            WebApiConfig.Register(config);

            // With HttpServer as the client's handler, localhost requests never leave the process.
            using (HttpClient client = new HttpClient(new HttpServer(config)))
            {
                HttpResponseMessage response = client.GetAsync("http://localhost/" + url).Result;
                Assert.Equal(status, response.StatusCode);
                // Every body, error ones included, must parse as a JSON object; .Result blocks
                // until the call completes.
                return JObject.Parse(response.Content.ReadAsStringAsync().Result);
            }
        }

        [Theory]
        [InlineData("api/Albums", "1|Kind of Blue|1;2|Sketches of Spain|1;3|Pastel Blues|2;4|Blue Train|3;5|A Love Supreme|3")]
        [InlineData("api/Artists", "1|Miles Davis;2|Nina Simone;3|John Coltrane;4|Chet Baker")]
        [InlineData("api/ArtistAlbum", "Miles Davis|Kind of Blue;Miles Davis|Sketches of Spain;Nina Simone|Pastel Blues;John Coltrane|Blue Train;John Coltrane|A Love Supreme")]
        [InlineData("api/Artists/FilteredArtistAlbum?filter=Davis", "Miles Davis|Kind of Blue;Miles Davis|Sketches of Spain")]
        [InlineData("api/GenericSql?SqlStatement=SELECT title FROM album WHERE artistid = 3", "Blue Train;A Love Supreme")]
        public void EndpointAnswersTheRowsOfItsQuery(string url, string rows)
        {
            JObject result = Get(url, HttpStatusCode.OK);

            Assert.True((bool)result["ActionStatus"]);
            // Values join with "|" in property order and rows with ";", so the album row 1, Kind
            // of Blue, 1 becomes "1|Kind of Blue|1".
            Assert.Equal(rows, string.Join(";", result["ResultTable"].Select(row => string.Join("|", row.Values()))));
        }

        [Fact]
        public void GenericSqlAnswersBadRequestWithOnlyTheMessageOfARejectedStatement()
        {
            JObject error = Get("api/GenericSql?SqlStatement=SELECT nope FROM artist", HttpStatusCode.BadRequest);

            // The error body must hold exactly one property, Message, and it must name the bad
            // column.
            Assert.Equal(new[] { "Message" }, error.Properties().Select(property => property.Name));
            Assert.Contains("nope", (string)error["Message"]);
        }
    }
}
