/*
 * Exercises the admin pages for categories, sub-categories, products and exhibitions through
 * Browser, naming each item with Unique so tests on the shared database do not collide. Each test
 * registers its own admin with Browser.Admin and builds what it needs with the CreateCategory,
 * CreateSubCategory and CreateProduct helpers. It then reads ids, form fields and listings back
 * from the HTML to check the result. In several places only the Vietnamese fields are posted, and
 * the tests expect the English fields to show the Vietnamese values.
 */
using System.Net;
using System.Text;
using Xunit;

namespace telvoFen.Tests
{
    public class AdminTests
    {
        [Fact]
        public void CategoryIsCreatedEditedAndDeleted()
        {
            var admin = Browser.Admin();
            var name = Browser.Unique("Máy móc");
            int id = admin.CreateCategory(name);
            // Both cells hold the Vietnamese name because CreateCategory posts an empty CatNameEN.
            // The newline and twelve spaces match the listing's markup between the two cells.
            Assert.Contains("<td>" + name + "</td>\n            <td>" + name + "</td>", admin.Html);

            // CreateDate is read from the edit form and posted back unchanged, then read again
            // after the edit to show that editing keeps the creation date.
            var created = admin.Get("/Category/Edit/" + id).Field("CreateDate");
            Assert.NotEqual("", created);
            admin.Post("/Category/Edit/" + id, "CatID", id, "CatNameVN", name + " mới", "CatNameEN", "Machines", "CreateDate", created);
            Assert.Equal("/Category", admin.Location);
            Assert.Contains("<td>" + name + " mới</td>\n            <td>Machines</td>", admin.Get("/Category").Html);
            Assert.Equal(created, admin.Get("/Category/Edit/" + id).Field("CreateDate"));

            // Delete first fetches the confirm page to send its anti-forgery token. A category
            // with no sub-categories is removed, and the redirect goes back to the list.
            admin.Delete("/Category/Delete/" + id);
            Assert.Equal("/Category", admin.Location);
            Assert.DoesNotContain(name, admin.Get("/Category").Html);
        }

        [Fact]
        public void CategoryNeedsANameAndKeepsItsSubCategories()
        {
            // An empty CatNameVN is refused: the form is shown again with 200, not a redirect, and
            // carries the Vietnamese required-name message.
            var admin = Browser.Admin().Post("/Category/Create", "CatNameVN", "", "CatNameEN", "Empty");
            Assert.Equal(HttpStatusCode.OK, admin.Status);
            Assert.Contains("Vui lòng nhập tên.", admin.Html);

            var name = Browser.Unique("Điện tử");
            int category = admin.CreateCategory(name);
            admin.CreateSubCategory(category, "Tivi " + name);
            admin.Delete("/Category/Delete/" + category);
            // With a sub-category under it, deleting fails and redirects back to the Delete page
            // with saveChangesError=True. That page shows the error, and the category stays
            // listed.
            Assert.Equal("/Category/Delete/" + category + "?saveChangesError=True", admin.Location);
            Assert.Contains("Không thể xóa.", admin.Get(admin.Location).Html);
            Assert.Contains(name, admin.Get("/Category").Html);
        }

        [Fact]
        public void SubCategoriesAreListedByCategoryInPages()
        {
            var admin = Browser.Admin();
            int category = admin.CreateCategory(Browser.Unique("Cơ khí"));
            // A sub-category under another category must not appear in the list filtered by this
            // one.
            admin.CreateSubCategory(admin.CreateCategory(Browser.Unique("Khác")), "Ngoài lọc");
            var names = new[] { Browser.Unique("Máy tiện"), Browser.Unique("Máy phay"), Browser.Unique("Máy khoan") };
            foreach (var name in names)
            {
                admin.CreateSubCategory(category, name);
                // Create dates are kept to the second, so the pause makes each sub-category newer
                // than the one before it for the newest-first order.
                Browser.NextSecond();
            }

            var page = admin.Get("/SubCategory/List?CatID=" + category).Table;
            // Three sub-categories at two per page give "Trang 1 / 2 (3)": PagedList computes
            // PageCount as (3 + 2 - 1) / 2 = 2, with 3 as the total.
            Assert.Contains("Trang 1 / 2 (3)", page);
            // names[2] was created last and is the newest, so it comes before names[1]. names[0],
            // the oldest, falls to page 2.
            Assert.True(page.IndexOf(names[2]) >= 0 && page.IndexOf(names[2]) < page.IndexOf(names[1]), "newest first");
            Assert.DoesNotContain(names[0], page);
            Assert.DoesNotContain("Ngoài lọc", page);
            // The category drop-down sits outside the table, so the whole Html is searched for the
            // selected option.
            Assert.Contains("<option selected=\"selected\" value=\"" + category + "\">", admin.Html);
            // The next-page link carries CatID forward, so page 2 stays filtered.
            Assert.Contains("/SubCategory/List?CatID=" + category + "&page=2\">Sau", page);

            page = admin.Get("/SubCategory/List?CatID=" + category + "&page=2").Table;
            Assert.Contains("Trang 2 / 2 (3)", page);
            Assert.Contains(names[0], page);
            Assert.Contains("/SubCategory/List?CatID=" + category + "&page=1\">Trước", page);
        }

