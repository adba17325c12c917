/*
 * Serves pages and JSON data for Kendo UI widgets. Index, BugModel and NormalModel render views,
 * the last two with models that have a preset value. GridReadData, GetYesNoValues and GetNames
 * return JSON for a grid and for dropdowns, and allow GET requests.
 */
using Kendo.Mvc.UI;
using Kendo.Mvc.Extensions;
using KendoDropdownBooleanBug.Models;
using System.Collections.Generic;
using System.Web.Mvc;

namespace KendoDropdownBooleanBug.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Message = "Dropdown Bug";
            return View();
        }

        public ActionResult BugModel()
        {
            BugModel model = new BugModel();
            // HasCell is a nullable bool, so it would be null here if it were not set.
            model.HasCell = true;
            return View(model);
        }

        public ActionResult NormalModel()
        {
            NormalModel model = new NormalModel();
            // The value 5 matches the Value "5" of the first item returned by GetNames.
            model.NameId = 5;
            return View(model);
        }


        /// <summary>
        /// The DataSourceRequest attribute binds the grid's paging, sorting and filtering
        /// parameters, and ToDataSourceResult applies them to the two in-memory rows.
        /// </summary>
        public ActionResult GridReadData([DataSourceRequest] DataSourceRequest request)
        {
            InnerBugModel model1 = new InnerBugModel();
            model1.Name2 = "Alan";
            model1.HasCell2 = true;
            model1.Id = 5;

            InnerBugModel model2 = new InnerBugModel();
            model2.Name2 = "Bora";
            model2.HasCell2 = false;
            model2.Id = 5;

            var rows = new List<InnerBugModel>();
            rows.Add(model1);
            rows.Add(model2);

            return Json(rows.ToDataSourceResult(request), JsonRequestBehavior.AllowGet);
        }

        public ActionResult GetYesNoValues()
        {
            List<SelectListItem> items = new List<SelectListItem>();
            // The values are the strings True and False, which bool.ToString() produces and
            // bool.Parse reads back, so they can map onto the nullable flag.
            items.Add(new SelectListItem { Text = "Yes", Value = "True" });
            items.Add(new SelectListItem { Text = "No", Value = "False" });
            return Json(items, JsonRequestBehavior.AllowGet);
        }

        public ActionResult GetNames()
        {
            List<SelectListItem> items = new List<SelectListItem>();
            items.Add(new SelectListItem { Text = "Bora", Value = "5" });
            items.Add(new SelectListItem { Text = "Dana", Value = "6" });
            return Json(items, JsonRequestBehavior.AllowGet);
        }
    }
}
