// Stand-in for the CMS library: a value written into a page as JSON, escaped so it is safe
// inside a script block.
using System.Text.Json;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace QuaraNo.Common.Html
{
    public static class JsonHtmlExtensions
    {
        public static IHtmlContent Serialize(this IHtmlHelper html, object value)
        {
            return new HtmlString(JsonSerializer.Serialize(value));
        }
    }
}
