/*
 * Exercises the running sites over HTTP: one serves a grid page and a desktop/mobile switcher, the
 * other a login with a session. Get and PostBack share a CookieContainer per test, so cookies set
 * by one response are sent with the next request, which is how the switcher choice, the login
 * ticket and the session carry between calls. PostBack replays a page's hidden form fields, as a
 * browser posting the form would, which is needed for the server to accept the postback. Each
 * response must come back with status OK, or the test fails.
 */
namespace Tests
{
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using Xunit;

    /// <summary>
    /// Through the pages that 004_Web/sites.sh serves.
    /// </summary>
    public class SiteTests
    {
        private const string Web = "http://127.0.0.1:8080";
        private const string ControlOperaciones = "http://127.0.0.1:8081";

        /// <summary>
        /// Follows redirects when asked; otherwise a redirect fails the request.
        /// </summary>
        internal static string Get(string url, CookieContainer cookies, bool followRedirects = false)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            // With automatic redirects off, a redirect arrives as its own response and fails the
            // OK assert below.
            request.AllowAutoRedirect = followRedirects;
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Posts the page's form back, as the browser does, with its hidden fields and the given values;
        /// follows the redirect that comes back.
        /// </summary>
        internal static string PostBack(string url, string page, CookieContainer cookies, NameValueCollection values)
        {
            var form = new NameValueCollection();
            // Collects the hidden inputs written with their attributes in the order name, id,
            // value; their values are HTML-encoded in the page, so they are decoded before being
            // sent again.
            foreach (Match hidden in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\""))
                form[hidden.Groups[1].Value] = WebUtility.HtmlDecode(hidden.Groups[2].Value);
            foreach (string key in values)
                form[key] = values[key];
            // Each value is URL-encoded and the pairs are joined with "&", as a form post is sent.
            byte[] body = Encoding.UTF8.GetBytes(string.Join("&", form.AllKeys.Select(k => k + "=" + WebUtility.UrlEncode(form[k]))));
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            using (Stream stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            // Redirects are left on here, so the redirect after the post is followed and the final
            // page is returned.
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
            // Seven rows: one header row and six data rows.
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
            // The href is HTML-encoded in the page, so it is decoded before being requested.
            string link = Regex.Match(desktop, "Desktop view \\| <a href=\"([^\"]+)\">Switch to Mobile</a>").Groups[1].Value;

            // The switch link answers with a redirect, so redirects are followed here and the same
            // page comes back under the mobile master.
            string mobile = Get(Web + WebUtility.HtmlDecode(link), cookies, true);
            Assert.Contains("data-master=\"Site_Mobile\"", mobile);
            Assert.Contains("<td>ALFKI</td>", mobile);
            link = Regex.Match(mobile, "Mobile view \\| <a href=\"([^\"]+)\">Switch to Desktop</a>").Groups[1].Value;
            // The way back carries the page in ReturnUrl, URL-encoded, so the switch returns to
            // the same page.
            Assert.Contains("ReturnUrl=%2fDefault.aspx", link);

            Assert.Contains("Desktop view", Get(Web + WebUtility.HtmlDecode(link), cookies, true));
        }

        [Fact]
        public void LogOutEndsTheTicketAndTheSessionAndGoesToLogin()
        {
            var cookies = new CookieContainer();
            string login = Get(ControlOperaciones + "/Account/Login.aspx", cookies);
            string signedIn = PostBack(ControlOperaciones + "/Account/Login.aspx", login, cookies, new NameValueCollection
            {
                { "ctl00$MainContent$UserName", "operador" }, { "ctl00$MainContent$Password", "operador" }, { "ctl00$MainContent$LogInButton", "Log in" }
            });
            Assert.Contains("<span class=\"username\">operador</span>", signedIn);
            Assert.Contains("Session: operador", signedIn);

            // The Log out link runs __doPostBack with the control name between encoded quotes;
            // that name is sent as __EVENTTARGET to raise its click.
            string logOut = Regex.Match(signedIn, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">Log out</a>").Groups[1].Value;
            string after = PostBack(ControlOperaciones + "/Default.aspx", signedIn, cookies, new NameValueCollection { { "__EVENTTARGET", logOut } });
            Assert.Contains("LogInButton", after);
            // After logging out, no authentication cookie remains under either name.
            Assert.Empty(cookies.GetCookies(new System.Uri(ControlOperaciones)).Cast<Cookie>().Where(c => c.Name == ".MONOAUTH" || c.Name == ".ASPXAUTH"));

            string anonymous = Get(ControlOperaciones + "/Default.aspx", cookies);
            Assert.Contains(">Log in</a>", anonymous);
            Assert.DoesNotContain("Log out", anonymous);
            // The session value is empty, so the text ends right after the label.
            Assert.Contains("Session: </p>", anonymous);
        }
    }
}
