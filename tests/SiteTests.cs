namespace Tests
{
    using System.IO;
    using System.Net;
    using System.Text.RegularExpressions;
    using Xunit;

    /// <summary>
    /// Through the pages that 004_Web/sites.sh serves.
    /// </summary>
    public class SiteTests
    {
        private const string Web = "http://127.0.0.1:8080";

        /// <summary>
        /// Follows redirects when asked; otherwise a redirect fails the request.
        /// </summary>
        internal static string Get(string url, CookieContainer cookies, bool followRedirects = false)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            request.AllowAutoRedirect = followRedirects;
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void DefaultPageShowsSixRowsWithWeeksOneToFive()
        {
            string page = Get(Web + "/Default", new CookieContainer());
            Assert.Equal(7, Regex.Matches(page, "<tr>").Count);
            Assert.Contains("<th>Name</th><th>Week1</th><th>Week2</th><th>Week3</th><th>Week4</th><th>Week5</th>", page);
            Assert.DoesNotContain("Week6", page);
            Assert.Contains("<td>TARTS</td><td>40</td><td>50</td><td>60</td><td>70</td><td>80</td>", page);
        }

        [Fact]
        public void FriendlyAndAspxUrlsServeThePageWithoutRedirect()
        {
            Assert.Contains("<td>ALFKI</td>", Get(Web + "/Default", new CookieContainer()));
            Assert.Contains("<td>ALFKI</td>", Get(Web + "/Default.aspx", new CookieContainer()));
        }

        [Fact]
        public void ViewSwitcherGoesToMobileAndBackOnTheSamePage()
        {
            var cookies = new CookieContainer();
            string desktop = Get(Web + "/Default.aspx", cookies);
            Assert.Contains("data-master=\"Site\"", desktop);
            string link = Regex.Match(desktop, "Desktop view \\| <a href=\"([^\"]+)\">Switch to Mobile</a>").Groups[1].Value;

            string mobile = Get(Web + WebUtility.HtmlDecode(link), cookies, true);
            Assert.Contains("data-master=\"Site_Mobile\"", mobile);
            Assert.Contains("<td>ALFKI</td>", mobile);
            link = Regex.Match(mobile, "Mobile view \\| <a href=\"([^\"]+)\">Switch to Desktop</a>").Groups[1].Value;
            Assert.Contains("ReturnUrl=%2fDefault.aspx", link);

            Assert.Contains("Desktop view", Get(Web + WebUtility.HtmlDecode(link), cookies, true));
        }
    }
}
