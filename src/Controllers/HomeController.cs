/*
 * Serves the home page, or the Constructor index view instead while the site-wide
 * CommonHelper.Public flag is false.
 */
using System.Web.Mvc;
using telvoFen.Helper;

namespace telvoFen.Controllers
{
    public class HomeController : Controller
    {
        //
        // GET: /Home/
        public ActionResult Index()
        {
            if (!CommonHelper.Public)
            {
                return View("~/Views/Constructor/Index.cshtml");
            }
            return View();
        }
    }
}
