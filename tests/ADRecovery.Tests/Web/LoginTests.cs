/*
 * Tests login and logout over HTTP, and also supplies the client that the other web test classes
 * use. An instance keeps a cookie jar; Get and Post go through Send, and Post first adds the
 * page's hidden fields with Hidden and encodes them with FormBody. The site's forms are ASP.NET
 * postbacks, so each Post needs the HTML of the page it answers: callers Get a page and then Post
 * from its result. StartSite runs the start script only when the site does not answer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using ADRecovery.Tests.Service;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Web
{
    /// <summary>
    /// Login and logout on the running site (scripts/start.sh: service, then stubs/site.sh), over HTTP with a cookie jar.
    /// </summary>
    [TestClass]
    public class LoginTests
    {
        internal static readonly string Site = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("ADR_WEB_PORT") ?? "8080") + "/";
        /// <summary>
        /// Internal so that ExportImportTests can send its own requests in the same session.
        /// </summary>
        internal CookieContainer jar = new CookieContainer();

        [ClassInitialize]
        public static void StartSite(TestContext context)
        {
            // Only a WebException that has no response counts as the site being down. Send returns
            // HTTP error pages instead of throwing.
            try { new LoginTests().Get("UserLogin.aspx"); return; }
            catch (WebException) { }
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "scripts/start.sh"))) root = Path.GetDirectoryName(root);
            // Blocks until the start script exits, before any test runs.
            Process.Start("bash", Path.Combine(root, "scripts/start.sh")).WaitForExit();
        }

        [TestMethod]
        public void WrongPasswordIsRefused()
        {
            string page = Login("admin", "wrong", out Uri landed);
            StringAssert.EndsWith(landed.AbsolutePath, "/UserLogin.aspx");
            StringAssert.Contains(page, "The username or password are incorrect");
            // Without a session, a protected page redirects to the login page.
            Get("frmBackupDownload.aspx", out landed);
            StringAssert.EndsWith(landed.AbsolutePath, "/UserLogin.aspx");
        }

        [TestMethod]
        public void AdminLogsInAndOut()
        {
            // Read before login, because the landing page depends on whether any branch exists.
            bool noDomain = FacadeRemotingTests.Facade.GetBranches().Count == 0;
            Login("admin", "admin", out Uri landed);
            StringAssert.EndsWith(landed.AbsolutePath.ToLowerInvariant(), noDomain ? "/addfirstdomain.aspx" : "/default.aspx");

            // the master page's logout link (LinkButton1) posts back and goes to Logout.aspx
            string page = Get("frmBackupDownload.aspx", out landed);
            StringAssert.EndsWith(landed.AbsolutePath, "/frmBackupDownload.aspx");
            // Naming the link in __EVENTTARGET raises its click on postback.
            Post("frmBackupDownload.aspx", page, new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$LinkButton1" }, { "__EVENTARGUMENT", "" } }, out landed);
            StringAssert.EndsWith(landed.AbsolutePath, "/Logout.aspx");
            // Once logged out, the same page redirects to login again.
            Get("frmBackupDownload.aspx", out landed);
            StringAssert.EndsWith(landed.AbsolutePath, "/UserLogin.aspx");
        }

        /// <summary>
        /// The login page signs in again from the saved name and password cookies, and a failed try shows the page
        /// without the saved password in it.
        /// </summary>
        [TestMethod]
        public void SavedPasswordStaysOffThePage()
        {
            // Makes sure a branch exists, so the automatic sign-in lands on Default rather than
            // the first-domain form.
            DomainsTests.TestDomain();
            Login("admin", "admin", out Uri landed);
            Get("UserLogin.aspx", out landed);
            StringAssert.EndsWith(landed.AbsolutePath.ToLowerInvariant(), "/default.aspx");
            // Replaces the saved name cookie with an unknown user, so the automatic sign-in fails.
            jar.Add(new Uri(Site), new Cookie("USERNAME", "nobody"));
            string page = Get("UserLogin.aspx", out landed);
            StringAssert.Contains(page, "The username or password are incorrect");
            StringAssert.DoesNotMatch(page, new Regex("value=\"admin\""));
        }

        internal string Login(string user, string password, out Uri landed)
        {
            string form = Get("UserLogin.aspx", out landed);
            // The login page's controls carry no placeholder prefix. The image button's
            // coordinates mark it as pressed.
            return Post("UserLogin.aspx", form, new Dictionary<string, string> { { "UserTxt", user }, { "PwdTxt", password }, { "LoginImgBtn.x", "5" }, { "LoginImgBtn.y", "5" } }, out landed);
        }

        internal string Get(string path) { Uri u; return Get(path, out u); }

        internal string Get(string path, out Uri landed) { return Send(path, null, out landed); }

        // posts the page's hidden fields (view state, event validation) back with the given fields
        internal string Post(string path, string page, Dictionary<string, string> fields, out Uri landed)
        {
            // A caller that sets __ASYNCPOST gets the partial-postback header added in Send.
            return Send(path, FormBody(Hidden(page, fields)), out landed, fields.ContainsKey("__ASYNCPOST"));
        }

        // adds the page's hidden fields that the given fields do not set
        internal static Dictionary<string, string> Hidden(string page, Dictionary<string, string> fields)
        {
            // Matches hidden inputs only with attributes in the order type, name, id, value.
            // HtmlDecode turns the attribute's encoded text back into the value, for example &amp;
            // into &.
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                if (!fields.ContainsKey(m.Groups[1].Value)) fields[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            return fields;
        }

        // the fields as a form-urlencoded body
        internal static string FormBody(Dictionary<string, string> fields)
        {
            var body = new StringBuilder();
            // Keys and values are URL-encoded, so the $ in control names becomes %24. Each pair is
            // followed by '&'.
            foreach (var f in fields) body.Append(WebUtility.UrlEncode(f.Key)).Append('=').Append(WebUtility.UrlEncode(f.Value)).Append('&');
            return body.ToString();
        }

        // a partial postback (__ASYNCPOST) carries the header the browser's script adds to it
        string Send(string path, string body, out Uri landed, bool partial = false)
        {
            var request = (HttpWebRequest)WebRequest.Create(Site + path);
            request.CookieContainer = jar;
            request.Timeout = 120000;
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                if (partial) request.Headers["X-MicrosoftAjax"] = "Delta=true";
                // ASCII is enough here, because URL-encoded text contains only ASCII characters.
                byte[] data = Encoding.ASCII.GetBytes(body);
                using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                // The final address after any redirects, which HttpWebRequest follows by default.
                landed = response.ResponseUri;
                return reader.ReadToEnd();
            }
        }
    }
}
