// Stand-in for the CMS library: the navigation list renderer (depth, current node and options;
// the class and filter arguments are ignored) and the HTML and URL helpers of the views.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.DependencyInjection;
using QuaraNo.Cms.Nodes;

namespace QuaraNo.Cms.Html
{
    [Flags]
    public enum NavigationListOptions
    {
        None = 0,
        MarkCurrent = 1,
        MarkPath = 4,
        PagesOnly = 128,
    }

    public enum FancyButtonIcon
    {
        Ok,
        Cancel,
    }

    public enum eClientScript
    {
        js_utils,
    }

    public interface ICmsNodeNavigationListRenderer
    {
        void SetOptions(int depth, SiteNode current, string cssClass, NavigationListOptions options, Func<SiteNode, bool> filter);

        string Render(SiteNode parent);
    }

    public class CmsNodeNavigationListRenderer : ICmsNodeNavigationListRenderer
    {
        private int depth = 1;
        private SiteNode current;
        private NavigationListOptions options;

        public void SetOptions(int depth, SiteNode current, string cssClass, NavigationListOptions options, Func<SiteNode, bool> filter)
        {
            this.depth = depth;
            this.current = current;
            this.options = options;
        }

        public string Render(SiteNode parent)
        {
            return Render(parent, depth);
        }

        private string Render(SiteNode parent, int levels)
        {
            var encoder = HtmlEncoder.Default;
            var html = new StringBuilder("<ul>");
            foreach (var node in parent.Children.Where(node => node.Template != null || !options.HasFlag(NavigationListOptions.PagesOnly)))
            {
                var active = current != null && ((options.HasFlag(NavigationListOptions.MarkCurrent) && node == current)
                    || (options.HasFlag(NavigationListOptions.MarkPath) && current.Ancestors().Contains(node)));
                html.Append(active ? "<li class=\"active\">" : "<li>");
                html.Append($"<a href=\"{encoder.Encode(node.Url)}\">{encoder.Encode(node.Title ?? "")}</a>");
                if (levels > 1 && node.Children.Count > 0)
                {
                    html.Append(Render(node, levels - 1));
                }
                html.Append("</li>");
            }
            return html.Append("</ul>").ToString();
        }
    }

    public static class CmsHtmlExtensions
    {
        public static T GetService<T>(this IHtmlHelper html)
        {
            return html.ViewContext.HttpContext.RequestServices.GetRequiredService<T>();
        }

        public static IHtmlContent FancyButton(this IHtmlHelper html, string id, string text, FancyButtonIcon icon, string cssClass = null)
        {
            var encoder = HtmlEncoder.Default;
            return new HtmlString($"<a id=\"{encoder.Encode(id)}\" href=\"#\" class=\"fancyButton {encoder.Encode(cssClass ?? "")}\">"
                + $"<i class=\"icon-{icon.ToString().ToLowerInvariant()}\"></i><span>{encoder.Encode(text)}</span></a>");
        }

        public static IHtmlContent RequiresScript(this IHtmlHelper html, eClientScript script)
        {
            var items = html.ViewContext.HttpContext.Items;
            if (items.ContainsKey(script))
            {
                return HtmlString.Empty;
            }
            items[script] = true;
            return new HtmlString($"<script src=\"/node_modules/jquery/dist/jquery.min.js\"></script><script src=\"/{script}.js\"></script>");
        }

        public static string Action(this IUrlHelper url, SiteNode node)
        {
            return url.Content("~" + node.Url);
        }

        public static string Action<TController>(this IUrlHelper url, Expression<Action<TController>> action) where TController : Controller
        {
            var controller = typeof(TController).Name;
            return url.Action(((MethodCallExpression)action.Body).Method.Name, controller.Substring(0, controller.Length - "Controller".Length));
        }
    }
}
