using System.Web.Http;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Server_Rest
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API attribute routing adds the ability to specify explicit routes directly on action methods.
            config.MapHttpAttributeRoutes();

            //conventional route declaration using RouteParameter.Optional
            config.Routes.MapHttpRoute(
             name: "DefaultApi",
             routeTemplate: "api/{controller}/{id}",
             defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
