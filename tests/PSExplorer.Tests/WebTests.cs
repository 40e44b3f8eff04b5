/*
 * Exercises the web site end to end over HTTP, so it needs the site already listening at Site.
 * Most tests post one form field to a Home action and read the JSON reply as a list of objects;
 * the last one downloads the page itself.
 */
namespace PSExplorer.Tests
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Net;
    using System.Text;
    using System.Web.Script.Serialization;
    using Xunit;

    /// <summary>
    /// Tests of the web version, over HTTP to the site as ./run-web serves it
    /// </summary>
    public class WebTests
    {
        private const string Site = "http://127.0.0.1:8080/";

        /// <summary>
        /// Sends field=value as a form POST and decodes the UTF-8 reply as a JSON array of
        /// string-keyed objects, so the tests cast nested values to IList or IDictionary.
        /// </summary>
        private static List<Dictionary<string, object>> Post(string action, string field, string value)
        {
            using (WebClient client = new WebClient())
            {
                byte[] answer = client.UploadValues(Site + "Home/" + action, new NameValueCollection { { field, value } });
                return new JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>(Encoding.UTF8.GetString(answer));
            }
        }

        [Fact]
        public void ReturnCommandsMatchesNamesInAnyCase()
        {
            List<Dictionary<string, object>> commands = Post("ReturnCommands", "keyword", "PROCESS");

            // The upper-case keyword still matching both names shows the search ignores case, and
            // the expected array also fixes the order of the results.
            Assert.Equal(new[] { "Get-Process", "Stop-Process" }, commands.ConvertAll(c => c["Name"]));
            Assert.Equal("Ends one or more running processes.", commands[1]["Synopsis"]);
            Assert.Empty(Post("ReturnCommands", "keyword", "no-such-cmdlet"));
        }

        [Fact]
        public void ReturnExamplesGivesOneCmdletInFull()
        {
            // Assert.Single both checks that exactly one cmdlet came back and returns it.
            Dictionary<string, object> cmdlet = Assert.Single(Post("ReturnExamples", "strCommand", "Get-Process"));
            IList examples = (IList)cmdlet["Examples"];

            Assert.Equal("Get-Process", cmdlet["Name"]);
            Assert.Equal(2, examples.Count);
            Assert.Equal("Get-Process -Name pwsh, notepad", ((IDictionary)examples[1])["Code"]);
            Assert.StartsWith("Returns one object", (string)cmdlet["Description"]);
            // The angle brackets are expected as the entities &lt; and &gt; inside the JSON
            // string, already escaped for HTML.
            Assert.Equal("Get-Process [[-Name] &lt;String[]&gt;] [-Id &lt;Int32[]&gt;]", cmdlet["Syntax"]);
            // An unknown command name gives an empty array, just as an unmatched keyword does.
            Assert.Empty(Post("ReturnExamples", "strCommand", "Get-Nothing"));
        }

        [Fact]
        public void IndexServesThePage()
        {
            using (WebClient client = new WebClient())
            {
                string page = client.DownloadString(Site);

                Assert.Contains("<h1>PS Explorer</h1>", page);
                Assert.Contains("<input type=\"text\" id=\"keyword\" />", page);
            }
        }
    }
}
