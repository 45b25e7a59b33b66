/*
 * Acts as one site visitor for the tests. An HttpClient with its own cookie jar sends each
 * request, and Send stores the status, redirect target and decoded HTML of the latest response on
 * the instance. Calls therefore chain, and a following Field, Number or Table reads the page just
 * fetched. Redirects are not followed, so tests can check Location. Helpers register users and
 * create categories, sub-categories and products as the site's forms do, reading their ids back
 * from the pages. Tests run one at a time, per the assembly attribute, because they share one
 * server and its settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace telvoFen.Tests
{
    // A visitor of the site that `./run.sh test` serves (TELVOFEN_URL), with its own cookies.
    public class Browser
    {
        /// <summary>
        /// Image bytes sent as a product upload, which the server accepts, unlike the plain text
        /// posted in ProductNeedsAnImage.
        /// </summary>
        public static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC");

        /// <summary>
        /// AllowAutoRedirect is off, so each redirect comes back with its Location. The
        /// CookieContainer keeps this Browser's log-on cookie between its own requests.
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false })
        {
            // TELVOFEN_URL chooses the server, with a local address when it is unset.
            BaseAddress = new Uri(Environment.GetEnvironmentVariable("TELVOFEN_URL") ?? "http://127.0.0.1:8081")
        };

        /// <summary>
        /// Overwritten by every Send, so they describe only the latest response.
        /// </summary>
        public HttpStatusCode Status;
        public string Location, Html, UserName;

        // The page from its first table on, past the menus.
        public string Table
        {
            // Throws when the page has no table, since IndexOf gives -1 and Substring rejects it.
            get { return Html.Substring(Html.IndexOf("<table>")); }
        }

        public static string Unique(string name)
        {
            // Six hex digits from a new Guid keep names apart between tests and between runs.
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
        }

        // A new user, registered and so logged on.
        public static Browser Admin()
        {
            // A random user name makes a new account on each call. Registering also logs it on,
            // which the redirect to the root confirms.
            var browser = new Browser { UserName = "admin" + Guid.NewGuid().ToString("N").Substring(0, 8) };
            browser.Post("/Account/Register", "UserName", browser.UserName, "Email", browser.UserName + "@telvofen.test", "Password", "secret1", "ConfirmPassword", "secret1");
            Assert.Equal("/", browser.Location);
            return browser;
        }

        public Browser Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, path));
        }

        public Browser Post(string path, params object[] fields)
        {
            return Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = new FormUrlEncodedContent(Pairs(fields)) });
        }

        // Deletes as the Delete page's button does: the form's token goes back with the post.
        public Browser Delete(string path)
        {
            // The token comes from the hidden field of the confirm page fetched with this
            // Browser's own cookies.
            return Post(path, "__RequestVerificationToken", Get(path).Field("__RequestVerificationToken"));
        }

        // A multipart form, as the product pages send it, with an optional file in the field "file".
        public Browser Upload(string path, byte[] file, string fileName, params object[] fields)
        {
            var content = new MultipartFormDataContent();
            foreach (var pair in Pairs(fields))
            {
                // Names are quoted as they go into each part's Content-Disposition header.
                content.Add(new StringContent(pair.Value), "\"" + pair.Key + "\"");
            }
            if (file != null)
            {
                // With no file, only text fields are sent; ProductNeedsAnImage uses this case.
                content.Add(new ByteArrayContent(file), "\"file\"", "\"" + fileName + "\"");
            }
            return Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = content });
        }

        // The number that pattern's first group matches on the page.
        public int Number(string pattern)
        {
            var match = Regex.Match(Html, pattern);
            // Fails the test with the pattern if nothing matches, rather than int.Parse failing on
            // an empty group.
            Assert.True(match.Success, "not on the page: " + pattern);
            return int.Parse(match.Groups[1].Value);
        }

        // The value of a form field on the page.
        public string Field(string name)
        {
            // Name, type and value must appear in that order, as the site renders its inputs. A
            // missing field gives an empty string, since a failed match's group value is empty.
            return Regex.Match(Html, "name=\"" + name + "\" type=\"[a-z]+\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        public int CreateCategory(string name, string english = "")
        {
            Post("/Category/Create", "CatNameVN", name, "CatNameEN", english);
            Assert.Equal("/Category", Location);
            // The id is the first edit link after the name's cell. The name is escaped because it
            // could hold regex characters.
            return Get("/Category").Number(Regex.Escape(name) + "</td>[\\s\\S]*?/Category/Edit/(\\d+)");
        }

        public int CreateSubCategory(int category, string name)
        {
            Post("/SubCategory/Create", "CatID", category, "SubNameVN", name, "SubDescriptionVN", "Mô tả " + name);
            Assert.Equal("/SubCategory/List", Location);
            // The id is read from the product menu on the home page, whose link text is the
            // sub-category name.
            return Get("/").Number("/SubCategory/Index/(\\d+)\">" + Regex.Escape(name) + "<");
        }

        public void CreateProduct(int subCategory, string name, string specification = "")
        {
            Upload("/Product/Create", Png, "a.png", "SubID", subCategory, "ProductNameVN", name, "SpecificationVN", specification);
            Assert.Equal("/Product", Location);
        }

        private static IEnumerable<KeyValuePair<string, string>> Pairs(object[] fields)
        {
            for (int i = 0; i < fields.Length; i += 2)
            {
                // Fields must alternate name, value. Convert.ToString lets ids be passed as ints,
                // while a name that is not a string throws at the cast.
                yield return new KeyValuePair<string, string>((string)fields[i], Convert.ToString(fields[i + 1]));
            }
        }

        private Browser Send(HttpRequestMessage request)
        {
            // Blocks on .Result, keeping every test synchronous.
            var response = client.SendAsync(request).Result;
            Status = response.StatusCode;
            var location = response.Headers.Location;
            // Absolute redirects are cut to path and query, so tests compare one form whichever
            // kind the server sends.
            Location = location == null ? null : location.IsAbsoluteUri ? location.PathAndQuery : location.OriginalString;
            // Entities are decoded, so assertions can use plain Vietnamese text and a raw & in
            // links.
            Html = WebUtility.HtmlDecode(response.Content.ReadAsStringAsync().Result);
            return this;
        }

        // Dates are kept to the second: the next item is newer only a second later.
        public static void NextSecond()
        {
            // Sleeps 1100 ms rather than exactly 1000, so the next time falls in a later second.
            Thread.Sleep(1100);
        }
    }
}
