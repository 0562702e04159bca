/*
 * Declares an ASP.NET MVC controller with no actions; its constructor only calls the base
 * constructor.
 */
using System.Web;
using System.Web.Mvc;


namespace FendeVan.Clients.Quanedor.Web.Controllers
{
	public class PartialViewController : Controller
	{
		public PartialViewController()
			: base()
		{ }
	}
}