        [Fact]
        public void SubCategoryIsCreatedEditedAndDeleted()
        {
            var admin = Browser.Admin().Post("/SubCategory/Create", "CatID", "", "SubNameVN", "Không ngành", "SubDescriptionVN", "Mô tả");
            Assert.Contains("Vui lòng chọn nhóm sản phẩm chính.", admin.Html);

            var name = Browser.Unique("Máy hàn");
            int category = admin.CreateCategory(Browser.Unique("Cơ khí"));
            int id = admin.CreateSubCategory(category, name);
            var edit = admin.Get("/SubCategory/Edit/" + id);
            // SubNameEN and SubDescriptionEN were never posted, yet the edit form shows them
            // filled from the Vietnamese values.
            Assert.Equal(name, edit.Field("SubNameEN"));
            Assert.Equal("Mô tả " + name, edit.Field("SubDescriptionEN"));

            admin.Post("/SubCategory/Edit/" + id, "SubID", id, "CatID", category, "SubNameVN", name + " điện", "SubNameEN", "Welders", "SubDescriptionVN", "Hàn điện", "CreateDate", edit.Field("CreateDate"));
            // After an edit the redirect goes to the unfiltered list.
            Assert.Equal("/SubCategory/List", admin.Location);
            Assert.Contains("<h2>" + name + " điện</h2>", new Browser().Get("/SubCategory/Index/" + id).Html);

            // A plain post without the anti-forgery token deletes nothing: no redirect comes back,
            // and the public page still answers 200.
            admin.Post("/SubCategory/Delete/" + id);
            Assert.Null(admin.Location);
            Assert.Equal(HttpStatusCode.OK, new Browser().Get("/SubCategory/Index/" + id).Status);
            // With the token, Delete removes the sub-category, and its public page then returns
            // 404.
            admin.Delete("/SubCategory/Delete/" + id);
            Assert.Equal("/SubCategory/List", admin.Location);
            Assert.Equal(HttpStatusCode.NotFound, admin.Get("/SubCategory/Index/" + id).Status);
        }

        [Fact]
        public void ProductNeedsAnImage()
        {
            var admin = Browser.Admin();
            int sub = admin.CreateSubCategory(admin.CreateCategory(Browser.Unique("Điện tử")), Browser.Unique("Tivi"));
            // Both a post with no file and text bytes named a.png are refused with the same
            // message, so the extension alone does not pass.
            admin.Upload("/Product/Create", null, null, "SubID", sub, "ProductNameVN", "Không ảnh");
            Assert.Contains("File bạn tải lên không đúng. Vui lòng tải lại", admin.Html);
            admin.Upload("/Product/Create", Encoding.UTF8.GetBytes("không phải ảnh"), "a.png", "SubID", sub, "ProductNameVN", "Ảnh giả");
            Assert.Contains("File bạn tải lên không đúng. Vui lòng tải lại", admin.Html);
            // No product was saved: with 0 items, PageCount is (0 + pageSize - 1) / pageSize = 0
            // for any page size, hence "Trang 1 / 0 (0)".
            Assert.Contains("Trang 1 / 0 (0)", admin.Get("/Product?SubID=" + sub).Html);
        }

        [Fact]
        public void ProductImageIsSavedReplacedAndDeleted()
        {
            var admin = Browser.Admin();
            int category = admin.CreateCategory(Browser.Unique("Điện tử"));
            int sub = admin.CreateSubCategory(category, Browser.Unique("Tivi")), other = admin.CreateSubCategory(category, Browser.Unique("Radio"));
            // A product in a sibling sub-category checks that the list is filtered by SubID.
            admin.CreateProduct(other, "Radio FM");
            admin.CreateProduct(sub, "Tivi LG", "55 inch");

            var list = admin.Get("/Product?SubID=" + sub).Html;
            Assert.DoesNotContain("Radio FM", list);
            // Number reads the last page fetched, the filtered list, whose only edit link is the
            // TV product's.
            int id = admin.Number("/Product/Edit/(\\d+)");
            var edit = admin.Get("/Product/Edit/" + id);
            var image = edit.Field("ProductUrl");
            // The stored URL is absolute and under /Content/Upload/, named by a Guid in "N" format
            // (32 hex digits) plus the upload's extension, as CommonHelper.getFileName builds it.
            Assert.Matches("^http://[^/]+/Content/Upload/[0-9a-f]{32}\\.png$", image);
            Assert.Equal("Tivi LG", edit.Field("ProductNameEN"));
            Assert.Equal("55 inch", edit.Field("SpecificationEN"));
            Assert.Equal(HttpStatusCode.OK, new Browser().Get(image).Status);

            // A new file is uploaded with the edit, while ProductUrl posts the current image URL
            // back with the form.
            admin.Upload("/Product/Edit/" + id, Browser.Png, "b.PNG", "ProductID", id, "SubID", sub, "ProductNameVN", "Tivi Sony", "ProductUrl", image, "CreateDate", edit.Field("CreateDate"));
            Assert.Equal("/Product", admin.Location);
            var replaced = admin.Get("/Product/Edit/" + id).Field("ProductUrl");
            Assert.NotEqual(image, replaced);
            Assert.Equal("Tivi Sony", admin.Field("ProductNameEN"));
            // Once replaced, the old image file is gone and answers 404, while the new one is
            // served.
            Assert.Equal(HttpStatusCode.NotFound, new Browser().Get(image).Status);
            Assert.Equal(HttpStatusCode.OK, new Browser().Get(replaced).Status);

            admin.Delete("/Product/Delete/" + id);
            Assert.Equal("/Product", admin.Location);
            // Deleting the product also removes its image file.
            Assert.Equal(HttpStatusCode.NotFound, new Browser().Get(replaced).Status);
            Assert.DoesNotContain("Tivi Sony", admin.Get("/Product?SubID=" + sub).Html);
        }

