/*
 * Serves a public detail page and authorized create, list, edit and delete pages for
 * subcategories, using one Entity Framework context held by the controller instance. Index shows
 * one subcategory with its products, newest updates first. Each form page fills ViewBag.CatID with
 * a category dropdown keyed by CatID and labelled by CatNameVN. The Create and Edit posts copy
 * blank English fields from the Vietnamese ones, stamp dates, save, then redirect to List.
 * Exceptions end in HttpNotFound, except a DataException in a post action, which re-shows the form
 * or redirects back to Delete.
 */
namespace telvoFen.Controllers
{
    using System;
    using System.Linq;
    using System.Web.Mvc;
    using telvoFen.Models;
    using System.Data;
using System.Data.Entity;
using PagedList;
    using System.Configuration;

    public class SubCategoryController : Controller
    {	
        /// <summary>
        /// One context per controller instance, shared by every action call on it and released in
        /// Dispose.
        /// </summary>
        private AlterioDBContext db = new AlterioDBContext();
			
        public ActionResult Index(int id)
        {
              try
            {
                 // If no row has this id, Find returns null and the assignment below throws, which
                 // the catch turns into a 404.
                 var tbSC = db.SubCategory.Find(id);
                 // Replaces the navigation collection with the products whose SubID matches,
                 // newest UpdateDate first.
                 tbSC.Product = db.Product.Where(s => s.SubID == id).OrderByDescending(u => u.UpdateDate).ToList<tbProduct>();
                return View(tbSC);
            }
            catch(Exception)
            {
                return HttpNotFound();
            }
        }
        
			  [Authorize]
        public ActionResult List(int? CatID,int? page)
        {
              try
            {
                 var tbsubcategory = from s in db.SubCategory.Include(t => t.Category)
                                    select s;
                // Preselects the requested category in the dropdown; the else branch rebuilds it
                // with nothing selected.
                ViewBag.CatID = new SelectList(db.Category, "CatID", "CatNameVN",CatID);
                
                // A null int? becomes an empty string here, so this passes only when CatID has a
                // value other than 0; e.g. CatID=3 keeps rows with CatID 3, while null or 0 shows
                // all rows.
                if (!String.IsNullOrEmpty(CatID.ToString()) && CatID!=0)
                    {
                        tbsubcategory = tbsubcategory.Where(s => s.CatID == CatID);
                        ViewBag.currentFilter = CatID;
                    }
                    else
                    {
                        ViewBag.CatID = new SelectList(db.Category, "CatID", "CatNameVN");
                    }
                // A null page means page 1, and the page size is parsed from the Page app setting,
                // so a missing or non-numeric setting throws and lands in the 404 catch.
                return View(tbsubcategory.OrderByDescending(s => s.UpdateDate).ToPagedList(page != null ?(int)page : 1, Int32.Parse(ConfigurationManager.AppSettings["Page"])));
            }
            catch(Exception)
            {
                return HttpNotFound();
            }
        }

        [Authorize]
        public ActionResult Create()
        {
          try
            {
            ViewBag.CatID = new SelectList(db.Category, "CatID", "CatNameVN");
            return View();
            }
            catch(Exception)
            {
                return HttpNotFound();
            }
        } 

