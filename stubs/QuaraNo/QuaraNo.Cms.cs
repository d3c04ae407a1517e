// Stand-in for the CMS host: the request context, the registration of the CMS services, the
// client scripts and the page route by which each node's URL renders its template.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using QuaraNo.Cms.Html;
using QuaraNo.Cms.Nodes;
using QuaraNo.Cms.Portal;
using QuaraNo.Cms.Smtp;

namespace QuaraNo.Cms
{
    public class CmsRequestContext
    {
        private readonly IServiceProvider services;

        public CmsRequestContext(IServiceProvider services)
        {
            this.services = services;
        }

        public SmtpSettings Smtp()
        {
            var settings = GetService<IConfiguration>().GetSection("Smtp").Get<SmtpSettings>();
            return string.IsNullOrEmpty(settings?.AddressFrom) ? null : settings;
        }

        public T GetService<T>()
        {
            return services.GetRequiredService<T>();
        }
    }

    public static class CmsStartup
    {
        public static IServiceCollection AddCms(this IServiceCollection services)
        {
            services.AddScoped<CmsRequestContext>();
            services.AddSingleton<SiteStructureHelper>();
            services.AddSingleton<CmsViewHelper>();
            services.AddTransient<ICmsNodeNavigationListRenderer, CmsNodeNavigationListRenderer>();
            services.AddSingleton<ISmtpService, SmtpService>();
            return services;
        }

        public static WebApplication UseCmsScripts(this WebApplication app)
        {
            var folder = Path.GetFullPath(app.Configuration["Cms:Scripts"], app.Environment.ContentRootPath);
            app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(folder) });
            return app;
        }

        public static WebApplication MapCmsPages(this WebApplication app)
        {
            app.MapControllerRoute("cms", "{**path}", new { controller = "CmsPage", action = "Page" });
            return app;
        }
    }

    public class CmsPageController : Controller
    {
        public IActionResult Page(string path, [FromServices] SiteStructureHelper site)
        {
            var node = site.Container().NodeByUrl("/" + path);
            if (node == null || node.Template == null)
            {
                return NotFound();
            }
            return View(node.Template, new ViewNodeModel { Node = node });
        }
    }
}
