/*
 * Declares the web application class, which adds nothing beyond HttpApplication.
 */
using System.Web;
using System.Web.Caching;

namespace asax.easypack
{
	public class Global : HttpApplication {
		public Global() {
		}
	}
}