        [HttpPost]
        [Authorize]
        public ActionResult Create(tbSubCategory tbsubcategory)
        {
          try
            {
            // When validation fails, the save is skipped and control falls to the end, which
            // redisplays the form with its errors.
            if(ModelState.IsValid) {
		// A null, empty or whitespace English name falls back to the Vietnamese one; e.g.
		// SubNameEN = "  " becomes the value of SubNameVN.
		if(string.IsNullOrEmpty(tbsubcategory.SubNameEN)||string.IsNullOrWhiteSpace(tbsubcategory.SubNameEN))
                {
                    tbsubcategory.SubNameEN = tbsubcategory.SubNameVN;
                }

                if(string.IsNullOrEmpty(tbsubcategory.SubDescriptionEN)||string.IsNullOrWhiteSpace(tbsubcategory.SubDescriptionEN))
                {
                    tbsubcategory.SubDescriptionEN = tbsubcategory.SubDescriptionVN;
                }
                // Both stamps come from the server clock at insert; Edit later changes only
                // UpdateDate.
                tbsubcategory.CreateDate = DateTime.Now;
                tbsubcategory.UpdateDate = DateTime.Now;
                db.SubCategory.Add(tbsubcategory);
                db.SaveChanges();
                return RedirectToAction("List");  
            }
            }
            catch(DataException)
            {
                 // A database error keeps the user on the form with a model-level message instead
                 // of a 404.
                 ModelState.AddModelError("", "Có vấn đề xảy ra với server. Vui lòng thử lại sau");
            }
            catch(Exception)
            {
                return HttpNotFound();
            }
	      // Reached after invalid input or a DataException; the posted CatID is preselected so the
	      // user's choice survives.
	      ViewBag.CatID = new SelectList(db.Category, "CatID", "CatNameVN",tbsubcategory.CatID);
		     return View(tbsubcategory);
        }
        
			  [Authorize]
        public ActionResult Edit(int id)
        {
          try
            {
            var tbsubcategory = db.SubCategory.Find(id);
              ViewBag.CatID = new SelectList(db.Category, "CatID", "CatNameVN",tbsubcategory.CatID);
            return View(tbsubcategory);
            }
            catch(Exception)
            {
                return HttpNotFound();
            }
        }

        [HttpPost]
        [Authorize]
        public ActionResult Edit(tbSubCategory tbsubcategory)
        {
          try
            {
            if(ModelState.IsValid) {
                if(string.IsNullOrEmpty(tbsubcategory.SubNameEN)||string.IsNullOrWhiteSpace(tbsubcategory.SubNameEN))
                {
                    tbsubcategory.SubNameEN = tbsubcategory.SubNameVN;
                }

                if(string.IsNullOrEmpty(tbsubcategory.SubDescriptionEN)||string.IsNullOrWhiteSpace(tbsubcategory.SubDescriptionEN))
                {
                    tbsubcategory.SubDescriptionEN = tbsubcategory.SubDescriptionVN;
                }
                tbsubcategory.UpdateDate = DateTime.Now;
                // Attaches the posted object as Modified, so SaveChanges writes every mapped
                // property of it to the row with the posted key, not only the changed ones.
                db.Entry(tbsubcategory).State = EntityState.Modified;
                db.SaveChanges();
                return RedirectToAction("List"); 
            }
            } catch(DataException)
            {
                 ModelState.AddModelError("", "Có vấn đề xảy ra với server. Vui lòng thử lại sau");
            }
            catch(Exception)
            {
                return HttpNotFound();
            }
            ViewBag.CatID = new SelectList(db.Category, "CatID", "CatNameVN",tbsubcategory.CatID);
		     return View(tbsubcategory);
        }
        
			  [Authorize]
        public ActionResult Delete(int id)
        {
          try
            {
            var tbsubcategory = db.SubCategory.Find(id);
            return View(tbsubcategory);
            }
            catch(Exception)
            {
                return HttpNotFound();
            }
        }

        [HttpPost, ActionName("Delete")]
        [Authorize]
        [ValidateAntiForgeryToken]
        public ActionResult DeleteConfirmed(int id)
        {
          try
            {
            // If the id no longer exists, Find returns null and Remove throws, which the general
            // catch turns into a 404.
            var tbsubcategory = db.SubCategory.Find(id);
            db.SubCategory.Remove(tbsubcategory);
            db.SaveChanges();
            }
            catch(DataException)
            {
               // A save failure sends the user back to the Delete page for the same id, with a
               // saveChangesError flag in the route values.
               return RedirectToAction("Delete",new System.Web.Routing.RouteValueDictionary {{ "id", id },{ "saveChangesError", true }});
            }
            catch(Exception)
            {
                return HttpNotFound();
            }
            return RedirectToAction("List");
        }
        

        protected override void Dispose(bool disposing)
        {
            // Releases the context created with the controller before the base class cleans up.
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
