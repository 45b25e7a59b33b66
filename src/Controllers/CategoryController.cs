/*
 * Admin pages for product categories, with every action behind [Authorize]. Each controller
 * instance owns one AlterioDBContext for reading and saving the Category set, and releases it in
 * Dispose. Each action wraps its work in try/catch, and any unexpected exception becomes a 404.
 * Database errors raised as DataException become a form error on Create and Edit, or a redirect
 * back to the delete page. Create and Edit copy the Vietnamese name into an empty English name and
 * stamp dates before saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using telvoFen.Models;

namespace telvoFen.Controllers
{
    public class CategoryController : Controller
    {
        //
        // GET: /Category/
        private AlterioDBContext db = new AlterioDBContext();

        [Authorize]
        public ActionResult Index()
        {
            try
            {
                // ToList runs the query here, inside the try, so a database failure becomes a 404
                // instead of failing while the view renders.
                return View(db.Category.ToList());
            }
            catch (System.Exception)
            {
                return HttpNotFound();   
            }
        }

        [Authorize]
        public ActionResult Create()
        {
            try
            {
                return View();
            }
            catch (System.Exception)
            {
                return HttpNotFound();
            }
        }

        [HttpPost]
        [Authorize]
        public ActionResult Create(tbCategory tbcategory)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // A blank or whitespace-only English name falls back to the Vietnamese one;
                    // CatNameEN = "  " with CatNameVN = "Thép" saves "Thép" in both.
                    if (String.IsNullOrWhiteSpace(tbcategory.CatNameEN) || String.IsNullOrEmpty(tbcategory.CatNameEN))
                    {
                        tbcategory.CatNameEN = tbcategory.CatNameVN;
                    }
                    // Both stamps come from the same local server clock, so a new row starts with
                    // near-equal create and update dates.
                    tbcategory.CreateDate = DateTime.Now;
                    tbcategory.UpdateDate = DateTime.Now;
                    db.Category.Add(tbcategory);
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            catch (DataException)
            {
                // Execution falls through to return View, so the user stays on the form with this
                // message and the posted values.
                ModelState.AddModelError("", "Có vấn đề xảy ra với server. Vui lòng thử lại sau");
            }
            catch (System.Exception)
            {
                return HttpNotFound();
            }
            return View(tbcategory);
        }

        [Authorize]
        public ActionResult Edit(int id)
        {
            try
            {
                tbCategory tbCategory = db.Category.Find(id);
                return View(tbCategory);
            }
            catch (System.Exception)
            {
                return HttpNotFound();
            }
        }

        [HttpPost]
        [Authorize]
        public ActionResult Edit(tbCategory tbcategory)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    if (String.IsNullOrWhiteSpace(tbcategory.CatNameEN) || String.IsNullOrEmpty(tbcategory.CatNameEN))
                    {
                        tbcategory.CatNameEN = tbcategory.CatNameVN;
                    }
                    tbcategory.UpdateDate = DateTime.Now;
                    // Marking the posted, detached entity Modified makes SaveChanges write every
                    // mapped column from the form, so CreateDate is saved as posted.
                    db.Entry(tbcategory).State = EntityState.Modified;
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            catch (DataException)
            {
                ModelState.AddModelError("", "Có vấn đề xảy ra với server. Vui lòng thử lại sau");
            }
            catch (System.Exception)
            {
                return HttpNotFound();
            }
            return View(tbcategory);
        }

        [Authorize]
        public ActionResult Delete(int id)
        {
            try
            {
                tbCategory tbcategory = db.Category.Find(id);
                return View(tbcategory);
            }
            catch (System.Exception)
            {
                return HttpNotFound();
            }
        }

        /// <summary>
        /// Both Delete actions take an int id, so this one needs a different method name but keeps
        /// the action name Delete so its form posts to the same URL.
        /// </summary>
        [HttpPost, ActionName("Delete")]
        [Authorize]
        [ValidateAntiForgeryToken]
        public ActionResult DeleteConfirmed(int id)
        {
            try
            {
                // If no row has this id, Find returns null, Remove throws, and the general catch
                // answers with 404.
                tbCategory tbcategory = db.Category.Find(id);
                db.Category.Remove(tbcategory);
                db.SaveChanges();
            }
            catch (DataException)
            {
                // Sends the user back to the delete page for the same id, adding saveChangesError
                // to the route values.
                return RedirectToAction("Delete", new System.Web.Routing.RouteValueDictionary { { "id", id }, { "saveChangesError", true } });               
            }
            catch (System.Exception)
            {
                return HttpNotFound();
            }
            return RedirectToAction("Index");
        }

        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
