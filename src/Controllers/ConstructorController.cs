/*
 * Lets a signed-in user view and change two site-wide settings, Public and English, kept on
 * CommonHelper. The GET Edit copies the current values into the Config form model, and the POST
 * writes the submitted values back and returns to the home page.
 */
using System;
using System.Web;
using System.Web.Mvc;
using telvoFen.Models;
using telvoFen.Helper;

namespace telvoFen.Controllers
{
    public class ConstructorController : Controller
    {
        //
        // GET: /Constructor/
        Config config = new Config();
        /// <summary>
        /// Unlike both Edit actions, Index carries no [Authorize].
        /// </summary>
        public ActionResult Index()
        {
            return View();
        }

        //
        // GET: /Constructor/Edit
        [Authorize]
        public ActionResult Edit()
        {
            config.Public = CommonHelper.Public;
            config.English = CommonHelper.English;
            return View(config);
        }

        [HttpPost]
        [Authorize]
        public ActionResult Edit(Config config)
        {
            CommonHelper.Public = config.Public;
            CommonHelper.English = config.English;

            return RedirectToAction("Index", "Home");
        }
    }
}
