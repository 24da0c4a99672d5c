/*
 * Registers MVC's HandleErrorAttribute as a global filter when the application starts.
 */
using System.Web;
using System.Web.Mvc;

namespace ADEInterfaceAPI
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
