/*
 * Supplies a Razor helper that returns the CSS class name "active" when the given controller and
 * action match the current route, and an empty string otherwise.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Routing;
using System;

namespace OHMSEmployee.Helpers
{
    public static class HtmlUtility
    {
        public static string IsActive(
            this IHtmlHelper html,
            string controller,
            string action)
        {
            var routeData = html.ViewContext.RouteData;

            var routeAction = (string)routeData.Values["action"];
            var routeController = (string)routeData.Values["controller"];

            // Lowercasing both sides makes the match case-insensitive, so "Home" matches the route
            // value "home".
            var isActive = controller.ToLower() == routeController.ToLower() &&
                           action.ToLower() == routeAction.ToLower();

            return isActive ? "active" : "";
        }
    }
}
