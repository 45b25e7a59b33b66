/*
 * Checks what anonymous visitors see: the layout with its product menu, a sub-category page with
 * its products, the under-construction page, and the site-wide Public and English settings. An
 * admin Browser creates the data and a separate visitor Browser without a log-on cookie reads it,
 * so only public output is tested. The settings test changes shared server state and restores it
 * in finally, because the other tests expect a public site in Vietnamese.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace telvoFen.Tests
{
    public class PublicTests
    {
        [Fact]
        public void HomePageShowsTheLayoutWithItsMenu()
        {
            var visitor = new Browser().Get("/");
            Assert.Equal(HttpStatusCode.OK, visitor.Status);
            Assert.Contains("<a href=\"/\">Introduce</a>", visitor.Html);
            Assert.Contains("<a href=\"/Exhibition\">Exhibition</a>", visitor.Html);
            Assert.Contains("<ul id=\"products\">", visitor.Html);
            // An anonymous visitor is offered the log-on link.
            Assert.Contains("/Account/LogOn", visitor.Html);
        }

        [Fact]
        public void ProductMenuListsSubCategoriesUnderTheirCategories()
        {
            var admin = Browser.Admin();
            string first = Browser.Unique("Điện tử"), second = Browser.Unique("Cơ khí");
            int firstId = admin.CreateCategory(first), secondId = admin.CreateCategory(second);
            int tv = admin.CreateSubCategory(firstId, "Tivi " + first);
            int lathe = admin.CreateSubCategory(secondId, "Máy tiện " + second);
            // Radio is created after a sub-category of the second category, so only grouping by
            // category, not creation order, can place it beside Tivi.
            int radio = admin.CreateSubCategory(firstId, "Radio " + first);

            var html = new Browser().Get("/").Html;
            // Positions of both category names and the three sub-category links. The closing quote
            // after each id keeps, for example, 12 from matching 123.
            int[] order = { html.IndexOf(first), html.IndexOf("/SubCategory/Index/" + tv + "\""), html.IndexOf("/SubCategory/Index/" + radio + "\""), html.IndexOf(second), html.IndexOf("/SubCategory/Index/" + lathe + "\"") };
            Assert.DoesNotContain(-1, order);
            // Ascending positions mean each category's links follow its own name.
            Assert.Equal(order, order.OrderBy(i => i));
            // The first name's last occurrence comes before the second category, so the menu does
            // not repeat the category for its second sub-category.
            Assert.True(html.LastIndexOf(first) < html.IndexOf(second), "one entry for each category");
        }

        [Fact]
        public void SubCategoryPageShowsItsProductsNewestFirst()
        {
            var admin = Browser.Admin();
            var name = Browser.Unique("Máy cắt");
            int sub = admin.CreateSubCategory(admin.CreateCategory(Browser.Unique("Máy móc")), name);
            admin.CreateProduct(sub, "Máy cắt A");
            // The pause makes B strictly newer than A, since dates are kept to the second.
            Browser.NextSecond();
            admin.CreateProduct(sub, "Máy cắt B", "220V");

            var visitor = new Browser().Get("/SubCategory/Index/" + sub);
            Assert.Equal(HttpStatusCode.OK, visitor.Status);
            Assert.Contains("<h2>" + name + "</h2>", visitor.Html);
            Assert.Contains("Mô tả " + name, visitor.Html);
            Assert.True(visitor.Html.IndexOf("Tên: Máy cắt B") < visitor.Html.IndexOf("Tên: Máy cắt A"), "newest first");
            Assert.Contains("Thông số: 220V", visitor.Html);
            // Product A was posted without a specification and shows this placeholder instead.
            Assert.Contains("Thông số: Đang cập nhật", visitor.Html);
            // A sub-category that does not exist answers 404 rather than an empty page.
            Assert.Equal(HttpStatusCode.NotFound, visitor.Get("/SubCategory/Index/999999").Status);
        }

        [Fact]
        public void UnderConstructionPage()
        {
            var visitor = new Browser().Get("/Constructor");
            Assert.Equal(HttpStatusCode.OK, visitor.Status);
            Assert.Contains("Trang web đang được xây dựng.", visitor.Html);
        }

        [Fact]
        public void SettingsSwitchTheLanguageAndHideTheSite()
        {
            var admin = Browser.Admin();
            var category = Browser.Unique("Nông nghiệp");
            var plough = Browser.Unique("Máy cày");
            int sub = admin.CreateSubCategory(admin.CreateCategory(category, "Agriculture"), plough);
            var visitor = new Browser();
            try
            {
                var settings = admin.Get("/Constructor/Edit").Html;
                // The form starts with Public checked and English unchecked; the patterns rely on
                // checked coming before id in each input.
                Assert.Matches("checked=\"checked\"[^>]*id=\"Public\"", settings);
                Assert.DoesNotMatch("checked=\"checked\"[^>]*id=\"English\"", settings);
                admin.Post("/Constructor/Edit", "Public", "true", "English", "true");
                Assert.Equal("/", admin.Location);
                // The admin's change shows up for the separate visitor, whose pages now use
                // CatNameEN instead of the Vietnamese name.
                var page = visitor.Get("/").Html;
                Assert.Contains("Agriculture", page);
                Assert.DoesNotContain(category, page);
                Assert.Contains("Welcome to telvoFen.", page);
                Assert.Contains("<h2>" + plough + "</h2>", visitor.Get("/SubCategory/Index/" + sub).Html);

                // Hiding the site puts the construction notice on the home page in place of the
                // welcome text, while the menu still lists the category in Vietnamese.
                admin.Post("/Constructor/Edit", "Public", "false", "English", "false");
                page = visitor.Get("/").Html;
                Assert.Contains("Trang web đang được xây dựng.", page);
                Assert.DoesNotContain("Chào mừng", page);
                Assert.Contains(category, page);
            }
            finally
            {
                // Restores the defaults even when an assertion fails, because later tests depend
                // on them.
                admin.Post("/Constructor/Edit", "Public", "true", "English", "false");
            }
            // Confirms that the restored settings bring back the Vietnamese welcome.
            Assert.Contains("Chào mừng đến với telvoFen.", visitor.Get("/").Html);
        }
    }
}
