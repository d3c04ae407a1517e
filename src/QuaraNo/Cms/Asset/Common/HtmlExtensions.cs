/*
 * Renders a header navigation list below a parent node through the CMS navigation list renderer,
 * marking the current page and its path and listing pages only. The short overload passes no
 * callback. The long overload lets a caller change the renderer after these defaults are set.
 */
using System;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using QuaraNo.Cms.Html;
using QuaraNo.Cms.Nodes;

namespace QuaraNo.Cms.Asset.Common
{
    public static class HtmlExtensions
    {
        public static HtmlString GetHeaderNavigation(this IHtmlHelper Html, SiteNode parent, ViewNodeModel model)
        {
            return HtmlExtensions.GetHeaderNavigation(Html, parent, model, null);
        }

        public static HtmlString GetHeaderNavigation(this IHtmlHelper Html, SiteNode parent, ViewNodeModel model, Action<ICmsNodeNavigationListRenderer> options)
        {
            if (parent == null)
            {
                // A missing parent yields visible text in the page rather than an exception.
                return new HtmlString("Header navigation node is missing");
            }

            var nav = Html.GetService<ICmsNodeNavigationListRenderer>();
            nav.SetOptions(2, model?.Node, null, NavigationListOptions.MarkCurrent | NavigationListOptions.MarkPath | NavigationListOptions.PagesOnly, null);

            if (options != null)
            {
                // Runs after SetOptions, so the caller's settings replace the defaults.
                options(nav);
            }

            return new HtmlString(nav.Render(parent));
        }
    }
}
