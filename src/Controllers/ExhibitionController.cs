/*
 * Serves exhibition records: a public page shows one stored exhibition, and signed-in users can
 * list, create and edit them. The Create and Edit posts share the same steps: each English field
 * that is null, empty or whitespace takes the value of its Vietnamese counterpart, then the entity
 * is saved through the controller's database context and the user is sent to List. A database
 * failure during save adds a model error and shows the form again with the user's input. Any other
 * exception in any action returns a 404. The context lives as long as the controller instance and
 * is released in Dispose.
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
    public class ExhibitionController : Controller
    {
        /// <summary>
        /// One context is shared by every action on this controller instance and is disposed in
        /// Dispose.
        /// </summary>
        AlterioDBContext db = new AlterioDBContext();
       
        public ActionResult Index()
        {
            try
            {
                // First throws when the table is empty; the catch below turns that into a 404.
                // Rows come back in whatever order the query returns them.
                return View(db.Exhibition.First());
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
        }
        [Authorize]
        public ActionResult List()
        {
            try
            {
                // ToList runs the query here, inside the try, so a database error becomes a 404
                // rather than surfacing later while the view renders.
                return View(db.Exhibition.ToList());
            }
            catch (Exception)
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
            catch (Exception)
            {
                return HttpNotFound();
            }
        }

        [Authorize]
        [HttpPost]
        public ActionResult Create(tbExhibition tbexhibition)
        {
            try
            {
                // When validation fails, nothing is saved, and control falls through to the final
                // return, which shows the form again with its messages.
                if (ModelState.IsValid)
                {

                    
                    // IsNullOrWhiteSpace already covers null and empty. For example, TitleEN "   "
                    // with TitleVN "Expo 2" becomes TitleEN "Expo 2". If the Vietnamese value is
                    // null, the English one ends up null too.
                    if (string.IsNullOrEmpty(tbexhibition.AreaEN) || string.IsNullOrWhiteSpace(tbexhibition.AreaEN))
                    {
                        tbexhibition.AreaEN = tbexhibition.AreaVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.AttendedEN) || string.IsNullOrWhiteSpace(tbexhibition.AttendedEN))
                    {
                        tbexhibition.AttendedEN = tbexhibition.AttendedVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.CooperateEN) || string.IsNullOrWhiteSpace(tbexhibition.CooperateEN))
                    {
                        tbexhibition.CooperateEN = tbexhibition.CooperateVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.GuestAttendEN) || string.IsNullOrWhiteSpace(tbexhibition.GuestAttendEN))
                    {
                        tbexhibition.GuestAttendEN = tbexhibition.GuestAttendVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.HolderEN) || string.IsNullOrWhiteSpace(tbexhibition.HolderEN))
                    {
                        tbexhibition.HolderEN = tbexhibition.HolderVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.SponsorEN) || string.IsNullOrWhiteSpace(tbexhibition.SponsorEN))
                    {
                        tbexhibition.SponsorEN = tbexhibition.SponsorVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.SponsorInfEN) || string.IsNullOrWhiteSpace(tbexhibition.SponsorInfEN))
                    {
                        tbexhibition.SponsorInfEN = tbexhibition.SponsorInfVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.SubjectEN) || string.IsNullOrWhiteSpace(tbexhibition.SubjectEN))
                    {
                        tbexhibition.SubjectEN = tbexhibition.SubjectVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.TargetEN) || string.IsNullOrWhiteSpace(tbexhibition.TargetEN))
                    {
                        tbexhibition.TargetEN = tbexhibition.TargetVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.TitleEN) || string.IsNullOrWhiteSpace(tbexhibition.TitleEN))
                    {
                        tbexhibition.TitleEN = tbexhibition.TitleVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.VenueEN) || string.IsNullOrWhiteSpace(tbexhibition.VenueEN))
                    {
                        tbexhibition.VenueEN = tbexhibition.VenueVN;
                    }
                  
                     
                    // Add only stages the insert. SaveChanges writes it, and redirecting
                    // afterwards means a browser refresh does not post the form again.
                    db.Exhibition.Add(tbexhibition);
                    db.SaveChanges();
                    return RedirectToAction("List");
                }
            }
            catch (DataException)
            {
                // Entity Framework's update exceptions derive from DataException, so save failures
                // land here and the form is shown again with a server-problem message.
                ModelState.AddModelError("", "Có vấn đề xảy ra với server. Vui lòng thử lại sau");
            }
            catch (Exception)
            {
                // Any failure other than a data error is reported as a 404 instead of showing the
                // form again.
                return HttpNotFound();
            }

            // This is reached only when validation failed or a DataException was caught.
            return View(tbexhibition);
        }


       
        [Authorize]
        public ActionResult Edit(int id)
        {
            try
            {
               // Find returns null when no row has this key. The view then gets a null model
               // rather than a 404.
               tbExhibition tbexhib = db.Exhibition.Find(id);
               return View(tbexhib);
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
        }

         [Authorize]
         [HttpPost]
         public ActionResult Edit(tbExhibition tbexhibition)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    
                    // These fallbacks repeat the ones in Create, so both paths store the same
                    // values and any change must be made in both places.
                    if (string.IsNullOrEmpty(tbexhibition.AreaEN) || string.IsNullOrWhiteSpace(tbexhibition.AreaEN))
                    {
                        tbexhibition.AreaEN = tbexhibition.AreaVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.AttendedEN) || string.IsNullOrWhiteSpace(tbexhibition.AttendedEN))
                    {
                        tbexhibition.AttendedEN = tbexhibition.AttendedVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.CooperateEN) || string.IsNullOrWhiteSpace(tbexhibition.CooperateEN))
                    {
                        tbexhibition.CooperateEN = tbexhibition.CooperateVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.GuestAttendEN) || string.IsNullOrWhiteSpace(tbexhibition.GuestAttendEN))
                    {
                        tbexhibition.GuestAttendEN = tbexhibition.GuestAttendVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.HolderEN) || string.IsNullOrWhiteSpace(tbexhibition.HolderEN))
                    {
                        tbexhibition.HolderEN = tbexhibition.HolderVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.SponsorEN) || string.IsNullOrWhiteSpace(tbexhibition.SponsorEN))
                    {
                        tbexhibition.SponsorEN = tbexhibition.SponsorVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.SponsorInfEN) || string.IsNullOrWhiteSpace(tbexhibition.SponsorInfEN))
                    {
                        tbexhibition.SponsorInfEN = tbexhibition.SponsorInfVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.SubjectEN) || string.IsNullOrWhiteSpace(tbexhibition.SubjectEN))
                    {
                        tbexhibition.SubjectEN = tbexhibition.SubjectVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.TargetEN) || string.IsNullOrWhiteSpace(tbexhibition.TargetEN))
                    {
                        tbexhibition.TargetEN = tbexhibition.TargetVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.TitleEN) || string.IsNullOrWhiteSpace(tbexhibition.TitleEN))
                    {
                        tbexhibition.TitleEN = tbexhibition.TitleVN;
                    }
                    if (string.IsNullOrEmpty(tbexhibition.VenueEN) || string.IsNullOrWhiteSpace(tbexhibition.VenueEN))
                    {
                        tbexhibition.VenueEN = tbexhibition.VenueVN;
                    }
                    // Marking the posted object Modified attaches it and updates every mapped
                    // column from the posted values. The form must therefore post the key and
                    // every field, or columns get overwritten with defaults.
                    db.Entry(tbexhibition).State = EntityState.Modified;
                   
                    db.SaveChanges();
                    return RedirectToAction("List");
                }
            }
            catch (DataException)
            {
                ModelState.AddModelError("", "Có vấn đề xảy ra với server. Vui lòng thử lại sau");
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
            return View(tbexhibition);
        }

        /// <summary>
        /// The context is disposed before the base controller cleans up, which ends its connection
        /// and the entities it tracks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
