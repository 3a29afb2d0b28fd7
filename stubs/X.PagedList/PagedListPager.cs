// Stand-in for the X.PagedList.Mvc.Core package (not served by any registry here): a pager of
// page links for an IPagedList, optionally marked for unobtrusive Ajax replacement.
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using X.PagedList.Web.Common;

namespace X.PagedList.Web.Common
{
    public class AjaxOptions
    {
        public string HttpMethod { get; set; }
        public string UpdateTargetId { get; set; }
    }

    public class PagedListRenderOptions
    {
        public AjaxOptions AjaxOptions { get; set; }

        public static PagedListRenderOptions EnableUnobtrusiveAjaxReplacing(AjaxOptions ajaxOptions)
        {
            return new PagedListRenderOptions { AjaxOptions = ajaxOptions };
        }
    }
}

namespace X.PagedList.Mvc.Core
{
    public static class HtmlHelper
    {
        public static IHtmlContent PagedListPager(this IHtmlHelper html, IPagedList list, Func<int, string> generatePageUrl, PagedListRenderOptions options)
        {
            var builder = new HtmlContentBuilder();
            if (list == null || list.PageCount <= 1)
            {
                return builder;
            }
            var ajax = options?.AjaxOptions;
            var ajaxAttributes = ajax == null ? string.Empty :
                $" data-ajax=\"true\" data-ajax-method=\"{HtmlEncoder.Default.Encode(ajax.HttpMethod ?? "GET")}\" data-ajax-mode=\"replace\" data-ajax-update=\"#{HtmlEncoder.Default.Encode(ajax.UpdateTargetId ?? string.Empty)}\"";
            builder.AppendHtml("<div class=\"pagination-container\"><ul class=\"pagination\">");
            void Item(int page, string text, bool enabled, bool active)
            {
                var css = "page-item" + (active ? " active" : string.Empty) + (enabled ? string.Empty : " disabled");
                builder.AppendHtml($"<li class=\"{css}\">");
                if (enabled && !active)
                {
                    builder.AppendHtml($"<a class=\"page-link\" href=\"{HtmlEncoder.Default.Encode(generatePageUrl(page) ?? string.Empty)}\"{ajaxAttributes}>{text}</a>");
                }
                else
                {
                    builder.AppendHtml($"<span class=\"page-link\">{text}</span>");
                }
                builder.AppendHtml("</li>");
            }
            // Previous and next are drawn disabled where there is no such page, and every page
            // number from 1 to PageCount is listed. X.PagedList's default options instead leave
            // those links out and show at most 10 page numbers.
            Item(list.PageNumber - 1, "&laquo;", list.HasPreviousPage, false);
            for (var page = 1; page <= list.PageCount; page++)
            {
                Item(page, page.ToString(), true, page == list.PageNumber);
            }
            Item(list.PageNumber + 1, "&raquo;", list.HasNextPage, false);
            builder.AppendHtml("</ul></div>");
            return builder;
        }
    }
}
