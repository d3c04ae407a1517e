/*
 * Rendering tests that request pages from the site started in memory and check fragments of the
 * returned HTML. Through IClassFixture, all tests of the class share one WebApplicationFactory, so
 * the site and its singleton SiteStructureHelper start only once. Tests that need other settings
 * derive a factory with WithWebHostBuilder. The checks cover every templated node, the header
 * navigation, the search page and the cookie banner, and the last test reads the Set-Cookie
 * headers of the cookie-choice actions. GetStringAsync throws on any non-success status, so a
 * missing page fails the test outright.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using QuaraNo.Cms.Asset.Common;
using QuaraNo.Cms.Portal;
using Xunit;

namespace QuaraNo.Cms.Asset.Tests
{
    public class PageTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> app;

        public PageTests(WebApplicationFactory<Program> app)
        {
            this.app = app;
        }

        [Fact]
        public async Task EveryPageOfTheSiteRendersItsNodeWithItsTemplate()
        {
            var client = app.CreateClient();
            // SelfAndDescendants includes the root, whose Url is /. Only nodes with a Template are
            // requested, because CmsPageController answers 404 for the others.
            foreach (var node in app.Services.GetRequiredService<SiteStructureHelper>().Container().SelfAndDescendants().Where(node => node.Template != null))
            {
                // Title is compared unencoded, so the check holds only while titles contain no
                // characters that the HTML encoder rewrites.
                Assert.Contains($"<h1>{node.Title}</h1>", await client.GetStringAsync(node.Url));
            }
        }

        [Fact]
        public async Task HeaderListsTheChildrenOfHomeWithTheCurrentPathActive()
        {
            // Requesting a grandchild page exercises both marks of the navigation renderer: nieuws
            // is an ancestor of the current node, and kerstsluiting is the node itself.
            var page = await app.CreateClient().GetStringAsync("/nieuws/kerstsluiting");

            // Traced through CmsNodeNavigationListRenderer.Render: over-ons is neither current nor
            // an ancestor and gets a plain li. Nieuws gets class active and, because it has
            // children and levels is above 1, opens its nested ul right after its link. The
            // newline and four spaces between header and ul must match the view's whitespace
            // exactly.
            Assert.Contains("<header>\n    <ul><li><a href=\"/over-ons\">Over ons</a></li><li class=\"active\"><a href=\"/nieuws\">Nieuws</a><ul>", page);
            // The current node is marked active too, and the closing ul right after its li means
            // it is the last child of nieuws.
            Assert.Contains("<li class=\"active\"><a href=\"/nieuws/kerstsluiting\">Kerstsluiting</a></li></ul>", page);
            // Called with null arguments, the helper is expected to return this text instead of
            // throwing.
            Assert.Equal("Header navigation node is missing", HtmlExtensions.GetHeaderNavigation(null, null, null).ToString());
        }

        [Fact]
        public async Task SearchListsTheMatchesOrTheValidationMessage()
        {
            var client = app.CreateClient();

            // The upper-case term still matches because Search compares Title and Text ignoring
            // case. Each hit is expected as a link followed by the node's date in a time element.
            var found = await client.GetStringAsync("/zoeken?Search=KERST");
            Assert.Contains("<a href=\"/nieuws/kerstsluiting\">Kerstsluiting</a> <time>01-12-2026</time>", found);
            // The Nieuwe website node must not be listed as a hit. Its title may appear elsewhere
            // on the page, but not as a link followed by a time.
            Assert.DoesNotContain("Nieuwe website</a> <time>", found);
            // An empty term fails the Required check of SearchNodeModel, so the page shows the
            // validation message instead of results.
            Assert.Contains("The Search field is required.", await client.GetStringAsync("/zoeken?Search="));
            Assert.Contains("Er is niets gevonden", await client.GetStringAsync("/zoeken?Search=onbekend"));
        }

        [Fact]
        public async Task CookieBannerIsOnThePageUnlessTrackingIsDisabled()
        {
            var page = await app.CreateClient().GetStringAsync("/");
            Assert.Contains("<div class=\"cookiemsg-container\"></div>", page);
            Assert.Contains("onze \\u003Ca href=\\u0022/privacy\\u0022\\u003Eprivacy beleid", page);

            // WithWebHostBuilder derives a second factory with this setting and leaves the shared
            // fixture unchanged. CmsViewHelper reads the setting as a bool through GetValue.
            var disabled = app.WithWebHostBuilder(builder => builder.UseSetting("Cms:DisableTracking", "true"));
            Assert.DoesNotContain("cookiemsg-container", await disabled.CreateClient().GetStringAsync("/"));
        }

        [Fact]
        public async Task CookieChoiceIsStoredForAYear()
        {
            var client = app.CreateClient();

            // Single requires each action to set exactly one cookie.
            var accepted = (await client.GetAsync("/AssetTemplatesCookieSettings/SetCookieAccepted")).Headers.GetValues("Set-Cookie").Single();
            var rejected = (await client.GetAsync("/AssetTemplatesCookieSettings/SetCookieRejected")).Headers.GetValues("Set-Cookie").Single();

            // %2F is the URL-encoded slash, so the stored values begin with NS/ on accept and N/
            // on reject.
            Assert.StartsWith("cookie-settings=NS%2F", accepted);
            Assert.StartsWith("cookie-settings=N%2F", rejected);
            Assert.Contains("path=/", rejected);
            // Only the weekday and date of the expiry are compared, in the RFC 1123 form that
            // Set-Cookie uses, so the time of day of the response does not matter.
            Assert.Contains($"expires={System.DateTime.UtcNow.AddYears(1):ddd, dd MMM yyyy}", rejected);
        }
    }
}