        [Fact]
        public void ExhibitionIsCreatedShownAndEdited()
        {
            var visitor = new Browser();
            Assert.Equal(HttpStatusCode.NotFound, visitor.Get("/Exhibition").Status);

            var admin = Browser.Admin();
            var title = Browser.Unique("Triển lãm máy móc");
            admin.Post("/Exhibition/Create", Exhibition(title, "StartHour", "8"));
            Assert.Equal("/Exhibition/List", admin.Location);
            // The id is taken from the first edit link after the title's cell; the lazy match
            // stops at the nearest one.
            int id = admin.Get("/Exhibition/List").Number(title + "</td>[\\s\\S]*?/Exhibition/Edit/(\\d+)");
            var page = visitor.Get("/Exhibition").Html;
            Assert.Contains("<h2>" + title + "</h2>", page);
            // Each time joins the posted date with its hour and minute fields: 8 and 0 give 08:00,
            // and 17 and 30 give 17:30.
            Assert.Contains("12/20/2026 08:00 - 12/22/2026 17:30", page);
            Assert.Contains("Hà Nội", page);

            var edit = admin.Get("/Exhibition/Edit/" + id);
            // TitleEN was never posted, yet the form shows the Vietnamese title.
            Assert.Equal(title, edit.Field("TitleEN"));
            Assert.Equal("12/20/2026", edit.Field("StartDate"));
            // The edit posts the same default fields with ExhID added and a new title.
            admin.Post("/Exhibition/Edit/" + id, Exhibition(title + " 2", "ExhID", id.ToString()));
            Assert.Equal("/Exhibition/List", admin.Location);
            Assert.Contains("<h2>" + title + " 2</h2>", visitor.Get("/Exhibition").Html);
        }

        [Fact]
        public void ExhibitionRulesRefuseWrongValues()
        {
            var admin = Browser.Admin();
            // One post breaks four rules: an empty title, hour 25, minute 61, and a day-first
            // EndDate the binder cannot read. All four messages come back on the page shown again.
            admin.Post("/Exhibition/Create", Exhibition("", "StartHour", "25", "EndMinute", "61", "EndDate", "22/12/2026"));
            Assert.Equal(HttpStatusCode.OK, admin.Status);
            Assert.Contains("Vui lòng nhập chủ đề sự kiện.", admin.Html);
            Assert.Contains("Giờ diễn ra sự kiện không đúng. Vui lòng nhập trong khoảng 0 - 24", admin.Html);
            Assert.Contains("Giờ kết thúc sự kiện không đúng. Vui lòng nhập trong khoảng 0 - 60", admin.Html);
            Assert.Contains("The value '22/12/2026' is not valid for Ngày kết thúc sự kiện:.", admin.Html);
        }

        // The exhibition form's fields, the Vietnamese ones only, with some set otherwise.
        private static object[] Exhibition(string title, params string[] changes)
        {
            // The defaults form a valid exhibition, so a caller lists only the fields it alters.
            var fields = new System.Collections.Generic.Dictionary<string, string>
            {
                { "TitleVN", title }, { "StartDate", "12/20/2026" }, { "EndDate", "12/22/2026" }, { "StartHour", "8" }, { "EndHour", "17" },
                { "StartMinute", "0" }, { "EndMinute", "30" }, { "VenueVN", "Hà Nội" }, { "SubjectVN", "Máy móc công nghiệp" }, { "AttendedVN", "120" },
                { "AreaVN", "5000 m2" }, { "GuestAttendVN", "3000" }, { "HolderVN", "telvoFen" }, { "CooperateVN", "Hiệp hội cơ khí" },
                { "SponsorVN", "Bộ Công Thương" }, { "SponsorInfVN", "Báo Công Thương" }, { "TargetVN", "Giới thiệu sản phẩm" }
            };
            // changes holds name, value pairs: a name already present replaces its default, and a
            // new name such as ExhID is added.
            for (int i = 0; i < changes.Length; i += 2)
            {
                fields[changes[i]] = changes[i + 1];
            }
            // Flattened back into the alternating name, value array that Browser.Post takes.
            var pairs = new System.Collections.Generic.List<object>();
            foreach (var field in fields)
            {
                pairs.Add(field.Key);
                pairs.Add(field.Value);
            }
            return pairs.ToArray();
        }
    }
}
