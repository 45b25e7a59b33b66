/*
 * Serves create, list, edit and delete pages for products stored through AlterioDBContext, each
 * product carrying one uploaded image, and every action requires authorization. All actions share
 * the single db context held by the controller, which Dispose releases. Create and Edit POST check
 * that the upload decodes as an image, save it under ~/Content/Upload and store its absolute URL
 * in ProductUrl. They then copy Vietnamese text into any blank English name, description or
 * specification before saving. Edit and DeleteConfirmed remove the previous image only when
 * IsInsideFolder confirms that its resolved path lies inside the upload folder.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using PagedList;
using telvoFen.Models;
using telvoFen.Helper;

namespace telvoFen.Controllers
{
    public class ProductController : Controller
    {
        /// <summary>
        /// Created with the controller and shared by all of its actions; Dispose releases it, so
        /// queries handed to views have to run before the controller is disposed.
        /// </summary>
        private AlterioDBContext db = new AlterioDBContext();

        //
        // GET: /Product/
        [Authorize]
        public ActionResult Index(int? SubID, int? page)
        {
            // Kept as an IQueryable with SubCategory eagerly loaded, so the optional filter and
            // the paging below become a single database query.
            var tbproduct = db.Product.Include(t => t.SubCategory);
            try
            {
                // A null or zero SubID means no category filter. Any other value filters the list,
                // preselects that subcategory in the dropdown and is passed to the view as
                // currentFilter.
                if (SubID != null && SubID != 0)
                {
                    ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN", SubID);
                    ViewBag.currentFilter = SubID;
                    tbproduct = tbproduct.Where(s => s.SubID == SubID);
                    // Newest ProductID first, 20 per page, with page defaulting to 1; for example,
                    // page 3 holds items 41 to 60 of the ordered list.
                    return View(tbproduct.OrderByDescending(p => p.ProductID).ToPagedList(page ?? 1, 20));
                }

                ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN");
                return View(tbproduct.OrderByDescending(p => p.ProductID).ToPagedList(page ?? 1, 20));

            }
            catch (Exception ex)
            {
                return HttpNotFound();
            }
        }

        //
        // GET: /Product/Create
        [Authorize]
        public ActionResult Create()
        {
            try
            {
                ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN");
                return View();
            }
            catch (Exception ex)
            {
                return HttpNotFound();
            }
        }

        //
        // POST: /Product/Create
        [HttpPost]
        [Authorize]
        public ActionResult Create(tbProduct tbproduct, HttpPostedFileBase file)
        {
            try
            {
                // When validation fails, control skips to the end of the method and the form is
                // redisplayed with the subcategory list.
                if (ModelState.IsValid)
                {
                    // A file is required on create, so a missing, unnamed or empty upload fails
                    // here before anything touches the disk.
                    if (file == null || file.FileName == "" || file.ContentLength == 0)
                    {
                        ModelState.AddModelError("ProductUrl", "File bạn tải lên không đúng. Vui lòng tải lại");
                        ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN");
                        return View(tbproduct);
                    }
                    else
                    {
                        try
                        {
                            // Decoding the stream as an image is the only content check. A
                            // non-image throws and is reported on ProductUrl before any file is
                            // written.
                            System.Drawing.Image img = System.Drawing.Image.FromStream(file.InputStream);
                            // ProductUrl is an absolute URL built from the current request address
                            // and CommonHelper.virtualPath; the disk location for SaveAs comes
                            // from CommonHelper.savePath applied to that URL and the upload
                            // folder.
                            string urlImage = new Uri(Request.Url, CommonHelper.virtualPath).AbsoluteUri;
                            tbproduct.ProductUrl = CommonHelper.getFileName(file, urlImage);
                            file.SaveAs(CommonHelper.savePath(tbproduct.ProductUrl, Server.MapPath("~/Content/Upload")));
                        }
                        catch (Exception ex)
                        {
                            ModelState.AddModelError("ProductUrl", "File bạn tải lên không đúng. Vui lòng tải lại");
                            ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN");
                            return View(tbproduct);
                        }
                    }                    

                    // Blank English fields fall back to the Vietnamese text. For example, an empty
                    // ProductNameEN with ProductNameVN set stores the Vietnamese name in both
                    // fields.
                    if (string.IsNullOrWhiteSpace(tbproduct.DescriptionEN) || String.IsNullOrEmpty(tbproduct.DescriptionEN))
                    {
                        tbproduct.DescriptionEN = tbproduct.DescriptionVN;
                    }

                    if (String.IsNullOrEmpty(tbproduct.ProductNameEN) || String.IsNullOrWhiteSpace(tbproduct.ProductNameEN))
                    {
                        tbproduct.ProductNameEN = tbproduct.ProductNameVN;
                    }

                    if (string.IsNullOrWhiteSpace(tbproduct.SpecificationEN) || String.IsNullOrEmpty(tbproduct.SpecificationEN))
                    {
                        tbproduct.SpecificationEN = tbproduct.SpecificationVN;
                    }

                    // Both timestamps are set here from local server time, so any posted values
                    // for them are overwritten.
                    tbproduct.CreateDate = DateTime.Now;
                    tbproduct.UpdateDate = DateTime.Now;

                    db.Product.Add(tbproduct);
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            catch (System.Data.DataException dex)
            {
                // A database failure keeps the user on the form with a general error, while any
                // other exception becomes a 404.
                ModelState.AddModelError("", "Có vấn đề xảy ra với server. Vui lòng thử lại sau");
            }
            catch (Exception ex)
            {
                return HttpNotFound();
            }

            // Reached on invalid input or a data error, with the posted SubID kept selected in the
            // dropdown.
            ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN", tbproduct.SubID);
            return View(tbproduct);
        }

        //
        // GET: /Product/Edit/5
        [Authorize]
        public ActionResult Edit(int id)
        {
            try
            {
                // Find returns null for an unknown id, so reading SubID then throws and the catch
                // turns that into a 404.
                tbProduct tbproduct = db.Product.Find(id);
                ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN", tbproduct.SubID);
                return View(tbproduct);
            }
            catch (Exception ex)
            {
                return HttpNotFound();
            }
        }

        //
        // POST: /Product/Edit/5
        [HttpPost]
        [Authorize]
        public ActionResult Edit(tbProduct tbproduct, HttpPostedFileBase file)
        {
            try
            {   

                if (ModelState.IsValid)
                {
                    // Unlike in Create, the image is optional here. With no usable upload, the
                    // ProductUrl posted back from the form is kept unchanged.
                    if (file != null && file.FileName != "" && file.ContentLength > 0)
                    {
                        try
                        {
                            System.Drawing.Image img = System.Drawing.Image.FromStream(file.InputStream);
                            #region delete file on server
                            string uploadFolder = Server.MapPath("~/Content/Upload");
                            // The old path is derived from the posted ProductUrl, so that file is
                            // deleted only if it resolves inside the upload folder. This happens
                            // before the new file is saved.
                            string oldFilePath = CommonHelper.savePath(tbproduct.ProductUrl, uploadFolder);
                            if (IsInsideFolder(oldFilePath, uploadFolder))
                            {
                                CommonHelper.deleteUpload(oldFilePath);
                            }
                            #endregion
                            string urlImage = new Uri(Request.Url, CommonHelper.virtualPath).AbsoluteUri;
                            tbproduct.ProductUrl = CommonHelper.getFileName(file, urlImage);

                            file.SaveAs(CommonHelper.savePath(tbproduct.ProductUrl, Server.MapPath("~/Content/Upload")));
                        }
                        catch (Exception ex)
                        {
                            ModelState.AddModelError("ProductUrl", "Đã có lỗi xảy ra khi tải file. Vui lòng thử lại sau.");
                            ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN", tbproduct.SubID);
                            return View(tbproduct);
                        }
                    }

                    // Same English fallback as in Create.
                    if (string.IsNullOrWhiteSpace(tbproduct.DescriptionEN) || String.IsNullOrEmpty(tbproduct.DescriptionEN))
                    {
                        tbproduct.DescriptionEN = tbproduct.DescriptionVN;
                    }

                    if (String.IsNullOrEmpty(tbproduct.ProductNameEN) || String.IsNullOrWhiteSpace(tbproduct.ProductNameEN))
                    {
                        tbproduct.ProductNameEN = tbproduct.ProductNameVN;
                    }

                    if (string.IsNullOrWhiteSpace(tbproduct.SpecificationEN) || String.IsNullOrEmpty(tbproduct.SpecificationEN))
                    {
                        tbproduct.SpecificationEN = tbproduct.SpecificationVN;
                    }

                    tbproduct.UpdateDate = DateTime.Now;
                    // The posted entity is attached as Modified, so every mapped column is written
                    // from the form values, not only the changed ones.
                    db.Entry(tbproduct).State = EntityState.Modified; 
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            catch (System.Data.DataException dex)
            {
                ModelState.AddModelError("", "Có vấn đề xảy ra với server. Vui lòng thử lại sau");
            }
            catch (Exception ex)
            {
                return HttpNotFound();
            }
            ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN", tbproduct.SubID);
            return View(tbproduct);
        }


        //
        // GET: /Product/Delete/5
        [Authorize]
        public ActionResult Delete(int id)
        {
            try
            {
                tbProduct tbproduct = db.Product.Find(id);             
                return View(tbproduct);
            }
            catch (Exception ex)
            {
                return HttpNotFound();
            }
            
        }

        //
        // POST: /Product/Delete/5
        [HttpPost, ActionName("Delete")]
        [Authorize]
        [ValidateAntiForgeryToken]
        public ActionResult DeleteConfirmed(int id)
        {
            try
            {
                // An unknown id yields null, so reading ProductUrl throws and the request ends in
                // a 404.
                tbProduct tbproduct = db.Product.Find(id);
                #region delete file on server
                string uploadFolder = Server.MapPath("~/Content/Upload");
                // The image is checked against the upload folder and removed before the database
                // row is deleted.
                string filePath = CommonHelper.savePath(tbproduct.ProductUrl, uploadFolder);
                if (IsInsideFolder(filePath, uploadFolder))
                {
                    CommonHelper.deleteUpload(filePath);
                }
                #endregion
                db.Product.Remove(tbproduct);
                db.SaveChanges();
            }
            catch (System.Data.DataException dex)
            {
                // A database error redirects to the Delete confirmation page, carrying the id and
                // a saveChangesError flag in the route values.
                return RedirectToAction("Delete", new System.Web.Routing.RouteValueDictionary { { "id", id }, { "saveChangesError", true } });
            }
            catch (Exception ex)
            {
                return HttpNotFound();
            }
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Returns true only when path, once fully resolved, lies under folder, and false for null
        /// or empty input. The root gets exactly one trailing separator, so C:\site\Upload2\a.jpg
        /// does not match folder C:\site\Upload, while C:\site\Upload\a.jpg does.
        /// </summary>
        private static bool IsInsideFolder(string path, string folder)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(folder))
            {
                return false;
            }
            // GetFullPath collapses segments such as .., so Upload\..\web.config resolves outside
            // the folder and is rejected.
            string fullPath = System.IO.Path.GetFullPath(path);
            string root = System.IO.Path.GetFullPath(folder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            // Case is ignored, so UPLOAD and Upload count as the same folder.
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Releases the shared context when MVC disposes the controller at the end of the request.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
