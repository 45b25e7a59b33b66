/*
 * Renders the _SubNav partial from the SubNavigation set, read through a context that this
 * controller owns and disposes.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using telvoFen.Models;

namespace telvoFen.Controllers
{
    public class SubNavigationController : Controller
    {
        //
        // GET: /SubNavigation/

        private AlterioDBContext db = new AlterioDBContext();

        public ActionResult Index()
        {
            try
            {
                // Ordering by CatID then SubID keeps each category's entries together, e.g.
                // (1,2),(1,5),(2,1); ToList runs inside the try, so a failure becomes a 404.
                var SubNavigation = db.SubNavigation.OrderBy(c => c.CatID).ThenBy(s => s.SubID).ToList();
                return PartialView("_SubNav", SubNavigation);
            }
            catch (System.Exception)
            {
                return HttpNotFound();
            }
        }

        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
