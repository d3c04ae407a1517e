using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace QuaraNo.Cms.AssetViews.Controllers
{
    /// <summary>
    /// Stores the visitor's cookie choice as "choices/date": the choices are never empty, and hold
    /// "S" only when all cookies are accepted.
    /// </summary>
    public class AssetTemplatesCookieSettingsController : Controller
    {
        public const string SingleCookieName = "cookie-settings";

        public IActionResult SetCookieAccepted()
        {
            return SetCookie("NS");
        }

        public IActionResult SetCookieRejected()
        {
            return SetCookie("N");
        }

        private IActionResult SetCookie(string choices)
        {
            Response.Cookies.Append(SingleCookieName, $"{choices}/{DateTime.UtcNow:yyyyMMdd}", new CookieOptions { Path = "/", Expires = DateTimeOffset.UtcNow.AddYears(1) });
            return Ok();
        }
    }
}
